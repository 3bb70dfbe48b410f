/*
 * Lists the templates of one report mask, fills a grid with the chosen template's parameters and
 * renders the report through one PrintDocument whose PrintPage handler calls StronaDrukuj;
 * preview, printer and PDF export all take their pages from that method. The fields strona,
 * rekord, rekordy, komenda, komsuma, filtr and wartosci hold one run's state: the first page
 * rebuilds the SQL from the grid, every page opens new readers, and the last page sets strona back
 * to 0. Page settings are loaded and saved per printer through FunSys; window width and zoom go to
 * the registry on closing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using CoolPrintPreview;

namespace Norvedex
{
    /// <summary>
    /// Okno wydruku raportu: szablony maski, parametry szablonu, ustawienia drukarki i strony,
    /// podgląd, drukowanie, zapis PDF i wysłanie PDF pocztą
    /// </summary>
    public class dlgDrukuj : Form
    {
        /// <summary>
        /// Report description from the caller; its commands and filter are re-read at the start of
        /// every run, and dok_id is set per record for record templates.
        /// </summary>
        private ParametryRaportu parrap;
        /// <summary>
        /// Printer, paper, source, margins and orientation as text, kept current by DrukarkaUstaw
        /// and the template choice and handed to FunRapPrg for the parameter grid and for each
        /// page.
        /// </summary>
        private ParametryDruku pardruk;
        /// <summary>
        /// The one document behind preview and printing; the form creates it and disposes it in
        /// Dispose.
        /// </summary>
        private PrintDocument dokument = new PrintDocument();

        private ToolStrip toolBar = new ToolStrip();
        private ToolStripButton butPodglad = new ToolStripButton("Podgląd");
        private ToolStripButton butDrukuj = new ToolStripButton("Drukuj");
        private ToolStripButton butStrona = new ToolStripButton("Ustawienia strony");
        private ToolStripButton butPdf = new ToolStripButton("Zapisz PDF");
        private ToolStripButton butEmail = new ToolStripButton("Wyślij e-mail");
        private ToolStripComboBox cmbDrukarka = new ToolStripComboBox();
        private ToolStripButton butPoprzednia = new ToolStripButton("<");
        private ToolStripLabel lblStrona = new ToolStripLabel("0 / 0");
        private ToolStripButton butNastepna = new ToolStripButton(">");
        private ToolStripComboBox cmbZoom = new ToolStripComboBox();
        private ToolStripButton butZamknij = new ToolStripButton("Zamknij");
        private SplitContainer split = new SplitContainer();
        private ListView lstSzablony = new ListView();
        private CheckBox chkDzielWiersz = new CheckBox();
        private DataGridView gridParametry = new DataGridView();
        private CoolPrintPreviewControl podglad = new CoolPrintPreviewControl();

        // stan wydruku
        private string rodzaj = "";
        /// <summary>
        /// Tag of the selected template; while empty, preview, PDF and e-mail do nothing.
        /// </summary>
        private string szablon = "";
        /// <summary>
        /// Page number within the current run; 0 means the next page starts a new run.
        /// </summary>
        private int strona = 0;
        /// <summary>
        /// Report and summary SQL with the grid's conditions appended; komsuma gets the same
        /// conditions, so both commands run with the same wartosci list.
        /// </summary>
        private string komenda = "";
        private string komsuma = "";
        private string filtr = "";
        /// <summary>
        /// Values for the ? placeholders in the order the conditions were appended, because OleDb
        /// binds parameters by position.
        /// </summary>
        private List<object> wartosci = new List<object>();
        /// <summary>
        /// Record ids for a record template, one sequence of pages per id; null for ordinary
        /// templates and when the range returns no rows.
        /// </summary>
        private List<long> rekordy = null;
        private int rekord = 0;

        /// <summary>
        /// Entries 0 to 3 map to zoom modes; from index 4 the percent text is parsed, e.g. "150%"
        /// gives a zoom of 1.5.
        /// </summary>
        private static readonly string[] zoomy = { "Cała strona", "Szerokość strony", "Dwie strony", "Rzeczywisty rozmiar", "50%", "75%", "150%", "200%" };

        public dlgDrukuj(Form mdiParent, ParametryRaportu par)
        {
            parrap = par;
            // Title takes nazwa_kar, then tytul, then an empty string.
            Text = "Wydruk - " + (par.nazwa_kar ?? par.tytul ?? "");
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            Size = new Size(1000, 700);
            // The stored width is used only once a width has been saved on an earlier closing.
            if (ParProg.RapOknoUstaw && ParProg.RapOknoSzerokosc > 0) Width = ParProg.RapOknoSzerokosc;

            // pasek narzędzi
            cmbDrukarka.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbDrukarka.Width = 160;
            cmbZoom.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbZoom.Items.AddRange(zoomy);
            toolBar.Items.AddRange(new ToolStripItem[] { butPodglad, butDrukuj, butStrona, butPdf, butEmail,
                new ToolStripSeparator(), new ToolStripLabel("Drukarka:"), cmbDrukarka, new ToolStripSeparator(),
                butPoprzednia, lblStrona, butNastepna, cmbZoom, new ToolStripSeparator(), butZamknij });

            // szablony i parametry
            lstSzablony.View = View.Details;
            lstSzablony.FullRowSelect = true;
            lstSzablony.HideSelection = false;
            lstSzablony.MultiSelect = false;
            lstSzablony.Dock = DockStyle.Top;
            lstSzablony.Height = 160;
            lstSzablony.Columns.Add("Rodzaj", 80);
            lstSzablony.Columns.Add("Szablon", 200);
            lstSzablony.Columns.Add("Orient.", 50);
            chkDzielWiersz.Text = "Dziel długie teksty na wiersze";
            chkDzielWiersz.Checked = true;
            chkDzielWiersz.Dock = DockStyle.Top;
            gridParametry.Dock = DockStyle.Fill;
            gridParametry.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            gridParametry.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            gridParametry.EditMode = DataGridViewEditMode.EditOnEnter;
            gridParametry.AllowUserToAddRows = false;
            gridParametry.RowHeadersVisible = false;
            split.Dock = DockStyle.Fill;
            split.Panel1.Controls.Add(gridParametry);
            split.Panel1.Controls.Add(chkDzielWiersz);
            split.Panel1.Controls.Add(lstSzablony);
            podglad.Dock = DockStyle.Fill;
            split.Panel2.Controls.Add(podglad);
            Controls.Add(split);
            Controls.Add(toolBar);
            split.SplitterDistance = 330;

            // drukarki i ustawienia strony zapisane dla drukarki
            foreach (string nazwa in PrinterSettings.InstalledPrinters) cmbDrukarka.Items.Add(nazwa);
            // Selecting the printer here fires nothing, because SelectedIndexChanged is attached
            // further down, so DrukarkaUstaw is called directly.
            if (dokument.PrinterSettings.IsValid) cmbDrukarka.SelectedItem = dokument.PrinterSettings.PrinterName;
            DrukarkaUstaw();

            dokument.PrintPage += dokument_PrintPage;
            dokument.DocumentName = parrap.tytul ?? "Raport";
            butPodglad.Click += delegate { PodgladOdswiez(); };
            butDrukuj.Click += butDrukuj_Click;
            butStrona.Click += butStrona_Click;
            butPdf.Click += butPdf_Click;
            butEmail.Click += butEmail_Click;
            butZamknij.Click += delegate { Close(); };
            butPoprzednia.Click += delegate { podglad.StartPage--; };
            butNastepna.Click += delegate { podglad.StartPage++; };
            // A new printer's stored page settings are loaded before the preview is rebuilt.
            cmbDrukarka.SelectedIndexChanged += delegate { DrukarkaUstaw(); PodgladOdswiez(); };
            cmbZoom.SelectedIndexChanged += cmbZoom_SelectedIndexChanged;
            podglad.StartPageChanged += delegate { StronaPokaz(); };
            podglad.PageCountChanged += delegate { StronaPokaz(); };
            lstSzablony.SelectedIndexChanged += lstSzablony_SelectedIndexChanged;
            FormClosing += dlgDrukuj_FormClosing;

            // widok podglądu zapamiętany w rejestrze
            if (ParProg.RapOknoUstaw)
            {
                // A stored custom zoom is applied as a number, any other stored view as its mode.
                if (ParProg.RapOknoWidok == ZoomMode.Custom && ParProg.RapOknoZoom > 0) podglad.Zoom = ParProg.RapOknoZoom;
                else podglad.ZoomMode = ParProg.RapOknoWidok;
            }
            // The zoom handler is already attached, so this also applies the list entry; a custom
            // zoom with no matching entry maps to index 0 and the preview switches to the whole
            // page.
            cmbZoom.SelectedIndex = ZoomIndeks();

            // szablony maski: pierwszy wybrany
            FunRapPrg.Szablony(lstSzablony, parrap.maska, parrap);
            if (lstSzablony.Items.Count > 0)
            {
                // The handler is called directly so grid and orientation are loaded before the
                // form appears; it skips the preview while the form is not visible.
                lstSzablony.Items[0].Selected = true;
                lstSzablony_SelectedIndexChanged(lstSzablony, EventArgs.Empty);
            }
        }

        #region szablony, parametry, drukarka

        private void lstSzablony_SelectedIndexChanged(object sender, EventArgs e)
        {
            // zaznaczenie czytane z pozycji: SelectedItems Mono bywa puste przed utworzeniem okna
            ListViewItem itm = null;
            foreach (ListViewItem i in lstSzablony.Items) if (i.Selected) { itm = i; break; }
            if (itm == null) return;
            // Tag holds the template name and the item text its kind; a third column of "L" gives
            // landscape, any other text portrait.
            szablon = itm.Tag.ToString();
            rodzaj = itm.Text;
            FunRapPrg.Parametry(gridParametry, parrap.maska, rodzaj, szablon, parrap, pardruk.drukarka);
            if (gridParametry.Columns.Contains("colOpis")) gridParametry.Columns["colOpis"].FillWeight = 60;
            dokument.DefaultPageSettings.Landscape = itm.SubItems[2].Text == "L";
            pardruk.orientacja = itm.SubItems[2].Text;
            // Before the form is shown OnShown builds the first preview, so only later selections
            // refresh here.
            if (Visible) PodgladOdswiez();
        }

        // Drukarka wybrana w pasku i jej zapamiętane ustawienia strony
        private void DrukarkaUstaw()
        {
            if (cmbDrukarka.SelectedItem != null) dokument.PrinterSettings.PrinterName = cmbDrukarka.SelectedItem.ToString();
            if (!dokument.PrinterSettings.IsValid) return;
            // Orientation is set aside because the stored printer settings may change it; with a
            // template selected it is put back, so the template wins over the printer's stored
            // setting.
            bool landscape = dokument.DefaultPageSettings.Landscape;
            if (FunSys.PrinterUstawieniaOdczyt(dokument.PrinterSettings))
                FunSys.PrinterUstawieniaUstaw(dokument, dokument.PrinterSettings);
            if (szablon.Length > 0) dokument.DefaultPageSettings.Landscape = landscape;
            pardruk.drukarka = dokument.PrinterSettings.PrinterName;
            pardruk.papier = dokument.DefaultPageSettings.PaperSize.PaperName;
            pardruk.podajnik = dokument.DefaultPageSettings.PaperSource.SourceName;
            Margins m = dokument.DefaultPageSettings.Margins;
            // Margins are in hundredths of an inch, joined as left,right,top,bottom, e.g.
            // "39,39,59,59".
            pardruk.marginesy = m.Left + "," + m.Right + "," + m.Top + "," + m.Bottom;
        }

        private void butStrona_Click(object sender, EventArgs e)
        {
            using (PageSetupDialog dlg = new PageSetupDialog())
            {
                dlg.Document = dokument;
                if (dlg.ShowDialog(this) != DialogResult.OK) return;
                // marginesy zapisywane w milimetrach
                Margins m = dokument.DefaultPageSettings.Margins;
                // Hundredths of an inch to millimetres, e.g. 100 × 0.254 = 25.4, stored as 25.
                Margins mm = new Margins((int)Math.Round(m.Left * 0.254), (int)Math.Round(m.Right * 0.254),
                    (int)Math.Round(m.Top * 0.254), (int)Math.Round(m.Bottom * 0.254));
                FunSys.PrinterUstawieniaZapisz(true, dokument.PrinterSettings, mm, dokument.DefaultPageSettings.PaperSize.PaperName,
                    dokument.DefaultPageSettings.PaperSource.SourceName, dokument.DefaultPageSettings.Landscape);
                // The saved settings are applied again so the document uses them as FunSys stored
                // them.
                FunSys.PrinterUstawieniaUstaw(dokument, dokument.PrinterSettings);
            }
            PodgladOdswiez();
        }

        #endregion

        #region podgląd, zoom

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The first preview is built only once the form is visible.
            PodgladOdswiez();
        }

        private void PodgladOdswiez()
        {
            // With no template or an invalid printer the preview is left as it is.
            if (szablon.Length == 0 || !dokument.PrinterSettings.IsValid) return;
            Cursor.Current = Cursors.WaitCursor;
            podglad.Document = dokument;
            Cursor.Current = Cursors.Default;
        }

        private void StronaPokaz()
        {
            // Start page shown 1-based, e.g. StartPage 0 of 3 pages gives "1 / 3"; no pages give
            // "0 / 0".
            lblStrona.Text = (podglad.PageCount > 0 ? podglad.StartPage + 1 : 0) + " / " + podglad.PageCount;
        }

        private int ZoomIndeks()
        {
            switch (podglad.ZoomMode)
            {
                case ZoomMode.PageWidth: return 1;
                case ZoomMode.TwoPages: return 2;
                case ZoomMode.ActualSize: return 3;
                // A custom zoom matches a list entry within 0.001, e.g. 0.75 matches "75%" at
                // index 5; no match falls back to 0.
                case ZoomMode.Custom:
                    for (int i = 4; i < zoomy.Length; i++)
                        if (Math.Abs(double.Parse(zoomy[i].TrimEnd('%')) / 100 - podglad.Zoom) < 0.001) return i;
                    return 0;
                default: return 0;
            }
        }

        private void cmbZoom_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i = cmbZoom.SelectedIndex;
            // Index -1, no selection, changes nothing.
            if (i == 0) podglad.ZoomMode = ZoomMode.FullPage;
            else if (i == 1) podglad.ZoomMode = ZoomMode.PageWidth;
            else if (i == 2) podglad.ZoomMode = ZoomMode.TwoPages;
            else if (i == 3) podglad.ZoomMode = ZoomMode.ActualSize;
            else if (i > 3) podglad.Zoom = double.Parse(zoomy[i].TrimEnd('%')) / 100;
        }

        private void dlgDrukuj_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Settings go to ParProg for the rest of the session and to the "Raport" registry
            // subkey for later sessions.
            ParProg.RapOknoUstaw = true;
            ParProg.RapOknoSzerokosc = Width;
            ParProg.RapOknoWidok = podglad.ZoomMode;
            ParProg.RapOknoZoom = (float)podglad.Zoom;
            FunReg.ProgSubKeySave("Raport", "Ustaw", "1");
            FunReg.ProgSubKeySave("Raport", "Szerokość okna", Width.ToString());
            FunReg.ProgSubKeySave("Raport", "Widok", podglad.ZoomMode.ToString());
            FunReg.ProgSubKeySave("Raport", "Zoom", ParProg.RapOknoZoom.ToString());
        }

        #endregion

        #region wydruk stron

        // Komendy raportu z wybranymi parametrami szablonu
        private void KomendyPrzygotuj()
        {
            // Everything is rebuilt from parrap on each run, so conditions from an earlier run do
            // not pile up.
            komenda = parrap.komenda ?? "";
            komsuma = parrap.komsuma ?? "";
            filtr = parrap.filtr ?? "";
            wartosci = new List<object>();
            rekordy = null;
            rekord = 0;
            string rekordPole = null;
            foreach (DataGridViewRow row in gridParametry.Rows)
            {
                string nazwa = Convert.ToString(row.Cells["colNazwa"].Value);
                string wart = Convert.ToString(row.Cells["colWartosc"].Value).Trim();
                string typ = Convert.ToString(row.Cells["colTyp"].Value);
                string dane = Convert.ToString(row.Cells["colDane"].Value);
                // Names starting with @ or $ describe a range; "Zaznaczone wiersze" with ids in
                // colDane becomes an IN over those that parse as long, e.g. "12, x, 7" gives "pole
                // IN (?,?)" with 12 and 7.
                if (nazwa.StartsWith("@") || nazwa.StartsWith("$"))
                {
                    // zakres: zaznaczone wiersze kartoteki
                    string pole = nazwa.Substring(1);
                    if (wart == "Zaznaczone wiersze" && dane.Length > 0)
                    {
                        List<string> znaki = new List<string>();
                        foreach (string id in dane.Split(','))
                        {
                            long v;
                            if (long.TryParse(id.Trim(), out v)) { znaki.Add("?"); wartosci.Add(v); }
                        }
                        if (znaki.Count > 0) Warunek(pole + " IN (" + string.Join(",", znaki.ToArray()) + ")");
                    }
                    // $ marks a record template; the column is what follows the first dot, e.g.
                    // "d.dok_id" gives "dok_id", and a name without a dot is taken whole since
                    // IndexOf returns -1.
                    if (nazwa.StartsWith("$")) rekordPole = pole.Substring(pole.IndexOf('.') + 1);
                }
                else if (nazwa.StartsWith("#") && wart.Length > 0)
                {
                    // warunek na polu kartoteki: alias__kolumna = alias.kolumna
                    string pole = nazwa.Substring(1).Replace("__", ".");
                    DateTime data;
                    // "#d__nazwa" becomes d.nazwa; a date parameter gets an exact match on the
                    // date part, any other text a LIKE with % on both sides, and each condition is
                    // added to the printed filter text too.
                    if (typ == "Data" && DateTime.TryParse(wart, out data))
                    {
                        Warunek(pole + " = ?");
                        wartosci.Add(data.Date);
                    }
                    else
                    {
                        Warunek(pole + " LIKE ?");
                        wartosci.Add("%" + wart + "%");
                    }
                    filtr = (filtr.Length > 0 ? filtr + ", " : "") + Convert.ToString(row.Cells["colOpis"].Value) + " = " + wart;
                }
                else if (nazwa == "okres_odswiez" && wart.Length > 0)
                {
                    // struktura limitów liczona dla wybranego okresu
                    int okres = 0;
                    // If the reader is null or finds no row the period id stays 0; using over null
                    // is allowed and disposes nothing.
                    using (OleDbDataReader rd = Czytnik("SELECT okres_id FROM slo_okresy_obliczeniowe WHERE nazwa = ?", new List<object>(new object[] { wart })))
                        if (rd != null && rd.Read()) okres = Convert.ToInt32(rd[0]);
                    FunProg.StrukturaBazaTabRefresh(okres, FunRapSys.ParametrOdczyt("wynikowe", gridParametry) == "Tak");
                    filtr = (filtr.Length > 0 ? filtr + ", " : "") + "Okres = " + wart;
                }
            }
            // szablon rekordowy ($): jedna strona na każdy rekord zakresu
            if (rekordPole != null && komenda.Length > 0)
            {
                // Record ids come from running the report command with the finished conditions and
                // reading the rekordPole column of each row.
                rekordy = new List<long>();
                using (OleDbDataReader rd = Czytnik(komenda, wartosci))
                    while (rd != null && rd.Read()) rekordy.Add(Convert.ToInt64(rd[rekordPole]));
                // An empty range falls back to ordinary printing.
                if (rekordy.Count == 0) rekordy = null;
            }
        }

        private void Warunek(string war)
        {
            komenda = KomendaWarunek(komenda, war);
            komsuma = KomendaWarunek(komsuma, war);
        }

        // Dopisanie warunku przed ORDER BY / GROUP BY
        private static string KomendaWarunek(string kom, string war)
        {
            // Trailing ORDER BY, then GROUP BY, are cut off and kept so the condition lands before
            // them, e.g. "SELECT * FROM t WHERE a=1 GROUP BY b ORDER BY c" with "x = ?" gives
            // "SELECT * FROM t WHERE a=1 AND x = ? GROUP BY b ORDER BY c". ORDER BY is checked
            // first because it comes last; an empty command stays empty.
            if (kom.Length == 0) return kom;
            string reszta = "";
            foreach (string klauzula in new string[] { " ORDER BY", " GROUP BY" })
            {
                int idx = kom.LastIndexOf(klauzula, StringComparison.OrdinalIgnoreCase);
                if (idx > 0) { reszta = kom.Substring(idx) + reszta; kom = kom.Substring(0, idx); }
            }
            if (kom.IndexOf(" WHERE ", StringComparison.OrdinalIgnoreCase) > 0) kom = kom + " AND " + war;
            else kom = kom + " WHERE " + war;
            return kom + reszta;
        }

        // Czytnik komendy z parametrami '?'; połączenie zamyka się z czytnikiem
        private static OleDbDataReader Czytnik(string kom, List<object> par)
        {
            // An empty command, such as a missing summary, gives null, and callers check for null
            // before reading or closing.
            if (kom.Length == 0) return null;
            OleDbConnection con = new OleDbConnection(ParBaza.BazaConStr);
            try
            {
                con.Open();
                OleDbCommand cmd = new OleDbCommand(kom, con);
                foreach (object v in par) cmd.Parameters.AddWithValue("?", v);
                // CloseConnection ties the connection to the reader, so closing the reader closes
                // the connection opened here.
                return cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch (Exception ex)
            {
                // On failure the connection is disposed, the error reported and null returned
                // instead of throwing.
                con.Dispose();
                FunError.ErrorHandler(ex, "Błąd połączenia lub wykonania komendy SQL", kom);
                return null;
            }
        }

        private void dokument_PrintPage(object sender, PrintPageEventArgs e)
        {
            // gfx is null for printer and preview pages; only PdfZapisz passes a PDF surface.
            e.HasMorePages = StronaDrukuj(e, null);
        }

        // Jedna strona raportu; true, gdy są następne
        private bool StronaDrukuj(PrintPageEventArgs e, XGraphics gfx)
        {
            // The first page of a run prepares the commands and resets the report's drawing state.
            if (strona == 0)
            {
                KomendyPrzygotuj();
                FunRapPrg.RaportReset(e);
            }
            strona++;
            ParametryRaportu par = parrap;
            // For record templates the current id becomes dok_id before the page is drawn.
            if (rekordy != null) par.dok_id = rekordy[rekord];
            // Both readers are opened anew for each page and closed in finally, which also closes
            // their connections.
            OleDbDataReader rd = Czytnik(komenda, wartosci);
            OleDbDataReader rdsum = Czytnik(komsuma, wartosci);
            bool dalej;
            try
            {
                dalej = FunRapPrg.Drukuj(rodzaj, szablon, strona, chkDzielWiersz.Checked, gridParametry, e, gfx, par, pardruk, rd, rdsum, filtr);
            }
            finally
            {
                if (rd != null) rd.Close();
                if (rdsum != null) rdsum.Close();
            }
            // When one record's pages are done and ids remain, the run continues with the next id;
            // e.g. with ids 5 and 9 the last page of 5 moves rekord to 1, and after the last page
            // of 9 the run ends. strona keeps counting across records.
            if (!dalej && rekordy != null && rekord + 1 < rekordy.Count)
            {
                rekord++;
                FunRapPrg.RaportReset(e);
                dalej = true;
            }
            // Resetting strona lets the next preview, print or PDF start a fresh run.
            if (!dalej) strona = 0;
            return dalej;
        }

        private void butDrukuj_Click(object sender, EventArgs e)
        {
            if (!dokument.PrinterSettings.IsValid) return;
            // Starts from page 1 even when an earlier run was left unfinished.
            strona = 0;
            // Mono is recognised by the presence of the Mono.Runtime type.
            if (Type.GetType("Mono.Runtime") != null)
            {
                // Mono drukuje tekst w innej skali niż linie: do drukarki (CUPS) idzie PDF raportu
                string plik = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pdf");
                PdfZapisz(plik);
                // The PDF goes to lp with the printer name and the report title as job title; the
                // file is deleted only after lp exits.
                System.Diagnostics.Process lp = System.Diagnostics.Process.Start("lp", "-d \"" + dokument.PrinterSettings.PrinterName + "\" -t \"" + (parrap.tytul ?? "Raport") + "\" \"" + plik + "\"");
                lp.WaitForExit();
                File.Delete(plik);
                return;
            }
            // StandardPrintController prints without the page progress dialog.
            dokument.PrintController = new StandardPrintController();
            dokument.Print();
        }

        #endregion

        #region PDF, e-mail

        /// <summary>
        /// Zapis raportu do pliku PDF (PDFsharp): elementy raportu rysowane na stronie PDF,
        /// rysunki wprost na e.Graphics (adres koperty) nakładane jako obraz strony
        /// </summary>
        private void PdfZapisz(string plik)
        {
            // A copy, so rendering the PDF cannot change the document's own settings.
            PageSettings ps = (PageSettings)dokument.DefaultPageSettings.Clone();
            // Paper size is in hundredths of an inch for portrait, so width and height are swapped
            // for landscape.
            int szer = ps.PaperSize.Width, wys = ps.PaperSize.Height;
            if (ps.Landscape) { int t = szer; szer = wys; wys = t; }
            Rectangle strBounds = new Rectangle(0, 0, szer, wys);
            Margins m = ps.Margins;
            Rectangle marBounds = new Rectangle(m.Left, m.Top, szer - m.Left - m.Right, wys - m.Top - m.Bottom);
            PdfDocument pdf = new PdfDocument();
            pdf.Info.Title = parrap.tytul ?? "";
            strona = 0;
            bool dalej = true;
            while (dalej)
            {
                // A page is added before StronaDrukuj runs, so at least one page is written and
                // each page matches one call.
                PdfPage page = pdf.AddPage();
                // Hundredths of an inch × 0.72 gives points, e.g. A4 at 827 × 1169 becomes about
                // 595 × 842 pt.
                page.Width = XUnit.FromPoint(szer * 0.72);
                page.Height = XUnit.FromPoint(wys * 0.72);
                using (XGraphics gfx = XGraphics.FromPdfPage(page))
                using (Bitmap bmp = new Bitmap(szer, wys, PixelFormat.Format32bppArgb))
                {
                    // piksel = setna część cala (jak strona podglądu); Mono gubi przekształcenia przy PageScale
                    bmp.SetResolution(100, 100);
                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        // Report elements go through gfx, while anything drawn on e.Graphics lands
                        // in the transparent page-sized bitmap.
                        dalej = StronaDrukuj(new PrintPageEventArgs(g, marBounds, strBounds, ps), gfx);
                    }
                    // The bitmap is laid over the whole page as PNG only when it holds a drawn
                    // pixel, so pages without such drawing carry no image.
                    if (Narysowano(bmp))
                    {
                        using (MemoryStream ms = new MemoryStream())
                        {
                            bmp.Save(ms, ImageFormat.Png);
                            ms.Position = 0;
                            using (XImage xi = XImage.FromStream(ms))
                                gfx.DrawImage(xi, 0, 0, szer * 0.72, wys * 0.72);
                        }
                    }
                }
            }
            pdf.Save(plik);
        }

        // Czy na obrazie strony coś narysowano (piksel nieprzezroczysty)
        private static bool Narysowano(Bitmap bmp)
        {
            BitmapData bd = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            try
            {
                // Rows are copied one at a time, stepping by Stride, since rows may be padded
                // beyond width × 4 bytes.
                int[] wiersz = new int[bmp.Width];
                for (int y = 0; y < bmp.Height; y++)
                {
                    Marshal.Copy(new IntPtr(bd.Scan0.ToInt64() + (long)y * bd.Stride), wiersz, 0, bmp.Width);
                    // The top byte of an ARGB pixel is alpha, so any non-zero alpha counts as
                    // drawn, e.g. 0x80000000 yes, 0x00FFFFFF no; the scan stops at the first hit.
                    foreach (int px in wiersz) if ((px & unchecked((int)0xFF000000)) != 0) return true;
                }
                return false;
            }
            finally
            {
                bmp.UnlockBits(bd);
            }
        }

        private string PlikNazwa()
        {
            // Invalid file-name characters become underscores, e.g. title "Raport" and template
            // "A/B" give "Raport A_B.pdf".
            string nazwa = (parrap.tytul ?? "Raport") + " " + szablon;
            foreach (char c in Path.GetInvalidFileNameChars()) nazwa = nazwa.Replace(c, '_');
            return nazwa + ".pdf";
        }

        private void butPdf_Click(object sender, EventArgs e)
        {
            if (szablon.Length == 0) return;
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = "Pliki PDF (*.pdf)|*.pdf";
                dlg.FileName = PlikNazwa();
                if (dlg.ShowDialog(this) != DialogResult.OK) return;
                Cursor.Current = Cursors.WaitCursor;
                PdfZapisz(dlg.FileName);
                Cursor.Current = Cursors.Default;
            }
        }

        private void butEmail_Click(object sender, EventArgs e)
        {
            if (szablon.Length == 0) return;
            // An empty FolderTemp setting falls back to the system temp folder.
            string folder = string.IsNullOrEmpty(ParProg.FolderTemp) ? Path.GetTempPath() : ParProg.FolderTemp;
            string plik = Path.Combine(folder, PlikNazwa());
            Cursor.Current = Cursors.WaitCursor;
            PdfZapisz(plik);
            Cursor.Current = Cursors.Default;
            // The PDF is passed as the only attachment, along with the report title and document
            // name.
            FunSys.EMailOtworzNowy("", parrap.tytul ?? "", parrap.nazwa_dok ?? "", new string[] { plik });
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // The PrintDocument is not among the form's controls, so it is disposed here.
            if (disposing) dokument.Dispose();
            base.Dispose(disposing);
        }
    }
}
