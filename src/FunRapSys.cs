/*
 * Draws report elements on a printer page or a PDF page, keeping state between pages so a report
 * laid out from the top on every page continues where the previous page stopped. Every element
 * carries a sequence number lp. Wydrukowany skips numbers already in wydrukowane, Miesci checks
 * the height left down to dol, and Oznacz records an element once it is drawn. An element that
 * does not fit returns false and is drawn on a later page. RaportReset runs before the first page,
 * RaportNaglowek starts each page and resets dol, and RaportStopka then raises dol above the
 * footer. All drawing helpers use gfx when it is set, and e.Graphics otherwise.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;
using PdfSharp.Drawing;
using PdfSharp.Fonts;

namespace Norvedex
{
    /// <summary>
    /// Silnik raportów: parametry szablonu, nagłówek i stopka strony, teksty, tabele, grafika, podpis.
    /// Metody Raport* z FunRapPrg układają cały raport od nowa przy każdej stronie z rosnącym lp;
    /// tutaj pamiętane są elementy już wydrukowane, więc każda strona zaczyna tam, gdzie skończyła
    /// poprzednia. Element z lp = 0 drukuje się na każdej stronie. Rysowanie na e.Graphics
    /// (drukarka, podgląd) albo na gfx (strona PDF), jednostki: setne części cala.
    /// </summary>
    public static class FunRapSys
    {
        /// <summary>
        /// Kolumna tabeli raportu
        /// </summary>
        public class Kolumna
        {
            /// <summary>
            /// Header text; '|' splits it into lines, matching the line structure of pole.
            /// </summary>
            public string naglowek = "";
            /// <summary>
            /// Width spec parsed by UstawKolumny: a number, a number followed by '%', or anything
            /// else for automatic width.
            /// </summary>
            public string szer = "0";
            public string pole = "";
            public string format = "text";
            /// <summary>
            /// Value set through TabKolWart and drawn by TabWiersz; "-" draws a line instead of
            /// text.
            /// </summary>
            public string wartosc = "";
            /// <summary>
            /// Position and width in hundredths of an inch, filled in by UstawKolumny; until then
            /// szerokosc is 0, which TabWiersz uses to tell that widths are missing.
            /// </summary>
            public float x = 0;
            public float szerokosc = 0;
        }

        // Fragment tekstu komórki do narysowania
        private struct Kawalek
        {
            /// <summary>
            /// x and w are absolute on the page, while y is relative to pozY and is added only when
            /// Rysuj draws the piece.
            /// </summary>
            public float x, y, w;
            public string tekst;
            public StringAlignment wyr;
            /// <summary>
            /// When set, the piece is a horizontal rule across its width and its text is ignored.
            /// </summary>
            public bool linia;
        }

        // Stan raportu pomiędzy stronami
        private static HashSet<int> wydrukowane = new HashSet<int>();
        /// <summary>
        /// Set by the first element with lp &gt; 0 drawn on the page. Until then Miesci always
        /// answers yes, so an element taller than a whole page is still drawn instead of being
        /// pushed forward on every page.
        /// </summary>
        private static bool trescNaStronie = false;
        /// <summary>
        /// Next free y, and the printable area of the current page, all in hundredths of an inch.
        /// </summary>
        private static float pozY = 0, gora = 0, dol = 0, lewo = 0, prawo = 0;
        /// <summary>
        /// 1-based number of the row most recently laid out by Tabela, read through LiczLp.
        /// </summary>
        private static int liczLp = 0;
        /// <summary>
        /// Fonts cached by style name; they are disposed and rebuilt by RaportReset.
        /// </summary>
        private static Dictionary<string, Font> czcionki = new Dictionary<string, Font>();
        private static Dictionary<string, XFont> xczcionki = new Dictionary<string, XFont>();
        // punkty PDF na setną część cala
        private const float PT = 0.72f;
        /// <summary>
        /// Padding in hundredths of an inch used inside cells and around rules.
        /// </summary>
        private const float ODST = 4f;

        #region parametry szablonu

        /// <summary>
        /// Dodanie parametru szablonu do siatki parametrów (typy: Lista, Tak/Nie, Tekst[n], Data)
        /// </summary>
        public static void ParamertDodaj(DataGridView grid, string par_maska, string par_nazwa, string par_opis,
            string par_typ, string par_lista, string par_wartosc, string par_format, string par_dane)
        {
            // The first call on an empty grid builds the columns. Name, type and data stay hidden
            // but stay on the row, where ParametrOdczyt and the rest of the program can read them.
            if (grid.Columns.Count == 0)
            {
                grid.AllowUserToAddRows = false;
                grid.AllowUserToDeleteRows = false;
                grid.RowHeadersVisible = false;
                grid.Columns.Add("colNazwa", "Nazwa");
                grid.Columns.Add("colOpis", "Parametr");
                grid.Columns.Add("colWartosc", "Wartość");
                grid.Columns.Add("colTyp", "Typ");
                grid.Columns.Add("colDane", "Dane");
                grid.Columns["colNazwa"].Visible = false;
                grid.Columns["colTyp"].Visible = false;
                grid.Columns["colDane"].Visible = false;
                grid.Columns["colOpis"].ReadOnly = true;
                grid.Columns["colOpis"].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                grid.Columns["colWartosc"].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            }
            // wiersz składany z komórek (komórka wartości: lista albo tekst)
            string wart = par_wartosc ?? "";
            DataGridViewCell komorka;
            // Lista and Tak/Nie get a drop-down cell; every other type gets a text cell.
            if (par_typ == "Lista" || par_typ == "Tak/Nie")
            {
                List<string> pozycje = new List<string>();
                if (par_typ == "Tak/Nie") { pozycje.Add("Tak"); pozycje.Add("Nie"); }
                else foreach (string s in (par_lista ?? "").Split(';')) if (s.Length > 0) pozycje.Add(s);
                DataGridViewComboBoxCell cmb = new DataGridViewComboBoxCell();
                cmb.Items.AddRange(pozycje.ToArray());
                komorka = cmb;
                // wartość domyślna: podana wartość, a gdy pusta - lista (tak podają szablony adresu)
                if (!pozycje.Contains(wart))
                {
                    // When the given value is not an item, the first match wins: par_lista itself,
                    // then par_dane, then "Nie" for Tak/Nie, then the first item, then empty text.
                    // For example, list "A;B", value "" and dane "B" gives "B".
                    if (pozycje.Contains(par_lista ?? "")) wart = par_lista;
                    else if (pozycje.Contains(par_dane ?? "")) wart = par_dane;
                    else if (par_typ == "Tak/Nie") wart = "Nie";
                    else wart = pozycje.Count > 0 ? pozycje[0] : "";
                }
            }
            else
            {
                DataGridViewTextBoxCell txt = new DataGridViewTextBoxCell();
                // An empty value in a text parameter takes par_lista as its default.
                if (wart.Length == 0) wart = par_lista ?? "";
                int nawias = par_typ.IndexOf('[');
                int dlugosc;
                // A type such as "Tekst[40]" limits input to 40 characters; a '[' in first
                // position or an unparseable number sets no limit.
                if (nawias > 0 && int.TryParse(par_typ.Substring(nawias + 1).TrimEnd(']'), out dlugosc))
                    txt.MaxInputLength = dlugosc;
                komorka = txt;
            }
            DataGridViewRow row = new DataGridViewRow();
            // One cell per column in grid order, with the prepared cell placed only in the value
            // column.
            foreach (DataGridViewColumn col in grid.Columns)
                row.Cells.Add(col.Name == "colWartosc" ? komorka : new DataGridViewTextBoxCell());
            grid.Rows.Add(row);
            row = grid.Rows[grid.Rows.Count - 1];
            row.Cells["colNazwa"].Value = par_nazwa;
            row.Cells["colOpis"].Value = par_opis;
            row.Cells["colTyp"].Value = par_typ;
            row.Cells["colDane"].Value = par_dane ?? "";
            row.Cells["colWartosc"].Value = wart;
        }

        /// <summary>
        /// Odczyt wartości parametru szablonu; pusty tekst, gdy parametru nie ma
        /// </summary>
        public static string ParametrOdczyt(string par_nazwa, DataGridView grid)
        {
            // A missing grid, or one ParamertDodaj never filled, gives empty text.
            if (grid == null || !grid.Columns.Contains("colNazwa")) return "";
            foreach (DataGridViewRow row in grid.Rows)
            {
                // Names are compared exactly, and the first matching row wins.
                if (Convert.ToString(row.Cells["colNazwa"].Value) == par_nazwa)
                    return Convert.ToString(row.Cells["colWartosc"].Value);
            }
            return "";
        }

        #endregion

        #region strona: reset, nagłówek, stopka

        /// <summary>
        /// Przygotowanie raportu do wydruku: nic jeszcze nie wydrukowano
        /// </summary>
        public static void RaportReset(PrintPageEventArgs e)
        {
            // Clears everything remembered from the previous print, so the report starts again
            // from the first element.
            wydrukowane.Clear();
            trescNaStronie = false;
            liczLp = 0;
            // Cached fonts are disposed and dropped so that the next Czcionka call builds them
            // from the current ParBaza sizes.
            foreach (Font f in czcionki.Values) f.Dispose();
            czcionki.Clear();
            xczcionki.Clear();
            // PDFsharp needs a font resolver before any XFont is made; one is installed only when
            // none is set.
            if (GlobalFontSettings.FontResolver == null)
                GlobalFontSettings.FontResolver = new PdfSharp.Snippets.Font.FailsafeFontResolver();
            // With a null e the page area stays as it was until RaportNaglowek sets it.
            if (e != null) StronaUstaw(e);
        }

        // Nowa strona: obszar wydruku z marginesów
        private static void StronaUstaw(PrintPageEventArgs e)
        {
            lewo = e.MarginBounds.Left;
            prawo = e.MarginBounds.Right;
            gora = e.MarginBounds.Top;
            dol = e.MarginBounds.Bottom;
            pozY = gora;
            trescNaStronie = false;
        }

        /// <summary>
        /// Nagłówek strony (logo, nagłówki raportu z parametrów bazy); zaczyna nową stronę
        /// </summary>
        public static void RaportNaglowek(string par_rodzaj, bool par_pomin, int par_strona, PrintPageEventArgs e, XGraphics gfx)
        {
            // The page area is reset even when the header is skipped, so every page starts at the
            // top margin with no content counted.
            StronaUstaw(e);
            if (par_pomin || par_rodzaj == "Adres") return;

            Font fnt = Czcionka("Naglowek");
            Font fntb = Czcionka("NaglowekB");
            float lh = Wysokosc(fnt);
            List<string> linie = new List<string>();
            foreach (string s in new string[] { ParBaza.RaportNaglowek1, ParBaza.RaportNaglowek2, ParBaza.RaportNaglowek3, ParBaza.RaportNaglowek4 })
                if (!string.IsNullOrEmpty(s) && s != "(brak)") linie.Add(s);
            float wys = linie.Count * lh;
            float x = lewo;
            if (ParBaza.RaportLogo != null)
            {
                // The logo is at least four text lines high, and its width follows the ratio in
                // RaportLogoFormat. With a 16 line height and two header lines, wys 32 becomes 64,
                // and a ratio of 2 gives a width of 128.
                float lwys = Math.Max(wys, 4 * lh);
                float lszer = lwys * (ParBaza.RaportLogoFormat > 0 ? ParBaza.RaportLogoFormat : 1f);
                Obraz(e, gfx, ParBaza.RaportLogo, new RectangleF(lewo, gora, lszer, lwys));
                x = lewo + lszer + 2 * ODST;
                wys = lwys;
            }
            for (int i = 0; i < linie.Count; i++)
                Tekst(e, gfx, linie[i], i == 0 ? fntb : fnt, Kolor(ParBaza.RaportEleNaglowekForeColor, Color.Black),
                    new RectangleF(x, gora + i * lh, prawo - x, lh), StringAlignment.Near);
            // With no text lines and no logo nothing more is drawn, and pozY stays at the top
            // margin.
            if (wys == 0) return;
            Linia(e, gfx, "Naglowek", lewo, gora + wys + ODST, prawo, gora + wys + ODST);
            // The rule sits one ODST below the header and the body starts two ODST below that
            // rule.
            pozY = gora + wys + 3 * ODST;
        }

        /// <summary>
        /// Stopka strony (program, baza, użytkownik, data wydruku, numer strony)
        /// </summary>
        public static void RaportStopka(string par_rodzaj, bool par_pomin, int par_strona, PrintPageEventArgs e, XGraphics gfx)
        {
            if (par_pomin || par_rodzaj == "Adres") return;
            Font fnt = Czcionka("Stopka");
            float lh = Wysokosc(fnt);
            // The footer takes the last line inside the bottom margin.
            float y = e.MarginBounds.Bottom - lh;
            List<string> dane = new List<string>();
            if (ParBaza.RaportStopkaProgram) dane.Add(Application.ProductName + " " + ParProg.ProgramRodzaj);
            if (ParBaza.RaportStopkaBaza) dane.Add("Baza: " + ParBaza.BazaNazwa);
            if (ParBaza.RaportStopkaUser) dane.Add("Użytkownik: " + ParBaza.UserNazwa);
            if (ParBaza.RaportStopkaData) dane.Add("Wydruk: " + DateTime.Now.ToString("g"));
            Color kolor = Kolor(ParBaza.RaportEleStopkaForeColor, Color.Black);
            Linia(e, gfx, "Stopka", lewo, y - ODST, prawo, y - ODST);
            Tekst(e, gfx, string.Join(", ", dane.ToArray()), fnt, kolor, new RectangleF(lewo, y, prawo - lewo, lh), StringAlignment.Near);
            // The page number shares the footer rectangle but is right-aligned.
            Tekst(e, gfx, "Strona " + par_strona.ToString(), fnt, kolor, new RectangleF(lewo, y, prawo - lewo, lh), StringAlignment.Far);
            // Body elements must stop three ODST above the footer text; this only takes effect for
            // elements drawn after this call on the same page.
            dol = y - 3 * ODST;
        }

        #endregion

        #region teksty

        /// <summary>
        /// Tekst w stylu raportu pomiędzy xOd% i xDo% szerokości strony
        /// </summary>
        public static bool DrukujText(string par_styl, int par_xod, int par_xdo, int par_wciecie, string par_tekst,
            PrintPageEventArgs e, XGraphics gfx, bool par_dalej, int par_lp)
        {
            // Once a caller passes false, the element draws nothing and returns false, so the rest
            // of the page stays stopped.
            if (!par_dalej) return false;
            // An element already drawn on an earlier page returns true so the elements after it
            // can continue.
            if (Wydrukowany(par_lp)) return true;
            Font fnt = Czcionka(par_styl);
            // Both edges come from percentages of the printable width, and the indent moves only
            // the left edge.
            float x1 = X(par_xod) + par_wciecie, x2 = X(par_xdo);
            List<string> linie = Zawin(par_tekst ?? "", fnt, x2 - x1, e, gfx);
            float lh = Wysokosc(fnt);
            float h = linie.Count * lh;
            // The wrapped block must fit as a whole; text is never split across pages.
            if (!Miesci(h)) return false;
            Color tlo = Kolor(StylTlo(par_styl), Color.Transparent);
            if (tlo.A > 0) Prostokat(e, gfx, tlo, new RectangleF(x1, pozY, x2 - x1, h));
            // Styles starting with "Tytul" are centred; all others are left-aligned.
            StringAlignment wyr = par_styl.StartsWith("Tytul") ? StringAlignment.Center : StringAlignment.Near;
            for (int i = 0; i < linie.Count; i++)
                Tekst(e, gfx, linie[i], fnt, Kolor(StylKolor(par_styl), Color.Black), new RectangleF(x1, pozY + i * lh, x2 - x1, lh), wyr);
            pozY += h;
            Oznacz(par_lp);
            return true;
        }

        /// <summary>
        /// Odstęp pionowy wysokości wiersza stylu
        /// </summary>
        public static bool DrukujOdstep(string par_styl, PrintPageEventArgs e, bool par_dalej, int par_lp)
        {
            if (!par_dalej) return false;
            if (Wydrukowany(par_lp)) return true;
            // The gap is half a line of the style's font.
            float h = Wysokosc(Czcionka(par_styl)) / 2;
            if (!Miesci(h)) return false;
            pozY += h;
            Oznacz(par_lp);
            return true;
        }

        #endregion

        #region tabele

        /// <summary>
        /// Dodanie kolumny tabeli: szer "0" auto, "NN" stała, "NN%" udział; '|' kolejna linia komórki,
        /// ';' podkomórki, '+' pola łączone, '#' pole wyliczane (FunRapPrg.WyliczPole)
        /// </summary>
        public static void TabKolAdd(List<Kolumna> kol, string par_naglowek, string par_szer, string par_pole, string par_format)
        {
            Kolumna k = new Kolumna();
            k.naglowek = par_naglowek ?? "";
            k.szer = par_szer ?? "0";
            k.pole = par_pole ?? "";
            k.format = par_format ?? "text";
            kol.Add(k);
        }

        /// <summary>
        /// Wartość kolumny nr (od 1) wiersza drukowanego przez TabWiersz
        /// </summary>
        public static void TabKolWart(List<Kolumna> kol, int par_nr, string par_wartosc)
        {
            // par_nr counts from 1; a number outside the list throws.
            kol[par_nr - 1].wartosc = par_wartosc ?? "";
        }

        /// <summary>
        /// Nagłówek tabeli; ustala też szerokości kolumn dla TabWiersz
        /// </summary>
        public static bool TabNaglowek(string par_tytul, string par_styl, int par_xod, int par_xdo, int par_wciecie, bool par_ramka,
            List<Kolumna> kol, PrintPageEventArgs e, XGraphics gfx, bool par_dalej, int par_lp)
        {
            // Widths are set before the par_dalej check, so TabWiersz has them even when this
            // header is not drawn on the page.
            UstawKolumny(kol, par_xod, par_xdo, par_wciecie, e, gfx);
            if (!par_dalej) return false;
            if (Wydrukowany(par_lp)) return true;
            bool pusty = true;
            foreach (Kolumna k in kol) if (k.naglowek.Length > 0) pusty = false;
            // The section title adds height only when a title is given.
            float ht = par_tytul.Length > 0 ? Wysokosc(Czcionka("Sekcja")) : 0;
            List<Kawalek> kaw = new List<Kawalek>();
            // A header whose columns all lack text takes no height; the style "Naglowek" maps to
            // the TabNaglowek font.
            float h = pusty ? 0 : NaglowekUklad(kol, Czcionka(par_styl == "Naglowek" ? "TabNaglowek" : par_styl), kaw, e, gfx);
            // Title and header must fit together, so a title is never left alone at the foot of a
            // page.
            if (!Miesci(ht + h)) return false;
            if (ht > 0) Sekcja(par_tytul, kol, e, gfx);
            if (h > 0)
            {
                Color tlo = Kolor(StylTlo(par_styl), Color.Transparent);
                if (tlo.A > 0) Prostokat(e, gfx, tlo, new RectangleF(kol[0].x, pozY, Szerokosc(kol), h));
                Rysuj(kaw, Czcionka(par_styl == "Naglowek" ? "TabNaglowek" : par_styl), Kolor(StylKolor(par_styl), Color.Black), e, gfx);
                // With frames the header is boxed; without them it gets only a rule under it.
                if (par_ramka) Ramki(kol, h, e, gfx);
                else Linia(e, gfx, "Linie", kol[0].x, pozY + h, kol[0].x + Szerokosc(kol), pozY + h);
                pozY += h;
            }
            Oznacz(par_lp);
            return true;
        }

        /// <summary>
        /// Wiersz tabeli z wartości TabKolWart; wartość "-" rysuje linię oddzielającą
        /// </summary>
        public static bool TabWiersz(string par_tytul, int par_xod, int par_xdo, int par_wciecie, bool par_ramka, bool par_pogrub,
            List<Kolumna> kol, PrintPageEventArgs e, XGraphics gfx, bool par_dalej, int par_lp)
        {
            // Widths are computed here only when no earlier call set them, since a laid-out table
            // has a total width above zero.
            if (Szerokosc(kol) <= 0) UstawKolumny(kol, par_xod, par_xdo, par_wciecie, e, gfx);
            if (!par_dalej) return false;
            if (Wydrukowany(par_lp)) return true;
            Font fnt = Czcionka(par_pogrub ? "TabWierszB" : "TabWiersz");
            List<Kawalek> kaw = new List<Kawalek>();
            float lh = Wysokosc(fnt);
            float h = lh;
            foreach (Kolumna k in kol)
            {
                if (k.wartosc == "-")
                {
                    // A "-" value becomes a rule halfway down the first line of the row.
                    Kawalek kw = new Kawalek(); kw.x = k.x; kw.w = k.szerokosc; kw.y = lh / 2; kw.linia = true;
                    kaw.Add(kw);
                    continue;
                }
                // The row is as tall as its tallest cell, and never shorter than one line.
                h = Math.Max(h, Uklad(kaw, new string[] { k.wartosc }, new string[] { k.format }, k.x, k.szerokosc, fnt, true, e, gfx));
            }
            if (!Miesci(h)) return false;
            Rysuj(kaw, fnt, Kolor(ParBaza.RaportEleTabWierszForeColor, Color.Black), e, gfx);
            if (par_ramka) Ramki(kol, h, e, gfx);
            pozY += h;
            Oznacz(par_lp);
            return true;
        }

        /// <summary>
        /// Tabela raportu z czytnika rd: nagłówek powtarzany na każdej stronie, wiersze z kolejnym lp,
        /// na końcu wiersz sum z rdsum; liczba > 0 ogranicza liczbę wierszy
        /// </summary>
        public static bool DrukujRapTabele(int par_xod, int par_xdo, int par_wciecie, bool par_dzielwiersz, List<Kolumna> kol,
            PrintPageEventArgs e, XGraphics gfx, bool par_dalej, OleDbDataReader rd, OleDbDataReader rdsum, int par_liczba, ref int par_lp)
        {
            return Tabela("", par_xod, par_xdo, par_wciecie, par_dzielwiersz, kol, e, gfx, par_dalej, rd, rdsum, par_liczba, ref par_lp);
        }

        /// <summary>
        /// Tabela w raporcie dokumentu: tytuł sekcji przed pierwszym wierszem, nagłówek na każdej stronie
        /// </summary>
        public static bool DrukujSubTabele(string par_tytul, int par_xod, int par_xdo, int par_wciecie, bool par_dzielwiersz, List<Kolumna> kol,
            PrintPageEventArgs e, XGraphics gfx, bool par_dalej, OleDbDataReader rd, int par_liczba, ref int par_lp)
        {
            return Tabela(par_tytul, par_xod, par_xdo, par_wciecie, par_dzielwiersz, kol, e, gfx, par_dalej, rd, null, par_liczba, ref par_lp);
        }

        private static bool Tabela(string par_tytul, int par_xod, int par_xdo, int par_wciecie, bool par_dzielwiersz, List<Kolumna> kol,
            PrintPageEventArgs e, XGraphics gfx, bool par_dalej, OleDbDataReader rd, OleDbDataReader rdsum, int par_liczba, ref int par_lp)
        {
            if (!par_dalej) return false;
            UstawKolumny(kol, par_xod, par_xdo, par_wciecie, e, gfx);
            Font fnt = Czcionka("TabWiersz");
            Font fntn = Czcionka("TabNaglowek");
            List<Kawalek> nag = new List<Kawalek>();
            // The header is laid out once and drawn above the first row drawn in this call, which
            // repeats it on each page the table continues to.
            float hn = NaglowekUklad(kol, fntn, nag, e, gfx);
            float ht = par_tytul.Length > 0 ? Wysokosc(Czcionka("Sekcja")) : 0;
            bool naglowek = false;
            int nr = 0;
            // Each row read takes the next lp whether it is drawn or skipped, so a row gets the
            // same lp on every pass as long as rows come in the same order. A positive par_liczba
            // stops reading after that many rows.
            while (rd != null && (par_liczba <= 0 || nr < par_liczba) && rd.Read())
            {
                nr++;
                int lpw = par_lp++;
                if (Wydrukowany(lpw)) continue;
                // Set before WierszUklad lays out the row, so LiczLp returns this row's 1-based
                // number during layout.
                liczLp = nr;
                List<Kawalek> kaw = new List<Kawalek>();
                float h = WierszUklad(kol, rd, null, fnt, par_dzielwiersz, kaw, e, gfx);
                // Header height counts only before the first row drawn in this call, and the title
                // only for row 1.
                float hg = naglowek ? 0 : hn + (nr == 1 ? ht : 0);
                // A row that does not fit stays unmarked and ends this page's part of the table;
                // the next page begins with it.
                if (!Miesci(hg + h)) return false;
                if (!naglowek)
                {
                    if (nr == 1 && ht > 0) Sekcja(par_tytul, kol, e, gfx);
                    NaglowekRysuj(kol, nag, hn, e, gfx);
                    naglowek = true;
                }
                Rysuj(kaw, fnt, Kolor(ParBaza.RaportEleTabWierszForeColor, Color.Black), e, gfx);
                Ramki(kol, h, e, gfx);
                pozY += h;
                Oznacz(lpw);
            }
            // wiersz sum
            if (rdsum != null)
            {
                // The sum row takes the lp right after the data rows.
                int lps = par_lp++;
                if (!Wydrukowany(lps) && rdsum.Read())
                {
                    Font fntb = Czcionka("TabWierszB");
                    List<Kawalek> kaw = new List<Kawalek>();
                    float h = WierszUklad(kol, null, rdsum, fntb, par_dzielwiersz, kaw, e, gfx);
                    // With no pieces laid out there is no sum row to draw, and it is only marked
                    // as done.
                    if (kaw.Count > 0)
                    {
                        float hg = naglowek ? 0 : hn;
                        if (!Miesci(hg + h)) return false;
                        if (!naglowek) { NaglowekRysuj(kol, nag, hn, e, gfx); naglowek = true; }
                        // A rule in the header line style separates the sums from the data rows.
                        Linia(e, gfx, "Naglowek", kol[0].x, pozY, kol[0].x + Szerokosc(kol), pozY);
                        Rysuj(kaw, fntb, Kolor(ParBaza.RaportEleTabWierszForeColor, Color.Black), e, gfx);
                        Ramki(kol, h, e, gfx);
                        pozY += h;
                    }
                    Oznacz(lps);
                }
            }
            // tabela bez wierszy: sam nagłówek
            if (nr == 0)
            {
                // A table without rows still takes one lp for its lone header.
                int lph = par_lp++;
                // The header is drawn here only if the sum row did not already draw it.
                if (!Wydrukowany(lph) && !naglowek)
                {
                    if (!Miesci(hn + ht)) return false;
                    if (ht > 0) Sekcja(par_tytul, kol, e, gfx);
                    NaglowekRysuj(kol, nag, hn, e, gfx);
                }
                Oznacz(lph);
            }
            return true;
        }

        /// <summary>
        /// Numer bieżącego wiersza tabeli
        /// </summary>
        public static int LiczLp()
        {
            return liczLp;
        }

        // Szerokości i położenie kolumn
        private static void UstawKolumny(List<Kolumna> kol, int par_xod, int par_xdo, int par_wciecie, PrintPageEventArgs e, XGraphics gfx)
        {
            // An empty column list is left alone; later code that reads kol[0] depends on at least
            // one column.
            if (kol.Count == 0) return;
            float x1 = X(par_xod) + par_wciecie, x2 = X(par_xdo);
            float szer = x2 - x1;
            float stale = 0, udzialy = 0;
            float[] w = new float[kol.Count];
            float[] p = new float[kol.Count];
            Font fntn = Czcionka("TabNaglowek");
            Font fnt = Czcionka("TabWiersz");
            for (int i = 0; i < kol.Count; i++)
            {
                string s = kol[i].szer.Trim();
                float v;
                // A percentage column gets its width only after fixed and automatic widths are
                // known.
                if (s.EndsWith("%") && float.TryParse(s.TrimEnd('%'), out v)) { p[i] = v; udzialy += v; continue; }
                // A positive number is a fixed width in hundredths of an inch; 0 or text that does
                // not parse means automatic width.
                if (float.TryParse(s, out v) && v > 0) w[i] = v;
                else
                {
                    // szerokość auto: najdłuższa linia nagłówka lub typowa wartość formatu
                    foreach (string lin in kol[i].naglowek.Split('|'))
                        w[i] = Math.Max(w[i], Mierz(lin, fntn, e, gfx));
                    // The automatic width is the widest of the header lines and of the sample
                    // texts for every format part, plus ODST padding on both sides.
                    foreach (string f in kol[i].format.Split('|', ';', '+'))
                        w[i] = Math.Max(w[i], Mierz(Wzor(f), fnt, e, gfx));
                    w[i] += 2 * ODST;
                }
                stale += w[i];
            }
            // Percentage columns share what is left after fixed and automatic widths. With 600
            // available, "100", an automatic 80 and two "50%" columns, 420 is left and each share
            // gets 210.
            float reszta = Math.Max(0, szer - stale);
            for (int i = 0; i < kol.Count; i++)
                if (p[i] > 0) w[i] = reszta * p[i] / udzialy;
            float suma = 0;
            foreach (float v in w) suma += v;
            // When the total is wider than the available width, every column shrinks by the same
            // factor. For example, 400+400 in 600 gives 0.75 and 300 each.
            float skala = suma > szer && suma > 0 ? szer / suma : 1f;
            float x = x1;
            for (int i = 0; i < kol.Count; i++)
            {
                kol[i].x = x;
                kol[i].szerokosc = w[i] * skala;
                x += kol[i].szerokosc;
            }
        }

        // Typowy tekst formatu do szerokości auto
        private static string Wzor(string par_format)
        {
            // Sample texts stand in for a typical wide value of each format when measuring
            // automatic widths; other formats add no width.
            if (par_format == "data") return new DateTime(2000, 12, 28).ToShortDateString();
            if (par_format == "waluta") return (9999999.99m).ToString("N2");
            if (par_format == "liczba") return "99999";
            if (par_format == "taktak") return "Tak";
            return "";
        }

        /// <summary>
        /// The table's total width; it is 0 until UstawKolumny has run.
        /// </summary>
        private static float Szerokosc(List<Kolumna> kol)
        {
            float s = 0;
            foreach (Kolumna k in kol) s += k.szerokosc;
            return s;
        }

        // Układ nagłówka tabeli
        private static float NaglowekUklad(List<Kolumna> kol, Font fnt, List<Kawalek> kaw, PrintPageEventArgs e, XGraphics gfx)
        {
            float h = 0;
            foreach (Kolumna k in kol)
                h = Math.Max(h, Uklad(kaw, k.naglowek.Split('|'), k.format.Split('|'), k.x, k.szerokosc, fnt, true, e, gfx));
            return h;
        }

        private static void NaglowekRysuj(List<Kolumna> kol, List<Kawalek> kaw, float h, PrintPageEventArgs e, XGraphics gfx)
        {
            Color tlo = Kolor(ParBaza.RaportEleTabNaglowekBackColor, Color.Transparent);
            if (tlo.A > 0) Prostokat(e, gfx, tlo, new RectangleF(kol[0].x, pozY, Szerokosc(kol), h));
            Rysuj(kaw, Czcionka("TabNaglowek"), Kolor(ParBaza.RaportEleTabNaglowekForeColor, Color.Black), e, gfx);
            Ramki(kol, h, e, gfx);
            // A rule in the header line style under the header, then pozY moves below it.
            Linia(e, gfx, "Naglowek", kol[0].x, pozY + h, kol[0].x + Szerokosc(kol), pozY + h);
            pozY += h;
        }

        // Tytuł sekcji nad tabelą
        private static void Sekcja(string par_tytul, List<Kolumna> kol, PrintPageEventArgs e, XGraphics gfx)
        {
            Font fnt = Czcionka("Sekcja");
            float h = Wysokosc(fnt);
            RectangleF r = new RectangleF(kol[0].x, pozY, Szerokosc(kol), h);
            Color tlo = Kolor(ParBaza.RaportEleSekcjaBackColor, Color.Transparent);
            if (tlo.A > 0) Prostokat(e, gfx, tlo, r);
            Tekst(e, gfx, par_tytul, fnt, Kolor(ParBaza.RaportEleSekcjaForeColor, Color.Black), r, StringAlignment.Near);
            pozY += h;
        }

        // Układ wiersza danych (rd) albo wiersza sum (rdsum)
        private static float WierszUklad(List<Kolumna> kol, OleDbDataReader rd, OleDbDataReader rdsum, Font fnt, bool par_zawijaj,
            List<Kawalek> kaw, PrintPageEventArgs e, XGraphics gfx)
        {
            float h = Wysokosc(fnt);
            for (int i = 0; i < kol.Count; i++)
            {
                Kolumna k = kol[i];
                // A field spec has three levels: '|' separates lines, ';' separates subcells, and
                // '+' joins fields with a space. For example, "Nazwa|Miasto+Ulica;Kod" gives two
                // lines, the second holding two subcells. Empty values are skipped when joining.
                string[] pola = k.pole.Split('|');
                string[] formaty = k.format.Split('|');
                string[] linie = new string[pola.Length];
                for (int l = 0; l < pola.Length; l++)
                {
                    string[] sub = pola[l].Split(';');
                    // Format lists shorter than the field list reuse their last entry.
                    string[] subf = Element(formaty, l).Split(';');
                    for (int s = 0; s < sub.Length; s++)
                    {
                        string[] laczone = sub[s].Split('+');
                        string[] laczf = Element(subf, s).Split('+');
                        string tekst = "";
                        for (int j = 0; j < laczone.Length; j++)
                        {
                            string w = rd != null ? Wartosc(rd, laczone[j], Element(laczf, j)) : Suma(rdsum, laczone[j], Element(laczf, j));
                            if (w.Length > 0) tekst = tekst.Length > 0 ? tekst + " " + w : w;
                        }
                        sub[s] = tekst;
                    }
                    linie[l] = string.Join(";", sub);
                }
                if (rdsum != null)
                {
                    // In the sum row a column with no sum is skipped, except the first column,
                    // which shows "Razem:".
                    if (string.Join("", linie).Replace(";", "").Length == 0)
                    {
                        if (i > 0) continue;
                        linie = new string[] { "Razem:" };
                        formaty = new string[] { "text" };
                    }
                }
                h = Math.Max(h, Uklad(kaw, linie, formaty, k.x, k.szerokosc, fnt, par_zawijaj, e, gfx));
            }
            // Exactly one laid-out piece, such as a lone "Razem:" label, clears the list, so
            // Tabela draws no sum row.
            if (rdsum != null && kaw.Count == 1) kaw.Clear();
            return h;
        }

        private static string Element(string[] tab, int i)
        {
            // An index past the end gives the last element; Split never returns an empty array, so
            // there always is one.
            return i < tab.Length ? tab[i] : tab[tab.Length - 1];
        }

        // Wartość pola rekordu w formacie kolumny
        private static string Wartosc(OleDbDataReader rd, string par_pole, string par_format)
        {
            if (par_pole.Length == 0) return "";
            // Names starting with '#' are computed fields and are not read from the record.
            if (par_pole.StartsWith("#")) return FunRapPrg.WyliczPole(par_pole, rd);
            object o;
            // A field missing from the query gives empty text instead of an error.
            try { o = rd[par_pole]; }
            catch (IndexOutOfRangeException) { return ""; }
            return FunRapPrg.RaportPole(par_pole, Formatuj(o, par_format));
        }

        // Wartość sumy dla pola kolumny liczbowej
        private static string Suma(OleDbDataReader rdsum, string par_pole, string par_format)
        {
            // Only "waluta" and "liczba" columns show sums; the field name is matched without
            // regard to case.
            if (par_format != "waluta" && par_format != "liczba") return "";
            for (int i = 0; i < rdsum.FieldCount; i++)
                if (string.Equals(rdsum.GetName(i), par_pole, StringComparison.OrdinalIgnoreCase))
                    return Formatuj(rdsum.GetValue(i), par_format);
            return "";
        }

        private static string Formatuj(object o, string par_format)
        {
            // Null and DBNull print as empty text in every format.
            if (o == null || o is DBNull) return "";
            if (par_format == "data" && o is DateTime) return ((DateTime)o).ToShortDateString();
            if (par_format == "waluta" && (o is decimal || o is double || o is float || o is long || o is int))
                return Convert.ToDecimal(o).ToString("N2");
            if (par_format == "liczba" && (o is decimal || o is double || o is float))
                return Convert.ToDecimal(o).ToString("0.####");
            if (par_format == "taktak")
            {
                // A bool, or the text "1", counts as yes; no prints as empty text.
                bool b = o is bool ? (bool)o : o.ToString() == "1";
                return b ? "Tak" : "";
            }
            return o.ToString();
        }

        // Układ tekstu komórki: linie '|', podkomórki ';', zawijanie w szerokości
        private static float Uklad(List<Kawalek> kaw, string[] linie, string[] formaty, float x, float w, Font fnt, bool par_zawijaj,
            PrintPageEventArgs e, XGraphics gfx)
        {
            float lh = Wysokosc(fnt);
            float y = 0;
            for (int l = 0; l < linie.Length; l++)
            {
                string[] sub = linie[l].Split(';');
                string[] subf = Element(formaty, l).Split(';');
                // Subcells of a line share its width equally.
                float sw = w / sub.Length;
                int maks = 1;
                for (int s = 0; s < sub.Length; s++)
                {
                    // Each subcell wraps inside its width minus ODST padding on both sides; when
                    // wrapping is off, every subcell stays a single line.
                    List<string> zaw = par_zawijaj ? Zawin(sub[s], fnt, sw - 2 * ODST, e, gfx) : new List<string>(new string[] { sub[s] });
                    // The line grows by the most wrapped lines among its subcells, so subcells on
                    // the same line stay level.
                    maks = Math.Max(maks, zaw.Count);
                    for (int n = 0; n < zaw.Count; n++)
                    {
                        Kawalek k = new Kawalek();
                        k.x = x + s * sw + ODST; k.w = sw - 2 * ODST; k.y = y + n * lh;
                        k.tekst = zaw[n];
                        // Alignment follows the first '+' part of the subcell's format.
                        k.wyr = Wyrownanie(Element(subf, s).Split('+')[0]);
                        kaw.Add(k);
                    }
                }
                y += maks * lh;
            }
            return y;
        }

        private static StringAlignment Wyrownanie(string par_format)
        {
            if (par_format == "waluta" || par_format == "liczba" || par_format == "prawo" || par_format == "prawonormal") return StringAlignment.Far;
            if (par_format == "center" || par_format == "taktak") return StringAlignment.Center;
            return StringAlignment.Near;
        }

        private static void Rysuj(List<Kawalek> kaw, Font fnt, Color kolor, PrintPageEventArgs e, XGraphics gfx)
        {
            float lh = Wysokosc(fnt);
            foreach (Kawalek k in kaw)
            {
                // Rules are inset by ODST at both ends; pieces with empty text draw nothing.
                if (k.linia) Linia(e, gfx, "Linie", k.x + ODST, pozY + k.y, k.x + k.w - ODST, pozY + k.y);
                else if (k.tekst.Length > 0) Tekst(e, gfx, k.tekst, fnt, kolor, new RectangleF(k.x, pozY + k.y, k.w, lh), k.wyr);
            }
        }

        private static void Ramki(List<Kolumna> kol, float h, PrintPageEventArgs e, XGraphics gfx)
        {
            // Outer top and bottom edges, then a vertical line at every column's left edge and one
            // at the right edge.
            float x2 = kol[0].x + Szerokosc(kol);
            Linia(e, gfx, "Linie", kol[0].x, pozY, x2, pozY);
            Linia(e, gfx, "Linie", kol[0].x, pozY + h, x2, pozY + h);
            foreach (Kolumna k in kol) Linia(e, gfx, "Linie", k.x, pozY, k.x, pozY + h);
            Linia(e, gfx, "Linie", x2, pozY, x2, pozY + h);
        }

        #endregion

        #region grafika, podpis

        /// <summary>
        /// Grafika z opisem; skala -1 zachowuje proporcje, 0 wypełnia obszar
        /// </summary>
        public static bool DrukujGrafike(string par_styl, string par_opis, int par_xod, int par_xdo, int par_skala, Image par_obraz,
            PrintPageEventArgs e, XGraphics gfx, bool par_dalej, ref int par_lp)
        {
            if (!par_dalej) return false;
            // The lp is taken through ref, so the caller's counter moves on even when the picture
            // is put off to the next page.
            int lpw = par_lp++;
            if (Wydrukowany(lpw)) return true;
            Font fnt = Czcionka(par_styl);
            float x1 = X(par_xod), x2 = X(par_xdo);
            float ho = (par_opis ?? "").Length > 0 ? Wysokosc(fnt) + ODST : 0;
            float wolne = dol - pozY - ho;
            // mniej niż jedna trzecia strony: grafika na następnej stronie
            if (trescNaStronie && wolne < (dol - gora) / 3) return false;
            // Without keeping the ratio, the picture fills the width and all the remaining height,
            // even when that is small on an otherwise empty page.
            float w = x2 - x1, h = Math.Max(wolne, 0);
            if (par_skala == -1)
            {
                // Natural size in hundredths of an inch, so a 300-pixel width at 150 dpi is 200.
                // It is scaled down to fit but never enlarged.
                float nw = par_obraz.Width / par_obraz.HorizontalResolution * 100f;
                float nh = par_obraz.Height / par_obraz.VerticalResolution * 100f;
                float s = Math.Min(1f, Math.Min(w / nw, h / nh));
                w = nw * s; h = nh * s;
            }
            if (ho > 0) Tekst(e, gfx, par_opis, fnt, Kolor(StylKolor(par_styl), Color.Black), new RectangleF(x1, pozY, x2 - x1, ho), StringAlignment.Near);
            Obraz(e, gfx, par_obraz, new RectangleF(x1, pozY + ho, w, h));
            pozY += ho + h;
            Oznacz(lpw);
            return true;
        }

        /// <summary>
        /// Linie podpisów: etykieta i nazwisko pod linią, podpisy obok siebie
        /// </summary>
        public static bool DrukujPodpis(int par_xod, int par_xdo, List<string> par_nazwiska, List<string> par_etykiety,
            PrintPageEventArgs e, XGraphics gfx, bool par_dalej, int par_lp)
        {
            if (!par_dalej) return false;
            if (Wydrukowany(par_lp)) return true;
            Font fnt = Czcionka("Normal");
            float lh = Wysokosc(fnt);
            // The block is six lines high, with the signature rule halfway down it.
            float h = 6 * lh;
            if (!Miesci(h)) return false;
            float x1 = X(par_xod), x2 = X(par_xdo);
            // Each label gets an equal share of the width; names pair with labels by index, and a
            // missing name prints empty.
            float w = (x2 - x1) / Math.Max(1, par_etykiety.Count);
            Color kolor = Kolor(ParBaza.RaportEleTekstForeColor, Color.Black);
            for (int i = 0; i < par_etykiety.Count; i++)
            {
                float x = x1 + i * w + 2 * ODST;
                float y = pozY + 3 * lh;
                Linia(e, gfx, "Linie", x, y, x + w - 4 * ODST, y);
                string nazwisko = i < par_nazwiska.Count ? par_nazwiska[i] : "";
                Tekst(e, gfx, par_etykiety[i].Trim(), fnt, kolor, new RectangleF(x, y + ODST, w - 4 * ODST, lh), StringAlignment.Center);
                Tekst(e, gfx, nazwisko, fnt, kolor, new RectangleF(x, y + ODST + lh, w - 4 * ODST, lh), StringAlignment.Center);
            }
            pozY += h;
            Oznacz(par_lp);
            return true;
        }

        #endregion

        #region miejsce na stronie

        private static bool Wydrukowany(int par_lp)
        {
            // Numbers 0 and below are never recorded, so such elements draw on every page.
            return par_lp > 0 && wydrukowane.Contains(par_lp);
        }

        // Mieści się na stronie; pierwszy element treści strony drukuje się zawsze
        private static bool Miesci(float h)
        {
            // The first element on a page is never refused, even when it overruns dol.
            return pozY + h <= dol || !trescNaStronie;
        }

        private static void Oznacz(int par_lp)
        {
            // Elements with lp 0 or below do not count as page content, so they do not turn on the
            // fit check.
            if (par_lp <= 0) return;
            wydrukowane.Add(par_lp);
            trescNaStronie = true;
        }

        private static float X(int par_procent)
        {
            // 0 is the left margin and 100 the right; 50 is the midpoint.
            return lewo + (prawo - lewo) * par_procent / 100f;
        }

        #endregion

        #region style i rysowanie

        private static Font Czcionka(string par_styl)
        {
            Font f;
            // Each style is built once per report and then reused from the cache.
            if (czcionki.TryGetValue(par_styl, out f)) return f;
            int rozmiar = ParBaza.RaportEleTekstSize;
            FontStyle styl = FontStyle.Regular;
            switch (par_styl)
            {
                case "Tytul0": rozmiar = ParBaza.RaportEleTytulSize; styl = FontStyle.Bold; break;
                case "Tytul1": rozmiar = ParBaza.RaportElePodtytulSize; break;
                case "Sekcja": rozmiar = ParBaza.RaportEleSekcjaSize; styl = FontStyle.Bold; break;
                case "Naglowek": rozmiar = ParBaza.RaportEleNaglowekSize; break;
                case "NaglowekB": rozmiar = ParBaza.RaportEleNaglowekSize; styl = FontStyle.Bold; break;
                case "Stopka": rozmiar = ParBaza.RaportEleStopkaSize; break;
                case "Maly": rozmiar = ParBaza.RaportEleStopkaSize; break;
                case "TabNaglowek": rozmiar = ParBaza.RaportEleTabNaglowekSize; styl = FontStyle.Bold; break;
                case "TabWiersz": rozmiar = ParBaza.RaportEleTabWierszSize; break;
                case "TabWierszB": rozmiar = ParBaza.RaportEleTabWierszSize; styl = FontStyle.Bold; break;
            }
            // A size of 0 or below in the parameters falls back to 9 points.
            f = new Font(ParBaza.RaportFont, rozmiar > 0 ? rozmiar : 9, styl, GraphicsUnit.Point);
            czcionki[par_styl] = f;
            return f;
        }

        private static XFont XCzcionka(Font f)
        {
            // PDF fonts are keyed by name, size and boldness, the only properties passed to XFont.
            string klucz = f.Name + "|" + f.SizeInPoints + "|" + f.Bold;
            XFont x;
            if (!xczcionki.TryGetValue(klucz, out x))
            {
                x = new XFont(f.Name, f.SizeInPoints, f.Bold ? XFontStyleEx.Bold : XFontStyleEx.Regular);
                xczcionki[klucz] = x;
            }
            return x;
        }

        private static string StylKolor(string par_styl)
        {
            if (par_styl == "Tytul0") return ParBaza.RaportEleTytulForeColor;
            if (par_styl == "Tytul1") return ParBaza.RaportElePodtytulForeColor;
            if (par_styl == "Naglowek") return ParBaza.RaportEleTabNaglowekForeColor;
            return ParBaza.RaportEleTekstForeColor;
        }

        private static string StylTlo(string par_styl)
        {
            if (par_styl == "Tytul0") return ParBaza.RaportEleTytulBackColor;
            if (par_styl == "Tytul1") return ParBaza.RaportElePodtytulBackColor;
            if (par_styl == "Naglowek") return ParBaza.RaportEleTabNaglowekBackColor;
            return ParBaza.RaportEleTekstBackColor;
        }

        private static Color Kolor(string par_kolor, Color par_domyslny)
        {
            // Colours are HTML-style text; empty or unparseable text gives the default.
            if (string.IsNullOrEmpty(par_kolor)) return par_domyslny;
            try { return ColorTranslator.FromHtml(par_kolor); }
            catch (Exception) { return par_domyslny; }
        }

        // Wysokość wiersza czcionki w setnych cala
        private static float Wysokosc(Font f)
        {
            // Line spacing at 100 dpi, which gives hundredths of an inch.
            return f.GetHeight(100f);
        }

        private static float Mierz(string par_tekst, Font f, PrintPageEventArgs e, XGraphics gfx)
        {
            if (string.IsNullOrEmpty(par_tekst)) return 0;
            // PDF width comes in points and is turned back into hundredths of an inch through PT.
            if (gfx != null) return (float)gfx.MeasureString(par_tekst, XCzcionka(f)).Width / PT;
            return e.Graphics.MeasureString(par_tekst, f, PointF.Empty, StringFormat.GenericTypographic).Width;
        }

        // Podział tekstu na linie mieszczące się w szerokości (nowe linie tekstu zachowane)
        private static List<string> Zawin(string par_tekst, Font f, float szer, PrintPageEventArgs e, XGraphics gfx)
        {
            List<string> wynik = new List<string>();
            foreach (string akapit in par_tekst.Replace("\r\n", "\n").Split('\n'))
            {
                string linia = "";
                foreach (string slowo in akapit.Split(' '))
                {
                    string proba = linia.Length > 0 ? linia + " " + slowo : slowo;
                    // The first word of a line never causes a break, so a word wider than the
                    // space stays on a line of its own.
                    if (linia.Length > 0 && Mierz(proba, f, e, gfx) > szer)
                    {
                        wynik.Add(linia);
                        linia = slowo;
                    }
                    else linia = proba;
                }
                // Every paragraph adds at least one line, so empty text still takes one line of
                // height.
                wynik.Add(linia);
            }
            return wynik;
        }

        private static void Tekst(PrintPageEventArgs e, XGraphics gfx, string par_tekst, Font f, Color kolor, RectangleF r, StringAlignment wyr)
        {
            if (gfx != null)
            {
                // Coordinates in hundredths of an inch become PDF points.
                XRect xr = new XRect(r.X * PT, r.Y * PT, r.Width * PT, r.Height * PT);
                XStringFormat fmt = wyr == StringAlignment.Far ? XStringFormats.TopRight
                    : wyr == StringAlignment.Center ? XStringFormats.TopCenter : XStringFormats.TopLeft;
                gfx.DrawString(par_tekst, XCzcionka(f), new XSolidBrush(XColor.FromArgb(kolor.ToArgb())), xr, fmt);
                return;
            }
            // zwykły StringFormat: Mono nie rysuje tekstu w prostokącie z GenericTypographic
            using (StringFormat sf = new StringFormat())
            using (SolidBrush b = new SolidBrush(kolor))
            {
                sf.Alignment = wyr;
                // No wrapping inside the rectangle, because the text has already been split into
                // lines by Zawin.
                sf.FormatFlags |= StringFormatFlags.NoWrap;
                sf.Trimming = StringTrimming.None;
                e.Graphics.DrawString(par_tekst, f, b, r, sf);
            }
        }

        private static void Linia(PrintPageEventArgs e, XGraphics gfx, string par_rodzaj, float x1, float y1, float x2, float y2)
        {
            int grubosc = ParBaza.RaportLinLinieSize;
            string kolor = ParBaza.RaportLinLinieColor, typ = ParBaza.RaportLinLinieType;
            if (par_rodzaj == "Naglowek") { grubosc = ParBaza.RaportLinNaglowekSize; kolor = ParBaza.RaportLinNaglowekColor; typ = ParBaza.RaportLinNaglowekType; }
            if (par_rodzaj == "Stopka") { grubosc = ParBaza.RaportLinStopkaSize; kolor = ParBaza.RaportLinStopkaColor; typ = ParBaza.RaportLinStopkaType; }
            // Thickness comes in half units, so 2 draws a 1-unit pen; 0 or less draws nothing.
            // Type "2" is dashed and "3" dotted.
            if (grubosc <= 0) return;
            Color c = Kolor(kolor, Color.Gray);
            if (gfx != null)
            {
                XPen xp = new XPen(XColor.FromArgb(c.ToArgb()), grubosc * 0.5);
                if (typ == "2") xp.DashStyle = XDashStyle.Dash;
                if (typ == "3") xp.DashStyle = XDashStyle.Dot;
                gfx.DrawLine(xp, x1 * PT, y1 * PT, x2 * PT, y2 * PT);
                return;
            }
            using (Pen p = new Pen(c, grubosc * 0.5f))
            {
                if (typ == "2") p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                if (typ == "3") p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                e.Graphics.DrawLine(p, x1, y1, x2, y2);
            }
        }

        private static void Prostokat(PrintPageEventArgs e, XGraphics gfx, Color kolor, RectangleF r)
        {
            if (gfx != null)
            {
                gfx.DrawRectangle(new XSolidBrush(XColor.FromArgb(kolor.ToArgb())), r.X * PT, r.Y * PT, r.Width * PT, r.Height * PT);
                return;
            }
            using (SolidBrush b = new SolidBrush(kolor)) e.Graphics.FillRectangle(b, r);
        }

        private static void Obraz(PrintPageEventArgs e, XGraphics gfx, Image par_obraz, RectangleF r)
        {
            if (gfx != null)
            {
                // PDFsharp (core) czyta obraz ze strumienia
                using (MemoryStream ms = new MemoryStream())
                {
                    // The image is written as PNG into memory and read back as an XImage, then
                    // drawn at the rectangle scaled to points.
                    par_obraz.Save(ms, ImageFormat.Png);
                    ms.Position = 0;
                    using (XImage xi = XImage.FromStream(ms))
                        gfx.DrawImage(xi, r.X * PT, r.Y * PT, r.Width * PT, r.Height * PT);
                }
                return;
            }
            e.Graphics.DrawImage(par_obraz, r);
        }

        #endregion
    }
}
