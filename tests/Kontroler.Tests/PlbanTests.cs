/*
 * Exercises the bank-file card and the data views end to end. Each test builds a fresh database
 * with Dane and Dokument, opens the main window with Okno, works the card's controls by reflection
 * (Pole, Klik, Wywolaj) and then checks the result with Wartosc queries or by reading the
 * generated files. Dane and Dokument run before Okno, so the rows and rights already exist when
 * the window and card load. The ParProg and ParBaza statics they change are shared by the whole
 * test process. Questions are answered by timers that tick inside the modal loop (OdpowiedzTak
 * here, ZadokTests.Komunikaty), and each test closes and disposes its window at the end.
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
    // Pliki bankowe (karPLBAN) i widoki dokumentów (karWIDOK) na bazie utworzonej w teście.
    [Collection("Baza")]
    public class PlbanTests
    {
        /// <summary>
        /// The company account is stored with its country prefix in slo_rachunki_bankowe. The
        /// contractor account has no prefix and is used by every payment row; the views test reads
        /// it back from the uwagi column.
        /// </summary>
        const string RachFirmy = "PL27114020040000300201355387";
        const string RachKontrahenta = "61109010140000071219812874";

        // Baza z rachunkiem bankowym w podanym formacie i dwoma dokumentami z poleceniami zapłaty.
        static void Dane(string format, bool drugi_split)
        {
            // Every call starts a new database, so no rows carry over from an earlier test.
            // FolderTemp, by contrast, is static: it is created once per process and then reused.
            TestBaza.Nowa();
            if (ParProg.FolderTemp.Length == 0)
            {
                // The folder name is unique under the temp path and ends with a directory
                // separator, the same form ZadokTests gives FolderTemp.
                ParProg.FolderTemp = Path.Combine(Path.GetTempPath(), "plban-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
                Directory.CreateDirectory(ParProg.FolderTemp);
            }
            // Rights to bank files are set on the static user fields here, and also as a
            // db_users_dostep row inside Okno.
            ParBaza.UserDosPlikiBan = "wszystkie";
            ParBaza.UserUprPlikiBan = "edycja";
            // plik_format selects the output that PlikBanku reads later. The format passed by
            // PlikElixirMaRekordNaWplateWGroszach writes one record per payment, plus a separate
            // split-payment file. The format passed by PlikCsvMaRekordNaWplateWZlotych writes a
            // header line and then one line per payment.
            Sql("INSERT INTO slo_rachunki_bankowe (rach_id, nazwa, bank, rachunek, plik_format) VALUES (?, ?, ?, ?, ?)",
                1, "Rachunek firmy", "Bank", RachFirmy, format);
            Sql("INSERT INTO zak_rejestry (rej_id, nazwa, symbol, grupa_id) VALUES (?, ?, ?, ?)", 1, "Zakupy", "ZAK", 0);
            Sql("INSERT INTO zak_rejestry_dokumenty (dok_id, rej_id, nazwa, symbol) VALUES (?, ?, ?, ?)", 1, 1, "Faktura VAT", "FV");
            // Brutto minus VAT gives netto 1000.40 for document 1 and 500.20 for document 2. The
            // two brutto amounts add up to 1845.75, the total that the save and delete tests
            // expect.
            Dokument(1, "FV/10/2026", "Materiały biurowe", 1230.50m, 230.10m, false);
            Dokument(2, "FV/11/2026", "Usługa serwisowa", 615.25m, 115.05m, drugi_split);
        }

        /// <summary>
        /// Inserts one purchase document and one payment order for its whole brutto, both keyed by
        /// zak_id. The ids 1, 2 and 3 must therefore not repeat within one database.
        /// </summary>
        static void Dokument(long zak_id, string numer, string dotyczy, decimal brutto, decimal vat, bool split)
        {
            DateTime data = DateTime.Today;
            // rej_order is the date as yyyyMMdd followed by zak_id padded to six digits; zak_id 2
            // gives the date then 000002. split_payment is either true or null (Komenda turns null
            // into DBNull), never false.
            Sql("INSERT INTO zak_dokumenty (zak_id, rej_id, rej_numer, rej_order, rej_data, dok_id, dok_numer, dok_data, dok_dotyczy, dok_netto, dok_vat, dok_brutto, "
                + "kon_nip, kon_nazwa, kon_kodpocz, kon_miejscowosc, kon_ulica, split_payment, wpr_user_id, wpr_data) "
                + "VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                zak_id, 1, zak_id.ToString(), data.ToString("yyyyMMdd") + zak_id.ToString("000000"), data, 1, numer, data, dotyczy,
                brutto - vat, vat, brutto, "5260250274", "Hurtownia Papieru Sp. z o.o.", "00-950", "Warszawa", "ul. Prosta 1",
                split ? (object)true : null, 1, data);
            // The order starts with no pbn_id and no data_zap. This is the same state the delete
            // test expects once the file is removed.
            Sql("INSERT INTO zak_dokumenty_wplaty (wpl_id, zak_id, zak_lp, data_zle, rachunek, wpl_brutto, wpl_vat) VALUES (?, ?, ?, ?, ?, ?, ?)",
                zak_id, zak_id, 1, data, RachKontrahenta, brutto, vat);
        }

        // Okno główne po zalogowaniu (z prawem do plików bankowych) z otwartą kartą plików bankowych.
        static mdiMenu Okno()
        {
            // This row grants user_id 1 full rights to the zak_pliki_bankowe table.
            Sql("INSERT INTO db_users_dostep (user_id, tablica, dostep, uprawnienia) VALUES (?, ?, ?, ?)", 1, "zak_pliki_bankowe", "wszystkie", "edycja");
            // Both registry values are written before Program.OknoGlowne builds the window.
            FunReg.ProgSubKeySave("Menu użytkownika", "Ustaw", "1");
            FunReg.ProgSubKeySave("Menu użytkownika", "Start", "banpli0");
            mdiMenu menu = Program.OknoGlowne();
            menu.Show();
            // DoEvents lets the shown window handle its pending messages before the test touches
            // it.
            Application.DoEvents();
            return menu;
        }

        static karPLBAN Karta(mdiMenu menu)
        {
            // Selecting the node opens the card. Single() throws unless exactly one karPLBAN child
            // exists. WierszListyNieWczytujeSieNaNowyPlik calls this twice on one window, so a
            // second selection must not add another card.
            menu.TreeMenuUstawNode("banpli0");
            Application.DoEvents();
            return menu.MdiChildren.OfType<karPLBAN>().Single();
        }

        static void Klik(object kar, string przycisk)
        {
            // The field may be a tool-strip item or a button. Any other type fails the Button cast
            // with an InvalidCastException.
            object c = Pole<object>(kar, przycisk);
            if (c is ToolStripItem) ((ToolStripItem)c).PerformClick(); else ((Button)c).PerformClick();
            Application.DoEvents();
        }

        // Nowy plik przyciskiem "Nowy": lista niezapłaconych poleceń; użytkownik zaznacza wszystkie.
        static karPLBAN NowyPlik(mdiMenu menu)
        {
            karPLBAN kar = Karta(menu);
            Klik(kar, "butnowy");
            DataGridView grid = Pole<DataGridView>(kar, "gridBan");
            // SelectAll selects every listed order and mnuZazZaznacz marks the selected rows, so
            // both Dane documents end up in the file.
            grid.SelectAll();
            Klik(kar, "mnuZazZaznacz");
            return kar;
        }

        static void OdpowiedzTak(Action akcja)
        {
            // A WinForms timer ticks on the UI thread, so it keeps firing while akcja waits in a
            // dialog's modal message loop.
            var t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    // The confirm button is matched by its text with the & mnemonic removed, in
                    // English or Polish. The first form that has one is answered.
                    Button tak = f.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Yes" || b.Text.Replace("&", "") == "Tak");
                    // The timer stops before the click, so only one question is answered. A later
                    // dialog in the same action would stay open.
                    if (tak != null) { t.Stop(); tak.PerformClick(); return; }
                }
            };
            t.Start();
            // The finally block stops and disposes the timer even when the action throws, so no
            // tick reaches a later test.
            try { akcja(); } finally { t.Stop(); t.Dispose(); }
        }

        [Fact]
        public void ZapisPlikuOznaczaWplatyISumujeDokumenty()
        {
            Dane("PKO BP ELIXIR-O", false);
            mdiMenu menu = Okno();
            karPLBAN kar = NowyPlik(menu);
            // One row per Dane document, since each has a single order.
            Assert.Equal(2, Pole<DataGridView>(kar, "gridBan").Rows.Count);

            Klik(kar, "butZapisz");

            long pbn_id = Convert.ToInt64(Wartosc("SELECT max(pbn_id) FROM zak_pliki_bankowe"));
            Assert.Equal(2, Convert.ToInt32(Wartosc("SELECT licz_wplat FROM zak_pliki_bankowe WHERE pbn_id = ?", pbn_id)));
            // 1230.50 + 615.25 = 1845.75.
            Assert.Equal(1845.75m, Convert.ToDecimal(Wartosc("SELECT razem_kwota FROM zak_pliki_bankowe WHERE pbn_id = ?", pbn_id)));
            Assert.Equal(2, Convert.ToInt32(Wartosc("SELECT count(*) FROM zak_dokumenty_wplaty WHERE pbn_id = ?", pbn_id)));
            // Once an order is on a file, the document's dok_zlecono equals the brutto of that
            // order.
            Assert.Equal(1230.50m, Convert.ToDecimal(Wartosc("SELECT dok_zlecono FROM zak_dokumenty WHERE zak_id = ?", 1)));
            Assert.Equal(615.25m, Convert.ToDecimal(Wartosc("SELECT dok_zlecono FROM zak_dokumenty WHERE zak_id = ?", 2)));
            // sumy dokumentu przeliczone we własnej transakcji
            Sql("UPDATE zak_dokumenty_wplaty SET wpl_brutto = ? WHERE zak_id = ?", 1000m, 1);
            // The order amount is changed to 1000 behind the card. DokAktualizujPlatnosci for
            // document "1" must then recompute dok_zlecono to 1000 without showing any message
            // box, and return true.
            bool sumy = false;
            Assert.Empty(ZadokTests.Komunikaty(DialogResult.OK, () => sumy = karPLBAN.DokAktualizujPlatnosci("1")));
            Assert.True(sumy);
            Assert.Equal(1000m, Convert.ToDecimal(Wartosc("SELECT dok_zlecono FROM zak_dokumenty WHERE zak_id = ?", 1)));
            // The list of saved files holds the one file just written.
            Assert.Equal(1, Pole<DataGridView>(kar, "gridPLINAD").Rows.Count);
            // otwarty zapisany plik ma swój numer
            Klik(kar, "butedycja");
            // The number is read from the database, so the test does not depend on how the number
            // is formed.
            object numer = Wartosc("SELECT numer FROM zak_pliki_bankowe WHERE pbn_id = ?", pbn_id);
            Assert.Equal(numer, Pole<TextBox>(kar, "txtnumer").Text);
            // i zachowuje go, gdy tworzy się z niego plik bankowy
            Klik(kar, "butUtworz");
            // Creating the bank file from the opened file leaves its stored number unchanged.
            Assert.Equal(numer, Wartosc("SELECT numer FROM zak_pliki_bankowe WHERE pbn_id = ?", pbn_id));
            menu.Close();
            menu.Dispose();
        }

        [Fact]
        public void NowyPoPlikuZZalacznikiemZaczynaBezZalacznikow()
        {
            Dane("PKO BP ELIXIR-O", false);
            mdiMenu menu = Okno();
            karPLBAN kar = NowyPlik(menu);
            Klik(kar, "butZapisz");
            long pbn_id = Convert.ToInt64(Wartosc("SELECT max(pbn_id) FROM zak_pliki_bankowe"));
            // The attachment is inserted straight into the table after the save, so only a reload
            // can show it. Opening the file and then refreshing must each list exactly one item.
            Sql("INSERT INTO zak_pliki_bankowe_pliki (plik_id, pbn_id, lp, user_id, nazwa, typ, rozmiar, data, obraz) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?)",
                1, pbn_id, 1, 1, "skan.txt", ".txt", 4, DateTime.Today, new byte[] { 1, 2, 3, 4 });
            Klik(kar, "butedycja");
            Assert.Single(Pole<ListView>(kar, "lstPliki").Items);
            Klik(kar, "menuPlikiOdswiez");
            Assert.Single(Pole<ListView>(kar, "lstPliki").Items);

            Klik(kar, "butnowy");
            // The Nowy button must clear the attachment list and leave the total empty (null),
            // instead of carrying them over from the opened file.
            Assert.Empty(Pole<ListView>(kar, "lstPliki").Items);
            Assert.Null(Pole<DecimalTextBox>(kar, "txtrazem").Value);
            menu.Close();
            menu.Dispose();
        }

        [Fact]
        public void WierszListyNieWczytujeSieNaNowyPlik()
        {
            Dane("PKO BP ELIXIR-O", false);
            mdiMenu menu = Okno();
            // The first file takes both Dane orders. After document 3 is added, a new file
            // therefore lists only its order.
            Klik(NowyPlik(menu), "butZapisz");
            Dokument(3, "FV/12/2026", "Toner", 123.00m, 23.00m, false);
            karPLBAN kar = NowyPlik(menu);
            DataGridView lista = Pole<DataGridView>(kar, "gridPLINAD");
            lista.Rows[0].Selected = true;
            // The row-enter handler is called directly for row 0, as if the user moved onto the
            // saved file in the list.
            Wywolaj(kar, "gridPLINAD_RowEnter", lista, new DataGridViewCellEventArgs(1, 0));
            // w panelu zostaje nowy plik z zaznaczonym poleceniem
            Assert.Equal("(nowy)", Pole<TextBox>(kar, "txtidnad").Text);
            DataGridView grid = Pole<DataGridView>(kar, "gridBan");
            // A single ticked row: document 3's order stays in the panel.
            Assert.Equal(1, grid.Rows.Count);
            Assert.Equal(true, grid.Rows[0].Cells["colBanDodaj"].Value);
            menu.Close();
            menu.Dispose();
        }

        [Fact]
        public void TytulUcietyDoLiniiRachunekZaKrajemOdrzucony()
        {
            // tekst dłuższy niż linie pliku jest ucięty, nie przestawiony
            Assert.Equal("Faktura 1 Faktura 2", FunSys.ValidateStringLinie("Faktura 1 Faktura 2 Faktura 3", 2, 10));
            // A 26-digit number behind a foreign country prefix must fail the check.
            string rachunek = "DE" + RachKontrahenta;
            Assert.False(FunSys.ValidateIBAN_NRB(ref rachunek, false));
        }

        /// <summary>
        /// Creates the bank file for the open card and returns the text of the main file. plik_sp
        /// receives the text of the split-payment file, or null when the stored name is empty or
        /// PlikBankOdczytSP returns false.
        /// </summary>
        static string PlikBanku(karPLBAN kar, out string plik_sp)
        {
            Klik(kar, "butUtworz");
            // The highest pbn_id is taken to be the file just created.
            long pbn_id = Convert.ToInt64(Wartosc("SELECT max(pbn_id) FROM zak_pliki_bankowe"));
            string nazwa = Convert.ToString(Wartosc("SELECT plik_nazwa FROM zak_pliki_bankowe WHERE pbn_id = ?", pbn_id));
            string nazwa_sp = Convert.ToString(Wartosc("SELECT plik_nazwa_sp FROM zak_pliki_bankowe WHERE pbn_id = ?", pbn_id));
            string sciezka, sciezka_sp;
            // PlikBankOdczyt must succeed; it returns the path of the file to read.
            Assert.True(karPLBAN.PlikBankOdczyt(pbn_id, nazwa, out sciezka));
            plik_sp = nazwa_sp.Length > 0 && karPLBAN.PlikBankOdczytSP(pbn_id, nazwa_sp, out sciezka_sp) ? File.ReadAllText(sciezka_sp) : null;
            return File.ReadAllText(sciezka);
        }

        [Fact]
        public void PlikElixirMaRekordNaWplateWGroszach()
        {
            // true marks document 2 as split payment, so its order goes to the separate file.
            Dane("PKO BP ELIXIR-O", true);
            mdiMenu menu = Okno();
            karPLBAN kar = NowyPlik(menu);
            string plik_sp;
            string plik = PlikBanku(kar, out plik_sp);

            string[] linie = plik.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            // Only document 1 remains in the main file.
            Assert.Single(linie);
            // The amount is written in grosze: 1230.50 becomes 123050.
            Assert.StartsWith("110," + DateTime.Today.ToString("yyyyMMdd") + ",123050,", linie[0]);
            Assert.Contains("\"51\"", linie[0]);
            // An even number of quotes means every quoted field is closed.
            Assert.Equal(0, linie[0].Count(c => c == '"') % 2);
            string[] linie_sp = plik_sp.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Single(linie_sp);
            // In the split file 615.25 becomes 61525, and the record carries the /VAT/ part.
            Assert.Contains(",61525,", linie_sp[0]);
            Assert.Contains("/VAT/", linie_sp[0]);
            Assert.Contains("\"53\"", linie_sp[0]);
            // wygenerowany plik oznacza polecenia jako zapłacone
            Assert.Equal(0, Convert.ToInt32(Wartosc("SELECT count(*) FROM zak_dokumenty_wplaty WHERE data_zap IS NULL")));
            menu.Close();
            menu.Dispose();
        }

        // kwota przelewu: pierwsze pole w cudzysłowie rekordu CSV
        static decimal KwotaCsv(string linia)
        {
            // Reading starts just after the first `,"` and runs up to the next quote. For a record
            // whose first quoted field is 615.25, the substring is 615.25. decimal.Parse reads it
            // with the current culture.
            int od = linia.IndexOf(",\"") + 2;
            return decimal.Parse(linia.Substring(od, linia.IndexOf('"', od) - od));
        }

        [Fact]
        public void PlikCsvMaRekordNaWplateWZlotych()
        {
            // Both documents are ordinary payments here.
            Dane("CityHandlowy 1.0", false);
            // tytuł, który po podziale na linie ma 137 znaków
            Sql("UPDATE zak_dokumenty SET dok_dotyczy = ? WHERE zak_id = ?", new string('A', 19) + " " + new string('B', 33) + " " + new string('C', 80), 1);
            mdiMenu menu = Okno();
            karPLBAN kar = NowyPlik(menu);
            string plik_sp;
            string plik = PlikBanku(kar, out plik_sp);

            string[] linie = plik.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            // One header line plus one line per payment.
            Assert.Equal(3, linie.Length);
            // TrimStart drops a byte-order mark if the file starts with one.
            Assert.StartsWith("Nr,Nazwa odbiorcy", linie[0].TrimStart('\uFEFF'));
            // kolejność jak na liście poleceń: nowszy wpis rejestru pierwszy
            Assert.StartsWith("1,", linie[1]);
            Assert.Equal(615.25m, KwotaCsv(linie[1]));
            Assert.StartsWith("2,", linie[2]);
            Assert.Equal(1230.50m, KwotaCsv(linie[2]));
            // The text after the last `",` is the title field. The raw title has 19 + 1 + 33 + 1 +
            // 80 = 134 characters; after it is divided into lines, the field must be 136
            // characters long.
            Assert.Equal(136, linie[2].Substring(linie[2].LastIndexOf("\",") + 2).Length);
            // There is no split-payment document, so no second file is written.
            Assert.Null(plik_sp);
            menu.Close();
            menu.Dispose();
        }

        [Fact]
        public void UsunieciePlikuZwalniaWplaty()
        {
            Dane("PKO BP ELIXIR-O", false);
            mdiMenu menu = Okno();
            karPLBAN kar = NowyPlik(menu);
            string plik_sp;
            // Creating the file marks both orders as paid, which the previous test checks.
            PlikBanku(kar, out plik_sp);
            Assert.Equal(1, Convert.ToInt32(Wartosc("SELECT count(*) FROM zak_pliki_bankowe")));

            DataGridView lista = Pole<DataGridView>(kar, "gridPLINAD");
            lista.Rows[0].Selected = true;
            // Deleting asks for confirmation, and the timer answers Yes.
            OdpowiedzTak(() => Klik(kar, "butusun"));

            Assert.Equal(0, Convert.ToInt32(Wartosc("SELECT count(*) FROM zak_pliki_bankowe")));
            // Both orders return to the unfiled, unpaid state.
            Assert.Equal(2, Convert.ToInt32(Wartosc("SELECT count(*) FROM zak_dokumenty_wplaty WHERE pbn_id IS NULL AND data_zap IS NULL")));
            // The amounts still to pay return to the full 1845.75.
            Assert.Equal(1845.75m, Convert.ToDecimal(Wartosc("SELECT sum(dok_dozaplaty) FROM zak_dokumenty")));
            Assert.Equal(0, lista.Rows.Count);
            // "Otwórz" przy pustej liście nie otwiera niczego
            Klik(kar, "butedycja");
            menu.Close();
            menu.Dispose();
        }

        [Fact]
        public void WidokPozycjiPokazujePozycjeDokumentu()
        {
            Dane("PKO BP ELIXIR-O", false);
            // Only document 1 gets cost positions (two of them), so the positions view must show
            // exactly these two rows.
            Sql("INSERT INTO zak_dokumenty_pozycje (zak_id, lp, nazwa, jed_id, ilosc, wartosc) VALUES (?, ?, ?, ?, ?, ?)", 1, 1, "Papier A4", "ryza", 10.0, 100.50m);
            Sql("INSERT INTO zak_dokumenty_pozycje (zak_id, lp, nazwa, jed_id, ilosc, wartosc) VALUES (?, ?, ?, ?, ?, ?)", 1, 2, "Toner", "szt", 2.0, 900.00m);
            mdiMenu menu = Okno();
            menu.TreeMenuUstawNode("widpoz");
            Application.DoEvents();
            karWIDOK wid = menu.MdiChildren.OfType<karWIDOK>().Single();
            DataGridView grid = Pole<DataGridView>(wid, "gridWIDOK");

            List<string> nazwy = grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["p__nazwa"].Value.ToString()).ToList();
            Assert.Equal(2, nazwy.Count);
            Assert.Contains("Papier A4", nazwy);
            Assert.Contains("Toner", nazwy);
            // Row 0 belongs to document 1.
            Assert.Equal("FV/10/2026", grid.Rows[0].Cells["dok_numer"].Value.ToString());

            // widok wpłat czyta kolumny, które zapisuje karta dokumentu
            menu.TreeMenuUstawNode("widwpl");
            Application.DoEvents();
            // Single() passes only if the window still has one karWIDOK. Opening the payments view
            // therefore leaves a single view window, and grid is fetched again from it.
            grid = Pole<DataGridView>(menu.MdiChildren.OfType<karWIDOK>().Single(), "gridWIDOK");
            // The amounts are sorted before the comparison, so the view's row order does not
            // matter.
            Assert.Equal(new[] { 615.25m, 1230.50m }, grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToDecimal(r.Cells["kwota"].Value)).OrderBy(x => x));
            // The uwagi column carries the order's account number.
            Assert.Equal(RachKontrahenta, grid.Rows[0].Cells["uwagi"].Value.ToString());

            // filtr wpisany w pole filtra po wyborze kolumny; wiersz sum pod swoimi kolumnami
            karWIDOK wpl = menu.MdiChildren.OfType<karWIDOK>().Single();
            // The filter column is chosen first. The filter text box must then be shown with a
            // width, which the test asserts before typing.
            ToolStripComboBox kolumna = Pole<ToolStripComboBox>(wpl, "cmbfiltr");
            kolumna.SelectedIndex = kolumna.FindStringExact("Nr dokumentu");
            ToolStripTextBox tekst = Pole<ToolStripTextBox>(wpl, "txtfiltr");
            Assert.True(tekst.Width > 0);
            tekst.Text = "FV/10";
            // Pressing Enter in the filter box applies the filter through the KeyDown handler.
            Wywolaj(wpl, "txtfiltr_KeyDown", tekst, new KeyEventArgs(Keys.Return));
            Assert.Equal(new[] { "FV/10/2026" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["dok_numer"].Value.ToString()));
            // After summing, the sums grid must line up with the data grid column by column. It
            // totals only the filtered row, 1230.50.
            Wywolaj(wpl, "mnuKarSumuj_Click", wpl, EventArgs.Empty);
            DataGridView suma = Pole<DataGridView>(wpl, "gridSuma");
            DataGridViewColumn kwota = grid.Columns["kwota"];
            Assert.Equal(kwota.Width, suma.Columns[kwota.Index].Width);
            Assert.Equal(1230.50m, suma.Rows[0].Cells[kwota.Index].Value);
            // wpisane "(brak)" zdejmuje filtr
            tekst.Text = "(brak)";
            Wywolaj(wpl, "txtfiltr_KeyDown", tekst, new KeyEventArgs(Keys.Return));
            Assert.Equal(2, grid.Rows.Count);
            // "... (filtr)" (pozycja "(brak)") chowa pole filtra
            tekst.Text = "";
            kolumna.SelectedIndex = 0;
            Assert.False(tekst.Visible);
            // widok danych parametrycznych wybrany z menu po innym widoku
            Wywolaj(wpl, "mnudanepar_Click", null, EventArgs.Empty);
            // The same view window switches to the parametric-data view. grid still refers to its
            // grid control, which now has a wartosc column.
            Assert.Equal("Widok - Dane parametryczne", wpl.Text);
            Assert.True(grid.Columns.Contains("wartosc"));
            menu.Close();
            menu.Dispose();
        }
    }
}
