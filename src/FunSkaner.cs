/*
 * Finds and drives a WIA scanner and manages the file attachments of a document shown in a
 * ListView and stored in a database table. Scanning runs Skanuj, then Jest, then SkanerSkanuj:
 * Jest caches a device in the static aktSkaner fields, the ParProg settings are pushed to the
 * device, and the image lands in a temp file. Attachments share one ListView layout: the name,
 * then the user symbol (its Tag holds the user id), size, date, file id (negative until saved) and
 * path or link. Each row's Tag marks pending work ("N" new, "E" edited, "X" deleted), and
 * DokumentPlikiZapisz applies that work to the table. Other helpers export the selected files to
 * temp copies for saving or e-mail, and store the list's layout in the registry, keyed by window
 * title.
 */
namespace Norvedex
{
    using System;
    using System.Collections.Generic;
    using System.Data.OleDb;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using WIA;

    internal partial class FunSkaner
    {
        // WIA Property IDs
        private const string WIA_CURRENT_INTENT = "6146";
        private const string WIA_HORIZONTAL_SCAN_RESOLUTION_DPI = "6147";
        private const string WIA_VERTICAL_SCAN_RESOLUTION_DPI = "6148";
        private const string WIA_HORIZONTAL_SCAN_START_PIXEL = "6149";
        private const string WIA_VERTICAL_SCAN_START_PIXEL = "6150";
        private const string WIA_HORIZONTAL_SCAN_SIZE_PIXELS = "6151";
        private const string WIA_VERTICAL_SCAN_SIZE_PIXELS = "6152";
        private const string WIA_SCAN_BRIGHTNESS_PERCENTS = "6154";
        private const string WIA_SCAN_CONTRAST_PERCENTS = "6155";
        /// <summary>
        /// Cached WIA device ID, empty until Jest or Wybierz fills it. Once it is non-empty, Jest
        /// returns true without enumerating devices again.
        /// </summary>
        public static string aktSkanerID = "";
        public static string aktSkanerNazwa = "";
        /// <summary>
        /// Image from the most recent successful transfer in SkanerSkanuj. It is reset to null when
        /// writing that image to the temp file fails.
        /// </summary>
        public static ImageFile aktSkanerObraz;

