using System;
using System.Reflection;
using System.Windows.Forms;
using Norvedex;
using Xunit;

namespace Kontroler.Tests
{
    /// <summary>
    /// Słowniki, użytkownicy, rejestry i konta kosztów: przez kod samych okien (issue 7)
    /// </summary>
    public class SlownikiTests
    {
        const BindingFlags Wszystkie = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        static T Pole<T>(object okno, string nazwa)
        {
            return (T)okno.GetType().GetField(nazwa, Wszystkie).GetValue(okno);
        }

        static object Wywolaj(object okno, string metoda, params object[] argumenty)
        {
            return okno.GetType().GetMethod(metoda, Wszystkie).Invoke(okno, argumenty);
        }

        static void Kliknij(object okno, string metoda)
        {
            Wywolaj(okno, metoda, null, EventArgs.Empty);
        }

        static DataGridViewRow Wiersz(DataGridView grid, string kolumna, object wartosc)
        {
            foreach (DataGridViewRow row in grid.Rows)
                if (Convert.ToString(row.Cells[kolumna].Value) == Convert.ToString(wartosc)) return row;
            return null;
        }

        /// <summary>Okres dodany, zmieniony i usunięty przez zapis słownika (kolumny dat)</summary>
        [Fact]
        public void Slownik_OkresDodanyZmienionyUsuniety()
        {
            TestBaza.Nowa();
            using (sloSLOWNIK f = new sloSLOWNIK("slo_okresy_obliczeniowe", ""))
            {
                f.Show();
                DataGridView grid = Pole<DataGridView>(f, "gridSlo");
                Kliknij(f, "butDodaj_Click");
                DataGridViewRow row = grid.Rows[grid.Rows.Count - 1];
                row.Cells["nazwa"].Value = "Rok 2026";
                row.Cells["data_od"].Value = new DateTime(2026, 1, 1);
                row.Cells["data_do"].Value = new DateTime(2026, 12, 31);
                Assert.True((bool)Wywolaj(f, "SlownikZapisz"));

                int id = FunBaza.ExecuteSelectInt("SELECT okres_id FROM slo_okresy_obliczeniowe WHERE nazwa = 'Rok 2026'", 0, -1);
                Assert.True(id > 0);
                row = Wiersz(grid, "okres_id", id);
                Assert.Equal(new DateTime(2026, 12, 31), Convert.ToDateTime(row.Cells["data_do"].Value));

                row.Cells["nazwa"].Value = "Rok 2026 (pełny)";
                row.Cells["data_do"].Value = new DateTime(2026, 6, 30);
                Assert.True((bool)Wywolaj(f, "SlownikZapisz"));
                Assert.Equal("Rok 2026 (pełny)", FunBaza.ExecuteSelectStr("SELECT nazwa FROM slo_okresy_obliczeniowe WHERE okres_id = " + id, ""));
                Assert.Equal(6, FunBaza.ExecuteSelectInt("SELECT DATEPART(month, data_do) FROM slo_okresy_obliczeniowe WHERE okres_id = " + id, 0, -1));

                grid.ClearSelection();
                Wiersz(grid, "okres_id", id).Selected = true;
                Kliknij(f, "butUsun_Click");
                Assert.True((bool)Wywolaj(f, "SlownikZapisz"));
                Assert.False(FunBaza.Exists("SELECT * FROM slo_okresy_obliczeniowe WHERE okres_id = " + id));
                Assert.Null(Wiersz(grid, "okres_id", id));
            }
        }

        /// <summary>Użytkownik zapisany z prawem do rejestru i hasłem, które przyjmuje logowanie</summary>
        [Fact]
        public void Uzytkownik_ZPrawamiIHaslem_Loguje()
        {
            TestBaza.Nowa();
            using (dlgUsers f = new dlgUsers("zak"))
            {
                f.Show();
                TreeView tree = Pole<TreeView>(f, "treeMenu");
                tree.SelectedNode = tree.Nodes[0];
                Kliknij(f, "butDodajGrupe_Click");
                Pole<TextBox>(f, "txtnazwa").Text = "Księgowość";
                Pole<TextBox>(f, "txtsymbol").Text = "KSI";
                Kliknij(f, "butZapisz_Click");
                int grupa = FunBaza.ExecuteSelectInt("SELECT grupa_id FROM db_users_grupy WHERE symbol = 'KSI'", 0, -1);
                Assert.True(grupa > 0);

                Kliknij(f, "butDodajRejestr_Click");
                Assert.Equal("usegrp" + grupa, tree.SelectedNode.Parent.ToolTipText);
                Pole<TextBox>(f, "txtnazwa").Text = "Ewa Mazur";
                Pole<TextBox>(f, "txtsymbol").Text = "EM";
                Pole<TextBox>(f, "txtlogin").Text = "ewa";
                Pole<TextBox>(f, "txthaslo").Text = "tajne#1";
                Pole<TextBox>(f, "txthaslo2").Text = "tajne#1";
                Kliknij(f, "butZapisz_Click");
            }
            Assert.Equal("", FunBaza.ExecuteSelectStr("SELECT dostep FROM db_users_dostep WHERE tablica = 'zak_rejestry' AND user_id = (SELECT user_id FROM db_users WHERE login = 'ewa')", "?"));
            bool blad_haslo = false;
            Assert.False(FunBaza.UserLogin("ewa", "tajne#2", ref blad_haslo));
            Assert.True(blad_haslo);
            blad_haslo = false;
            Assert.True(FunBaza.UserLogin("ewa", "tajne#1", ref blad_haslo));
            Assert.Equal("ewa", ParBaza.UserLogin);
        }
    }
}
