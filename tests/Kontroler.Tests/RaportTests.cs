/*
 * Renders reports to PDF through the print dialog and checks the text pdftotext extracts from
 * chosen pages. Dane fills a fresh database with one purchase register, one document type, one
 * cost account and a given number of identical documents. Kartoteka builds the report parameters
 * for the document list. Pdf drives dlgDrukuj by reflection to pick a template, optionally edit
 * its parameter grid and save the PDF, and Tekst pulls one page's text. The class is in the "Baza"
 * collection, so xUnit does not run it in parallel with other classes in that collection.
 */
using System;
using System.Data.OleDb;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Norvedex;
using PdfSharp.Pdf.IO;
using Xunit;
using static Kontroler.Tests.TestBaza;

namespace Kontroler.Tests
{
    // Raporty (FunRapPrg przez FunRapSys i okno dlgDrukuj) na bazie utworzonej w teście.
    [Collection("Baza")]
    public class RaportTests
    {
        // Rejestr, rodzaj dokumentu, konto i liczba dokumentów FV/001.. po 10,50 kosztów
        static void Dane(int liczba)
        {
            TestBaza.Nowa();
            // Sets the current user's purchase-register access to "wszystkie" before any report
            // reads documents of register 1.
            ParBaza.UserDosRejestryZak = "wszystkie";
            Sql("INSERT INTO zak_rejestry (rej_id, nazwa, symbol, grupa_id) VALUES (?, ?, ?, ?)", 1, "Zakupy", "ZAK", 0);
            Sql("INSERT INTO zak_rejestry_dokumenty (dok_id, rej_id, nazwa, symbol) VALUES (?, ?, ?, ?)", 1, 1, "Faktura VAT", "FV");
            Sql("INSERT INTO zak_konta (konto_id, nazwa, symbol, parent_id, wynikowe) VALUES (?, ?, ?, ?, ?)", 1, "Materiały", "MAT", 0, false);
            DateTime data = DateTime.Today;
            // Document i gets the number FV/ plus i padded to 3 digits, and a rej_order of today's
            // yyyyMMdd plus i padded to 6 digits. For i = 7 that gives FV/007 and an order key
            // ending in 000007. Every document has 10.50 cost, 2.42 VAT, 12.92 gross and one 10.50
            // line on account 1.
            for (int i = 1; i <= liczba; i++)
            {
                Sql("INSERT INTO zak_dokumenty (zak_id, rej_id, rej_numer, rej_order, rej_data, dok_id, dok_numer, dok_data, dok_dotyczy, dok_koszty, dok_netto, dok_vat, dok_brutto, "
                    + "kon_nazwa, kon_kodpocz, kon_miejscowosc, kon_ulica, wpr_user_id, wpr_data) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                    i, 1, i.ToString(), data.ToString("yyyyMMdd") + i.ToString("000000"), data, 1, "FV/" + i.ToString("000"), data, "Papier",
                    10.50m, 10.50m, 2.42m, 12.92m, "Hurtownia Papieru", "00-950", "Warszawa", "ul. Prosta 1", ParBaza.UserID, data);
                Sql("INSERT INTO zak_dokumenty_pozycje (zak_id, lp, konto_id, wartosc, ilosc, cena) VALUES (?, ?, ?, ?, ?, ?)", i, 1, 1, 10.50m, 1m, 10.50m);
            }
        }

        // Parametry raportu jak karZADOK.mnuKarDrukuj_Click
        static ParametryRaportu Kartoteka(string zaznaczone)
        {
            ParametryRaportu par = new ParametryRaportu();
            par.maska = "ZADOK";
            par.nazwa_kar = "Kartoteka dokumentów";
            par.nazwa_dok = "";
            par.dok_id = 2;
            // Rows are ordered newest first by register date, then by order key. With all dates
            // equal, FV/045 comes first and FV/001 last, which the page checks below rely on.
            par.komenda = karZADOK.komSELECT + karZADOK.komWHERE + " ORDER BY d.rej_data DESC, d.rej_order DESC";
            // The totals query is derived from the list query with the given aggregates. It
            // produces the sums checked after "Razem:".
            par.komsuma = FunProg.KartotekaKomSuma("sum(dok_koszty) as dok_koszty, sum(dok_netto) as dok_netto, sum(p.wartosc) as wartosc", par.komenda);
            par.filtr = "";
            par.tytul = "Kartoteka dokumentów";
            par.podtytul = @"Zakupy\Faktury";
            // Comma-separated ids of the selected rows, for example "3,5". The empty string is
            // used where no rows are selected.
            par.rej_docs = zaznaczone;
            par.rej_nrod = "";
            par.rej_nrdo = "";
            par.menu_tag = "";
            return par;
        }

