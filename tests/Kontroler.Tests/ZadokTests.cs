/*
 * Drives the purchase-document card through its private handlers and fields, then checks the rows
 * it writes to zak_dokumenty and its child tables. Karta sets the static program kind and builds a
 * fresh database with one registry, one document type with a required extra field, one cost
 * account and two payment forms. It then opens the card from the tree menu of a new main window,
 * kept in the static menu field. Wypelnij, Nowy and Pozycja fill a document the way the buttons
 * and grids would. Zapisz saves it and asserts that no message box appeared. Tests that change
 * ParProg or ParBaza statics restore them in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Norvedex;
using Xunit;
using static Kontroler.Tests.TestBaza;

namespace Kontroler.Tests
{
    // Kartoteka dokumentów zakupu (karZADOK) otwierana z menu drzewa okna głównego, na bazie utworzonej w teście.
    [Collection("Baza")]
    public class ZadokTests
    {
        // Okna komunikatów zamykane odpowiedzią; zwraca ich tytuły
        internal static List<string> Komunikaty(DialogResult odpowiedz, Action akcja, Action<string> przy_komunikacie = null)
        {
            var tytuly = new List<string>();
            // Ticks every 150 ms on the UI thread, and keeps ticking while the action waits in a
            // message box's modal loop.
            var t = new Timer { Interval = 150 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    // Message boxes are recognised by the name of their form type. Only visible
                    // ones are recorded and answered.
                    if (f.GetType().Name.IndexOf("MessageBox") >= 0 && f.Visible)
                    {
                        tytuly.Add(f.Text);
                        // The callback runs before the answer is given, so it can change state
                        // that the code after the box will use. The delete test uses this to swap
                        // the connection string.
                        if (przy_komunikacie != null) przy_komunikacie(f.Text);
                        // Setting DialogResult on a modal form closes it with that answer.
                        f.DialogResult = odpowiedz;
                    }
                }
            };
            t.Start();
            try { akcja(); } finally { t.Stop(); t.Dispose(); }
            // Titles are listed in the order the boxes appeared; an empty list means no box was
            // shown.
            return tytuly;
        }

        /// <summary>
        /// Kept across tests so that each Karta call can dispose the previous window before
        /// building the next one.
        /// </summary>
        static mdiMenu menu;

        // Rejestr z numeracją "Rejestr/Numer[4]/Rok[4]", rodzaj dokumentu z kontrahentem, ilością i wymaganym polem dodatkowym.
        static karZADOK Karta(string premium)
        {
            // ProgramRodzaj is static and outlives the test, so the Premium tests set it back to
            // Standard in finally.
            ParProg.ProgramRodzaj = premium;
            ParProg.WidokLeweMenu = true;
            TestBaza.Nowa();
            ParBaza.UserDosRejestryZak = "wszystkie";
            ParBaza.UserUprRejestryZak = "edycja";
            // The numbering template uses "/" as separator and auto-numbering is off. The first
            // test expects ZAK/0001/ and then ZAK/0002/, each followed by the year: the symbol, a
            // four-digit counter and the year.
            Sql("INSERT INTO zak_rejestry (rej_id, nazwa, symbol, grupa_id, numer_szablon, numer_separator, numer_zerowanie, numer_edycja, data_edycja, numer_auto) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                1, "Zakupy", "ZAK", 0, "Rejestr/Numer[4]/Rok[4]", "/", "R", false, true, false);
            Sql("INSERT INTO zak_rejestry_dokumenty (dok_id, rej_id, nazwa, symbol, sekcje) VALUES (?, ?, ?, ?, ?)", 1, 1, "Faktura VAT", "FV", "konslo|kosilo|pardok|");
            // Required "Tekst 30" field at lp 1. Wypelnij and Nowy fill row 0 of gridPola for it,
            // and an empty value blocks saving.
            Sql("INSERT INTO zak_rejestry_dokumenty_pola (dok_id, lp, nazwa, typ, lista, wymagane) VALUES (?, ?, ?, ?, ?, ?)", 1, 1, "Nr zamówienia", "Tekst 30", "", true);
            // Account 7, whose name Pozycja picks from the list.
            Sql("INSERT INTO zak_konta (konto_id, parent_id, symbol, nazwa, wynikowe) VALUES (?, ?, ?, ?, ?)", 7, 0, "401", "Materiały", false);
            // Form 1 has 0 days and form 2 has 14. The Premium tests pick them by id through
            // FunBaza.ComboBoxSetValue.
            Sql("INSERT INTO slo_formy_platnosci (plat_id, nazwa, dni) VALUES (?, ?, ?)", 1, "gotówka", 0);
            Sql("INSERT INTO slo_formy_platnosci (plat_id, nazwa, dni) VALUES (?, ?, ?)", 2, "przelew 14 dni", 14);

            // The previous test's window is disposed only if it still exists.
            if (menu != null && !menu.IsDisposed) menu.Dispose();
            // wersja Premium: nowa baza przechodzi aktualizację struktury nr 10 (pytanie "Tak")
            Komunikaty(DialogResult.Yes, () => menu = Program.OknoGlowne());
            // menu is assigned inside the action, so it is set once OknoGlowne returns after any
            // question has been answered Yes.
            menu.Show();
            Application.DoEvents();
            // Selecting the node must succeed before the card can be looked up.
            Assert.True(menu.TreeMenuUstawNode("zakrej1"));
            Application.DoEvents();
            return (karZADOK)menu.MdiChildren.First(f => f is karZADOK);
        }

        // Nowy dokument jak przycisk "Nowy": numer, data, dotyczy, pozycja kosztowa i pole dodatkowe
        static void Wypelnij(karZADOK k, string numer, string dotyczy, decimal wartosc, string pole)
        {
            Wywolaj(k, "butKarNowy_Click", null, EventArgs.Empty);
            Pole<TextBox>(k, "txtdok_numer").Text = numer;
            Pole<ComboBox>(k, "cmbdok_dotyczy").Text = dotyczy;
            DataGridView poz = Pole<DataGridView>(k, "gridPozycje");
            int i = poz.Rows.Add();
            // The account cell takes a long id (7L), matching account 7 from Karta.
            poz.Rows[i].Cells["colPozKonto"].Value = 7L;
            // Values are written as N2 text in the current culture, the way a user would type
            // them.
            poz.Rows[i].Cells["colPozWartosc"].Value = wartosc.ToString("N2");
            // Netto is set to the same value, so the single position covers the whole netto.
            Pole<DecimalTextBox>(k, "txtdok_netto").Value = wartosc;
            // Row 0 of gridPola is the required field from Karta; an empty string leaves it
            // unfilled.
            Pole<DataGridView>(k, "gridPola").Rows[0].Cells["colParWartosc"].Value = pole;
        }

        // Zapis dokumentu jak przycisk "Zapisz"; zapis bez komunikatów
        static bool Zapisz(karZADOK k)
        {
            bool wynik = false;
            // DokumentAllZapisz(true) returns whether the document was saved. The assertion fails
            // the test if any message box appeared during the save.
            Assert.Empty(Komunikaty(DialogResult.OK, () => wynik = (bool)Wywolaj(k, "DokumentAllZapisz", true)));
            return wynik;
        }

        // Komórka wypełniona jak przez użytkownika: edycja, pole edycji, koniec edycji; pod Mono wiersz
        // dodawany wchodzi do Rows dopiero po niej, a podstawienia odłożone (BeginInvoke) biegną w pętli komunikatów
        static void Edytuj(DataGridView grid, int wiersz, string kolumna, Action<Control> wpisz)
        {
            // BeginEdit works on the current cell, so CurrentCell must be set first. Passing true
            // selects the cell's text.
            grid.CurrentCell = grid.Rows[wiersz].Cells[kolumna];
            grid.BeginEdit(true);
            // While edit mode lasts, EditingControl is the combo or text editor of the cell,
            // depending on the column.
            wpisz(grid.EditingControl);
            grid.EndEdit();
            Application.DoEvents();
        }

        // Nowy dokument bez pozycji: numer, dotyczy, wymagane pole dodatkowe
        static void Nowy(karZADOK k, string numer)
        {
            Wywolaj(k, "butKarNowy_Click", null, EventArgs.Empty);
            Pole<TextBox>(k, "txtdok_numer").Text = numer;
            Pole<ComboBox>(k, "cmbdok_dotyczy").Text = "Materiały";
            // Only the required field is filled, so every position comes from Pozycja.
            Pole<DataGridView>(k, "gridPola").Rows[0].Cells["colParWartosc"].Value = "ZAM";
        }

        // Konto wybrane z listy pozycji (ComboBox z listą kont) w wierszu dodawanym, wartość wpisana po nim
        static void Pozycja(karZADOK k, string konto, decimal wartosc)
        {
            DataGridView poz = Pole<DataGridView>(k, "gridPozycje");
            // NewRowIndex is the empty row at the bottom. The first edit commits it as a real row
            // at the same index, and the second edit writes the value into that row.
            int i = poz.NewRowIndex;
            // The account is picked by its listed text. If the text is missing, FindStringExact
            // gives -1 and no account is selected.
            Edytuj(poz, i, "colPozKonto", c => ((ComboBox)c).SelectedIndex = ((ComboBox)c).FindStringExact(konto));
            Edytuj(poz, i, "colPozWartosc", c => c.Text = wartosc.ToString("N2"));
        }

        static long Ostatni()
        {
            // The highest zak_id is taken to be the document saved last.
            return Convert.ToInt64(Wartosc("SELECT max(zak_id) FROM zak_dokumenty"));
        }

        [Fact]
        public void NowyDokumentDostajeNumerRejestruPozycjeIPola()
        {
            karZADOK k = Karta("Standard");
            string rok = DateTime.Today.Year.ToString();

            // The document number the user types is separate from the registry number, which is
            // built from the template.
            Wypelnij(k, "FV/1/" + rok, "Materiały biurowe", 100.5m, "ZAM-7");
            Assert.True(Zapisz(k));
            long zak1 = Ostatni();
            // First document of the year, so the counter is 0001.
            Assert.Equal("ZAK/0001/" + rok, Wartosc("SELECT rej_numer FROM zak_dokumenty WHERE zak_id = ?", zak1));
            Assert.Equal(7, Convert.ToInt32(Wartosc("SELECT konto_id FROM zak_dokumenty_pozycje WHERE zak_id = ?", zak1)));
            Assert.Equal(100.5m, Convert.ToDecimal(Wartosc("SELECT wartosc FROM zak_dokumenty_pozycje WHERE zak_id = ?", zak1)));
            Assert.Equal("ZAM-7", Wartosc("SELECT wartosc FROM zak_dokumenty_pola WHERE zak_id = ?", zak1));

            Wypelnij(k, "FV/2/" + rok, "Usługa", 50m, "ZAM-8");
            Assert.True(Zapisz(k));
            Assert.Equal("ZAK/0002/" + rok, Wartosc("SELECT rej_numer FROM zak_dokumenty WHERE zak_id = ?", Ostatni()));
            // The card list shows both saved documents.
            Assert.Equal(2, Pole<DataGridView>(k, "gridKar").Rows.Count);
        }

        [Fact]
        public void DokumentBezWymaganegoPolaNieJestZapisany()
        {
            karZADOK k = Karta("Standard");
            Wypelnij(k, "FV/3", "Materiały biurowe", 10m, "");
            bool wynik = true;
            List<string> tytuly = Komunikaty(DialogResult.OK, () => wynik = (bool)Wywolaj(k, "DokumentAllZapisz", true));
            Assert.False(wynik);
            // Exactly one box with this title is shown, and nothing reaches the database.
            Assert.Equal(new[] { "Brak wymaganych danych" }, tytuly);
            Assert.Equal(0, Convert.ToInt32(Wartosc("SELECT count(*) FROM zak_dokumenty")));
        }

        [Fact]
        public void PoprawionyDokumentZachowujeNumer()
        {
            karZADOK k = Karta("Standard");
            Wypelnij(k, "FV/4", "Materiały biurowe", 80m, "ZAM-1");
            Assert.True(Zapisz(k));
            long zak = Ostatni();
            string numer = (string)Wartosc("SELECT rej_numer FROM zak_dokumenty WHERE zak_id = ?", zak);

            // A document is opened with two calls in this order: DokumentOtworz, then
            // DokumentAllWczytaj with the id, which returns whether loading worked.
            Wywolaj(k, "DokumentOtworz");
            Assert.True((bool)Wywolaj(k, "DokumentAllWczytaj", zak));
            Assert.Equal("FV/4", Pole<TextBox>(k, "txtdok_numer").Text);
            Pole<ComboBox>(k, "cmbdok_dotyczy").Text = "Papier do drukarki";
            // Position 0 is the one saved above; its value goes from 80 to 90.
            Pole<DataGridView>(k, "gridPozycje").Rows[0].Cells["colPozWartosc"].Value = 90m.ToString("N2");
            Assert.True(Zapisz(k));

            // Saving an opened document updates its row instead of adding a second one, and the
            // registry number stays the same.
            Assert.Equal(1, Convert.ToInt32(Wartosc("SELECT count(*) FROM zak_dokumenty")));
            Assert.Equal(numer, Wartosc("SELECT rej_numer FROM zak_dokumenty WHERE zak_id = ?", zak));
            Assert.Equal("Papier do drukarki", Wartosc("SELECT dok_dotyczy FROM zak_dokumenty WHERE zak_id = ?", zak));
            Assert.Equal(90m, Convert.ToDecimal(Wartosc("SELECT wartosc FROM zak_dokumenty_pozycje WHERE zak_id = ?", zak)));
        }

        [Fact]
        public void UsunieciePozwalaTylkoNaOstatniDokumentRejestru()
        {
            karZADOK k = Karta("Standard");
            Wypelnij(k, "FV/5", "Pierwszy", 10m, "A");
            Assert.True(Zapisz(k));
            long pierwszy = Ostatni();
            Wypelnij(k, "FV/6", "Drugi", 20m, "B");
            Assert.True(Zapisz(k));
            long drugi = Ostatni();

            bool wynik = true;
            // Only the last document of the registry may be deleted. Deleting the first one is
            // refused with an error box, and no confirmation question is asked.
            List<string> tytuly = Komunikaty(DialogResult.OK, () => wynik = (bool)Wywolaj(k, "DokumentAllUsun", pierwszy, true));
            Assert.False(wynik);
            Assert.Equal(new[] { "Błąd usuwania dokumentu" }, tytuly);
            Assert.Equal(2, Convert.ToInt32(Wartosc("SELECT count(*) FROM zak_dokumenty")));

            // baza niedostępna po pytaniu: błąd zamiast wyjątku, dokument zostaje
            string baza = ParBaza.BazaConStr;
            // When the confirmation box appears, the callback points the connection string at a
            // missing file, so the delete after Yes fails. The method must show "Błąd programu"
            // and return false instead of throwing. The finally block restores the string even if
            // the call throws.
            try
            {
                tytuly = Komunikaty(DialogResult.Yes, () => wynik = (bool)Wywolaj(k, "DokumentAllUsun", drugi, true),
                    t => { if (t == "Usuwanie dokumentu") ParBaza.BazaConStr = baza.Replace("test.sdf", "brak.sdf"); });
            }
            finally { ParBaza.BazaConStr = baza; }
            Assert.False(wynik);
            Assert.Equal(new[] { "Usuwanie dokumentu", "Błąd programu" }, tytuly);

            // With the connection restored, the same delete succeeds after one question. It
            // removes the document together with its positions.
            tytuly = Komunikaty(DialogResult.Yes, () => wynik = (bool)Wywolaj(k, "DokumentAllUsun", drugi, true));
            Assert.True(wynik);
            Assert.Equal(new[] { "Usuwanie dokumentu" }, tytuly);
            Assert.Equal(0, Convert.ToInt32(Wartosc("SELECT count(*) FROM zak_dokumenty WHERE zak_id = ?", drugi)));
            Assert.Equal(0, Convert.ToInt32(Wartosc("SELECT count(*) FROM zak_dokumenty_pozycje WHERE zak_id = ?", drugi)));
            Assert.Equal(1, Pole<DataGridView>(k, "gridKar").Rows.Count);
        }

        [Fact]
        public void ZapisanyFiltrZawezaKartoteke()
        {
            karZADOK k = Karta("Standard");
            Wypelnij(k, "FV/8", "Papier", 10m, "A");
            Assert.True(Zapisz(k));
            Wypelnij(k, "FV/9", "Usługa serwisowa", 20m, "B");
            Assert.True(Zapisz(k));

            // przycisk "Filtry..." otwiera okno filtrów kartoteki
            Wywolaj(k, "butFiltr_Click", null, EventArgs.Empty);
            // The filter window is found among the open forms, so butFiltr_Click shows it without
            // blocking.
            Form dlg = Application.OpenForms.Cast<Form>().First(f => f is dlgFiltr);
            // The condition text starts with And. Of the two documents, only "Usługa serwisowa"
            // matches it.
            Pole<TextBox>(dlg, "txtkomenda").Text = "And dok_dotyczy LIKE '%Usługa%'";
            Pole<TextBox>(dlg, "txtnazwa").Text = "Usługi";
            Wywolaj(dlg, "butzapisz_Click", null, EventArgs.Empty);
            dlg.Close();

            // The filter is saved as a public filter of the karZADOK view under its name, and
            // selected in the combo with a # prefix.
            Assert.Equal(1, Convert.ToInt32(Wartosc("SELECT count(*) FROM db_filtr WHERE widok = ? And nazwa = ? And publiczny = 1", "karZADOK", "Usługi")));
            Assert.Equal("#Usługi", Pole<ToolStripComboBox>(k, "cmbfiltr").Text);
            DataGridView kar = Pole<DataGridView>(k, "gridKar");
            Assert.Equal(1, kar.Rows.Count);
            Assert.Equal("FV/9", kar.Rows[0].Cells["dok_numer"].Value);
        }

        [Fact]
        public void WarunekKartotekiDlaWezlaRejestru()
        {
            karZADOK k = Karta("Standard");
            // The arguments are the purpose, the access list and the edit rights. For "kartoteka"
            // the registry term comes first, followed by the access list: "1,3" adds IN (1,3),
            // "wszystkie" adds nothing, and an empty list adds rej_id = -1. For "edycja" with
            // rights "1e,3", the term uses alias r and compares rej_id with an appended 'e'
            // against the list. The exact comparison keeps the two spaces before IN.
            Assert.Equal(" WHERE d.rej_id = 1 And d.rej_id IN (1,3)", Wywolaj(k, "KartotekaWarunek", "kartoteka", "1,3", "edycja"));
            // The card's ParKar object is read by reflection; its kar_widok field must hold
            // "zakrej".
            Assert.Equal("zakrej", Pole<object>(k, "ParKar").GetType().GetField("kar_widok").GetValue(Pole<object>(k, "ParKar")));
            Assert.Equal(" WHERE d.rej_id = 1", Wywolaj(k, "KartotekaWarunek", "kartoteka", "wszystkie", "edycja"));
            Assert.Equal(" WHERE d.rej_id = 1 And d.rej_id = -1", Wywolaj(k, "KartotekaWarunek", "kartoteka", "", ""));
            // prawo edycji tylko do wskazanych rejestrów
            Assert.Equal(" WHERE r.rej_id = 1 And cast(r.rej_id as nvarchar(5)) + 'e'  IN ('1e','3')", Wywolaj(k, "KartotekaWarunek", "edycja", "wszystkie", "1e,3"));
            // Any purpose other than kartoteka or edycja gives no condition at all.
            Assert.Equal("", Wywolaj(k, "KartotekaWarunek", "inna", "wszystkie", "edycja"));
        }

        [Fact]
        public void WplataGotowkowaSumujeSieWDokumencie()
        {
            karZADOK k = Karta("Premium");
            // The finally block resets the static program kind even when an assertion fails.
            try
            {
                Wypelnij(k, "FV/7", "Materiały", 100m, "Z");
                ComboBox forma = Pole<ComboBox>(k, "cmbforma");
                // Form 2 (14 days), with a due date 14 days ahead.
                FunBaza.ComboBoxSetValue(forma, "2");
                Pole<DataPustaPicker>(k, "txtplat_termin").Value = DateTime.Today.AddDays(14);
                Pole<DecimalTextBox>(k, "txtdok_vat").Value = 23m;
                // Brutto follows netto and VAT: 100 + 23 = 123.
                Assert.Equal(123m, Pole<DecimalTextBox>(k, "txtdok_brutto").Value);

                // Adds a payment for the whole brutto of 123.
                Wywolaj(k, "butWplateDodaj_Click", null, EventArgs.Empty);
                DataGridView plat = Pole<DataGridView>(k, "gridPlat");
                Assert.Equal(123m, Convert.ToDecimal(plat.Rows[0].Cells["colPlatBrutto"].Value));
                Assert.True(Zapisz(k));

                long zak = Ostatni();
                Assert.Equal("gotówka", Wartosc("SELECT rachunek FROM zak_dokumenty_wplaty WHERE zak_id = ?", zak));
                Assert.Equal(123m, Convert.ToDecimal(Wartosc("SELECT dok_zaplacono FROM zak_dokumenty WHERE zak_id = ?", zak)));
                // COALESCE turns an empty amount to pay into 0, so either null or 0 passes.
                Assert.Equal(0m, Convert.ToDecimal(Wartosc("SELECT COALESCE(dok_dozaplaty, 0) FROM zak_dokumenty WHERE zak_id = ?", zak)));
            }
            finally { ParProg.ProgramRodzaj = "Standard"; }
        }

        [Fact]
        public void FormaPlatnosciZostajePoZapisieSlownikaZNowaPozycjaPrzedNia()
        {
            karZADOK k = Karta("Premium");
            try
            {
                Wypelnij(k, "FV/8", "Materiały", 100m, "Z");
                ComboBox forma = Pole<ComboBox>(k, "cmbforma");
                FunBaza.ComboBoxSetValue(forma, "2");
                Pole<DataPustaPicker>(k, "txtplat_termin").Value = DateTime.Today.AddDays(14);
                // "Czek" dopisany w słowniku przy otwartej karcie staje na liście przed "przelew 14 dni"
                using (sloSLOWNIK s = new sloSLOWNIK("slo_formy_platnosci", ""))
                {
                    // The dictionary window is owned by the main window and shown modeless, so its
                    // handlers can be called while the card stays open.
                    s.Owner = menu;
                    s.Show();
                    Wywolaj(s, "butDodaj_Click", null, EventArgs.Empty);
                    DataGridView grid = Pole<DataGridView>(s, "gridSlo");
                    // After butDodaj_Click the new entry is the last row; its name is typed
                    // through the editor.
                    Edytuj(grid, grid.Rows.Count - 1, "nazwa", c => c.Text = "Czek");
                    Wywolaj(s, "butOK_Click", null, EventArgs.Empty);
                }
                // After the dictionary is saved, the card still shows the same form, and the
                // document saves with plat_id 2.
                Assert.Equal("przelew 14 dni", forma.Text);
                Assert.True(Zapisz(k));
                Assert.Equal(2, Convert.ToInt32(Wartosc("SELECT plat_id FROM zak_dokumenty WHERE zak_id = ?", Ostatni())));
            }
            finally { ParProg.ProgramRodzaj = "Standard"; }
        }

        [Fact]
        public void ZmianaWplatyOtwartegoDokumentuJestZapisana()
        {
            karZADOK k = Karta("Premium");
            try
            {
                Wypelnij(k, "FV/15", "Materiały", 100m, "Z");
                // Form 1 has 0 days, so the test sets no due date.
                FunBaza.ComboBoxSetValue(Pole<ComboBox>(k, "cmbforma"), "1");
                Pole<DecimalTextBox>(k, "txtdok_vat").Value = 23m;
                Wywolaj(k, "butWplateDodaj_Click", null, EventArgs.Empty);
                Assert.True(Zapisz(k));
                long zak = Ostatni();
                // Netto 100 plus VAT 23 gives a payment of 123.
                Assert.Equal(123m, Convert.ToDecimal(Wartosc("SELECT wpl_brutto FROM zak_dokumenty_wplaty WHERE zak_id = ?", zak)));

                // otwarty zapisany dokument: kwota wpłaty wpisana w komórkę
                Wywolaj(k, "DokumentOtworz");
                Assert.True((bool)Wywolaj(k, "DokumentAllWczytaj", zak));
                DataGridView plat = Pole<DataGridView>(k, "gridPlat");
                // The cell is edited through its editor, the way a user would. The saved amount
                // must become 80.
                Edytuj(plat, 0, "colPlatBrutto", c => c.Text = 80m.ToString("N2"));
                Assert.True(Zapisz(k));
                Assert.Equal(80m, Convert.ToDecimal(Wartosc("SELECT wpl_brutto FROM zak_dokumenty_wplaty WHERE zak_id = ?", zak)));
            }
            finally { ParProg.ProgramRodzaj = "Standard"; }
        }

        [Fact]
        public void WklejonyDokumentZapisujeKopieZalacznikowIRachunekKontrahenta()
        {
            karZADOK k = Karta("Standard");
            // FolderTemp is static; it is set to the database folder only if it is still empty.
            if (ParProg.FolderTemp.Length == 0) ParProg.FolderTemp = TestBaza.Folder + Path.DirectorySeparatorChar;
            Wypelnij(k, "FV/16", "Materiały", 100m, "Z");
            Pole<TextBox>(k, "txtkon_nazwa").Text = "Alfa";
            Pole<TextBox>(k, "txtkon_rachunek").Text = "12 1020 1026 0000 0102 0000 1234";
            Pole<CheckBox>(k, "cbsplit_payment").Checked = true;
            // dwa załączniki wklejone ze schowka ("Wklej plik")
            string[] pliki = { Path.Combine(TestBaza.Folder, "faktura.png"), Path.Combine(TestBaza.Folder, "umowa.txt") };
            File.WriteAllBytes(pliki[0], new byte[] { 1, 2, 3 });
            File.WriteAllBytes(pliki[1], new byte[] { 4, 5 });
            // Passing true keeps the data on the clipboard after the process ends. The FileDrop
            // holds both paths.
            Clipboard.SetDataObject(new DataObject(DataFormats.FileDrop, pliki), true);
            // Both files become attachments of the unsaved document.
            Wywolaj(k, "menuPlikiWklejPlik_Click", null, EventArgs.Empty);
            Assert.True(Zapisz(k));
            long zrodlo = Ostatni();

            // "Kopiuj dokument", "Nowy", "Wklej dokument"; wklejony załącznik "umowa" usunięty przed zapisem
            Wywolaj(k, "mnuKarKopiujDok_Click", null, EventArgs.Empty);
            // Nowy runs between copy and paste, so the paste goes into a new document and not over
            // the source.
            Wywolaj(k, "butKarNowy_Click", null, EventArgs.Empty);
            Wywolaj(k, "mnuKarWklej_Click", null, EventArgs.Empty);
            ListView lista = Pole<ListView>(k, "lstPliki");
            // Reading Handle creates the list's window handle if it does not exist yet. The item
            // is then selected on a list that has one.
            Assert.NotEqual(IntPtr.Zero, lista.Handle);
            // Item 1 is umowa.txt, the second pasted file.
            lista.Items[1].Selected = true;
            Wywolaj(k, "menuPlikiUsun_Click", null, EventArgs.Empty);
            Pole<TextBox>(k, "txtdok_numer").Text = "FV/17";
            Pozycja(k, "Materiały", 100m);
            Assert.True(Zapisz(k));
            long kopia = Ostatni();

            Assert.NotEqual(zrodlo, kopia);
            // The copy keeps only faktura.png's three bytes, while the source still has both
            // attachments.
            Assert.Equal(new byte[] { 1, 2, 3 }, (byte[])Wartosc("SELECT obraz FROM zak_dokumenty_pliki WHERE zak_id = ?", kopia));
            Assert.Equal(1, Convert.ToInt32(Wartosc("SELECT count(*) FROM zak_dokumenty_pliki WHERE zak_id = ?", kopia)));
            Assert.Equal(2, Convert.ToInt32(Wartosc("SELECT count(*) FROM zak_dokumenty_pliki WHERE zak_id = ?", zrodlo)));
            // The account and the split flag are carried over by the paste.
            Assert.Equal("12 1020 1026 0000 0102 0000 1234", Wartosc("SELECT kon_rachunek FROM zak_dokumenty WHERE zak_id = ?", kopia));
            Assert.True(Convert.ToBoolean(Wartosc("SELECT split_payment FROM zak_dokumenty WHERE zak_id = ?", kopia)));
        }

        [Fact]
        public void KontoWybraneZListyWNowymWierszuTrafiaDoZapisu()
        {
            karZADOK k = Karta("Standard");
            Nowy(k, "FV/10");
            // The account is chosen through the list editor in the new row, not by setting the
            // cell value as Wypelnij does.
            Pozycja(k, "Materiały", 60m);
            Assert.True(Zapisz(k));
            Assert.Equal(7, Convert.ToInt32(Wartosc("SELECT konto_id FROM zak_dokumenty_pozycje WHERE zak_id = ?", Ostatni())));
        }

        [Fact]
        public void PoleListaZapisujeWybranaPozycje()
        {
            karZADOK k = Karta("Standard");
            // These fields are added before Wypelnij, so the new document builds three rows in
            // gridPola: the required field, a list whose options are separated by ";", and a
            // Tak/Nie field defaulting to Tak.
            Sql("INSERT INTO zak_rejestry_dokumenty_pola (dok_id, lp, nazwa, typ, lista, wymagane) VALUES (?, ?, ?, ?, ?, ?)", 1, 2, "Dział", "Lista", "Biuro;IT;Transport", false);
            Sql("INSERT INTO zak_rejestry_dokumenty_pola (dok_id, lp, nazwa, typ, lista, wymagane) VALUES (?, ?, ?, ?, ?, ?)", 1, 3, "Pilne", "Tak/Nie", "Tak", false);
            Wypelnij(k, "FV/11", "Sprzęt", 30m, "ZAM-11");
            DataGridView pola = Pole<DataGridView>(k, "gridPola");
            // The list row must have a cell for every column.
            Assert.Equal(pola.Columns.Count, pola.Rows[1].Cells.Count);
            Edytuj(pola, 1, "colParWartosc", c => ((ComboBox)c).SelectedItem = "IT");
            // false stands for Nie in the Tak/Nie row.
            pola.Rows[2].Cells["colParWartosc"].Value = false;
            Assert.True(Zapisz(k));
            Assert.Equal("IT", Wartosc("SELECT wartosc FROM zak_dokumenty_pola WHERE zak_id = ? And lp = 2", Ostatni()));
            // pole Tak/Nie zapisane jako "Nie" przy domyślnym "Tak" otwiera się odznaczone
            Wywolaj(k, "DokumentOtworz");
            Assert.True((bool)Wywolaj(k, "DokumentAllWczytaj", Ostatni()));
            // A saved Nie reopens as false, not as the Tak default.
            Assert.Equal(false, pola.Rows[2].Cells["colParWartosc"].Value);
        }

        [Fact]
        public void KosztyIdaZaPozycjamiWpisanymiPoKwotach()
        {
            karZADOK k = Karta("Standard");
            Nowy(k, "FV/12");
            // The amounts are entered before the position.
            Pole<DecimalTextBox>(k, "txtdok_netto").Value = 100m;
            Pole<DecimalTextBox>(k, "txtdok_vat").Value = 23m;
            Pozycja(k, "Materiały", 60m);
            // Costs follow the positions: 60. The amount not yet included is netto minus costs,
            // 100 − 60 = 40.
            Assert.Equal(60m, Pole<DecimalTextBox>(k, "txtdok_koszty").Value);
            Assert.Equal(40m, Pole<DecimalTextBox>(k, "txtdok_nieujete").Value);
            Assert.True(Zapisz(k));
            Assert.Equal(60m, Convert.ToDecimal(Wartosc("SELECT dok_koszty FROM zak_dokumenty WHERE zak_id = ?", Ostatni())));
        }

        [Fact]
        public void PozycjaBezKontaNieGubiNastepnychPozycji()
        {
            karZADOK k = Karta("Standard");
            Nowy(k, "FV/14");
            DataGridView poz = Pole<DataGridView>(k, "gridPozycje");
            // A row with a value but no account, added directly to Rows.
            poz.Rows[poz.Rows.Add()].Cells["colPozWartosc"].Value = 10m.ToString("N2");
            Pozycja(k, "Materiały", 50m);
            Assert.True(Zapisz(k));
            // The account-7 position of 50 is saved even though the row before it has no account.
            Assert.Equal(50m, Convert.ToDecimal(Wartosc("SELECT sum(wartosc) FROM zak_dokumenty_pozycje WHERE zak_id = ? And konto_id = 7", Ostatni())));
        }

        [Fact]
        public void DokumentWKosztachBruttoZachowujeNettoPoOtwarciu()
        {
            karZADOK k = Karta("Standard");
            // KosztyNetto is static; false switches to gross costs until the finally block sets it
            // back.
            ParBaza.KosztyNetto = false;
            try
            {
                Nowy(k, "FV/13");
                // w kosztach brutto pozycja daje brutto, a netto to brutto bez VAT
                Pole<DecimalTextBox>(k, "txtdok_vat").Value = 23m;
                // The position of 123 is gross; with VAT 23, netto is 123 − 23 = 100.
                Pozycja(k, "Materiały", 123m);
                Assert.True(Zapisz(k));
                long zak = Ostatni();

                // otwarty po "Nowy", z pustymi kwotami
                Wywolaj(k, "butKarNowy_Click", null, EventArgs.Empty);
                // Loading into a card whose amounts were just cleared must still restore netto 100
                // and brutto 123.
                Wywolaj(k, "DokumentOtworz");
                Assert.True((bool)Wywolaj(k, "DokumentAllWczytaj", zak));
                Assert.Equal(100m, Pole<DecimalTextBox>(k, "txtdok_netto").Value);
                Assert.Equal(123m, Pole<DecimalTextBox>(k, "txtdok_brutto").Value);
                Assert.True(Zapisz(k));
                // Saving again keeps dok_netto at 100.
                Assert.Equal(100m, Convert.ToDecimal(Wartosc("SELECT dok_netto FROM zak_dokumenty WHERE zak_id = ?", zak)));
            }
            finally { ParBaza.KosztyNetto = true; }
        }

        [Fact]
        public void ParametryBazyZapisujaRodzajKosztowWybranyZListy()
        {
            // Only the database is needed here, not the card.
            TestBaza.Nowa();
            // The dialog is shown modeless and disposed by the using block.
            using (dlgParBaza dlg = new dlgParBaza("koszty", ""))
            {
                dlg.Show();
                Application.DoEvents();
                DataGridView grid = Pole<DataGridView>(dlg, "gridPar");
                // The row is found by its Tag, KosztyRodzaj, which is also the par_id it is saved
                // under.
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Tag == "KosztyRodzaj");
                Assert.Equal(grid.Columns.Count, row.Cells.Count);
                // wybór z listy jak użytkownik: edycja komórki, pozycja listy, koniec edycji
                grid.CurrentCell = row.Cells[2];
                grid.BeginEdit(true);
                ((ComboBox)grid.EditingControl).SelectedItem = "Brutto";
                grid.EndEdit();
                // butOK_Click writes the chosen value to db_param.
                Wywolaj(dlg, "butOK_Click", null, EventArgs.Empty);
            }
            Assert.Equal("Brutto", Wartosc("SELECT wartosc FROM db_param WHERE par_id = ?", "KosztyRodzaj"));
        }
    }
}