        /// <summary>
        /// Returns true when a scanner is usable and caches its ID and name. If ParProg.SkanerID is
        /// not connected, it falls back to the first scanner listed and writes that choice back
        /// into ParProg. It shows the wait cursor while enumerating and shows a message box
        /// whenever it returns false.
        /// </summary>
        public static bool Jest()
        {
            bool flag = false;
            // A cached ID short-circuits the whole check, so a scanner unplugged after the first
            // call is not noticed here.
            if (aktSkanerID.Length > 0)
            {
                return true;
            }
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                DeviceManager manager = new DeviceManager();
                foreach (DeviceInfo info in (IDeviceInfos) manager.DeviceInfos)
                {
                    // First pass: look for the scanner saved in the program settings, matching
                    // both the device type and the exact ID.
                    if ((info.Type == WiaDeviceType.ScannerDeviceType) && (info.DeviceID == ParProg.SkanerID))
                    {
                        aktSkanerID = ParProg.SkanerID;
                        aktSkanerNazwa = ParProg.SkanerNazwa;
                        flag = true;
                        break;
                    }
                }
                if (!flag)
                {
                    // Fallback pass: take the first scanner-type device and read its "Name"
                    // property. The break below stops after that first scanner, even when it has
                    // no "Name" property, in which case flag stays false.
                    foreach (DeviceInfo info2 in (IDeviceInfos) manager.DeviceInfos)
                    {
                        if (info2.Type == WiaDeviceType.ScannerDeviceType)
                        {
                            foreach (WIA.Property property in (IProperties) info2.Properties)
                            {
                                if (property.Name == "Name")
                                {
                                    aktSkanerNazwa = property.get_Value().ToString();
                                    aktSkanerID = info2.DeviceID;
                                    ParProg.SkanerNazwa = aktSkanerNazwa;
                                    ParProg.SkanerID = aktSkanerID;
                                    flag = true;
                                }
                            }
                            break;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // aktSkanerID was empty on entry, so a non-empty value here means it was set
                // during this call before the exception. Only then is the error passed to
                // FunError; otherwise only the generic message below appears.
                if (aktSkanerID.Length > 0)
                {
                    FunError.ErrorHandler(exception, "Błąd inicjowania sterownika WIA.", "");
                }
                flag = false;
            }
            Cursor.Current = Cursors.Default;
            // Reached both when no scanner matched and after an exception, because the catch
            // forces flag to false.
            if (!flag)
            {
                MessageBox.Show(null, "Nie znaleziono urządzeń skanujących WIA. Podłącz urządzenia, zainstaluj sterowniki i spróbuj ponownie. Ustawianie parametrów skanowania - menu Narzędzia, polecenie Parametry programu, karta Skaner.", "Błąd skanowania", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return flag;
        }

        /// <summary>
        /// Lets the user pick a scanner in the WIA selection dialog and returns its name, or ""
        /// when nothing was chosen. The choice goes into the cached aktSkaner fields, and the
        /// device's current settings are copied into ParProg.
        /// </summary>
        public static string Wybierz()
        {
            bool flag = false;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Pre-check that at least one scanner exists, so the selection dialog is never
                // opened on an empty device list.
                foreach (DeviceInfo info in (IDeviceInfos) new DeviceManager().DeviceInfos)
                {
                    if (info.Type == WiaDeviceType.ScannerDeviceType)
                    {
                        flag = true;
                        break;
                    }
                }
            }
            catch
            {
                MessageBox.Show(null, "Nie znaleziono urządzeń skanujących w technologii WIA (Windows Image Acquisition). Sprawdź, czy urzędzenia są podłączone do komputera i włączone do prądu oraz czy zainstalowane zostały najnowsze sterowniki zgodne z technologią WIA. Włącz i podłącz urządzenia i spróbuj ponownie.", "Błąd podłączenia urządzenia skanującego", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return "";
            }
            // No scanner found: return "" without any message, unlike the exception path above.
            if (!flag)
            {
                return "";
            }
            CommonDialogClass class2 = new CommonDialogClass();
            try
            {
                // Arguments: scanner devices only, always show the dialog even with one device,
                // and no exception on cancel. A cancel therefore yields null and skips to return
                // "".
                WIA.Device device = class2.ShowSelectDevice(WiaDeviceType.ScannerDeviceType, true, false);
                if (device != null)
                {
                    foreach (WIA.Property property in (IProperties) device.Properties)
                    {
                        if (property.Name == "Name")
                        {
                            // Only the cached fields are updated here; ParProg.SkanerID is not
                            // written. The "Name" property is taken as proof of a usable device.
                            aktSkanerNazwa = property.get_Value().ToString();
                            aktSkanerID = device.DeviceID;
                            // Reads colour mode, resolution, brightness and contrast back from the
                            // device into ParProg, so the next scan starts from the device's
                            // current values.
                            SkanerParametryOdczyt(aktSkanerID, false);
                            return aktSkanerNazwa;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                FunError.ErrorHandler(exception, "Brak lub błąd dostępu do urządzeń skanujących.", "");
            }
            return "";
        }

        /// <summary>
        /// Entry point for a scan. It needs Jest to succeed first, then returns SkanerSkanuj's
        /// result and the path of the written file, or "" on any failure.
        /// </summary>
        public static bool Skanuj(out string plik_skan)
        {
            plik_skan = "";
            if (!Jest())
            {
                return false;
            }
            return SkanerSkanuj(aktSkanerID, out plik_skan);
        }

        /// <summary>
        /// Connects to the given device, applies the ParProg settings to its first item and runs
        /// the WIA transfer dialog. The image is then written to a fixed temp path named by
        /// ParProg.SkanerPlikFormat. Returns false with plik_skan "" when the connection, the
        /// settings, the transfer or the file write fails.
        /// </summary>
        private static bool SkanerSkanuj(string par_skanerid, out string plik_skan)
        {
            plik_skan = "";
            CommonDialogClass class2 = new CommonDialogClass();
            WIA.Device scannnerDevice = SkanerPodlacz(par_skanerid);
            if (scannnerDevice != null)
            {
                // WIA item collections are indexed from 1, so this is the device's first scan
                // item.
                Item scannnerItem = scannnerDevice.Items[1];
                if (SkanerParametryUstaw(scannnerItem, ParProg.SkanerKolorIndex, ParProg.SkanerDPI, ParProg.SkanerJasnosc, ParProg.SkanerKontrast))
                {
                    try
                    {
                        // The format ID string is chosen from ParProg.SkanerPlikFormat, so the
                        // transferred image and the temp file extension below follow the same
                        // setting.
                        string formatZapisu = (string) WIAFormatZapisu();
                        // Shows the WIA transfer progress dialog; a null result falls through to
                        // return false without a message.
                        object obj3 = class2.ShowTransfer(scannnerItem, formatZapisu, false);
                        if (obj3 != null)
                        {
                            Cursor.Current = Cursors.WaitCursor;
                            aktSkanerObraz = (ImageFile) obj3;
                            // One fixed file per extension, for example FolderTemp + "norvedex
                            // skaner tmp.png" when the format is "PNG". Each scan deletes and
                            // replaces the previous one.
                            string path = ParProg.FolderTemp + @"norvedex skaner tmp." + ParProg.SkanerPlikFormat.ToLower();
                            File.Delete(path);
                            // ScanImageToFile decides success; only then is the path handed back
                            // to the caller.
                            if (ScanImageToFile(aktSkanerObraz, path))
                            {
                                plik_skan = path;
                                return true;
                            }
                            plik_skan = "";
                            aktSkanerObraz = null;
                            Cursor.Current = Cursors.Default;
                            return false;
                        }
                    }
                    catch (Exception exception)
                    {
                        // Exception messages containing "_FAIL" get a device-connection message
                        // that shows the raw text; all other errors go to FunError.
                        if (exception.Message.IndexOf("_FAIL") >= 0)
                        {
                            MessageBox.Show(null, "Bład inicjowania urządzenia lub skanowania. Sprawdź czy urządzenie jest prawidłowo podłączone do komputera i spróbuj ponownie. (" + exception.Message + ")", "Błąd urządzenia skanującego", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else
                        {
                            FunError.ErrorHandler(exception, "Błąd skanowania. Sprawdź czy urządzenie jest prawidłowo podłączone.", "");
                        }
                        return false;
                    }
                }
            }
            else
            {
                MessageBox.Show(null, "Bład inicjowania urządzenia skanującego. Sprawdź czy urządzenie jest włączone i podłączone do komputera lub wybierz inne urządzenie.", "Błąd urządzenia skanującego", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return false;
        }

        /// <summary>
        /// Returns a connected WIA.Device whose DeviceID equals par_skanerid, or null when none
        /// matches or enumeration and connection throw. The loop does not stop at a match, so with
        /// duplicate IDs the last one is connected.
        /// </summary>
        private static WIA.Device SkanerPodlacz(string par_skanerid)
        {
            WIA.Device device = null;
            DeviceManager manager = new DeviceManager();
            try
            {
                foreach (DeviceInfo info in (IDeviceInfos) manager.DeviceInfos)
                {
                    if (par_skanerid == info.DeviceID)
                    {
                        device = info.Connect();
                    }
                }
            }
            catch (Exception exception)
            {
                FunError.ErrorHandler(exception, "Błąd podłączenia skanera", "");
            }
            return device;
        }

        /// <summary>
        /// Pushes colour mode, resolution, brightness and contrast onto the item. str tracks which
        /// setting is being written, so a failure message names it. On any exception the ParProg
        /// values are reloaded from the device and false is returned, so the settings again match
        /// the hardware.
        /// </summary>
        private static bool SkanerParametryUstaw(IItem scannnerItem, long scanIndentIndex, string scanResolutionDPI, int brightnessPercents, int contrastPercents)
        {
            string str = "";
            try
            {
                // Index 3 is sent to the device as 4; every other index is passed through
                // unchanged.
                if (scanIndentIndex == 3)
                {
                    scanIndentIndex = 4;
                }
                str = "Głębia kolorów";
                SetWIAProperty(scannnerItem.Properties, "6146", scanIndentIndex);
                // Resolution is stored as "HxV"; for example "300x600" gives 300 horizontal and
                // 600 vertical. A string without "x" makes Substring throw, which ends in the
                // catch below.
                int num = Convert.ToInt32(scanResolutionDPI.Substring(0, scanResolutionDPI.IndexOf("x")));
                int num2 = Convert.ToInt32(scanResolutionDPI.Substring(scanResolutionDPI.IndexOf("x") + 1));
                str = "Rozdzielczość";
                // "6146" to "6155" are the same IDs declared in the constants at the top (intent,
                // resolutions, brightness, contrast), written here as literals.
                SetWIAProperty(scannnerItem.Properties, "6147", num);
                SetWIAProperty(scannnerItem.Properties, "6148", num2);
                str = "Jasność";
                // Brightness and contrast are kept in ParProg at 100 times the device value: 300
                // is sent as 3, and SkanerParametryOdczyt turns a device value of 3 back into 300.
                // Integer division drops any remainder, so 250 is sent as 2.
                SetWIAProperty(scannnerItem.Properties, "6154", brightnessPercents / 100);
                str = "Kontrast";
                SetWIAProperty(scannnerItem.Properties, "6155", contrastPercents / 100);
            }
            catch (Exception exception)
            {
                MessageBox.Show(null, "Błąd ustawiania parametru: " + str + " (" + exception.Message.ToString() + ").", "Błąd zapisu wartości parametru.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                SkanerParametryOdczyt(aktSkanerID, false);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Maps ParProg.SkanerPlikFormat to the WIA format ID string passed to ShowTransfer. The
        /// comparison is case-sensitive on "BMP", "GIF", "PNG" and "TIFF".
        /// </summary>
        private static object WIAFormatZapisu()
        {
            object obj2;
            if (ParProg.SkanerPlikFormat == "BMP")
            {
                obj2 = "{B96B3CAB-0728-11D3-9D7B-0000F81EF32E}";
            }
            else if (ParProg.SkanerPlikFormat == "GIF")
            {
                obj2 = "{B96B3CB0-0728-11D3-9D7B-0000F81EF32E}";
            }
            else if (ParProg.SkanerPlikFormat == "PNG")
            {
                obj2 = "{B96B3CAF-0728-11D3-9D7B-0000F81EF32E}";
            }
            else if (ParProg.SkanerPlikFormat == "TIFF")
            {
                obj2 = "{B96B3CB1-0728-11D3-9D7B-0000F81EF32E}";
            }
            else
            {
                // Any other format value, including an empty one, gets this last identifier.
                obj2 = "{B96B3CAE-0728-11D3-9D7B-0000F81EF32E}";
            }
            return obj2;
        }

        /// <summary>
        /// Reads the item's current settings into ParProg, in the same units SkanerParametryUstaw
        /// expects. A property that cannot be read resets its setting to 0 or "". Nothing changes
        /// when the device cannot be connected; ustaw_obszar is not read.
        /// </summary>
        private static void SkanerParametryOdczyt(string par_skanerid, bool ustaw_obszar)
        {
            new CommonDialogClass();
            WIA.Device device = SkanerPodlacz(par_skanerid);
            if (device != null)
            {
                Item scannnerItem = device.Items[1];
                object propValue = "";
                object val3 = "";
                object valInfo = "";
                object valExt = "";
                if (GetWIAProperty(scannnerItem.Properties, "6146", ref propValue))
                {
                    ParProg.SkanerKolorIndex = Convert.ToInt32(propValue);
                }
                else
                {
                    ParProg.SkanerKolorIndex = 0;
                }
                // The non-short-circuit & makes both resolution reads run, so propValue and val3
                // are both filled before the "HxV" string is built. For example, 300 and 600 give
                // "300x600".
                if (GetWIAProperty(scannnerItem.Properties, "6147", ref propValue) & GetWIAProperty(scannnerItem.Properties, "6148", ref val3))
                {
                    ParProg.SkanerDPI = propValue.ToString() + "x" + val3.ToString();
                }
                else
                {
                    ParProg.SkanerDPI = "";
                }
                if (GetWIAPropertyEX(scannnerItem.Properties, "6154", ref propValue, ref valInfo, ref valExt))
                {
                    // The unboxing cast needs the property value to be a boxed int; a different
                    // numeric type throws here.
                    ParProg.SkanerJasnosc = ((int) propValue) * 100;
                }
                else
                {
                    ParProg.SkanerJasnosc = 0;
                }
                if (GetWIAProperty(scannnerItem.Properties, "6155", ref propValue))
                {
                    ParProg.SkanerKontrast = ((int) propValue) * 100;
                }
                else
                {
                    ParProg.SkanerKontrast = 0;
                }
            }
        }

        /// <summary>
        /// Formats a file's length for display. The thresholds are powers of two, but the divisors
        /// are 1000. For example, 1023 bytes gives "1,023 B", 1500 gives "1.5 kB", and 1,048,576
        /// gives "1.05 MB". Separators follow the current culture.
        /// </summary>
        public static string RozmiarPliku(string par_plik)
        {
            FileInfo info = new FileInfo(par_plik);
            if (info.Length >= 0x100000L)
            {
                return (((float) info.Length) / 1000f / 1000f).ToString("##,##0.00 MB");
            }
            if (info.Length >= 0x400L)
            {
                return (((float) info.Length) / 1000f).ToString("##,##0.0 kB");
            }
            return info.Length.ToString("##,##0 B");
        }

        /// <summary>
        /// Writes the list's pending changes to par_tablica for the parent record par_nazid =
        /// par_id, in list order. "N" rows are inserted and their content uploaded, "E" rows get
        /// their order and name updated, and "X" rows are deleted. par_dalej lets callers chain
        /// save steps: false is returned at once. Changes made before a failing row stay in the
        /// database, and false is returned.
        /// </summary>
        public static bool DokumentPlikiZapisz(bool par_dalej, string par_tablica, string par_nazid, long par_id, ListView lista)
        {
            if (!par_dalej)
            {
                return par_dalej;
            }
            string cmdTxt = "";
            bool flag2 = true;
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                foreach (ListViewItem item in lista.Items)
                {
                    // lp is the 1-based position in the current list, deleted rows included, so
                    // saving also stores the order the user sees.
                    int num = item.Index + 1;
                    string text = item.Text;
                    // Row layout: SubItems[1].Tag holds the user id, [4] holds the file id
                    // (negative for unsaved rows) and [5] holds the local path or link.
                    string tag = item.SubItems[1].Tag.ToString();
                    string par_lacze = item.SubItems[5].Text;
                    string extension = Path.GetExtension(par_lacze);
                    long par_size = FunSys.PlikRozmiar(par_lacze);
                    long par_plikid = Convert.ToInt64((string)item.SubItems[4].Text);
                    if (item.Tag.ToString() == "N")
                    {
                        // A link row is replaced by a temp .lnk file that holds the link text;
                        // that file's extension and size are what get stored.
                        par_lacze = DokumentUtworzPlikLnk(par_lacze);
                        extension = Path.GetExtension(par_lacze);
                        par_size = FunSys.PlikRozmiar(par_lacze);
                        if (File.Exists(par_lacze))
                        {
                            // The placeholders are filled by text replacement, not by OleDb
                            // parameters, and quotes in the name and extension are doubled. For
                            // example, name "plan's", ".pdf", 2048 bytes, user 7, lp 1 and par_id
                            // 15 give VALUES (@nowe_id, 15, 1, 'plan''s', '.pdf', 2048, 7,
                            // GETDATE()).
                            cmdTxt = "INSERT INTO " + par_tablica + " (plik_id, " + par_nazid + ", lp, nazwa, typ, rozmiar, user_id, data)  VALUES (@nowe_id, @" + par_nazid + ", @lp, '@nazwa', '@typ', @rozmiar, @user_id, GETDATE()) ";
                            cmdTxt = cmdTxt.Replace("@" + par_nazid, par_id.ToString());
                            cmdTxt = cmdTxt.Replace("@rozmiar", par_size.ToString());
                            cmdTxt = cmdTxt.Replace("@lp", num.ToString());
                            cmdTxt = cmdTxt.Replace("@nazwa", text.Replace("'", "''"));
                            cmdTxt = cmdTxt.Replace("@typ", extension.Replace("'", "''"));
                            cmdTxt = cmdTxt.Replace("@user_id", tag.ToString());
                            OleDbConnection connOle = null;
                            OleDbTransaction transaction = null;
                            FunBaza.TransBegin(ref connOle, ref transaction);
                            // @nowe_id is left in the text and passed on together with a query for
                            // the current maximum plik_id. The transaction is committed and closed
                            // before the file content is sent over a separate call.
                            par_plikid = FunBaza.ExecuteInsertAutoIdLongInTrans(cmdTxt, "SELECT max(plik_id) FROM " + par_tablica, connOle, transaction);
                            transaction.Commit();
                            connOle.Close();
                            connOle.Dispose();
                            transaction.Dispose();
                            if (par_plikid > 0L)
                            {
                                cmdTxt = "UPDATE " + par_tablica + " SET obraz = @img WHERE plik_id = " + par_plikid.ToString();
                                // The content goes in a second statement. If that upload fails,
                                // the just-inserted row is deleted so no row is left without
                                // content, and the item keeps its "N" tag.
                                if (FunBaza.PlikToDatabase(cmdTxt, par_lacze))
                                {
                                    item.Tag = "";
                                }
                                else
                                {
                                    cmdTxt = "DELETE FROM " + par_tablica + " WHERE plik_id = " + par_plikid.ToString();
                                    FunBaza.ExecuteNonQuery(cmdTxt);
                                }
                            }
                            else
                            {
                                // A non-positive id aborts the whole save.
                                MessageBox.Show(null, "Błąd tworzenia nowego numeru pliku załącznika: " + par_plikid.ToString() + ".", "Błąd zapisu pliku", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }
                            continue;
                        }
                        // Missing source file: the default button is No, which aborts. Yes drops
                        // the file from this save.
                        if (MessageBox.Show(null, "Brak źródła załączonego pliku lub dostępu do pliku: " + par_lacze + ". Plik nie może zostać skopiowany i dołączony do dokumentu. Zapisać dokument bez załączonego pliku?", "Błąd kopiowania pliku", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                        {
                            return false;
                        }
                        // Clearing the Tag marks the row as handled, so a repeated save does not
                        // process it again.
                        item.Tag = "";
                        continue;
                    }
                    // Edited rows only change lp and nazwa; the stored content, type and size stay
                    // as they are.
                    if (item.Tag.ToString() == "E")
                    {
                        cmdTxt = "UPDATE " + par_tablica + " SET lp = @lp, nazwa = '@nazwa' WHERE plik_id = " + par_plikid.ToString();
                        cmdTxt = cmdTxt.Replace("@lp", num.ToString());
                        cmdTxt = cmdTxt.Replace("@nazwa", text.Replace("'", "''"));
                        if (FunBaza.ExecuteNonQuery(cmdTxt))
                        {
                            item.Tag = "";
                        }
                        else
                        {
                            return false;
                        }
                        continue;
                    }
                    if (item.Tag.ToString() == "X")
                    {
                        cmdTxt = "DELETE FROM " + par_tablica + " WHERE plik_id = " + par_plikid.ToString();
                        cmdTxt = cmdTxt.Replace("@plik_id", par_plikid.ToString());
                        if (!FunBaza.ExecuteNonQuery(cmdTxt))
                        {
                            return false;
                        }
                    }
                }
                // The wait cursor is restored only on this path; the early returns above leave it
                // as the wait cursor.
                Cursor.Current = Cursors.Default;
                return flag2;
            }
            catch (Exception exception)
            {
                FunError.ErrorHandler(exception, "Błąd zapisu załączników.", cmdTxt);
                return false;
            }
        }

        /// <summary>
        /// When par_plik is a link longer than 10 characters, it is written as a single line into
        /// FolderTemp's "plik_lnk.lnk", and that file's path is returned. Other values come back
        /// unchanged. File.CreateText overwrites the file, so every link reuses the same temp file.
        /// </summary>
        private static string DokumentUtworzPlikLnk(string par_plik)
        {
            if ((par_plik.Length > 10) && PlikJestLacze(par_plik))
            {
                string path = ParProg.FolderTemp + @"//plik_lnk.lnk";
                using (StreamWriter writer = File.CreateText(path))
                {
                    writer.WriteLine(par_plik);
                }
                par_plik = path;
            }
            return par_plik;
        }

        private static bool PlikJestLacze(string par_plik)
        {
            if ((par_plik.ToLower().IndexOf("file:///") == 0) || (par_plik.ToLower().IndexOf(@"http://") == 0) || (par_plik.ToLower().IndexOf(@"https://") == 0))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Clears the list and refills it with the saved attachments of record par_id, ordered by
        /// lp. Rows use the same column layout as ListaDodajItem, but with an empty Tag, meaning
        /// nothing pending.
        /// </summary>
        public static void DokumentPlikiOdczyt(string par_tablica, string par_nazid, long par_id, ListView lista, ImageList lista16, ImageList lista32)
        {
            int num = 0;
            // The inner join to db_users leaves out files whose user_id has no matching user.
            // par_tablica and par_nazid are spliced into the SQL as given.
            string cmdTxt = "SELECT p.plik_id, p." + par_nazid + ", p.lp, p.nazwa, p.typ, p.rozmiar, p.data, p.user_id, u.symbol FROM " + par_tablica + " as p JOIN db_users as u ON p.user_id = u.user_id WHERE p." + par_nazid + " = " + par_id.ToString() + " ORDER BY p.lp";
            lista.Items.Clear();
            OleDbDataReader reader = FunBaza.ExecuteReader(cmdTxt);
            if (reader != null)
            {
                while (reader.Read())
                {
                    num++;
                    // These unboxing casts need plik_id to be a 64-bit column, user_id a 32-bit
                    // column, rozmiar a 64-bit column and data a date column.
                    long plikId = (long)reader["plik_id"];
                    int userId = (int)reader["user_id"];
                    string usersymb = reader["symbol"].ToString();
                    string par_nazwa = reader["nazwa"].ToString();
                    string par_rozmiar = FunSys.PlikRozmiarToStr((long)reader["rozmiar"]);
                    string typ = reader["typ"].ToString();
                    DateTime date = (DateTime)reader["data"];
                    ListViewItem item = new ListViewItem {
                        Text = par_nazwa,
                        Tag = ""
                    };
                    item.SubItems.Add(usersymb);
                    item.SubItems[1].Tag = userId;
                    item.SubItems.Add(par_rozmiar);
                    item.SubItems.Add(date.ToShortDateString());
                    item.SubItems.Add(plikId.ToString());
                    // Column 5 holds name plus stored extension, for example "invoice" + ".pdf".
                    // This is only a file name; ListaPlikiTmp later uses it to name the temp copy
                    // of the database content.
                    item.SubItems.Add(par_nazwa + typ);
                    typ = typ.ToLower();
                    int index = FunSys.IkonyIndeks(lista16, lista32, typ);
                    item.ImageIndex = index;
                    lista.Items.Add(item);
                }
                reader.Close();
                reader.Dispose();
            }
        }

        /// <summary>
        /// Adds files chosen in a multi-select dialog as unsaved "N" rows, each selected and
        /// scrolled into view, with icons registered first so the image index can be found.
        /// </summary>
        public static void ListaDodajPlik(ListView lista, ImageList lista16, ImageList lista32)
        {
            OpenFileDialog dialog = new OpenFileDialog {
                Title = "Dodaj plik załącznika"
            };
            string str = "Wszystkie pliki (*.*)|*.*|Pliki JPG (*.jpg)|*.jpg|Pliki JPEG (*.jpeg)|*.jpeg|Pliki PNG (*.png)|*.png|Pliki GIF (*.gif)|*.gif|Pliki BMP (*.bmp)|*.bmp";
            str = str + @"|Pliki MS Word (*.doc)|*.doc|Pliki Ms Word (*.docx)|*.docx|Pliki Excel (*.xls)|*.xls|Pliki Excel (*.xlsx)|*.xlsx|Pliki PDF (*.pdf)|*.pdf|Pliki txt (*.txt)|*.txt";
            dialog.Filter = str;
            dialog.Multiselect = true;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Only the first previously selected row is deselected before the new rows are
                // selected.
                if (lista.SelectedItems.Count > 0)
                {
                    lista.SelectedItems[0].Selected = false;
                }
                foreach (string str2 in dialog.FileNames)
                {
                    // A temporary negative id is used; with 3 rows, the next file gets -4 and the
                    // one after it -5.
                    int num = lista.Items.Count + 1;
                    FunSys.IkonyDodaj(str2, lista16, lista32);
                    string par_rozmiar = FunSys.PlikRozmiarToStr(str2);
                    ListViewItem item = ListaDodajItem(-num, "N", Path.GetFileNameWithoutExtension(str2), ParBaza.UserID, ParBaza.UserSymbol, str2, par_rozmiar, DateTime.Now, lista16, lista32);
                    item.Selected = true;
                    lista.Items.Add(item);
                    item.EnsureVisible();
                }
            }
            dialog.Dispose();
        }

        /// <summary>
        /// Builds one row in the shared column layout. The id goes in column 4 and the path or link
        /// in column 5; the icon is chosen by extension, and links use the ".lnk" icon.
        /// </summary>
        private static ListViewItem ListaDodajItem(long par_zroid, string par_tag, string par_nazwa, int par_userid, string par_usersymb, string par_plik, string par_rozmiar, DateTime par_data, ImageList lista16, ImageList lista32)
        {
            ListViewItem item = new ListViewItem {
                Text = par_nazwa,
                Tag = par_tag
            };
            item.SubItems.Add(par_usersymb);
            item.SubItems[1].Tag = par_userid;
            item.SubItems.Add(par_rozmiar);
            item.SubItems.Add(par_data.ToShortDateString());
            item.SubItems.Add(par_zroid.ToString());
            item.SubItems.Add(par_plik);
            string extension = Path.GetExtension(par_plik);
            // Links are shown with the ".lnk" icon whatever their own extension.
            if (PlikJestLacze(par_plik))
            {
                extension = ".lnk";
            }
            extension = extension.ToLower();
            int num = FunSys.IkonyIndeks(lista16, lista32, extension);
            item.ImageIndex = num;
            return item;
        }

        /// <summary>
        /// Adds files copied to the clipboard as "N" rows, using the same numbering as
        /// ListaDodajPlik.
        /// </summary>
        public static void ListaWklejPlik(ListView lista, ImageList lista16, ImageList lista32)
        {
            IDataObject dataObject = Clipboard.GetDataObject();
            if (dataObject.GetDataPresent(DataFormats.FileDrop))
            {
                foreach (string str in (string[]) dataObject.GetData(DataFormats.FileDrop))
                {
                    // Folders and vanished paths are skipped, because File.Exists is false for
                    // them.
                    if (File.Exists(str))
                    {
                        int num = lista.Items.Count + 1;
                        FunSys.IkonyDodaj(str, lista16, lista32);
                        string par_rozmiar = FunSys.PlikRozmiarToStr(str);
                        ListViewItem item = ListaDodajItem(-num, "N", Path.GetFileNameWithoutExtension(str), ParBaza.UserID, ParBaza.UserSymbol, str, par_rozmiar, DateTime.Now, lista16, lista32);
                        item.Selected = true;
                        lista.Items.Add(item);
                        item.EnsureVisible();
                    }
                }
            }
        }

        public static void ListaWklejLacze(ListView lista, ImageList lista16, ImageList lista32)
        {
            IDataObject dataObject = Clipboard.GetDataObject();
            if (dataObject.GetDataPresent(DataFormats.FileDrop))
            {
                foreach (string str in (string[]) dataObject.GetData(DataFormats.FileDrop))
                {
                    // No existence check here; the link text is stored, and the plain path is used
                    // for icon and size.
                    string str2 = "file:///" + str;
                    int num = lista.Items.Count + 1;
                    FunSys.IkonyDodaj(str, lista16, lista32);
                    string par_rozmiar = FunSys.PlikRozmiarToStr(str);
                    ListViewItem item = ListaDodajItem(-num, "N", Path.GetFileNameWithoutExtension(str), ParBaza.UserID, ParBaza.UserSymbol, str2, par_rozmiar, DateTime.Now, lista16, lista32);
                    item.Selected = true;
                    lista.Items.Add(item);
                    item.EnsureVisible();
                }
            }
            else if (dataObject.GetDataPresent(DataFormats.Text))
            {
                string data = (string) dataObject.GetData(DataFormats.Text);
                data = data.Trim();
                // Text counts as a link only when it is longer than 10 characters after trimming,
                // contains no space, and contains "http:" or "https:" anywhere, not only at the
                // start.
                if (((data != null) && (data.Length > 10)) && ((data.IndexOf(" ") < 0) && (((data.IndexOf(@"http:") >= 0) | (data.IndexOf(@"https:") >= 0)))))
                {
                    int num2 = lista.Items.Count + 1;
                    FunSys.IkonyDodaj(data, lista16, lista32);
                    string str4 = FunSys.PlikRozmiarToStr(data);
                    string nazwa = Path.GetFileNameWithoutExtension(data);
                    if (nazwa == "")
                    {
                        nazwa = data;
                    }
                    ListViewItem item2 = ListaDodajItem(-num2, "N", nazwa, ParBaza.UserID, ParBaza.UserSymbol, data, str4, DateTime.Now, lista16, lista32);
                    item2.Selected = true;
                    lista.Items.Add(item2);
                    item2.EnsureVisible();
                }
            }
        }

        /// <summary>
        /// Returns one local path per selected row, in selection order. Saved rows (positive id)
        /// are written from the database to FolderTemp under a sanitized version of their column-5
        /// name. Unsaved rows keep their original path or link. Callers read element 0, so at least
        /// one row must be selected.
        /// </summary>
        public static string[] ListaPlikiTmp(ListView lista, string tablica)
        {
            string[] strArray = new string[lista.SelectedItems.Count];
            for (int i = 0; i < lista.SelectedItems.Count; i++)
            {
                strArray[i] = lista.SelectedItems[i].SubItems[5].Text;
                string text = lista.SelectedItems[i].SubItems[4].Text;
                long par_plikid = Convert.ToInt64(text);
                if (par_plikid > 0L)
                {
                    Stream stream = null;
                    try
                    {
                        stream = FunBaza.PlikFromDatabase(par_plikid, tablica);
                        // Download errors are swallowed, so the returned path may not exist.
                        // Callers check File.Exists before using it.
                        strArray[i] = FunSys.PlikNazwaValid(strArray[i]);
                        strArray[i] = ParProg.FolderTemp + strArray[i];
                        FunBaza.StreamToFile(strArray[i], stream);
                    }
                    catch
                    {
                        if ((stream != null) && (stream.Length > 0L))
                        {
                            stream.Close();
                        }
                    }
                }
            }
            return strArray;
        }

        /// <summary>
        /// Copies the first selected attachment to a location chosen in a save dialog. For image
        /// types it can convert to PDF instead.
        /// </summary>
        public static void ListaPlikiZapisz(ListView lista, string tablica)
        {
            string[] strArray = ListaPlikiTmp(lista, tablica);
            string str = strArray[0];
            if (File.Exists(str))
            {
                SaveFileDialog dialog = new SaveFileDialog {
                    Title = @"Zapisz plik jako..."
                };
                string fileName = Path.GetFileName(str);
                dialog.FileName = Path.GetFileNameWithoutExtension(fileName);
                string extension = Path.GetExtension(fileName).ToLower();
                dialog.Filter = "Plik (*" + extension + ")|*" + extension;
                // Image extensions get a second filter entry, so FilterIndex 2 (the index is
                // 1-based) means "save as PDF".
                if ((((extension == ".jpg") | (extension == ".jpeg")) | (extension == ".tif")) | (((((extension == ".tiff") | (extension == ".gif")) | (extension == ".bmp")) | (extension == ".png"))))
                {
                    dialog.Filter = dialog.Filter + "|Plik (*.pdf)|*.pdf";
                }
                if ((dialog.ShowDialog() == DialogResult.OK) && (dialog.FileName.Length > 0))
                {
                    try
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        fileName = dialog.FileName;
                        // For PDF the chosen name is forced to the .pdf extension and the image is
                        // converted; otherwise the temp copy is copied, overwriting any existing
                        // file.
                        if (dialog.FilterIndex == 2)
                        {
                            fileName = Path.ChangeExtension(fileName, ".pdf");
                            FunSys.PlikGrafToPdf(str, fileName);
                        }
                        else
                        {
                            File.Copy(str, fileName, true);
                        }
                        Cursor.Current = Cursors.Default;
                    }
                    catch (Exception exception)
                    {
                        FunError.ErrorHandler(exception, "Błąd kopiowania pliku", "");
                    }
                }
                dialog.Dispose();
            }
        }

        /// <summary>
        /// Opens a new e-mail with the selected attachments as files. The comma-separated file
        /// names become the subject and the body text.
        /// </summary>
        public static void ListaPlikiWyslij(Form parent, ListView lista, string tablica)
        {
            string[] strArray = ListaPlikiTmp(lista, tablica);
            // Only the first path is checked; later ones are passed on as returned by
            // ListaPlikiTmp.
            if (!File.Exists(strArray[0]))
            {
                MessageBox.Show(parent, "Brak pliku lub dostępu do pliku: " + strArray[0] + ". Sprawdź czy plik w podanej lokalizacji istnieje i czy masz wymagane uprawnienia dostępu.", "Brak pliku", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                string str = "";
                string par_tekst = "";
                if (strArray.Length == 1)
                {
                    str = Path.GetFileName(strArray[0]);
                    par_tekst = "Wysyłam plik: " + str;
                }
                else if (strArray.Length > 1)
                {
                    // For example, "a.pdf" and "b.png" give "a.pdf, b.png", with no separator
                    // after the last name.
                    for (int i = 0; i < strArray.Length; i++)
                    {
                        str = str + Path.GetFileName(strArray[i]);
                        if (i < (strArray.Length - 1))
                        {
                            str = str + ", ";
                        }
                    }
                    par_tekst = "Wysyłam pliki: " + str;
                }
                FunSys.EMailOtworzNowy("", str, par_tekst, strArray);
            }
        }

        /// <summary>
        /// Like ListaPlikiWyslij, but each file is first converted to a PDF next to its temp copy,
        /// and the PDFs are attached. With a single file whose conversion fails, no e-mail is
        /// opened.
        /// </summary>
        public static void ListaPlikWyslijPdf(Form parent, ListView lista, string tablica)
        {
            string par_plik = "";
            string par_tekst = "";
            string[] par_lacza = ListaPlikiTmp(lista, tablica);
            string[] strArray = new string[par_lacza.Length];
            // For one file, the PDF path is assigned inside the condition, so strArray[0] is
            // filled before conversion. For example, FolderTemp + "scan.png" gives FolderTemp +
            // "scan.pdf".
            if (!File.Exists(par_lacza[0]))
            {
                MessageBox.Show(parent, "Brak pliku lub dostępu do pliku: " + par_lacza[0] + ". Sprawdź czy plik w podanej lokalizacji istnieje i czy masz wymagane uprawnienia dostępu.", "Brak pliku", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else if ((par_lacza.Length == 1) && (FunSys.PlikGrafToPdf(par_lacza[0], strArray[0] = Path.GetDirectoryName(par_lacza[0]) + @"\" + Path.GetFileNameWithoutExtension(par_lacza[0]) + @".pdf")))
            {
                par_tekst = "Wysyłam plik: " + Path.GetFileName(strArray[0]);
                FunSys.EMailOtworzNowy("", Path.GetFileNameWithoutExtension(strArray[0]), par_tekst, strArray);
            }
            else if (par_lacza.Length > 1)
            {
                for (int i = 0; i < par_lacza.Length; i++)
                {
                    strArray[i] = Path.GetDirectoryName(par_lacza[i]) + @"\" + Path.GetFileNameWithoutExtension(par_lacza[i]) + ".pdf";
                    par_plik = par_plik + Path.GetFileName(strArray[i]);
                    if (FunSys.PlikGrafToPdf(par_lacza[i], strArray[i]))
                    {
                        if (i < (par_lacza.Length - 1))
                        {
                            par_plik = par_plik + ", ";
                        }
                    }
                    else
                    {
                        // A failed conversion leaves "" in that slot of the attachment array; the
                        // other files are still sent.
                        strArray[i] = "";
                    }
                }
                par_tekst = "Wysyłam pliki: " + par_plik;
                FunSys.EMailOtworzNowy("", par_plik, par_tekst, strArray);
            }
        }

        /// <summary>
        /// Adds a scanned file as a new "N" row. If ParProg.SkanerPDF is set, the file is first
        /// converted to PDF; a failed conversion ends the method without adding a row. The file is
        /// then renamed to a numbered name, so the next scan can reuse the original path.
        /// </summary>
        public static void ListaSkanDodaj(Form parent, string plik, string nazwa, ListView lista, string tablica, ImageList lista16, ImageList lista32)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (ParProg.SkanerPDF)
            {
                string outputPdfFile = Path.ChangeExtension(plik, ".pdf");
                if (!FunSys.PlikGrafToPdf(plik, outputPdfFile))
                {
                    return;
                }
                plik = outputPdfFile;
            }
            // numer i nazwa pliku, których nie używa żadna pozycja listy (pozycje mogły być usunięte)
            int num = lista.Items.Count;
            string destFileName;
            bool zajety;
            do
            {
                // For example, with 2 rows where one already has id -3: num 3 is rejected because
                // -3 is in use, and num 4 gives "scan(4).png" and id -4, unless some row already
                // points at that name.
                num++;
                destFileName = Path.GetDirectoryName(plik) + @"\" + Path.GetFileNameWithoutExtension(plik) + "(" + num.ToString() + ")" + Path.GetExtension(plik);
                zajety = false;
                foreach (ListViewItem itm in lista.Items)
                {
                    zajety = zajety || itm.SubItems[4].Text == (-num).ToString() || itm.SubItems[5].Text == destFileName;
                }
            }
            while (zajety);
            // File.Move throws when the destination exists, so a leftover file with the chosen
            // name is removed first.
            if (File.Exists(destFileName))
            {
                File.Delete(destFileName);
            }
            File.Move(plik, destFileName);
            plik = destFileName;
            FunSys.IkonyDodaj(plik, lista16, lista32);
            string par_rozmiar = FunSys.PlikRozmiarToStr(plik);
            // The row gets the same negative number used in the file name, which keeps both unique
            // within the list.
            ListViewItem item = ListaDodajItem(-num, "N", nazwa, ParBaza.UserID, ParBaza.UserSymbol, plik, par_rozmiar, DateTime.Now, lista16, lista32);
            lista.Items.Add(item);
            item.EnsureVisible();
            lista.SelectedItems.Clear();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Asks whether to store the current layout. Yes writes the view, splitter distance and
        /// zoom mode with Ustaw "1". No writes only Ustaw "0", so WygladUstaw leaves the defaults.
        /// Cancel writes nothing.
        /// </summary>
        public static void WygladZapisz(Form okno, string widok, string spliter_distans, string zoom_mode)
        {
            // Settings are keyed by the window title, so windows with different titles keep
            // separate layouts.
            string subKeyPath = okno.Text + " - lista plików";
            DialogResult result = MessageBox.Show(okno, @"Zapamiętany zostanie wygląd listy plików i okna podglądu. Zapisany zostanie widok listy, wysokość listy oraz rozmiar (powiększenie) obrazu podglądu." + "\n[Tak] - zapamiętać wygląd listy\n[Nie] - przywrócić ustawienia standardowe\n[Anuluj] - rezygnacja z operacji", "Wygląd listy plików", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                FunReg.ProgSubKeySave(subKeyPath, "Ustaw", "1");
                FunReg.ProgSubKeySave(subKeyPath, "Widok", widok);
                FunReg.ProgSubKeySave(subKeyPath, "Wysokość", spliter_distans);
                FunReg.ProgSubKeySave(subKeyPath, "Zoom", zoom_mode);
            }
            else if (result == DialogResult.No)
            {
                FunReg.ProgSubKeySave(subKeyPath, "Ustaw", "0");
                MessageBox.Show(okno, "Ustawienia standardowe zostaną przywrócone przy następnym otwarciu okna.", "Wygląd listy plików", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        public static void WygladUstaw(Form okno, ListView lista, PictureBox pbox, SplitContainer split)
        {
            string subKeyPath = okno.Text + " - lista plików";
            // Nothing is applied unless the stored flag is exactly "1".
            string str2 = FunReg.ProgSubKeyRead(subKeyPath, "Ustaw", "0");
            if (str2 == "1")
            {
                str2 = FunReg.ProgSubKeyRead(subKeyPath, "Widok", "");
                // The stored strings are View enum names; any other value, including a missing
                // one, falls back to LargeIcon.
                if (str2 == "Details")
                {
                    lista.View = System.Windows.Forms.View.Details;
                }
                else if (str2 == "List")
                {
                    lista.View = System.Windows.Forms.View.List;
                }
                else if (str2 == "SmallIcon")
                {
                    lista.View = System.Windows.Forms.View.SmallIcon;
                }
                else
                {
                    lista.View = System.Windows.Forms.View.LargeIcon;
                }
                str2 = FunReg.ProgSubKeyRead(subKeyPath, "Wysokość", "0");
                // A stored height that is not an integer makes Convert.ToInt32 throw here.
                int distans = Convert.ToInt32(str2);
                // The distance is applied only when panel 2 keeps its minimum size. For example,
                // with height 500 and minimum 100, a stored 350 is applied (500 > 450), but 420 is
                // ignored.
                if (split.Height > (split.Panel2MinSize + distans))
                {
                    split.SplitterDistance = distans;
                }
                str2 = FunReg.ProgSubKeyRead(subKeyPath, "Zoom", "");
                // Unrecognised or missing zoom values fall back to CenterImage.
                if (str2 == "Zoom")
                {
                    pbox.SizeMode = PictureBoxSizeMode.Zoom;
                }
                else if (str2 == "StretchImage")
                {
                    pbox.SizeMode = PictureBoxSizeMode.StretchImage;
                }
                else if (str2 == "Normal")
                {
                    pbox.SizeMode = PictureBoxSizeMode.Normal;
                }
                else
                {
                    pbox.SizeMode = PictureBoxSizeMode.CenterImage;
                }
            }
        }
    }
}