        // PDF z okna wydruku dla szablonu o podanym id
        static string Pdf(ParametryRaportu par, string szablon, Action<DataGridView> parametry)
        {
            // A GUID file name under the temp path gives each render its own PDF.
            string plik = Path.Combine(Path.GetTempPath(), "raport-" + Guid.NewGuid().ToString("N") + ".pdf");
            using (var dlg = new dlgDrukuj(null, par))
            {
                ListView lista = Pole<ListView>(dlg, "lstSzablony");
                // Selects exactly the template whose Tag equals the requested id and deselects
                // every other one.
                foreach (ListViewItem itm in lista.Items) itm.Selected = itm.Tag.ToString() == szablon;
                // The selection handler is invoked directly, so the template's parameters are
                // loaded into gridParametry before the callback edits them.
                Wywolaj(dlg, "lstSzablony_SelectedIndexChanged", lista, EventArgs.Empty);
                if (parametry != null) parametry(Pole<DataGridView>(dlg, "gridParametry"));
                // Saves the PDF by calling the dialog's non-public PdfZapisz with the target path,
                // then the dialog is disposed.
                Wywolaj(dlg, "PdfZapisz", plik);
            }
            return plik;
        }

        static string Tekst(string plik, int strona)
        {
            // -f and -l set to the same number limit extraction to one page, and "-" sends the
            // text to standard output. The path is quoted so that spaces in the temp folder work.
            // pdftotext must be found on PATH.
            var p = Process.Start(new ProcessStartInfo("pdftotext", "-f " + strona + " -l " + strona + " \"" + plik + "\" -")
            { UseShellExecute = false, RedirectStandardOutput = true });
            // Output is read to the end before WaitForExit; otherwise a child that fills the pipe
            // buffer could block both processes.
            string t = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return t;
        }

        /// <summary>
        /// Sets every row whose colNazwa matches the name. With no match the grid is left
        /// unchanged, and a null name cell throws.
        /// </summary>
        static void Ustaw(DataGridView grid, string nazwa, string wartosc)
        {
            foreach (DataGridViewRow row in grid.Rows)
                if (row.Cells["colNazwa"].Value.ToString() == nazwa) row.Cells["colWartosc"].Value = wartosc;
        }

        [Fact]
        public void KartotekaNaDwochStronachZNaglowkiemISumaNaKoncu()
        {
            // 45 documents do not fit on one page. The list continues on page 2, which repeats the
            // column header and alone carries the total, 45 × 10.50 = 472.50.
            Dane(45);
            string plik = Pdf(Kartoteka(""), "Zakupy1", null);

            Assert.Equal(2, PdfReader.Open(plik, PdfDocumentOpenMode.Import).PageCount);
            string s1 = Tekst(plik, 1), s2 = Tekst(plik, 2);
            Assert.Contains("Kartoteka dokumentów", s1);
            Assert.Contains("Zakupy / Faktury", s1);
            Assert.Contains("FV/045", s1);
            Assert.Contains("Nr dokumentu", s1);
            Assert.Contains("Nr dokumentu", s2);
            Assert.DoesNotContain("Razem:", s1);
            Assert.Contains("Razem:", s2);
            Assert.Contains((45 * 10.50m).ToString("N2"), s2);
            // FV/001 is the oldest document, so it is printed last, just before the total.
            Assert.True(s2.IndexOf("FV/001") < s2.IndexOf("Razem:"));
            Assert.Contains("Strona 2", s2);
            // XOR requires each sampled number to be on exactly one page, so no row is lost or
            // printed twice at the page break.
            foreach (string nr in new[] { "FV/001", "FV/023", "FV/045" })
                Assert.True(s1.Contains(nr) ^ s2.Contains(nr), nr);
        }

