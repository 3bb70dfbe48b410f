using System;
using System.Drawing;
using System.Data.OleDb;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;

namespace Norvedex
{
    /// <summary>
    /// Opis klasy:        uruchomienie programu - parametry, licencja, logowanie, okno główne
    /// Kategoria klasy:   Program
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // odczyt parametrów programu (OdczytStart musi być pierwszy)
            ParProg.OdczytStart();
            ParProg.OdczytUser();
            ParProg.OdczytDokument();
            ParProg.OdczytRaport();
            FunUpdate.Odczyt();

            // licencja - bez ważnej licencji program nie jest uruchamiany
            if (!FunLic.Odczyt(ParProg.LicencjaKod))
            {
                using (dlgDemo dlg = new dlgDemo(""))
                {
                    if (dlg.ShowDialog() != DialogResult.OK) return;
                }
            }

            Uruchom();
        }

        /// <summary>
        /// Uruchomienie programu po sprawdzeniu licencji: logowanie do bazy, stanowiska, okno główne
        /// </summary>
        internal static void Uruchom()
        {
            ParProg.FontFrm = SystemFonts.MessageBoxFont;
            ParProg.FontMnu = SystemFonts.MenuFont;

            ParBaza.OdczytStart();
            if (!FunBaza.Login()) return;

            // liczba zalogowanych stanowisk
            Form blad = StanowiskoSprawdz();
            if (blad != null)
            {
                blad.ShowDialog();
                blad.Dispose();
                StanowiskoUsun();
                return;
            }

            mdiMenu menu = OknoGlowne();
            if (menu == null) { StanowiskoUsun(); return; }
            Application.ApplicationExit += delegate { StanowiskoUsun(); };
            if (UpdateAuto(menu)) return;
            Application.Run(menu);
        }

        /// <summary>
        /// Okno główne po zalogowaniu: aktualizacja struktury bazy, parametry użytkownika i raportów
        /// </summary>
        internal static mdiMenu OknoGlowne()
        {
            mdiMenu menu = new mdiMenu();
            if (!FunBaza.AktualizacjaStruktury(menu))
            {
                menu.Dispose();
                return null;
            }
            ParBaza.OdczytUser(ParBaza.UserLogin);
            ParBaza.OdczytRaport();
            return menu;
        }

        /// <summary>
        /// Zapis stanowiska w db_login; zwraca dialog "blad" gdy zalogowanych stanowisk jest więcej niż licencji
        /// </summary>
        internal static Form StanowiskoSprawdz()
        {
            StanowiskoUsun();
            int liczba = 0;
            OleDbConnection con = new OleDbConnection(ParBaza.BazaConStr);
            try
            {
                con.Open();
                OleDbCommand cmd = new OleDbCommand("INSERT INTO db_login (komp_name, komp_ip, data, klucz, liczba) VALUES (?, ?, ?, ?, ?)", con);
                cmd.Parameters.AddWithValue("@komp_name", Environment.MachineName);
                cmd.Parameters.AddWithValue("@komp_ip", KompIP());
                cmd.Parameters.AddWithValue("@data", DateTime.Now);
                cmd.Parameters.AddWithValue("@klucz", ParProg.LicencjaKlucz);
                cmd.Parameters.AddWithValue("@liczba", ParProg.LicencjaLiczba);
                cmd.ExecuteNonQuery();
                // stanowiska zalogowane w ciągu ostatniego dnia (żywotność wpisu: 1 dzień)
                cmd = new OleDbCommand("SELECT count(*) FROM db_login WHERE data >= ?", con);
                cmd.Parameters.AddWithValue("@data", DateTime.Now.AddDays(-1));
                liczba = Convert.ToInt32(cmd.ExecuteScalar());
                con.Close();
            }
            catch (Exception ex)
            {
                FunError.ErrorHandler(ex, "Błąd zapisu stanowiska", "db_login");
            }
            finally
            {
                con.Dispose();
            }

            if (liczba > ParProg.LicencjaLiczba)
            {
                return new dlgDemo("blad");
            }
            return null;
        }

        /// <summary>
        /// Usunięcie stanowiska z db_login (wylogowanie)
        /// </summary>
        internal static void StanowiskoUsun()
        {
            if (ParBaza.BazaConStr.Length == 0) return;
            OleDbConnection con = new OleDbConnection(ParBaza.BazaConStr);
            try
            {
                con.Open();
                OleDbCommand cmd = new OleDbCommand("DELETE FROM db_login WHERE komp_name = ?", con);
                cmd.Parameters.AddWithValue("@komp_name", Environment.MachineName);
                cmd.ExecuteNonQuery();
                con.Close();
            }
            catch (Exception)
            {
            }
            finally
            {
                con.Dispose();
            }
        }

        private static string KompIP()
        {
            try
            {
                foreach (IPAddress ip in Dns.GetHostAddresses(Dns.GetHostName()))
                {
                    if (ip.AddressFamily == AddressFamily.InterNetwork) return ip.ToString();
                }
            }
            catch (Exception)
            {
            }
            return "";
        }

        /// <summary>
        /// Automatyczne sprawdzenie aktualizacji, gdy minęła ustawiona liczba dni od ostatniego sprawdzenia;
        /// true gdy uruchomiono aktualizację (program kończy pracę)
        /// </summary>
        private static bool UpdateAuto(mdiMenu menu)
        {
            return FunUpdate.UpdateAuto && (DateTime.Now - FunUpdate.UpdateData).TotalDays >= FunUpdate.UpdateCoDni && menu.UpdateSprawdz(false);
        }
    }
}
