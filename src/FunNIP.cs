using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace Norvedex
{
    /// <summary>
    /// Odczyt danych kontrahenta z rejestru podmiotów (GUS / VIES) na podstawie numeru NIP
    /// </summary>
    class FunNIP
    {
        /// <summary>
        /// Odczytuje dane podmiotu o podanym numerze NIP, zwraca true i dane w formacie XML gdy podmiot został znaleziony
        /// </summary>
        public static bool NIP_Odczyt_GUSVIES(string kraj, string nip, out string xml)
        {
            xml = "";
            // Adres serwisu rejestru podmiotów; bez ustawienia odczyt nie jest możliwy.
            string adres = Environment.GetEnvironmentVariable("KONTROLER_NIP_URL") ?? "";
            // Only letters and digits are sent, so "123-456-32-18" asks for 1234563218.
            StringBuilder numer = new StringBuilder();
            foreach (char z in nip ?? "")
            {
                if (char.IsLetterOrDigit(z)) numer.Append(z);
            }
            if (adres.Length == 0 || numer.Length == 0) return false;
            try
            {
                string url = adres + "?kraj=" + Uri.EscapeDataString(kraj ?? "") + "&nip=" + numer.ToString();
                WebRequest zapytanie = WebRequest.Create(url);
                zapytanie.Timeout = 10000;
                using (WebResponse odpowiedz = zapytanie.GetResponse())
                using (StreamReader sr = new StreamReader(odpowiedz.GetResponseStream(), Encoding.UTF8))
                {
                    xml = sr.ReadToEnd();
                }
                // A reply without a name is treated as "not found".
                return XMLParametrOdczyt("Nazwa", xml).Length > 0;
            }
            catch
            {
                // An unknown number (404) or a missing connection leaves the contractor fields as typed.
                xml = "";
                return false;
            }
        }

        /// <summary>
        /// Zwraca tekst pierwszego elementu o podanej nazwie z danych XML, pusty tekst gdy brak elementu
        /// </summary>
        public static string XMLParametrOdczyt(string tag, string xml)
        {
            try
            {
                XmlDocument dok = new XmlDocument();
                dok.LoadXml(xml);
                XmlNodeList wezly = dok.GetElementsByTagName(tag);
                return (wezly.Count > 0) ? wezly[0].InnerText.Trim() : "";
            }
            catch
            {
                return "";
            }
        }
    }
}