        [Fact]
        public void ZaznaczoneWierszeOgraniczajaKartoteke()
        {
            Dane(6);
            // Rows 3 and 5 are selected and the @d.zak_id parameter is switched to selected rows.
            // Only those two print, and the total is 2 × 10.50 = 21.00 in the current culture's N2
            // format.
            string plik = Pdf(Kartoteka("3,5"), "Zakupy1", g => Ustaw(g, "@d.zak_id", "Zaznaczone wiersze"));

            string s = Tekst(plik, 1);
            Assert.Contains("FV/003", s);
            Assert.Contains("FV/005", s);
            Assert.DoesNotContain("FV/004", s);
            Assert.Contains((2 * 10.50m).ToString("N2"), s);
        }

        [Fact]
        public void DokumentZDanymiIPozycjami()
        {
            Dane(3);
            // Dokument1 prints the single document given by dok_id, which Kartoteka sets to 2.
            // That gives FV/002 and register position 2.
            string plik = Pdf(Kartoteka(""), "Dokument1", null);

            string s = Tekst(plik, 1);
            Assert.Contains("Faktura VAT", s);
            Assert.Contains("Nr FV/002", s);
            Assert.Contains("Hurtownia Papieru", s);
            Assert.Contains("00-950 Warszawa ul. Prosta 1", s);
            Assert.Contains("Rejestr: Zakupy, Lp. rejestru: 2", s);
            Assert.Contains("Pozycje dokumentu", s);
            Assert.Contains("Materiały", s);
            Assert.Contains((10.50m).ToString("N2"), s);
        }

        [Fact]
        public void InformacjaOKontrahencieIPracownikuBezGrupy()
        {
            TestBaza.Nowa();
            Sql("INSERT INTO slo_kontrahenci (kon_id, grupa_id, nazwa, nip, kodpocz, miejscowosc, ulica, wpr_user_id, wpr_data) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?)",
                1, 0, "Hurtownia Papieru", "5260250274", "00-950", "Warszawa", "ul. Prosta 1", ParBaza.UserID, DateTime.Now);
            Sql("UPDATE db_users SET stanowisko = ? WHERE user_id = ?", "Księgowa", ParBaza.UserID);

            // kontrahent wybrany w karSWKON i zalogowany (grupa "(brak)") z menu Raporty - Pracownicy
            var par = new ParametryRaportu { maska = "SWKON", tytul = "Słownik kontrahentów", dok_id = 1, komenda = "SELECT s.kon_id FROM slo_kontrahenci s", rej_docs = "" };
            string s = Tekst(Pdf(par, "Dokument1", null), 1);
            Assert.Contains("Informacja o kontrahencie", s);
            Assert.Contains("Hurtownia Papieru", s);
            Assert.Contains("00-950 Warszawa ul. Prosta 1", s);
            Assert.Contains("5260250274", s);

            // For SWPRA, dok_id is the logged-in user's id. The job title set above must appear
            // next to "Administrator".
            par = new ParametryRaportu { maska = "SWPRA", tytul = "Pracownicy", dok_id = ParBaza.UserID, komenda = "SELECT s.user_id FROM db_users AS s", rej_docs = "" };
            s = Tekst(Pdf(par, "Dokument1", null), 1);
            Assert.Contains("Informacja o pracowniku", s);
            Assert.Contains("Administrator", s);
            Assert.Contains("Księgowa", s);
        }

