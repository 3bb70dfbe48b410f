// Stand-in for gallavel.exe, the maker's online helper that the program starts and whose answer it
// reads from the registry (Operacja "Koniec", Wynik, Kod). Licence activation (LIC_Read) always
// answers refused (Wynik "0", no Kod). The update download (NorvedexUpdate_Read 0 <url> <file>
// <key>) really fetches <url> into <file> and answers Wynik "1", or "0" when the fetch fails.
using System;
using System.IO;
using System.Net;
using Microsoft.Win32;

class Gallavel
{
    static int Main(string[] args)
    {
        if (args.Length < 5) return 1;
        // The last argument names the program's key the way the maker writes it: "_" for spaces.
        string klucz = @"Software\Alnenia Software\" + args[4].Replace("_", " ");
        string wynik = "0";
        if (args[0] == "NorvedexUpdate_Read")
        {
            try
            {
                string plik = args[3].Replace("<->", " ").Replace('\\', Path.DirectorySeparatorChar);
                Directory.CreateDirectory(Path.GetDirectoryName(plik));
                using (WebClient wc = new WebClient())
                {
                    wc.DownloadFile(args[2], plik);
                }
                wynik = "1";
            }
            catch (Exception ex)
            {
                Zapisz(klucz, "Error", ex.Message);
            }
        }
        Zapisz(klucz, "Wynik", wynik);
        Zapisz(klucz, "Operacja", "Koniec");
        return 0;
    }

    static void Zapisz(string klucz, string nazwa, string wartosc)
    {
        using (RegistryKey k = Registry.CurrentUser.CreateSubKey(klucz))
        {
            k.SetValue(nazwa, wartosc);
        }
    }
}
