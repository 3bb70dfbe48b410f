using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace Norvedex
{
    /// <summary>
    /// Opis klasy:        licencja programu - identyfikator stanowiska, odczyt kodu aktywacyjnego
    /// Kategoria klasy:   Funkcje
    /// Kod aktywacyjny to pola rozdzielone znakiem | (firma|stanowisko|klucz|liczba|program|wersja|data do),
    /// zaszyfrowane Rijndael 256 kluczem serwera licencji producenta. Ta kopia programu klucza nie ma,
    /// więc żaden tekst nie jest przyjmowany jako kod aktywacyjny.
    /// </summary>
    class FunLic
    {
        // klucz szyfru kodów aktywacyjnych (nie ma go w tej kopii programu)
        private static readonly byte[] KluczRJ = null;
        private static readonly byte[] WektorRJ = null;

        /// <summary>
        /// Identyfikator komputera wysyłany z prośbą o kod aktywacyjny
        /// </summary>
        public static string GetSerial()
        {
            string dane = Environment.MachineName + "|" + Environment.OSVersion.Platform.ToString() + "|" + Environment.ProcessorCount.ToString();
            using (MD5 md5 = MD5.Create())
            {
                byte[] skrot = md5.ComputeHash(Encoding.UTF8.GetBytes(dane));
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < 8; i++) sb.Append(skrot[i].ToString("X2"));
                return sb.ToString();
            }
        }

        /// <summary>
        /// Odczyt kodu aktywacyjnego i ustawienie parametrów licencji; "brak" gdy kod nie jest prawidłowy
        /// </summary>
        public static bool Odczyt(string kod)
        {
            ParProg.LicencjaStatus = "brak";
            ParProg.LicencjaDataExe = FunSys.GetBuildDateTime(Assembly.GetExecutingAssembly());

            string[] pola = Pola(kod);
            if (pola == null) return false;

            DateTime datado;
            int liczba;
            if (pola[4] != Application.ProductName) return false;
            if (!int.TryParse(pola[3], out liczba)) return false;
            if (!DateTime.TryParse(pola[6], out datado)) return false;

            ParProg.LicencjaFirma = pola[0];
            ParProg.LicencjaStanowisko = pola[1];
            ParProg.LicencjaKlucz = pola[2];
            ParProg.LicencjaLiczba = liczba;
            ParProg.LicencjaRodzaj = pola[5];
            ParProg.LicencjaDatado = datado;
            ParProg.LicencjaStatus = (datado >= DateTime.Today) ? "aktywna" : "nieaktualna";
            return datado >= DateTime.Today;
        }

        /// <summary>
        /// Odczyt jednego parametru kodu aktywacyjnego: firma, stanowisko, klucz, liczba, program, wersja, datado
        /// </summary>
        public static string OdczytParametr(string name, string kod)
        {
            string[] pola = Pola(kod);
            if (pola == null) return "";
            int i = Array.IndexOf(new string[] { "firma", "stanowisko", "klucz", "liczba", "program", "wersja", "datado" }, name);
            if (i < 0) return "";
            return pola[i];
        }

        /// <summary>
        /// Szyfrowanie tekstu Rijndael 256 (Base64); bez klucza zwraca pusty tekst
        /// </summary>
        public static string EncryptRJ256(string tekst)
        {
            if (KluczRJ == null || WektorRJ == null) return "";
            using (RijndaelManaged rj = RijndaelDef())
            using (MemoryStream ms = new MemoryStream())
            {
                using (CryptoStream cs = new CryptoStream(ms, rj.CreateEncryptor(KluczRJ, WektorRJ), CryptoStreamMode.Write))
                {
                    byte[] dane = Encoding.UTF8.GetBytes(tekst ?? "");
                    cs.Write(dane, 0, dane.Length);
                }
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        private static string DecryptRJ256(string kod)
        {
            if (KluczRJ == null || WektorRJ == null) return null;
            try
            {
                byte[] dane = Convert.FromBase64String(kod);
                using (RijndaelManaged rj = RijndaelDef())
                using (MemoryStream ms = new MemoryStream(dane))
                using (CryptoStream cs = new CryptoStream(ms, rj.CreateDecryptor(KluczRJ, WektorRJ), CryptoStreamMode.Read))
                using (StreamReader sr = new StreamReader(cs, Encoding.UTF8))
                {
                    return sr.ReadToEnd();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static RijndaelManaged RijndaelDef()
        {
            RijndaelManaged rj = new RijndaelManaged();
            rj.BlockSize = 256;
            rj.KeySize = 256;
            rj.Mode = CipherMode.CBC;
            rj.Padding = PaddingMode.PKCS7;
            return rj;
        }

        // rozszyfrowany kod podzielony na 7 pól albo null
        private static string[] Pola(string kod)
        {
            if (string.IsNullOrEmpty(kod)) return null;
            string tekst = DecryptRJ256(kod.Trim());
            if (tekst == null) return null;
            string[] pola = tekst.Split('|');
            if (pola.Length != 7) return null;
            return pola;
        }
    }
}