        [Fact]
        public void KartotekaPlikowBankowychIGrafikaZalacznika()
        {
            TestBaza.Nowa();
            Sql("INSERT INTO slo_rachunki_bankowe (rach_id, nazwa, bank, rachunek, plik_format) VALUES (?, ?, ?, ?, ?)", 1, "Rachunek firmy", "Bank", "PL27114020040000300201355387", "PKO BP ELIXIR-O");
            for (int i = 1; i <= 2; i++)
                Sql("INSERT INTO zak_pliki_bankowe (pbn_id, rach_id, numer, data, opis, plik_nazwa, wpr_user_id, wpr_data, licz_wplat, razem_kwota) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                    i, 1, "2026-12-13/" + i, DateTime.Today, "Przelewy " + i, "elixir" + i + ".txt", ParBaza.UserID, DateTime.Now, i, 1000m * i + 0.5m);

            // jak karPLBAN.mnuSloDrukuj_Click: komenda kartoteki, zaznaczony drugi plik
            Func<string, string> kom = n => (string)typeof(karPLBAN).GetField(n, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // dok_id 2 and rej_docs "2" make the second bank file both the current and the
            // selected row.
            var par = new ParametryRaportu { maska = "PLBAN", tytul = "Pliki bankowe", dok_id = 2, rej_docs = "2", filtr = "", komenda = kom("komSELECT") + kom("komORDER") };
            // With unchanged parameters the list shows both files, and the second file's total
            // prints as 2 × 1000 + 0.5 = 2000.50.
            string s = Tekst(Pdf(par, "PlikiBank1", null), 1);
            Assert.Contains("2026-12-13/1", s);
            Assert.Contains("Rachunek firmy", s);
            Assert.Contains("elixir2.txt", s);
            Assert.Contains((2000.50m).ToString("N2"), s);
            // Switching @p.pbn_id to selected rows leaves only the second file in the printout.
            s = Tekst(Pdf(par, "PlikiBank1", g => Ustaw(g, "@p.pbn_id", "Zaznaczone wiersze")), 1);
            Assert.Contains("2026-12-13/2", s);
            Assert.DoesNotContain("2026-12-13/1", s);

            // jak menuObrazDrukuj_Click: załącznik w folderze tymczasowym programu (ścieżka z '\')
            string folder = Path.GetTempPath() + "Kontroler-raport\\";
            Directory.CreateDirectory(folder);
            // A blank 40×30 PNG is enough, since only header text is checked.
            using (var bmp = new Bitmap(40, 30))
            using (var ms = new MemoryStream()) { bmp.Save(ms, ImageFormat.Png); File.WriteAllBytes(folder + "skan.png", ms.ToArray()); }
            par.maska = "GRAFPLI";
            par.tytul = "Załączony plik pliku bankowego";
            // For GRAFPLI the rej_nrod and rej_nrdo fields carry the attachment number and the
            // image path. dok_id 2 still points at the second file, whose data fill the header.
            par.rej_nrod = "1";
            par.rej_nrdo = folder + "skan.png";
            s = Tekst(Pdf(par, "Plik1", null), 1);
            Assert.Contains("Załączony plik pliku bankowego", s);
            Assert.Contains("Rachunek: Rachunek firmy, Nr pliku: 2026-12-13/2", s);
            Assert.Contains("Załącznik pliku bankowego: Nr 2026-12-13/2", s);
        }

        [Fact]
        public void ParametrySzablonuOdczytane()
        {
            var grid = new DataGridView();
            ParametryRaportu par = Kartoteka("1,2");
            new Form().Controls.Add(grid);

            // Loads the parameters of the Zakupy1 list template. The selection parameter reads
            // "Kartoteka" even though rej_docs lists rows, "podpis" reads "(brak)" and "rejestr"
            // reads empty.
            FunRapPrg.Parametry(grid, "ZADOK", "Kartoteka", "Zakupy1", par, "");
            Assert.Equal("Kartoteka", FunRapSys.ParametrOdczyt("@d.zak_id", grid));
            Assert.Equal("(brak)", FunRapSys.ParametrOdczyt("podpis", grid));
            Assert.Equal("", FunRapSys.ParametrOdczyt("rejestr", grid));

            // Reloading with another template replaces the rows. The list parameter @d.zak_id then
            // reads empty, so nothing survives from the previous template.
            FunRapPrg.Parametry(grid, "ZADOK", "Dokument", "Dokument1", par, "");
            Assert.Equal("Tak", FunRapSys.ParametrOdczyt("rejestr", grid));
            Assert.Equal("Nie", FunRapSys.ParametrOdczyt("skala", grid));
            Assert.Equal("", FunRapSys.ParametrOdczyt("@d.zak_id", grid));

            // szablon adresu: wartości domyślne podane w miejscu listy
            FunRapPrg.Parametry(grid, "ZADOK", "Adres", "Adres1", par, "");
            // For Adres1 the $-prefixed selection parameter defaults to selected rows, unlike the
            // @ parameter of Zakupy1.
            Assert.Equal("Zaznaczone wiersze", FunRapSys.ParametrOdczyt("$d.zak_id", grid));
            Assert.Equal("Tak", FunRapSys.ParametrOdczyt("nadawca", grid));
            Assert.Equal("Nie", FunRapSys.ParametrOdczyt("oplata", grid));
            Assert.Equal("0,0", FunRapSys.ParametrOdczyt("aprzes", grid));
            Assert.Equal("(auto)", FunRapSys.ParametrOdczyt("afont", grid));
        }
    }
}
