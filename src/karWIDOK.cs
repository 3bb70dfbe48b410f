/*
 * Shows document records at detail-row level in a read-only grid, one view at a time: parameter
 * fields, document items, payments, VAT rates or attached files. Each view joins its detail table
 * to the document, register, document-type, user and supplier tables. UstawWidok picks the view,
 * builds the base SELECT and the summing fields, rebuilds the grid columns and restores the saved
 * filter. KartotekaOdswiez then rebuilds the query from that base, the month and filter choices
 * and the current ORDER BY, and refills the same DataTable. The blok_odswiez flag holds refreshes
 * off while combos are repopulated, because their change events call back into KartotekaOdswiez.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using System.Drawing;
using System.Data.OleDb;


namespace Norvedex
{
/// <summary>
/// MDI child form whose grid, toolbar and context menu all read from one query built from the
/// fields below.
/// </summary>
public class karWIDOK : System.Windows.Forms.Form
{
    private System.Windows.Forms.ToolStrip toolFiltr;
    private System.Windows.Forms.ToolStripDropDownButton cmbwidok;
    private System.Windows.Forms.ToolStripMenuItem mnudanepar;
    private System.Windows.Forms.ToolStripMenuItem mnupliki;
    private System.Windows.Forms.ToolStripComboBox cmbfiltr;
    private System.Windows.Forms.ToolStripDropDownButton cmbznak;
    private System.Windows.Forms.ToolStripMenuItem zmbznakrowna;
    private System.Windows.Forms.ToolStripMenuItem cmbznakpodobna;
    private System.Windows.Forms.ToolStripTextBox txtfiltr;
    private System.Windows.Forms.ToolStripButton butzastosuj;
    private System.Windows.Forms.DataGridView gridWIDOK;
    private System.Data.OleDb.OleDbDataAdapter adapter;
    private System.Windows.Forms.BindingSource bindWIDOK;
    private System.Data.DataTable tablica;
    private System.Windows.Forms.ContextMenuStrip mnuWIDOK;
    private System.Windows.Forms.ToolStripMenuItem mnuWIDOKWydrukKar;
    private System.Windows.Forms.ToolStripSeparator mnuWIDOKSep1;
    private System.Windows.Forms.ToolStripMenuItem mnuWIDOKOdswiez;
    private System.Windows.Forms.ToolStripSeparator mnuWIDOKSep3;
    private System.Windows.Forms.ToolStripMenuItem mnuWIDOKWyglad;
    private System.Windows.Forms.Panel pan_wczytaj;
    private System.Windows.Forms.Panel pan_panel;
    /// <summary>
    /// The three query parts are joined in the order SELECT, WHERE, ORDER. Every view's SELECT ends
    /// with "WHERE 1 = 1", so any condition appended after it must begin with "And".
    /// </summary>
    private string komSELECT = "";
    private string komWHERE = "";
    private string komORDER = "";
    private System.Windows.Forms.ToolStripButton butKarZamknij;
    private System.Windows.Forms.ToolStripButton butKarDrukuj;
    /// <summary>
    /// Current filter parameters. UstawWidok clears its name, command and definition on each view
    /// change, and KartotekaOdswiezFiltr replaces the whole value. Its komenda supplies the WHERE
    /// text when "#tymczasowy" is selected.
    /// </summary>
    private ParametryFiltra akt_filtr;
    private System.Windows.Forms.ToolStripLabel labwidok;
    private System.Windows.Forms.ToolStripLabel labFiltr;
    /// <summary>
    /// View key such as "widpar" or "widplk". akt_rodzaj is the display name of that view; it is
    /// also used as the key for saved filters, registry settings and the saved grid layout.
    /// </summary>
    private string akt_widok;
    private string akt_rodzaj;
    /// <summary>
    /// Name of the detail table behind the current view; it also becomes the DataTable name and,
    /// for a while, the form's Tag.
    /// </summary>
    private string akt_tablica;
    /// <summary>
    /// Starts as true, so any combo event fired before UstawWidok finishes makes KartotekaOdswiez
    /// return false at once.
    /// </summary>
    private bool blok_odswiez = true;
    private System.Windows.Forms.ToolStripMenuItem mnuKarSumuj;
    /// <summary>
    /// Created here rather than in InitializeComponent, and handed to the FunProg summing helpers.
    /// The context menu shows Sumuj as checked only while this grid is visible and has rows.
    /// </summary>
    private System.Windows.Forms.DataGridView gridSuma = new System.Windows.Forms.DataGridView();
    /// <summary>
    /// Aggregate select list used for the totals row. It is empty for the parameter and file views,
    /// which disables Sumuj in the context menu.
    /// </summary>
    private string polaSUMA = "";
    private System.Windows.Forms.ToolStripSeparator mnuWIDOKSep0;
    private System.Windows.Forms.ToolStripMenuItem mnuWidKopiuj;
    private System.Windows.Forms.ToolStripMenuItem mnuWidKopiujAdres;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
    private System.Windows.Forms.ToolStripMenuItem mnuWidKopiujWiersz;
    private System.Windows.Forms.ToolStripMenuItem mnuWidKopiujAll;
    private System.Windows.Forms.ToolStripSeparator mnuWIDOKSep4;
    private System.Windows.Forms.ToolStripLabel labmiesiac;
    private System.Windows.Forms.ToolStripComboBox cmbmiesiac;
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Keeps the two panels, which are hidden again on close, and the starting view key. Data is
    /// loaded in Load, not here.
    /// </summary>
    public karWIDOK(System.Windows.Forms.Panel par_wczytaj, System.Windows.Forms.Panel par_panel, System.Windows.Forms.Form par_parent, int par_id, string par_widok)
    {
        InitializeComponent();
        pan_wczytaj = par_wczytaj;
        pan_panel = par_panel;
        akt_widok = par_widok;
    }

    /// <summary>
    /// Sizes the form to its parent, then lets UstawWidok load the unfiltered view. The follow-up
    /// refresh applies the month and filter choices, but it runs only while the toolbar view picker
    /// is still visible.
    /// </summary>
    private void karWIDOK_Load(System.Object sender, System.EventArgs e)
    {
        gridWIDOK.DoubleBuffered(true);
        // The operator and text box stay hidden until a plain column is chosen in cmbfiltr (see
        // cmbfiltr_SelectedIndexChanged).
        txtfiltr.Visible = false;
        cmbznak.Visible = false;
        this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
        FunSys.ToolboxSetStyle(toolFiltr);
        this.Width = this.Parent.Width;
        this.Height = this.Parent.Height;
        this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
        this.Update();
        UstawWidok(akt_widok);
        if (labwidok.Visible)
        {
            KartotekaOdswiez(0, akt_widok);
        }
    }

    /// <summary>
    /// Switches the form to a view. An empty key falls back to the current view, and failing that
    /// to "widpar". Any key other than the four named ones selects the file view, which is how
    /// "widplk" from mnupliki gets there. The method ends by reloading the grid structure and data.
    /// </summary>
    public void UstawWidok(string widok)
    {
        if (widok.Length == 0)
        {
            if (akt_widok.Length > 0)
            {
                widok = akt_widok;
            }
            else
            {
                widok = "widpar";
            }
        }

        // Assumes the MDI parent is an mdiMenu. When its tree menu is shown and accepts the node,
        // the toolbar picker is hidden, so Load skips its extra refresh.
        mdiMenu mdiEst = (mdiMenu)this.MdiParent;
        if (mdiEst.TreeMenuVisible())
        {
            if (mdiEst.TreeMenuUstawNode(widok))
            {
                labwidok.Visible = false;
                cmbwidok.Visible = labwidok.Visible;
            }
        }

        if (widok == "widpar")
        {
            akt_rodzaj = "Dane parametryczne";
            // Only the file view puts its own text and image on the picker; the four other views
            // all show the parameter-data item.
            cmbwidok.Text = mnudanepar.Text;
            cmbwidok.Image = mnudanepar.Image;
        }
        else if (widok == "widpoz")
        {
            akt_rodzaj = "Pozycje dokumentów";
            cmbwidok.Text = mnudanepar.Text;
            cmbwidok.Image = mnudanepar.Image;
        }
        else if (widok == "widwpl")
        {
            akt_rodzaj = "Wpłaty";
            cmbwidok.Text = mnudanepar.Text;
            cmbwidok.Image = mnudanepar.Image;
        }
        else if (widok == "widsta")
        {
            akt_rodzaj = "Stawki podatku VAT";
            cmbwidok.Text = mnudanepar.Text;
            cmbwidok.Image = mnudanepar.Image;
        }
        else
        {
            akt_rodzaj = "Załączone pliki";
            cmbwidok.Text = mnupliki.Text;
            cmbwidok.Image = mnupliki.Image;
        }

        akt_widok = widok;
        akt_filtr.nazwa = "";
        akt_filtr.widok = akt_rodzaj;
        akt_filtr.komenda = "";
        akt_filtr.definicja = "";
        this.Text = "Widok - " + akt_rodzaj;

        // Each view change resets sorting to newest register order first, discarding any
        // header-click sort.
        komORDER = " ORDER BY rej_order DESC ";
        if (akt_rodzaj == "Dane parametryczne")
        {
            akt_tablica = "zak_dokumenty_pola";
            // Each view's SELECT shares the leading document columns and the trailing kon_*
            // columns. Joined columns are aliased "x.col As x__col", so the quick filter can turn
            // a grid column name back into "x.col". REPLACE turns CR LF inside values into ", " so
            // multi-line values fit one grid line.
            komSELECT = "SELECT p.zak_id, d.rej_order As rej_order, d.rej_id, r.symbol As r__symbol, d.rej_numer, d.rej_data, u0.symbol As u0__symbol, o.symbol As o__symbol, u1.symbol As u1__symbol, sd.symbol as sd__symbol, sd.nazwa as sd__nazwa, d.dok_numer, d.dok_data, p.lp, p.nazwa as p__nazwa, REPLACE(p.wartosc,NCHAR(13)+NCHAR(10),', ') AS wartosc, p.typ, p.lista, d.kon_nazwa, d.kon_kodpocz, d.kon_miejscowosc, d.kon_ulica FROM zak_dokumenty As d JOIN zak_dokumenty_pola As p On d.zak_id = p.zak_id JOIN zak_rejestry As r ON d.rej_id = r.rej_id JOIN zak_rejestry_dokumenty As sd ON d.dok_id = sd.dok_id LEFT JOIN db_users As u0 ON d.wpr_user_id = u0.user_id LEFT JOIN db_users As u1 ON d.prac_user_id = u1.user_id LEFT JOIN slo_dostawcy_dokumentow As o ON d.dos_id = o.dos_id WHERE 1 = 1 ";
            polaSUMA = "";
        }
        else if (akt_rodzaj ==  "Wpłaty")
        {
            akt_tablica = "zak_dokumenty_wplaty";
            // Payment columns are renamed to lp, kwota, data and uwagi so the header code can
            // share names with other views. uwagi here is w.rachunek, which is why the quick
            // filter maps "uwagi" to w.rachunek for this view.
            komSELECT = "SELECT w.zak_id, d.rej_order As rej_order, d.rej_id, r.symbol As r__symbol, d.rej_numer, d.rej_data, u0.symbol As u0__symbol, o.symbol As o__symbol, u1.symbol As u1__symbol, sd.symbol as sd__symbol, sd.nazwa as sd__nazwa, d.dok_numer, d.dok_data, w.zak_lp As lp, f.nazwa as f__nazwa, w.wpl_brutto As kwota, w.data_zap As data, w.rachunek As uwagi, d.kon_nazwa, d.kon_kodpocz, d.kon_miejscowosc, d.kon_ulica FROM zak_dokumenty As d JOIN zak_dokumenty_wplaty As w On d.zak_id = w.zak_id LEFT JOIN slo_formy_platnosci As f On d.plat_id = f.plat_id JOIN zak_rejestry As r ON d.rej_id = r.rej_id JOIN zak_rejestry_dokumenty As sd ON d.dok_id = sd.dok_id LEFT JOIN db_users As u0 ON d.wpr_user_id = u0.user_id LEFT JOIN db_users As u1 ON d.prac_user_id = u1.user_id LEFT JOIN slo_dostawcy_dokumentow As o ON d.dos_id = o.dos_id WHERE 1 = 1 ";
            polaSUMA = "sum(w.wpl_brutto) as kwota";
        }
        else if (akt_rodzaj == "Stawki podatku VAT")
        {
            akt_tablica = "zak_dokumenty_stawki";
            komSELECT = "SELECT p.zak_id, d.rej_order As rej_order, d.rej_id, r.symbol As r__symbol, d.rej_numer, d.rej_data, u0.symbol As u0__symbol, o.symbol As o__symbol, u1.symbol As u1__symbol, sd.symbol as sd__symbol, sd.nazwa as sd__nazwa, d.dok_numer, d.dok_data, p.netto, p.vat_id, p.vat, p.brutto, p.uwagi, d.kon_nazwa, d.kon_kodpocz, d.kon_miejscowosc, d.kon_ulica FROM zak_dokumenty As d JOIN zak_dokumenty_stawki As p On d.zak_id = p.zak_id JOIN zak_rejestry As r ON d.rej_id = r.rej_id JOIN zak_rejestry_dokumenty As sd ON d.dok_id = sd.dok_id LEFT JOIN db_users As u0 ON d.wpr_user_id = u0.user_id LEFT JOIN db_users As u1 ON d.prac_user_id = u1.user_id LEFT JOIN slo_dostawcy_dokumentow As o ON d.dos_id = o.dos_id WHERE 1 = 1 ";
            polaSUMA = "sum(p.netto) as netto, sum(p.vat) as vat, sum(p.brutto) as brutto";
        }
        else if (akt_rodzaj == "Pozycje dokumentów")
        {
            akt_tablica = "zak_dokumenty_pozycje";
            komSELECT = "SELECT p.zak_id, d.rej_order As rej_order, d.rej_id, r.symbol As r__symbol, d.rej_numer, d.rej_data, u0.symbol As u0__symbol, o.symbol As o__symbol, u1.symbol As u1__symbol, sd.symbol as sd__symbol, sd.nazwa as sd__nazwa, d.dok_numer, d.dok_data, p.lp, p.nazwa as p__nazwa, p.ilosc, p.jed_id, p.uwagi, d.kon_nazwa, d.kon_kodpocz, d.kon_miejscowosc, d.kon_ulica FROM zak_dokumenty As d JOIN zak_dokumenty_pozycje As p On d.zak_id = p.zak_id JOIN zak_rejestry As r ON d.rej_id = r.rej_id JOIN zak_rejestry_dokumenty As sd ON d.dok_id = sd.dok_id LEFT JOIN db_users As u0 ON d.wpr_user_id = u0.user_id LEFT JOIN db_users As u1 ON d.prac_user_id = u1.user_id LEFT JOIN slo_dostawcy_dokumentow As o ON d.dos_id = o.dos_id  WHERE 1 = 1 ";
            polaSUMA = "sum(p.ilosc) as ilosc";
        }
        else if (akt_rodzaj == "Załączone pliki")
        {
            akt_tablica = "zak_dokumenty_pliki";
            // The file name and type are concatenated into p__nazwa. u3 is an inner JOIN, so a
            // file whose user_id has no db_users row is not listed.
            komSELECT = "SELECT p.zak_id, d.rej_order As rej_order, d.rej_id, r.symbol As r__symbol, d.rej_numer, d.rej_data, u0.symbol As u0__symbol, o.symbol As o__symbol, u1.symbol As u1__symbol, sd.symbol as sd__symbol, sd.nazwa as sd__nazwa, d.dok_numer, d.dok_data, p.nazwa + p.typ as p__nazwa, p.typ, p.rozmiar, u3.symbol As u3__symbol, p.data, d.kon_nazwa, d.kon_kodpocz, d.kon_miejscowosc, d.kon_ulica FROM zak_dokumenty As d JOIN zak_dokumenty_pliki As p On d.zak_id = p.zak_id JOIN zak_rejestry As r ON d.rej_id = r.rej_id JOIN zak_rejestry_dokumenty As sd ON d.dok_id = sd.dok_id LEFT JOIN db_users As u0 ON d.wpr_user_id = u0.user_id LEFT JOIN db_users As u1 ON d.prac_user_id = u1.user_id LEFT JOIN slo_dostawcy_dokumentow As o ON d.dos_id = o.dos_id JOIN db_users As u3 ON p.user_id = u3.user_id WHERE 1 = 1 ";
            polaSUMA = "";
        }
        else
        {
            return;
        }

        this.Tag = akt_tablica;
        try
        {
            // Columns, table, adapter and binding from the previous view are dropped first, so no
            // columns from that view remain after the new Fill.
            gridWIDOK.Columns.Clear();
            if (tablica != null)
            {
                tablica.Dispose();
            }

            if (adapter != null)
            {
                adapter.Dispose();
            }

            if (bindWIDOK != null)
            {
                bindWIDOK.Dispose();
            }

            tablica = new System.Data.DataTable();
            tablica.TableName = akt_tablica;
            adapter = new System.Data.OleDb.OleDbDataAdapter();
            bindWIDOK = new BindingSource();

            // This first load uses only the base SELECT and ORDER BY. Month and filter conditions
            // are added later by KartotekaOdswiez.
            OleDbConnection conn = new OleDbConnection(ParBaza.BazaConStr);
            OleDbCommand dokom = new OleDbCommand(komSELECT + komWHERE + komORDER, conn);
            conn.Open();
            adapter.SelectCommand = dokom;
            adapter.Fill(tablica);
            bindWIDOK.DataSource = tablica;
            gridWIDOK.DataSource = bindWIDOK;
            conn.Close();
            // Programmatic sort mode stops the grid from sorting locally. A header click instead
            // rebuilds komORDER and queries the database again.
            for (int i = 0; i < gridWIDOK.Columns.Count; i++)
            {
                gridWIDOK.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
            }

            // Columns are looked up by alias, so a missing alias in the SELECT throws. That
            // exception is caught below and reported together with the query text.
            gridWIDOK.Columns["zak_id"].HeaderCell.Value = "Rekord id";
            gridWIDOK.Columns["zak_id"].Width = gridWIDOK.Columns["zak_id"].MinimumWidth;
            gridWIDOK.Columns["zak_id"].Visible = false;
            gridWIDOK.Columns["rej_order"].HeaderCell.Value = "Rejestr order";
            gridWIDOK.Columns["rej_order"].Width = gridWIDOK.Columns["rej_order"].MinimumWidth;
            gridWIDOK.Columns["rej_order"].Visible = false;
            gridWIDOK.Columns["rej_id"].HeaderCell.Value = "Rejestr id";
            gridWIDOK.Columns["rej_id"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            gridWIDOK.Columns["rej_id"].Visible = false;

            gridWIDOK.Columns["r__symbol"].HeaderCell.Value = "Rejestr";
            gridWIDOK.Columns["rej_data"].HeaderText = "Data rejestracji";
            gridWIDOK.Columns["rej_numer"].HeaderText = "Lp. rejestru";
            gridWIDOK.Columns["u0__symbol"].HeaderText = "Wprowadził";
            gridWIDOK.Columns["o__symbol"].HeaderText = "Od";
            gridWIDOK.Columns["u1__symbol"].HeaderText = "Do";
            gridWIDOK.Columns["sd__symbol"].HeaderText = "Dokument (symbol)";
            gridWIDOK.Columns["sd__nazwa"].HeaderText = "Nazwa dokumentu";
            gridWIDOK.Columns["dok_numer"].HeaderCell.Value = "Nr dokumentu";
            gridWIDOK.Columns["dok_data"].HeaderCell.Value = "Data dokumentu";
            gridWIDOK.Columns["kon_nazwa"].HeaderCell.Value = "Nazwa kontrahenta";
            gridWIDOK.Columns["kon_kodpocz"].HeaderCell.Value = "Kod pocztowy";
            gridWIDOK.Columns["kon_miejscowosc"].HeaderCell.Value = "Miejscowość";
            gridWIDOK.Columns["kon_ulica"].HeaderCell.Value = "Ulica, osiedle, wieś";
            if (akt_rodzaj == "Dane parametryczne")
            {
                gridWIDOK.Columns["lp"].HeaderText = "Lp. pola";
                gridWIDOK.Columns["p__nazwa"].HeaderText = "Nazwa pola";
                gridWIDOK.Columns["wartosc"].HeaderText = "Wartość pola";
                gridWIDOK.Columns["typ"].HeaderText = "Typ pola";
                gridWIDOK.Columns["lista"].HeaderText = "Wartość początkowa, lista";
            }
            else if (akt_rodzaj == "Wpłaty")
            {
                gridWIDOK.Columns["lp"].HeaderText = "Lp. wpłaty";
                gridWIDOK.Columns["f__nazwa"].HeaderText = "Forma płatności";
                gridWIDOK.Columns["kwota"].HeaderText = "Kwota";
                gridWIDOK.Columns["kwota"].DefaultCellStyle.Format = "N2";
                gridWIDOK.Columns["kwota"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridWIDOK.Columns["data"].HeaderText = "Data wpłaty";
                gridWIDOK.Columns["uwagi"].HeaderText = "Uwagi";
            }
            else if (akt_rodzaj == "Pozycje dokumentów")
            {
                gridWIDOK.Columns["lp"].HeaderText = "Lp.";
                gridWIDOK.Columns["p__nazwa"].HeaderText = "Nazwa towaru, usługi";
                gridWIDOK.Columns["ilosc"].HeaderText = "Ilość";
                gridWIDOK.Columns["ilosc"].DefaultCellStyle.Format = "#.###";
                gridWIDOK.Columns["ilosc"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridWIDOK.Columns["jed_id"].HeaderText = "Jm.";
                gridWIDOK.Columns["uwagi"].HeaderText = "Uwagi";
            }
            else if (akt_rodzaj == "Stawki podatku VAT")
            {

                gridWIDOK.Columns["vat_id"].HeaderText = "St.VAT";
                gridWIDOK.Columns["netto"].HeaderText = "Netto";
                gridWIDOK.Columns["netto"].DefaultCellStyle.Format = "N2";
                gridWIDOK.Columns["netto"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridWIDOK.Columns["vat"].HeaderText = "Kwota VAT";
                gridWIDOK.Columns["vat"].DefaultCellStyle.Format = "N2";
                gridWIDOK.Columns["vat"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridWIDOK.Columns["brutto"].HeaderText = "Brutto";
                gridWIDOK.Columns["brutto"].DefaultCellStyle.Format = "N2";
                gridWIDOK.Columns["brutto"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridWIDOK.Columns["uwagi"].HeaderText = "Uwagi";
            }
            else if (akt_rodzaj == "Załączone pliki")
            {
                gridWIDOK.Columns["p__nazwa"].HeaderText = "Nazwa pliku";
                gridWIDOK.Columns["typ"].HeaderText = "Typ pliku";
                gridWIDOK.Columns["u3__symbol"].HeaderText = "Dodał";
                gridWIDOK.Columns["data"].HeaderText = "Data dodania";
                gridWIDOK.Columns["rozmiar"].HeaderText = "Rozmiar[kB]";
                gridWIDOK.Columns["rozmiar"].DefaultCellStyle.Format = "n0";
                gridWIDOK.Columns["rozmiar"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
 
            gridWIDOK.ReadOnly = true;
            gridWIDOK.Columns[0].Width = 40;
            gridWIDOK.RowHeadersWidth = 25;

            // A layout saved under akt_rodzaj is applied if present. Otherwise columns are
            // auto-sized to the cells on screen.
            if (!FunSys.WygladGridOdczyt(akt_rodzaj, gridWIDOK))
            {
                gridWIDOK.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCellsExceptHeader);
            }

            // The block is raised again because filling and selecting in cmbfiltr and cmbmiesiac
            // fires their SelectedIndexChanged handlers, which call KartotekaOdswiez.
            blok_odswiez = true;
            FunSys.ComboFiltrPopulate(cmbfiltr, gridWIDOK, "for_id");
            FunBaza.ComboFiltrPopulate(cmbfiltr, akt_rodzaj);
            // The month selection is carried over by index across the repopulation. Index 0 is
            // chosen when nothing was selected before.
            int iFil = cmbmiesiac.SelectedIndex;
            // KOMBO z miesiacami
            FunBaza.ComboToolPopulate(cmbmiesiac, "SELECT DISTINCT SUBSTRING(rej_order,1,6), SUBSTRING(rej_order,1,4) + '.' + SUBSTRING(rej_order,5,2) FROM zak_dokumenty ORDER BY SUBSTRING(rej_order,1,6) DESC ", "...", "");
            if (iFil > 0)
            {
                cmbmiesiac.SelectedIndex = iFil;
            }
            else
            {
                cmbmiesiac.SelectedIndex = 0;
            }
            // Restoring the saved filter runs while refreshes are still blocked. It does not query
            // by itself; Load's follow-up call, or the caller, does.
            PoczatkoweOdczyt();
            this.Tag = "nowy";
            blok_odswiez = false;
        }
        catch (Exception ex)
        {
            // On failure the method returns before lowering the block, so later KartotekaOdswiez
            // calls return false until KartotekaOdswiezFiltr clears it.
            FunError.ErrorHandler(ex, "Błąd dostępu do danych, widok: " + akt_rodzaj, komSELECT + komWHERE + komORDER);
        }
    }

    private void karWIDOK_Shown(System.Object sender, System.EventArgs e)
    {
        gridWIDOK.Focus();
    }

    /// <summary>
    /// Restores the filter choice saved for this view under the keys "&lt;rodzaj&gt; filtr" and
    /// "&lt;rodzaj&gt; operator filtr". A name that no longer matches any item exactly falls back
    /// to index 0. The operator is applied only when it is a single character, such as "=" or "~".
    /// </summary>
    private void PoczatkoweOdczyt()
    {
        string wartosc;
        int i;
        wartosc = FunReg.ProgKeyRead(akt_rodzaj + " filtr", "");
        i = cmbfiltr.FindStringExact(wartosc);
        if (i < 0)
        {
            i = 0;
        }

        cmbfiltr.SelectedIndex = i;
        wartosc = FunReg.ProgKeyRead(akt_rodzaj + " operator filtr", "");
        if (wartosc.Length == 1)
        {
            cmbznak.Text = wartosc;
        }
    }

    /// <summary>
    /// Called while the form closes. It saves the filter name and operator only when a filter item
    /// is selected.
    /// </summary>
    private void PoczatkoweZapisz()
    {
        if (cmbfiltr.SelectedItem != null)
        {
            FunReg.ProgKeySave(akt_rodzaj + " filtr", cmbfiltr.Text);
            FunReg.ProgKeySave(akt_rodzaj + " operator filtr", cmbznak.Text);
        }
    }

    /// <summary>
    /// Installs new filter parameters and refreshes. When odswiez is set, cmbfiltr is refilled from
    /// the grid columns, leaving out the listed ones, and then with the stored filters. A temporary
    /// filter gets a "#tymczasowy" entry at index 1. The name is matched by prefix (FindString); an
    /// unmatched name selects index 0. The block is held until selection is done, so only one
    /// refresh runs.
    /// </summary>
    public bool KartotekaOdswiezFiltr(ParametryFiltra par_filtr)
    {
        blok_odswiez = true;
        akt_filtr = par_filtr;

        if (akt_filtr.odswiez)
        {
            FunSys.ComboFiltrPopulate(cmbfiltr, gridWIDOK, "for_id,rej_id,rej_order,dok_wersja,dok_id");
            FunBaza.ComboFiltrPopulate(cmbfiltr, akt_rodzaj);
        }

        if (akt_filtr.nazwa == "#tymczasowy" && cmbfiltr.Items[1].ToString() != "#tymczasowy")
        {
            cmbfiltr.Items.Insert(1, new CmbItmStr("#tymczasowy", "#tymczasowy"));
        }

        int i = cmbfiltr.FindString(akt_filtr.nazwa);
        if (i < 0)
        {
            cmbfiltr.SelectedIndex = 0;
        }
        else
        {
            cmbfiltr.SelectedIndex = i;
        }

        blok_odswiez = false;
        return KartotekaOdswiez(0, akt_widok);
    }

    /// <summary>
    /// Requeries the current view and returns true on success. It returns false while blocked, when
    /// filter text is typed with no column chosen, or when the query fails. A par_id above 0 asks
    /// for that zak_id to be selected again after the refill. A different view key first switches
    /// the view.
    /// </summary>
    public bool KartotekaOdswiez(long par_id, string par_widok)
    {
        if (blok_odswiez)
        {
            return false;
        }

        Cursor.Current = Cursors.WaitCursor;
        if (par_widok != akt_widok)
        {
            UstawWidok(par_widok);
        }

        int rowIndex = 0;
        if (par_id > 0)
        {
            rowIndex = bindWIDOK.Position;
            if (gridWIDOK.CurrentRow != null)
            {
                if ((par_id == 0 & gridWIDOK.SelectedRows.Count > 0))
                {
                    par_id = (long)gridWIDOK.SelectedRows[0].Cells["zak_id"].Value;
                }
            }
        }

        int iWiersz = gridWIDOK.FirstDisplayedScrollingRowIndex;
        string filtrr = "";
        // The month filter compares the first six characters of rej_order with the selected item's
        // Value, not with its dotted label.
        if (cmbmiesiac.Text.Length > 0 & cmbmiesiac.Text != "...")
        {
            var cmbi = (CmbItmStr)cmbmiesiac.SelectedItem;
            filtrr += " And SUBSTRING(rej_order,1,6) = '" + cmbi.Value.ToString() + "' ";
        }

        string cmwhere = "";
        if (txtfiltr.Text != "" && cmbfiltr.SelectedItem == null)
        {
            MessageBox.Show(null, "Wybierz kolumnę, do której zastosowany zostanie filtr i spróbuj ponownie.", "Błąd filtrowania", MessageBoxButtons.OK, MessageBoxIcon.Error);
            cmbfiltr.Focus();
            return false;
        }

        if (cmbfiltr.SelectedIndex >= 0)
        {
            // Index 0 is the "no filter" entry.
            if (cmbfiltr.SelectedIndex == 0)    // "... (filtr)", the "(brak)" item
            {
                cmwhere = "";
            }
            else if (cmbfiltr.Text.Substring(0, 1) == "#")
            {
                if (cmbfiltr.Text == "#tymczasowy")
                {
                    cmwhere = akt_filtr.komenda;
                }
                else
                {
                    var cmbi = (CmbItmStr)cmbfiltr.SelectedItem;
                    cmwhere = cmbi.Value.ToString();
                }
            }
            else if (txtfiltr.Text.Length > 0 & cmbfiltr.SelectedItem != null)
            {
                // Typing "(brak)" clears the quick filter and drops the temporary entry.
                if (txtfiltr.Text == "(brak)")
                {
                    cmwhere = "";
                    if (cmbfiltr.Items[1].ToString() == "#tymczasowy")
                    {
                        cmbfiltr.Items.Remove(new CmbItmStr("#tymczasowy", "#tymczasowy"));
                    }
                } else {
                CmbItmStr ci = (CmbItmStr)cmbfiltr.SelectedItem;
                // "*" becomes the SQL wildcard, "~" also anchors a wildcard in front, and a
                // trailing "%" is always added. For example, "ab*c" with "~" becomes LIKE
                // '%ab%c%', while "ab" with "=" becomes LIKE 'ab%', a prefix match. Single quotes
                // are doubled.
                string filtrs = txtfiltr.Text.Replace("*", "%");
                if (cmbznak.Text == "~" && filtrs.Substring(0, 1) != "%")
                {
                    filtrs = "%" + filtrs;
                }

                // The column name is mapped back to SQL: "p__nazwa" becomes "p.nazwa". "uwagi"
                // becomes w.rachunek in the payment view and p.uwagi otherwise.
                string kolumna = ci.Value.ToString() == "uwagi" ? (akt_rodzaj == "Wpłaty" ? "w.rachunek" : "p.uwagi") : ci.Value.ToString().Replace("__", ".");
                filtrr += " and " + kolumna + " LIKE '" + filtrs.Replace("'", "''") + "%' ";
                }
            }
        }

        // The existing table is cleared and refilled in place, so the BindingSource and the
        // configured grid columns stay bound. The new adapter opens and closes its own connection
        // inside Fill.
        tablica.Clear();
        string komenda = komSELECT + komWHERE + filtrr + " " + cmwhere + komORDER;
        adapter = new System.Data.OleDb.OleDbDataAdapter(komenda, ParBaza.BazaConStr);
        try
        {
            adapter.Fill(tablica);
            if (par_id > 0)
            {
                gridWIDOK.ClearSelection();
                // Find returns -1 when the id is no longer present; the range check below then
                // leaves the selection alone.
                rowIndex = bindWIDOK.Find("zak_id", par_id);
                bindWIDOK.Position = rowIndex;
            }

            if (gridWIDOK.SelectedRows.Count > 0)
            {
                gridWIDOK.SelectedRows[0].Selected = false;
                if (rowIndex >= 0 & rowIndex < gridWIDOK.Rows.Count)
                {
                    gridWIDOK.Rows[rowIndex].Selected = true;
                    gridWIDOK.CurrentCell = gridWIDOK[gridWIDOK.FirstDisplayedScrollingColumnIndex, rowIndex];
                }
            }

            // With rows present, printing is enabled and row 0 is selected when no other position
            // was requested.
            if (gridWIDOK.Rows.Count > 0)
            {
                if (rowIndex == 0)
                {
                    gridWIDOK.Rows[0].Selected = true;
                }
                else if (gridWIDOK.SelectedRows.Count > 0)
                {
                    long id_wybr = (long)gridWIDOK.SelectedRows[0].Cells["for_id"].Value;
                    if (id_wybr != par_id)
                    {
                        gridWIDOK.ClearSelection();
                    }
                }

                butKarDrukuj.Enabled = true;
            }
            else
            {
                butKarDrukuj.Enabled = false;
            }

            // The totals are rebuilt from the exact command just executed, so they cover the same
            // filtered rows.
            FunProg.KartotekaSumujOdswiez(this, gridSuma, gridWIDOK, polaSUMA, adapter.SelectCommand.CommandText);
        }
        catch (Exception ex)
        {
            FunError.ErrorHandler(ex, "Błąd połączenia lub błędna komenda SQL", komenda);
            return false;
        }

        Cursor.Current = Cursors.Default;
        return true;
    }

    private void butDokZamknij_Click(System.Object sender, System.EventArgs e)
    {
        this.Close();
    }

    private void cmbmiesiac_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        KartotekaOdswiez(0, akt_widok);
    }

    /// <summary>
    /// Stored filters ("#…") and index 0 hide the operator and text box and turn the button into
    /// "Definiuj…", which opens the filter dialog. A plain column shows the quick-filter inputs
    /// instead. Either choice refreshes at once.
    /// </summary>
    private void cmbfiltr_SelectedIndexChanged(System.Object sender, System.EventArgs e)
    {
        if (cmbfiltr.Text.Length > 0)
        {
            if (cmbfiltr.Text.Substring(0, 1) == "#" | cmbfiltr.SelectedIndex == 0)
            {
                cmbznak.Visible = false;
                txtfiltr.Visible = false;
                txtfiltr.Clear();
                butzastosuj.Text = "Definiuj...";
            }
            else
            {
                cmbznak.Visible = true;
                txtfiltr.Visible = true;
                butzastosuj.Visible = true;
                butzastosuj.Text = "Zastosuj";
            }

            KartotekaOdswiez(0, akt_widok);
        }
    }

    private void zmbznakrowna_Click(System.Object sender, System.EventArgs e)
    {
        cmbznak.Text = "=";
    }

    private void cmbznakpodobna_Click(System.Object sender, System.EventArgs e)
    {
        cmbznak.Text = "~";
    }

    /// <summary>
    /// In "Definiuj…" mode it opens the filter dialog non-modally with the current columns and
    /// filter; otherwise it applies the quick filter.
    /// </summary>
    private void butzastosuj_Click(System.Object sender, System.EventArgs e)
    {
        if (butzastosuj.Text == "Definiuj...")
        {
            akt_filtr.nazwa = cmbfiltr.Text;
            dlgFiltr dlgFII = new dlgFiltr(this, akt_rodzaj, gridWIDOK.Columns, akt_filtr);
            dlgFII.Show(this);
        }
        else
        {
            KartotekaOdswiez(0, akt_widok);
        }
    }

    private void txtfiltr_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
    {
        if (e.KeyCode == System.Windows.Forms.Keys.Return)
        {
            KartotekaOdswiez(0, akt_widok);
        }
    }

    /// <summary>
    /// Sort toggle: clicking the rej_numer column sorts by rej_order. The order becomes descending
    /// only when the last sort was ascending on the same column; every other click sorts ascending.
    /// Example: " ORDER BY rej_order DESC " then a click on rej_numer gives " ORDER BY rej_order";
    /// a second click gives " ORDER BY rej_order DESC".
    /// </summary>
    private void gridWIDOK_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
    {
        string pom = gridWIDOK.Columns[e.ColumnIndex].Name;
        if (pom == "rej_numer")
        {
            pom = "rej_order";
        }

        if (komORDER.IndexOf("DESC") > 0 | komORDER.IndexOf(pom) < 0)
        {
            komORDER = " ORDER BY " + pom;
        }
        else
        {
            komORDER = " ORDER BY " + pom + " DESC";
        }

        KartotekaOdswiez(0, akt_widok);
    }

    private void mnuWIDOKOdswiez_Click(object sender, System.EventArgs e)
    {
        KartotekaOdswiez(0, akt_widok);
    }

    /// <summary>
    /// Hides the host panels passed to the constructor and saves the filter choice for this view.
    /// </summary>
    private void karWIDOK_FormClosing(object sender, FormClosingEventArgs e)
    {
        this.pan_panel.Visible = false;
        this.pan_wczytaj.Visible = false;
        PoczatkoweZapisz();
    }

    private void mnuWIDOKWyglad_Click(object sender, System.EventArgs e)
    {
        // Zapamiętanie wyglądu tabeli
        DialogResult wynik;
        // Yes saves the current layout under akt_rodzaj with flag "1". No calls the same save with
        // "0" to return to the standard layout. Cancel does nothing.
        wynik = MessageBox.Show(this, "Zapamiętany zostanie wygląd tablicy. Zapisane zostaną ustawienia kolejności i szerokości kolumn oraz porządek sortowania" + "\n" + "[Tak] - zapamiętać wygląd okna" + "\n" + "[Nie] - przywrócić ustawienia standardowe" + "\n" + "[Anuluj] - rezygnacja z operacji", "Wygląd okna", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        if (wynik == System.Windows.Forms.DialogResult.Yes)
        {
            FunSys.WygladGridZapisz(akt_rodzaj, gridWIDOK, "1", "0");
        }
        else if (wynik == System.Windows.Forms.DialogResult.No)
        {
            FunSys.WygladGridZapisz(akt_rodzaj, gridWIDOK, "0", "0");
        }
    }

    /// <summary>
    /// Builds report parameters from the command last executed, so the printout matches the grid's
    /// filter and sort. The totals query is derived from polaSUMA. The filter description combines
    /// the quick filter or the stored filter name with the month, for example "Nazwa pola ~ abc,
    /// Miesiąc = ABCD.EF". The selected zak_id values go in rej_docs.
    /// </summary>
    private void mnuWIDOKWydrukKar_Click(object sender, System.EventArgs e)
    {
        ParametryRaportu par = default(ParametryRaportu);
        par.maska = akt_widok;
        par.dok_id = 0;
        par.nazwa_kar = "Kartoteka dokumentów, widok " + akt_rodzaj;
        par.nazwa_dok = "";
        par.komenda = adapter.SelectCommand.CommandText;
        par.komsuma = FunProg.KartotekaKomSuma(polaSUMA, par.komenda);

        par.filtr = "";
        if (txtfiltr.TextLength > 0)
        {
            par.filtr = cmbfiltr.Text + " " + cmbznak.Text + " " + txtfiltr.Text;
        }
        else if (akt_filtr.nazwa != null)
        {
            par.filtr = akt_filtr.nazwa;
        }

        if (cmbmiesiac.SelectedIndex > 0)
        {
            if (par.filtr.ToString().Length > 0)
            {
                par.filtr = par.filtr + ", ";
            }

            par.filtr = par.filtr + "Miesiąc = " + cmbmiesiac.Text;
        }

        par.tytul = "Kartoteka dokumentów";
        par.podtytul = "Widok: " + akt_rodzaj;
        par.rej_docs = FunSys.KartotekaSelectedRows(gridWIDOK, "zak_id");
        par.rej_id = 0;
        par.rej_nrod = "";
        par.rej_nrdo = "";
        par.menu_tag = "";

        Cursor.Current = Cursors.WaitCursor;
        dlgDrukuj wDrukuj = new dlgDrukuj(this.MdiParent, par);
        wDrukuj.ShowDialog(this.Parent);
    }

    /// <summary>
    /// Returns the kol_nazwa values of the selected rows joined with commas, or "" when fewer than
    /// two rows are selected. The last trailing comma is cut off.
    /// </summary>
    private string KartotekaSelectedCells(DataGridView grid, string kol_nazwa)
    {
        // zakladamy grid.MultiSelect = true;
        // zakladamy grid.SelectionMode == FullRow;
        // zwraca opis zaznaczonych elementów 
        string str = "";
        if (grid.SelectedRows.Count > 1)
        {
            foreach (DataGridViewRow rww in grid.SelectedRows)
            {
                str += rww.Cells[kol_nazwa].Value.ToString() + ",";
            }

            if (str.Length > 0)
            {
                str = str.Substring(0, str.Length - 1);
            }
        }

        return str;
    }

    private void butKarZamknij_Click(object sender, System.EventArgs e)
    {
        this.Close();
        this.Dispose();
    }

    /// <summary>
    /// The view is set first, so the KartotekaOdswiez call sees a matching key and only requeries.
    /// </summary>
    private void mnudanepar_Click(object sender, System.EventArgs e)
    {
        cmbwidok.Text = mnudanepar.Text;
        cmbwidok.Image = mnudanepar.Image;
        UstawWidok("widpar");
        KartotekaOdswiez(0, "widpar");
    }

    /// <summary>
    /// "widplk" is not one of the four named keys, so UstawWidok maps it to the file view.
    /// </summary>
    private void mnupliki_Click(object sender, System.EventArgs e)
    {
        cmbwidok.Text = mnupliki.Text;
        cmbwidok.Image = mnupliki.Image;
        UstawWidok("widplk");
        KartotekaOdswiez(0, "widplk");
    }

    private void butKarDrukuj_Click(object sender, System.EventArgs e)
    {
        mnuWIDOKWydrukKar_Click(sender, e);
    }

    /// <summary>
    /// Window repainting is locked while the totals grid is built and released by passing
    /// IntPtr.Zero.
    /// </summary>
    private void mnuKarSumuj_Click(object sender, System.EventArgs e)
    {
        FunSys.LockWindowUpdate(this.Handle);
        FunProg.KartotekaSumuj(this, gridSuma, gridWIDOK, polaSUMA, adapter.SelectCommand.CommandText);
        FunSys.LockWindowUpdate(IntPtr.Zero);
    }

    /// <summary>
    /// Sumuj is enabled only for views with aggregate fields: payments, VAT rates and items.
    /// </summary>
    private void mnuWIDOK_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
        mnuKarSumuj.Enabled = polaSUMA.Length > 0;
        mnuKarSumuj.Checked = gridSuma.Visible & gridSuma.RowCount > 0;
    }
    private void gridWIDOK_SizeChanged(object sender, EventArgs e)
    {
        FunProg.KartotekaSumujResize(gridSuma, gridWIDOK);
    }

    /// <summary>
    /// Builds a three-line address from the first selected row: name, street, then postcode and
    /// town. Trim removes surrounding blank space and line breaks.
    /// </summary>
    private void mnuWidKopiujAdres_Click(object sender, EventArgs e)
    {
        // kopiuje nagłówek adresowy - nazwa, ulica, miasto 
        if (gridWIDOK.SelectedRows.Count == 0)
        {
            return;
        }

        string str;
        str = gridWIDOK.SelectedRows[0].Cells["kon_nazwa"].Value.ToString() + "\r\n";
        str += gridWIDOK.SelectedRows[0].Cells["kon_ulica"].Value.ToString() + "\r\n";
        str += gridWIDOK.SelectedRows[0].Cells["kon_kodpocz"].Value.ToString() + " " + gridWIDOK.SelectedRows[0].Cells["kon_miejscowosc"].Value.ToString();
        str = str.Trim();
        Clipboard.SetText(str);
    }

    private void mnuWidKopiujWiersz_Click(object sender, EventArgs e)
    {
        // wszystkie zaznaczone linie przekazuje do podręcznej pamięci w formacie cvs
        FunSys.GridViewRowsToClipboard(gridWIDOK, true);
    }

    private void mnuWidKopiujAll_Click(object sender, EventArgs e)
    {
        // wszystkie linie przekazuje do podręcznej pamięci w formacie cvs
        FunSys.GridViewRowsToClipboard(gridWIDOK, false);
    }

    /// <summary>
    /// Disposes designer components; the data objects created in UstawWidok are not held in
    /// components.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout. The grid is full-row select, edited only from code and in virtual mode, and
    /// uses mnuWIDOK as its context menu. F5 triggers Odśwież. cmbznak starts at "~", so the quick
    /// filter defaults to "contains".
    /// </summary>
    private void InitializeComponent()
    {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(karWIDOK));
            this.toolFiltr = new System.Windows.Forms.ToolStrip();
            this.labwidok = new System.Windows.Forms.ToolStripLabel();
            this.cmbwidok = new System.Windows.Forms.ToolStripDropDownButton();
            this.mnudanepar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnupliki = new System.Windows.Forms.ToolStripMenuItem();
            this.labmiesiac = new System.Windows.Forms.ToolStripLabel();
            this.cmbmiesiac = new System.Windows.Forms.ToolStripComboBox();
            this.labFiltr = new System.Windows.Forms.ToolStripLabel();
            this.cmbfiltr = new System.Windows.Forms.ToolStripComboBox();
            this.cmbznak = new System.Windows.Forms.ToolStripDropDownButton();
            this.zmbznakrowna = new System.Windows.Forms.ToolStripMenuItem();
            this.cmbznakpodobna = new System.Windows.Forms.ToolStripMenuItem();
            this.txtfiltr = new System.Windows.Forms.ToolStripTextBox();
            this.butzastosuj = new System.Windows.Forms.ToolStripButton();
            this.butKarZamknij = new System.Windows.Forms.ToolStripButton();
            this.butKarDrukuj = new System.Windows.Forms.ToolStripButton();
            this.gridWIDOK = new System.Windows.Forms.DataGridView();
            this.mnuWIDOK = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuKarSumuj = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWIDOKSep0 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuWIDOKWydrukKar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWIDOKSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuWidKopiuj = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWidKopiujAdres = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuWidKopiujWiersz = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWidKopiujAll = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWIDOKSep3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuWIDOKOdswiez = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWIDOKSep4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuWIDOKWyglad = new System.Windows.Forms.ToolStripMenuItem();
            this.toolFiltr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridWIDOK)).BeginInit();
            this.mnuWIDOK.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolFiltr
            // 
            this.toolFiltr.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolFiltr.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.labwidok,
            this.cmbwidok,
            this.labmiesiac,
            this.cmbmiesiac,
            this.labFiltr,
            this.cmbfiltr,
            this.cmbznak,
            this.txtfiltr,
            this.butzastosuj,
            this.butKarZamknij,
            this.butKarDrukuj});
            this.toolFiltr.Location = new System.Drawing.Point(0, 0);
            this.toolFiltr.Name = "toolFiltr";
            this.toolFiltr.Padding = new System.Windows.Forms.Padding(0, 2, 1, 3);
            this.toolFiltr.ShowItemToolTips = false;
            this.toolFiltr.Size = new System.Drawing.Size(792, 29);
            this.toolFiltr.TabIndex = 3;
            this.toolFiltr.Text = "toolFiltr";
            // 
            // labwidok
            // 
            this.labwidok.Name = "labwidok";
            this.labwidok.Size = new System.Drawing.Size(48, 21);
            this.labwidok.Text = "Widok:";
            // 
            // cmbwidok
            // 
            this.cmbwidok.BackColor = System.Drawing.SystemColors.Window;
            this.cmbwidok.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnudanepar,
            this.mnupliki});
            this.cmbwidok.Image = global::Norvedex.Properties.Resources.parprog;
            this.cmbwidok.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmbwidok.Margin = new System.Windows.Forms.Padding(0);
            this.cmbwidok.Name = "cmbwidok";
            this.cmbwidok.Size = new System.Drawing.Size(155, 24);
            this.cmbwidok.Text = "Dane parametryczne";
            // 
            // mnudanepar
            // 
            this.mnudanepar.Image = global::Norvedex.Properties.Resources.parprog;
            this.mnudanepar.Name = "mnudanepar";
            this.mnudanepar.Size = new System.Drawing.Size(207, 22);
            this.mnudanepar.Text = "Dane parametryczne";
            this.mnudanepar.Click += new System.EventHandler(this.mnudanepar_Click);
            // 
            // mnupliki
            // 
            this.mnupliki.Image = global::Norvedex.Properties.Resources.otworz;
            this.mnupliki.Name = "mnupliki";
            this.mnupliki.Size = new System.Drawing.Size(207, 22);
            this.mnupliki.Text = "Załączone pliki";
            this.mnupliki.Click += new System.EventHandler(this.mnupliki_Click);
            // 
            // labmiesiac
            // 
            this.labmiesiac.Name = "labmiesiac";
            this.labmiesiac.Size = new System.Drawing.Size(55, 21);
            this.labmiesiac.Text = "Miesiąc:";
            // 
            // cmbmiesiac
            // 
            this.cmbmiesiac.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbmiesiac.MaxDropDownItems = 24;
            this.cmbmiesiac.Name = "cmbmiesiac";
            this.cmbmiesiac.Size = new System.Drawing.Size(75, 24);
            this.cmbmiesiac.SelectedIndexChanged += new System.EventHandler(this.cmbmiesiac_SelectedIndexChanged);
            // 
            // labFiltr
            // 
            this.labFiltr.Name = "labFiltr";
            this.labFiltr.Size = new System.Drawing.Size(39, 21);
            this.labFiltr.Text = " Filtr:";
            // 
            // cmbfiltr
            // 
            this.cmbfiltr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbfiltr.MaxDropDownItems = 24;
            this.cmbfiltr.Name = "cmbfiltr";
            this.cmbfiltr.Size = new System.Drawing.Size(150, 24);
            this.cmbfiltr.SelectedIndexChanged += new System.EventHandler(this.cmbfiltr_SelectedIndexChanged);
            // 
            // cmbznak
            // 
            this.cmbznak.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.cmbznak.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zmbznakrowna,
            this.cmbznakpodobna});
            this.cmbznak.Image = ((System.Drawing.Image)(resources.GetObject("cmbznak.Image")));
            this.cmbznak.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmbznak.Name = "cmbznak";
            this.cmbznak.ShowDropDownArrow = false;
            this.cmbznak.Size = new System.Drawing.Size(21, 21);
            this.cmbznak.Text = "~";
            this.cmbznak.ToolTipText = "Rodzaj porównania";
            // 
            // zmbznakrowna
            // 
            this.zmbznakrowna.Name = "zmbznakrowna";
            this.zmbznakrowna.Size = new System.Drawing.Size(204, 22);
            this.zmbznakrowna.Text = "=  - równa od lewej";
            this.zmbznakrowna.Click += new System.EventHandler(this.zmbznakrowna_Click);
            // 
            // cmbznakpodobna
            // 
            this.cmbznakpodobna.Name = "cmbznakpodobna";
            this.cmbznakpodobna.Size = new System.Drawing.Size(204, 22);
            this.cmbznakpodobna.Text = "~ - zawiera wyraz";
            this.cmbznakpodobna.Click += new System.EventHandler(this.cmbznakpodobna_Click);
            // 
            // txtfiltr
            // 
            this.txtfiltr.Name = "txtfiltr";
            this.txtfiltr.Size = new System.Drawing.Size(120, 24);
            this.txtfiltr.TextBox.MinimumSize = new System.Drawing.Size(120, 0);
            this.txtfiltr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtfiltr_KeyDown);
            // 
            // butzastosuj
            // 
            this.butzastosuj.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.butzastosuj.Image = ((System.Drawing.Image)(resources.GetObject("butzastosuj.Image")));
            this.butzastosuj.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butzastosuj.Name = "butzastosuj";
            this.butzastosuj.Size = new System.Drawing.Size(60, 21);
            this.butzastosuj.Text = "Zastosuj";
            this.butzastosuj.Click += new System.EventHandler(this.butzastosuj_Click);
            // 
            // butKarZamknij
            // 
            this.butKarZamknij.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.butKarZamknij.Image = global::Norvedex.Properties.Resources.zamknij;
            this.butKarZamknij.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butKarZamknij.Name = "butKarZamknij";
            this.butKarZamknij.Size = new System.Drawing.Size(73, 20);
            this.butKarZamknij.Text = "Zamknij";
            this.butKarZamknij.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.butKarZamknij.Click += new System.EventHandler(this.butKarZamknij_Click);
            // 
            // butKarDrukuj
            // 
            this.butKarDrukuj.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.butKarDrukuj.Image = global::Norvedex.Properties.Resources.drukuj;
            this.butKarDrukuj.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butKarDrukuj.Name = "butKarDrukuj";
            this.butKarDrukuj.Size = new System.Drawing.Size(65, 20);
            this.butKarDrukuj.Text = "Drukuj";
            this.butKarDrukuj.Click += new System.EventHandler(this.butKarDrukuj_Click);
            // 
            // gridWIDOK
            // 
            this.gridWIDOK.AllowUserToAddRows = false;
            this.gridWIDOK.AllowUserToDeleteRows = false;
            this.gridWIDOK.AllowUserToOrderColumns = true;
            this.gridWIDOK.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridWIDOK.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridWIDOK.ContextMenuStrip = this.mnuWIDOK;
            this.gridWIDOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridWIDOK.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.gridWIDOK.Location = new System.Drawing.Point(0, 29);
            this.gridWIDOK.Name = "gridWIDOK";
            this.gridWIDOK.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridWIDOK.Size = new System.Drawing.Size(792, 482);
            this.gridWIDOK.TabIndex = 5;
            this.gridWIDOK.VirtualMode = true;
            this.gridWIDOK.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridWIDOK_ColumnHeaderMouseClick);
            this.gridWIDOK.SizeChanged += new System.EventHandler(this.gridWIDOK_SizeChanged);
            // 
            // mnuWIDOK
            // 
            this.mnuWIDOK.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuKarSumuj,
            this.mnuWIDOKSep0,
            this.mnuWIDOKWydrukKar,
            this.mnuWIDOKSep1,
            this.mnuWidKopiuj,
            this.mnuWIDOKSep3,
            this.mnuWIDOKOdswiez,
            this.mnuWIDOKSep4,
            this.mnuWIDOKWyglad});
            this.mnuWIDOK.Name = "cMenuKADOK";
            this.mnuWIDOK.Size = new System.Drawing.Size(245, 160);
            this.mnuWIDOK.Opening += new System.ComponentModel.CancelEventHandler(this.mnuWIDOK_Opening);
            // 
            // mnuKarSumuj
            // 
            this.mnuKarSumuj.Image = global::Norvedex.Properties.Resources.suma;
            this.mnuKarSumuj.Name = "mnuKarSumuj";
            this.mnuKarSumuj.Size = new System.Drawing.Size(244, 22);
            this.mnuKarSumuj.Text = "Sumuj";
            this.mnuKarSumuj.Click += new System.EventHandler(this.mnuKarSumuj_Click);
            // 
            // mnuWIDOKSep0
            // 
            this.mnuWIDOKSep0.Name = "mnuWIDOKSep0";
            this.mnuWIDOKSep0.Size = new System.Drawing.Size(241, 6);
            // 
            // mnuWIDOKWydrukKar
            // 
            this.mnuWIDOKWydrukKar.Image = global::Norvedex.Properties.Resources.drukuj;
            this.mnuWIDOKWydrukKar.Name = "mnuWIDOKWydrukKar";
            this.mnuWIDOKWydrukKar.Size = new System.Drawing.Size(244, 22);
            this.mnuWIDOKWydrukKar.Text = "Drukuj, wyślij...";
            this.mnuWIDOKWydrukKar.Click += new System.EventHandler(this.mnuWIDOKWydrukKar_Click);
            // 
            // mnuWIDOKSep1
            // 
            this.mnuWIDOKSep1.Name = "mnuWIDOKSep1";
            this.mnuWIDOKSep1.Size = new System.Drawing.Size(241, 6);
            // 
            // mnuWidKopiuj
            // 
            this.mnuWidKopiuj.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuWidKopiujAdres,
            this.toolStripMenuItem1,
            this.mnuWidKopiujWiersz,
            this.mnuWidKopiujAll});
            this.mnuWidKopiuj.Image = global::Norvedex.Properties.Resources.kopiuj;
            this.mnuWidKopiuj.Name = "mnuWidKopiuj";
            this.mnuWidKopiuj.Size = new System.Drawing.Size(244, 22);
            this.mnuWidKopiuj.Text = "Kopiuj";
            // 
            // mnuWidKopiujAdres
            // 
            this.mnuWidKopiujAdres.Image = global::Norvedex.Properties.Resources.kopiuj;
            this.mnuWidKopiujAdres.Name = "mnuWidKopiujAdres";
            this.mnuWidKopiujAdres.Size = new System.Drawing.Size(239, 22);
            this.mnuWidKopiujAdres.Text = "Nazwa, adres kontrahenta";
            this.mnuWidKopiujAdres.Click += new System.EventHandler(this.mnuWidKopiujAdres_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(236, 6);
            // 
            // mnuWidKopiujWiersz
            // 
            this.mnuWidKopiujWiersz.Image = global::Norvedex.Properties.Resources.kopiuj;
            this.mnuWidKopiujWiersz.Name = "mnuWidKopiujWiersz";
            this.mnuWidKopiujWiersz.Size = new System.Drawing.Size(239, 22);
            this.mnuWidKopiujWiersz.Text = "Zaznaczone wiersze";
            this.mnuWidKopiujWiersz.Click += new System.EventHandler(this.mnuWidKopiujWiersz_Click);
            // 
            // mnuWidKopiujAll
            // 
            this.mnuWidKopiujAll.Image = global::Norvedex.Properties.Resources.kopiuj;
            this.mnuWidKopiujAll.Name = "mnuWidKopiujAll";
            this.mnuWidKopiujAll.Size = new System.Drawing.Size(239, 22);
            this.mnuWidKopiujAll.Text = "Wszystkie wiersze";
            this.mnuWidKopiujAll.Click += new System.EventHandler(this.mnuWidKopiujAll_Click);
            // 
            // mnuWIDOKSep3
            // 
            this.mnuWIDOKSep3.Name = "mnuWIDOKSep3";
            this.mnuWIDOKSep3.Size = new System.Drawing.Size(241, 6);
            // 
            // mnuWIDOKOdswiez
            // 
            this.mnuWIDOKOdswiez.Image = global::Norvedex.Properties.Resources.odswiez;
            this.mnuWIDOKOdswiez.Name = "mnuWIDOKOdswiez";
            this.mnuWIDOKOdswiez.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.mnuWIDOKOdswiez.Size = new System.Drawing.Size(244, 22);
            this.mnuWIDOKOdswiez.Text = "Odśwież";
            this.mnuWIDOKOdswiez.Click += new System.EventHandler(this.mnuWIDOKOdswiez_Click);
            // 
            // mnuWIDOKSep4
            // 
            this.mnuWIDOKSep4.Name = "mnuWIDOKSep4";
            this.mnuWIDOKSep4.Size = new System.Drawing.Size(241, 6);
            // 
            // mnuWIDOKWyglad
            // 
            this.mnuWIDOKWyglad.Image = global::Norvedex.Properties.Resources.zapisz_wyglad;
            this.mnuWIDOKWyglad.Name = "mnuWIDOKWyglad";
            this.mnuWIDOKWyglad.Size = new System.Drawing.Size(244, 22);
            this.mnuWIDOKWyglad.Text = "Zapamiętaj wygląd tabeli...";
            this.mnuWIDOKWyglad.Click += new System.EventHandler(this.mnuWIDOKWyglad_Click);
            // 
            // karWIDOK
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 511);
            this.ControlBox = false;
            this.Controls.Add(this.gridWIDOK);
            this.Controls.Add(this.toolFiltr);
            this.Name = "karWIDOK";
            this.ShowInTaskbar = false;
            this.Text = "Widok";
            this.Load += new System.EventHandler(this.karWIDOK_Load);
            this.Shown += new System.EventHandler(this.karWIDOK_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.karWIDOK_FormClosing);
            this.toolFiltr.ResumeLayout(false);
            this.toolFiltr.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridWIDOK)).EndInit();
            this.mnuWIDOK.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

    }
}
}
