/*
 * Checks for program updates and launches them. Odczyt loads the update settings from the program
 * registry into static fields. Asysta compares a date fetched over HTTP with the end of the
 * support period. Jest drives an external downloader through registry values under "Tmp", waits
 * for it, and then passes the fetched INF file to WymaganyUpdate, which compares versions
 * converted by WersjaToInt64. When the user accepts, Wykonaj starts the installer helper with the
 * version and kind that Jest returned and exits the program.
 */
using System;
using System.IO;
using System.Text;
using System.Net;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace Norvedex
{
    class FunUpdate
    {
        /// <summary>
        /// Odczyt sets this from the stored flag, which passes through Int16, so any nonzero number
        /// gives true and "0" gives false.
        /// </summary>
        public static bool UpdateAuto = false;
        public static int UpdateCoDni = 365;
        /// <summary>
        /// Starts one year back, matching the 365-day default of UpdateCoDni, until Odczyt finds a
        /// stored date that parses.
        /// </summary>
        public static DateTime UpdateData = DateTime.Now.AddDays(-365);
        public static string UpdateOdczyt = "";

        public static void Odczyt()
        {
            // Convert.ToInt16 throws on a non-numeric stored value, so a corrupt flag stops Odczyt
            // before the other settings are read.
            string par_value = FunReg.ProgKeyRead("Update auto", "0");
            UpdateAuto = Convert.ToBoolean(Convert.ToInt16(par_value));

            par_value = FunReg.ProgKeyRead("Update co dni", "");
            int co_dni = 0;
            // With nothing stored the default "" fails the length test, so UpdateCoDni keeps 365;
            // an explicitly stored "0" sets it to 0.
            if (par_value.Length > 0 && int.TryParse(par_value, out co_dni))
                UpdateCoDni = co_dni;

            par_value = FunReg.ProgKeyRead("Update data", "");
            DateTime up_data;
            // The date is parsed with the current culture; an unparsable stored text is ignored
            // and the previous value stays.
            if (par_value.Length > 0 && DateTime.TryParse(par_value, out up_data))
                UpdateData = up_data;

            UpdateOdczyt = FunReg.ProgKeyRead("Update odczyt", "");
        }

        /// <summary>
        /// Returns true only when the server reply parses as a date not later than data_asysty. A
        /// failed connection, which OdczytSerwer reports, an unparsable reply and an expired period
        /// all return false. For example, a server date one day past data_asysty gives false and
        /// offers the dlgDemo dialog.
        /// </summary>
        public static bool Asysta(Form par_parent, DateTime data_asysty)
        {
            string par_data;
            Cursor.Current = Cursors.WaitCursor;
            // KONTROLER_GETDATE_URL points the date query at another server (a stand-in in tests).
            if (OdczytSerwer(par_parent, Environment.GetEnvironmentVariable("KONTROLER_GETDATE_URL") ?? "https://www.seldarel.pl/getdate.php", out par_data))
            {
                DateTime dt;
                // A reply that is not a date falls through to the final false without any message.
                if(DateTime.TryParse(par_data, out dt))
                {
                    if (dt <= data_asysty)
                        return true;
                    else
                    {
                        // The wait cursor is reset before the question so the user is not shown a
                        // busy cursor while answering.
                        Cursor.Current = Cursors.Default;
                        if (MessageBox.Show(par_parent, "Okres asysty producenta uprawniający do pobierania i instalowania darmowych aktualizacji został zakończony. Chcesz przedłuzyć okres asysty teraz?", "Brak asysty", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1)
                            == DialogResult.Yes)
                        {
                            using (dlgDemo dlg = new dlgDemo("asysta"))
                            {
                                dlg.ShowDialog(par_parent);
                            }
                        }
                    }
                }
            }
            Cursor.Current = Cursors.Default;
            return false;
        }

        /// <summary>
        /// Performs a GET and reads the whole body into strResponse as UTF-8 text. Any exception,
        /// including an HTTP error status that GetResponse raises as WebException, resets the
        /// cursor, shows the message and returns false with strResponse left empty.
        /// </summary>
        private static bool OdczytSerwer(Form par_parent, string url, out string strResponse)
        {
            strResponse = "";
            try
            {
                WebRequest wrGETURL = WebRequest.Create(url);
                WebResponse objResponse = wrGETURL.GetResponse();
                Stream stream = objResponse.GetResponseStream();
                Encoding ec = System.Text.Encoding.GetEncoding("utf-8");
                StreamReader sr = new StreamReader(stream, ec);
                strResponse = sr.ReadToEnd();
                sr.Close();
                objResponse.Close();
                return true;
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show(par_parent, "Błąd połączenia." + ex.Message.ToString(), "Błąd aktualizacji", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }

        /// <summary>
        /// Returns true when a newer version is found and the user agrees to close the program;
        /// nowa_wersja and rodzaj then hold the values Wykonaj expects.
        /// </summary>
        public static bool Jest(bool pokaz_jest_info, out string nowa_wersja, out string rodzaj)
        {
            nowa_wersja = "";
            rodzaj = "";
            Cursor.Current = Cursors.WaitCursor;

            int tick = Environment.TickCount;
            // The old INF copy is removed first so WymaganyUpdate cannot read a file left by an
            // earlier check; File.Delete does not fail when the file is absent.
            File.Delete(ParProg.FolderTemp + ParProg.UpdatePlikInf);

            // KONTROLER_UPDATE_URL replaces the update folder address (a stand-in server in tests).
            string url_file = (Environment.GetEnvironmentVariable("KONTROLER_UPDATE_URL") ?? ParProg.UpdateFolder) + "/" + ParProg.UpdatePlikInf;
            string tmp_file = ParProg.FolderTemp + ParProg.UpdatePlikInf;

            // These Tmp values are handed to the downloader. Operacja is polled below, and Wynik
            // is reset to "0" so that a "1" left by an earlier run is not taken as success.
            FunReg.ProgSubKeySave("Tmp", "Operacja", "Odczyt danych...");
            FunReg.ProgSubKeySave("Tmp", "Url_update", url_file); //należy używać %20 zamiast spacji ale przekażemy spację do megaupdate, tam zrobią konwersję
            FunReg.ProgSubKeySave("Tmp", "Tmp_update", tmp_file);
            FunReg.ProgSubKeySave("Tmp", "Wynik", "0");

            // A temp path "C:\My Temp\" is passed as "C:\My<->Temp\" by the replacement below,
            // while the URL gets %20 instead.
            Process proc = new Process();
            // Full path: Mono looks a bare name up in the current folder only, not the program's.
            proc.StartInfo.FileName = Application.StartupPath + @"\gallavel.exe";
            // Spaces are encoded so each path stays one command-line token: %20 in the URL and
            // "<->" in the local path.
            // The path and the key are quoted: Mono splits arguments the Unix shell way, where an
            // unquoted backslash is dropped.
            proc.StartInfo.Arguments = "NorvedexUpdate_Read 0 " + url_file.Replace(" ", "%20") + " \"" + tmp_file.Replace(" ", "<->") + "\" \"Norvedex_Firma\\Kontroler_12\\Tmp\"";
            try
            {
                proc.Start();
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                // A start failure is recorded under Tmp "Error" instead of being shown, and the
                // check returns false.
                FunReg.ProgSubKeySave("Tmp", "Error", ex.Message);
                return false;
            }

            string tx = FunReg.ProgSubKeyRead("Tmp", "Operacja", "");
            Application.DoEvents();
            // The loop polls the registry without sleeping until Operacja reads "Koniec" or 5000
            // ms of TickCount have passed; after a timeout the code goes on and relies on Wynik
            // alone.
            while (tx != "Koniec")
            {
                tx = FunReg.ProgSubKeyRead("Tmp", "Operacja", "");
                int ktick = Environment.TickCount;
                if ((ktick - tick) >= 5000)
                    break;
            }
            Application.DoEvents();
            System.Threading.Thread.Sleep(500);
            string wynik = FunReg.ProgSubKeyRead("Tmp", "Wynik", "");
            Cursor.Current = Cursors.Default;
            // Only "1" counts as a completed download; after that the INF decides, and only the
            // user's Yes returns true.
            if(wynik == "1")
            {
                if (WymaganyUpdate(null, pokaz_jest_info, out nowa_wersja, out rodzaj)) //odczyt pliku INF
                {
                    Cursor.Current = Cursors.Default;
                    if (MessageBox.Show(
                        null,
                        "Dostępna jest nowsza wersja programu: " + nowa_wersja + ". Zamknąć program i uruchomić instalator aktualizacji?",
                        Application.ProductName + " " + ParProg.ProgramRodzaj + " " + Application.ProductVersion,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads AktWersja and MinWersja from section Wersja of the fetched INF and compares them
        /// with the running version. If the running version is at least AktWersja, it returns
        /// false, with a notice when pokaz_info is set. If it is below MinWersja, the user is asked
        /// and "download" is set on Yes. Otherwise it sets "update" and returns true without
        /// asking. Example: running 1.2.3 (1002003), AktWersja 1.3.0 (1003000) and MinWersja 1.0.0
        /// (1000000) give "update".
        /// </summary>
        public static bool WymaganyUpdate(IWin32Window okno_hwnd, bool pokaz_info, out string par_nowawersja, out string par_rodzaj)
        {
            par_nowawersja = "";
            par_rodzaj = "";
            if (File.Exists(ParProg.FolderTemp + ParProg.UpdatePlikInf))
            {
                StringBuilder minwer = new StringBuilder(20);
                StringBuilder aktwer = new StringBuilder(20);
                FunSys.GetPrivateProfileString("Wersja", "AktWersja", "", aktwer, 20, ParProg.FolderTemp + ParProg.UpdatePlikInf);
                par_nowawersja = aktwer.ToString();
                FunSys.GetPrivateProfileString("Wersja", "MinWersja", "", minwer, 20, ParProg.FolderTemp + ParProg.UpdatePlikInf);
                // An empty MinWersja converts to 0, so the reinstall branch cannot be taken when
                // that key is missing.
                Int64 minwersja = WersjaToInt64(minwer.ToString());
                Int64 aktwersja = WersjaToInt64(aktwer.ToString());
                Int64 mainwersja = WersjaToInt64(Application.ProductVersion);
                Cursor.Current = Cursors.Default;
                if (mainwersja >= aktwersja) //wersja aktualna
                {
                    if (pokaz_info)
                    {
                        MessageBox.Show(okno_hwnd, "Posiadasz najnowszą wersję programu. Sprawdź dostepność aktualizacji za jakiś czas lub włącz opcję automatycznej aktualizacji.", "Aktualizacja programu", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return false;
                }
                if (mainwersja < minwersja) //wymagane instalacja ponowna
                {
                    if (MessageBox.Show(okno_hwnd, "Aktualizacja programu nie jest możliwa. Wprowadzone zmiany wymagają reinstalacji pełnej wersji programu. Chcesz pobrać teraz i zainstalować najnowszą wersję programu?", "Aktualizacja programu", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                        == DialogResult.Yes)
                    {
                        par_rodzaj = "download";
                        return true;
                    }
                    return false;
                }
                par_rodzaj = "update";
                return true;
            }
            // Reached when the INF file does not exist, which after Jest means the download did
            // not produce it.
            Cursor.Current = Cursors.Default;
            MessageBox.Show(okno_hwnd, "Błąd odczytu informacji o najnowszej wersji programu wersji. Sprawdź czy masz dostęp do sieci internet oraz czy nie masz włączonej blokady, zapory, etc. Program łączy się z siecią używając protokołu HTTP.", "Aktualizacja programu", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        /// <summary>
        /// Pads each dot-separated part to three digits and joins them, so "1.2.30" becomes
        /// "001002030" and then 1002030. The ordering holds while every part has at most three
        /// digits and both strings have the same number of parts. An empty string gives 0, and a
        /// non-numeric part makes Convert.ToInt64 throw.
        /// </summary>
        public static Int64 WersjaToInt64(string par_wersja)
        {
            string[] ws = par_wersja.Split('.');
            string szuk = "";
            for (int i = 0; i < ws.Length; i++)
            {
                szuk += ws[i].PadLeft(3, '0');
            }
            return Convert.ToInt64(szuk);
        }
        
        /// <summary>
        /// Starts the helper from the program folder with the product name, version and kind as
        /// three quoted arguments, then calls Application.Exit and returns true. Without the helper
        /// file it shows the folder path and returns false.
        /// </summary>
        public static bool Wykonaj(string nowa_wersja, string rodzaj)
        {
            if (File.Exists(Application.StartupPath + @"\megaupdate.exe"))
            {
                Process.Start(Application.StartupPath + @"\megaupdate.exe", "\"" + Application.ProductName + "\" \"" + nowa_wersja + "\" \"" + rodzaj + "\"");
                Application.Exit();
                return true;
            }
            Cursor.Current = Cursors.Default;
            MessageBox.Show(null, "Brak pliku megaupdate.exe (programu odpowiedzialnego za aktualizacje) w katalogu: " + Application.StartupPath + ". Sprawdź czy ten plik isnieje i czy masz wymagane prawa dostępu do pliku.", "Błąd aktualizacji", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }
    }
}
