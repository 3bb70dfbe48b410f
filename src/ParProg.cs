/*
 * Holds the program's settings as static fields and fills them from the registry through FunReg.
 * OdczytStart reads activation and start-window values, prepares a temp folder for the product,
 * writes the program folder, version and update details back, and detects Windows 7 through
 * WindowsWersion. OdczytUser then reads view, menu, toolbar-style and scanner settings; its
 * Windows 7 style switch depends on the flag OdczytStart sets. OdczytDokument and OdczytRaport
 * each read one window's layout, keeping stored sizes only when that window's Ustaw flag is set.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
namespace Norvedex
{
    /// <summary>
    /// Static-only holder: fields carry built-in defaults until the Odczyt methods overwrite them,
    /// so code reading a field before the matching Odczyt call sees the default.
    /// </summary>
    class ParProg
    {
        // program - asocjacja
        public static string KluczProgramu = @"Software\Alnenia Software\Norvedex Firma\Kontroler 12";
        /// <summary>
        /// Static initializers run in textual order, so KluczProgramu is already set here; placed
        /// above it, this concatenation would see null and yield only the suffix.
        /// </summary>
        public static string KluczBazy = KluczProgramu + @"\Bazy danych";
        public static string PlikBazy = "kontroler.sqlce";
        public static string PlikHelp = "kontroler.chm";
        public static string PlikPodrecznik = "kontroler.pdf";
        public static string PlikPodrecznikAdm = "kontroler.pdf";
        public static string ProgramRodzaj = "Standard";
        // program - temp
        public static string FolderTemp = "";
        // program - windows
        public static bool Windows7 = false;
        public static string ToolStyl = "Standard";
        // program - aktualizacja
        public static string UpdateStrona = "http://www.seldarel.example/norvedex-kontroler/pobierz-program";
        public static string UpdateFolder = "https://www.seldarel.example/download/update";
        public static string UpdatePlik = "norvedex_kontroler_update.exe";
        public static string UpdatePlikInf = "norvedex_kontroler_update.inf";
        public static string StronaProgram = "http://www.seldarel.example/norvedex/kontroler";
        public static string StronaSklep = "http://www.seldarel.example/sklep/norvedex/norvedex-kontroler";
        public static string StronaCennik = "http://www.seldarel.example/cennik/norvedex";
        public static bool UpdateAuto = false;
        public static int UpdateCoDni = 365;
        /// <summary>
        /// Set at class initialisation, so the default lies exactly one UpdateCoDni interval (365
        /// days) in the past.
        /// </summary>
        public static DateTime UpdateData = DateTime.Now.AddDays(-365);
        public static DateTime AktualizacjaData;
        public static string UpdateOdczyt = "";
        // użytkownik - widok
        public static bool WidokLeweMenu;
        public static bool WidokPasekNarzedziowy;
        public static bool WidokLiniaStatusu;
        public static bool WidokTreeMenu = true;
        public static bool WidokToolBar = true;
        public static bool WidokStatus = true;
        // użytkownik - menu
        public static string TreeMenuElementy;
        public static int TreeMenuSzerokosc;
        // użytkownik - okno programu
        public static string OknoProgramu;
        public static string OknoNazwa;
        public static string OknoRodzaj;
        public static int OknoStartX;
        public static int OknoStartY;
        public static int OknoStartSzer;
        public static int OknoStartWys;
        // użytkownik - skaner
        public static string SkanerID;
        public static string SkanerNazwa;
        public static int SkanerKolorIndex = 0;
        public static string SkanerDPI = "75x75";
        public static int SkanerJasnosc = 1;
        public static int SkanerKontrast = 1;
        public static string SkanerPlikFormat = "JPG";
        public static string SkanerKompresja = "50";
        public static bool SkanerPDF = false;
        // systemowe
        public static Font FontFrm;
        public static Font FontMnu;
        public static DateTime BazaData = DateTime.Now;
        // licencja
        public static string LicencjaStatus="";
        public static string LicencjaRodzaj="";
        public static string LicencjaStanowisko="";
        public static string LicencjaFirma="";
        public static string LicencjaKlucz = "";
        public static string LicencjaKod = "";
        public static int LicencjaLiczba = 1;
        public static DateTime LicencjaData;
        public static DateTime LicencjaDatado;
        public static DateTime AktualizacjaDatado = DateTime.Now;
        public static DateTime LicencjaDataExe;
        public static int LicencjaDniZolte = 30;
        // tryb admin
        public static bool TrybAdmin = false;
        // okno dokumenty
        public static bool DokOknoUstaw = false;
        public static int DokOknoSzerokosc = 0;
        public static int DokOknoSzerKolPola = 0;
        // okno konstrukcja
        public static bool KonOknoUstaw = false;
        public static int KonOknoSzerokosc = 0;
        // okno PreView
        public static bool PrzOknoUstaw = false;
        public static int PrzOknoSzerokosc=0;
        // okno lista dokumentow
        public static bool DokListaUstaw = false;
        public static View DokListaWidok = View.LargeIcon;
        public static int DokListaWysokosc = 0;
        public static PictureBoxSizeMode DokListaZoom = PictureBoxSizeMode.CenterImage;
        // okno raport
        public static bool RapOknoUstaw = false;
        public static int RapOknoSzerokosc = 0;
        public static CoolPrintPreview.ZoomMode RapOknoWidok = CoolPrintPreview.ZoomMode.FullPage;
        public static float RapOknoZoom = 0;
        // Rejestruj
        public static byte[]OknoRozmiar={48,48,48,48,48,48};
        /// <summary>
        /// OdczytStart takes the characters at index 1, index 3 and the last index of the string
        /// built from these bytes, so the array needs at least four elements or Substring throws.
        /// </summary>
        public static byte[] KartaDokRozmiar={48,48,48,48,48,48,48,48};

        public static void OdczytStart()
        {
            LicencjaKod=FunReg.ProgKeyRead("Kod aktywacyjny", "");
            // Convert.ToInt32 throws FormatException if the stored text is not an integer.
            LicencjaLiczba = Convert.ToInt32(FunReg.ProgKeyRead("Liczba", "1"));
            String odczyt = FunReg.ProgKeyRead("Ostatni tryb admin", "0");
            // Only the exact text "1" enables admin mode; any other value leaves TrybAdmin as it
            // was.
            if (odczyt == "1") { TrybAdmin = true; }
            OknoNazwa = new string(Encoding.ASCII.GetChars(OknoRozmiar));
            OknoRodzaj = new string(Encoding.ASCII.GetChars(KartaDokRozmiar));
            OknoStartX = Convert.ToInt32(FunReg.ProgKeyRead("Okno start X", "0"));
            OknoStartY = Convert.ToInt32(FunReg.ProgKeyRead("Okno start Y", "0"));
            OknoStartSzer = Convert.ToInt32(FunReg.ProgKeyRead("Okno start szerkosc", "0"));
            OknoStartWys = Convert.ToInt32(FunReg.ProgKeyRead("Okno start wysokosc", "0"));

            // Path.GetTempPath ends with a separator, so this is a product-named subfolder of the
            // temp folder with a trailing backslash; it is created only when missing.
            FolderTemp=Path.GetTempPath() + Application.ProductName + @"\";
            if (!Directory.Exists(FolderTemp))
            { Directory.CreateDirectory(FolderTemp); }
            // Trace with the current arrays: OknoNazwa grows from 6 to 9 characters by appending
            // OknoRodzaj's characters at index 7, 1 and 3; the next line then grows OknoRodzaj
            // from 8 to 11 with OknoNazwa's first three characters, which still come from
            // OknoRozmiar.
            OknoNazwa = OknoNazwa + OknoRodzaj.Substring(OknoRodzaj.Length - 1, 1) + OknoRodzaj.Substring(1, 1) + OknoRodzaj.Substring(3, 1);
            OknoRodzaj += OknoNazwa.Substring(0, 3);

            String f = FunReg.ProgKeyRead("Folder programu", "");
            // The program folder is written only when none is stored yet, while version and update
            // details below are overwritten on every call.
            if (f.Length == 0) { FunReg.ProgKeySave("Folder programu", Application.StartupPath); }
            FunReg.ProgKeySave("Wersja programu", Application.ProductVersion);
            FunReg.ProgKeySave("Update url", UpdateFolder);
            FunReg.ProgKeySave("Update plik", UpdatePlik);
            // WindowsWersion returns "Windows 7" for every NT version 6.1 and above, so this flag
            // is also true on later systems.
            if (WindowsWersion() == "Windows 7") { Windows7 = true; }
        }
        public static void OdczytUser()
        {
            string klucz = "";
            String odczyt = FunReg.ProgSubKeyRead(klucz, "Okno programu", "maksymalny");
            OknoProgramu = odczyt;
            odczyt = FunReg.ProgSubKeyRead(klucz, "Styl toolbox", "Standard");
            ToolStyl = odczyt;
            // Windows7 is set only by OdczytStart; if this method runs first, the flag is still
            // false and the stored style is kept.
            if (Windows7 & ToolStyl=="Standard") { ToolStyl = "Windows 7"; }

            klucz = "Widok";
            odczyt = FunReg.ProgSubKeyRead(klucz, "Menu użytkownika", "1");
            // Parsing through Int16 makes "0" false and any other integer true; non-numeric text
            // throws.
            WidokLeweMenu = Convert.ToBoolean(Convert.ToInt16(odczyt));
            odczyt = FunReg.ProgSubKeyRead(klucz, "Pasek narzedziowy", "1");
            WidokPasekNarzedziowy = Convert.ToBoolean(Convert.ToInt16(odczyt));
            odczyt = FunReg.ProgSubKeyRead(klucz, "Linia statusu", "1");
            WidokLiniaStatusu = Convert.ToBoolean(Convert.ToInt16(odczyt));

            klucz = "Menu użytkownika";
            TreeMenuElementy = FunReg.ProgSubKeyRead(klucz, "Elementy menu", "");
            odczyt = FunReg.ProgSubKeyRead(klucz, "Szerokosc", "190");
            // Default width 190 applies when the value is absent; non-numeric text throws.
            TreeMenuSzerokosc = Convert.ToInt32(odczyt);

            klucz = "Skaner";
            odczyt = FunReg.ProgSubKeyRead(klucz, "Nazwa", "");
            SkanerNazwa = odczyt;
            odczyt = FunReg.ProgSubKeyRead(klucz, "ID", "");
            SkanerID = odczyt;
            odczyt = FunReg.ProgSubKeyRead(klucz, "DPI", "75x75");
            SkanerDPI = odczyt;
            odczyt = FunReg.ProgSubKeyRead(klucz, "Kolor index", "0");
            SkanerKolorIndex = Convert.ToInt32(odczyt);
            // The registry defaults here are 0, so once this method runs, missing brightness and
            // contrast values replace the field initializers of 1.
            odczyt = FunReg.ProgSubKeyRead(klucz, "Jasność", "0");
            SkanerJasnosc = Convert.ToInt32(odczyt);
            odczyt = FunReg.ProgSubKeyRead(klucz, "Kontrast", "0");
            SkanerKontrast = Convert.ToInt32(odczyt);
            odczyt = FunReg.ProgSubKeyRead(klucz, "Format pliku", "JPG");
            SkanerPlikFormat = odczyt;
            odczyt = FunReg.ProgSubKeyRead(klucz, "Kompresja", "50");
            SkanerKompresja = odczyt;
            odczyt = FunReg.ProgSubKeyRead(klucz, "PDF", "0");
            // Only "1" enables PDF output; every other stored value resets it to false.
            if (odczyt == "1") { SkanerPDF = true; } else SkanerPDF = false;
        }
        public static void OdczytDokument()
        {
            string klucz = "Dokument";
            String odczyt = FunReg.ProgSubKeyRead(klucz, "Ustaw", "0");
            DokOknoUstaw = Convert.ToBoolean(Convert.ToInt16(odczyt));
            // Ustaw is parsed through Int16, so any nonzero number counts as set; stored sizes are
            // read only then.
            if (DokOknoUstaw)
            {
                odczyt = FunReg.ProgSubKeyRead(klucz, "Szerokość okna", "0");
                DokOknoSzerokosc = Convert.ToInt32(odczyt);
                odczyt = FunReg.ProgSubKeyRead(klucz, "Szerokość kolumny parametrów", "0");
                DokOknoSzerKolPola = Convert.ToInt32(odczyt);
            }
            else
            {
                // With the flag off, stored sizes are ignored and reset to 0 even if earlier calls
                // had loaded them.
                DokOknoSzerokosc = 0;
                DokOknoSzerKolPola = 0;
            }
        }
        public static void OdczytRaport()
        {
            string klucz = "Raport";
            String odczyt = FunReg.ProgSubKeyRead(klucz, "Ustaw", "0");
            RapOknoUstaw = Convert.ToBoolean(Convert.ToInt16(odczyt));
            if (RapOknoUstaw)
            {
                odczyt = FunReg.ProgSubKeyRead(klucz, "Szerokość okna", "0");
                RapOknoSzerokosc = Convert.ToInt32(odczyt);
                // The stored view name is compared to the enum names; any unrecognised text,
                // including an empty string, falls back to FullPage.
                odczyt = FunReg.ProgSubKeyRead(klucz, "Widok", CoolPrintPreview.ZoomMode.FullPage.ToString());
                if (odczyt == "ActualSize") { RapOknoWidok = CoolPrintPreview.ZoomMode.ActualSize; }
                else if (odczyt == "PageWidth") { RapOknoWidok = CoolPrintPreview.ZoomMode.PageWidth; }
				else if (odczyt == "TwoPages") { RapOknoWidok = CoolPrintPreview.ZoomMode.TwoPages; }
                else { RapOknoWidok = CoolPrintPreview.ZoomMode.FullPage; }
                odczyt = FunReg.ProgSubKeyRead(klucz, "Zoom", "0");
                // Convert.ToSingle parses with the current culture, so the decimal separator in
                // the stored value must match it.
                RapOknoZoom = Convert.ToSingle(odczyt);
            }
            else
            {
                RapOknoSzerokosc = 0;
                RapOknoZoom = 0;
            }
        }
        /// <summary>
        /// Maps Environment.OSVersion to a display name, returning an empty string for platforms or
        /// versions it does not list.
        /// </summary>
        private static string WindowsWersion()
        {
            OperatingSystem OS = Environment.OSVersion;
            string OSStr = "";
            switch (OS.Platform)
            {
                case PlatformID.Win32Windows:
                    // Only minor versions 0, 10 and 90 are named; any other minor leaves the empty
                    // string.
                    switch (OS.Version.Minor)
                    {
                        case 0: OSStr = "Windows 95"; break;
                        case 10:
                            if (OS.Version.Revision.ToString() == "2222A")
                                OSStr = "Windows 98 Second Edition";
                            else
                                OSStr = "Windows 98";
                            break;
                        case 90: OSStr = "Windows Me"; break;
                    }
                    break;
                case PlatformID.Win32NT:
                    switch (OS.Version.Major)
                    {
                        case 3: OSStr = "Windows NT 3.51"; break;
                        case 4: OSStr = "Windows NT 4.0"; break;
                        case 5:
                            if (OS.Version.Minor == 0)
                                OSStr = "Windows 2000";
                            else
                                OSStr = "Windows XP";
                            break;
                        // Version 6.0 is Vista; any other 6.x minor, and through the default case
                        // any major above 6, is reported as "Windows 7".
                        case 6:
                            if (OS.Version.Minor == 0)
                                OSStr = "Windows Vista";
                            else
                                OSStr = "Windows 7";
                            break;
                        default: OSStr = "Windows 7"; break;
                    }
                    break;
            }
            // Platforms other than Win32Windows and Win32NT fall through both switches and return
            // the empty string.
            return OSStr;
        }
    }
}
