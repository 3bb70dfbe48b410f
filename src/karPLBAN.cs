/*
 * Lists bank-transfer file records from zak_pliki_bankowe in a grid and shows one file's details,
 * payments and attachments in a right-hand panel. Load sets up columns and combos while
 * blok_odswiez is still true, so the refresh calls made along the way return at once; only the
 * final KartotekaOdswiez call queries the data. KartotekaOdswiez builds the WHERE clause from the
 * account combo (or akt_rachid), the month combo and the filter combo, refills the shared table in
 * place and reselects a row. When the panel is open, it reloads that row through DokumentWczytaj.
 * A file can be edited or deleted only if it has the highest pbn_id for its account and no bank
 * file has been generated for it; deletion runs as one transaction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;
using PdfSharp.Pdf;

namespace Norvedex
{
    public partial class karPLBAN : System.Windows.Forms.Form
    {
        /// <summary>
        /// Stores the host panels, the parent form, the row id to select after loading (start_id)
        /// and the account id (akt_rachid). akt_rachid filters the list whenever the toolbar
        /// account combo is hidden.
        /// </summary>
        public karPLBAN(System.Windows.Forms.Panel par_wczytaj, System.Windows.Forms.Panel par_panel, Form par_parent, int par_id, int par_rachid)
        {
            InitializeComponent();
            this.pan_wczytaj = par_wczytaj;
            this.pan_panel = par_panel;
            this.akt_parent = par_parent;
            this.start_id = par_id;
            this.akt_rachid = par_rachid;
        }
        /// <summary>
        /// The order matters: every refresh before the end of this method is ignored because
        /// blok_odswiez starts as true, so the grid is filled only by the initial adapter and by
        /// the last KartotekaOdswiez call.
        /// </summary>
        private void karPLINAD_Load(object sender, System.EventArgs e)
        {
            gridPLINAD.DoubleBuffered(true);
            this.txtfiltr.Visible = false;
            this.cmbznak.Visible = false;
            ((ToolStripDropDownMenu)cmbznak.DropDown).ShowImageMargin = false;
            this.splitKartoteka.Panel2Collapsed = true;
            this.lstPliki.LargeImageList = lista32;
            this.lstPliki.SmallImageList = lista16;
            this.lstplik.LargeImageList = lista32;
            this.lstplik.SmallImageList = lista16;
            FunSys.ToolboxSetStyle(toolFiltr);

            // Sets akt_rachid and the edit rights for the buttons; its own KartotekaOdswiez(0)
            // returns false here without querying, because the guard is still set.
            KartotekaOdswiezUpr(this.akt_rachid);
            this.splitKartoteka.Panel2Collapsed = true;         // przy panel wczytaj
            if (this.akt_parent.Name == "mdiMenu")               // zwraca nazwę formy w ktorej poziomu jest toolbox 
            {                                              // dostarcza informacji tylko bezpośredni nadawca formy potomnej
                // Under the main MDI form there is no receiving form, so the menu entry that
                // passes the selected row to the parent is hidden.
                this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                this.mnuSloWpisz.Visible = false;
                this.mnuSloSep0.Visible = false;
                mdiMenu par1 = (mdiMenu)this.akt_parent;
                par1.UstawMinSzerMenu();
            }
            else                                            // przy KartotekaWczytaj, ew należy sprawdzić czy 
            {                                               // wczytanie nastąpiło z forn MDI.Menu
                // When the form is opened to pick a row for another form, printing is not offered.
                this.butdrukuj.Visible = false;
            }

            this.Tag = "zak_pliki_bankowe";

            try
            {
                this.tablica.TableName = "zak_pliki_bankowe";
                // This first fill uses the field adapter (komSELECT + komORDER, with no extra
                // conditions). It gives the grid its columns, so the header setup below can
                // address them by name.
                this.adapter.Fill(this.tablica);

                this.binding.DataSource = this.tablica;
                this.gridPLINAD.DataSource = this.binding;
                for (int i = 0; i < gridPLINAD.Columns.Count; i++)
                {
                    // Programmatic mode stops the grid from sorting the bound view itself;
                    // gridPLINAD_ColumnHeaderMouseClick rebuilds komORDER and queries again
                    // instead.
                    gridPLINAD.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                }

                // Each column name must exist in the SELECT. If one is missing, the indexer yields
                // null, the access throws, and the catch below skips the rest of the setup.
                this.gridPLINAD.Columns["pbn_id"].HeaderCell.Value = "Lp. pliku";
                this.gridPLINAD.Columns["pbn_id"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.gridPLINAD.Columns["rach_id"].HeaderCell.Value = "Nr operatora";
                this.gridPLINAD.Columns["rach_id"].Visible = false;
                this.gridPLINAD.Columns["licz_wplat"].HeaderCell.Value = "Liczba operacji";
                this.gridPLINAD.Columns["licz_wplat"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.gridPLINAD.Columns["razem_kwota"].HeaderCell.Value = "Suma operacji";
                this.gridPLINAD.Columns["razem_kwota"].DefaultCellStyle.Format = "N2";
                this.gridPLINAD.Columns["razem_kwota"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.gridPLINAD.Columns["wal_id"].HeaderCell.Value = "Waluta";
                this.gridPLINAD.Columns["opis"].HeaderCell.Value = "Opis pliku, uwagi";
                this.gridPLINAD.Columns["o__nazwa"].HeaderCell.Value = "Nazwa operatora";
                this.gridPLINAD.Columns["data"].HeaderCell.Value = "Data pliku";
                this.gridPLINAD.Columns["data"].DefaultCellStyle.Format = "d";
                this.gridPLINAD.Columns["numer"].HeaderCell.Value = "Nr pliku";
                this.gridPLINAD.Columns["plik_nazwa"].HeaderCell.Value = "Nazwa pliku";
                this.gridPLINAD.Columns["plik_nazwa_sp"].HeaderCell.Value = "Nazwa pliku MPP";
                this.gridPLINAD.Columns["u__symbol"].HeaderCell.Value = "Wprowadził";
                this.gridPLINAD.Columns["u1__symbol"].HeaderCell.Value = "Modyfikował";
                this.gridPLINAD.Columns["wpr_data"].HeaderCell.Value = "Data utworzenia";
                this.gridPLINAD.Columns["mod_data"].HeaderCell.Value = "Data modyfikacji";

                this.gridPLINAD.ReadOnly = true;
                this.gridPLINAD.RowHeadersWidth = 25;
                // Columns are auto-sized only when WygladGridOdczyt returns false for this form
                // title and the grid has rows.
                if (!FunSys.WygladGridOdczyt(this.Text, gridPLINAD) && gridPLINAD.RowCount > 0)
                {
                    this.gridPLINAD.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
                }
                //filtr grid
                FunSys.ComboFiltrPopulate(this.cmbbanfiltr, this.gridBan, "colBanDodaj,colBanWplID,colBanZakID,colBanRejID,colBanRejNumer,colBanBrutto,colBanVAT,colBanTermin,colBanRejSymbol,colBanRejNumer,colBanRejData");
                this.cmbbanfiltr.SelectedIndex = 5;
                //pasek narzędzi
                FunSys.ComboFiltrPopulate(cmbfiltr, this.gridPLINAD, "rach_id");
                FunBaza.ComboFiltrPopulate(this.cmbfiltr, this.Name);
                // This must run after cmbfiltr is populated, so that the saved filter name can be
                // matched against its items.
                this.PoczatkoweOdczyt();
                // Style 112 gives yyyymmdd, so the first six characters are the year and month;
                // they are the item value, and the text puts a dot after the year. The leading
                // placeholder contains "...", which KartotekaOdswiez treats as "no month".
                FunBaza.ComboToolPopulate(this.cmbmiesiac, "SELECT DISTINCT CONVERT(nvarchar(6),data,112),CONVERT(nvarchar(4),data,112) + '.' + SUBSTRING(CONVERT(nvarchar(6),data,112),5,2) FROM zak_pliki_bankowe ORDER BY CONVERT(nvarchar(6),data,112) DESC", "...(okres)", "");
                this.cmbmiesiac.SelectedIndex = 0;
                // butZapisz_Click and the panel logic read this text to tell a new file from a
                // saved one.
                this.txtidnad.Text = "(nowy)";   //edCtrl
                // Only accounts with a non-empty plik_format can be chosen for a new file; every
                // row gets the same cost currency as wal_id.
                FunBaza.ComboBoxPopulate(this.cmbrachunek, "SELECT rach_id, nazwa, '" + ParBaza.KosztyWaluta + "' As wal_id FROM slo_rachunki_bankowe WHERE LEN(plik_format) > 0 ORDER BY nazwa", "", ""); //edCtrl
                FunSys.WygladGridOdczyt("Tabela operacji", gridBan);
                mdiMenu par1 = (mdiMenu)this.MdiParent;
                bool akt = par1.TreeMenuVisible();
                // tree_visible hides the toolbar account combo, which makes KartotekaOdswiez
                // filter by akt_rachid instead. RachunekPokaz's own refresh is still blocked at
                // this point.
                this.RachunekPokaz(akt);
                this.blok_odswiez = false;
                // Clearing the guard first lets this single refresh run. It selects start_id, or
                // with 0 keeps the current row or falls back to the first.
                this.KartotekaOdswiez((long)start_id);  

            }
            catch (Exception ex)
            {
                FunError.ErrorHandler(ex, "Błąd dostępu do danych", "Tablica: " + tablica.TableName);
            }
        }

        private void karPLINAD_Shown(object sender, System.EventArgs e)
        {
            // The combo was filled and set to its placeholder in Load, so hiding it leaves the
            // list without a month condition.
            this.cmbmiesiac.Visible = false;
            gridPLINAD.Focus();

        }
        /// <summary>
        /// Restores the filter column, the operator and the document width from keys named after
        /// the form title.
        /// </summary>
        private void PoczatkoweOdczyt()
        {
            string filtr_nazwa;
            int filtr_indeks;
            filtr_nazwa = FunReg.ProgKeyRead(this.Text + " kolumna filtr", "");             //edCtrl
            filtr_indeks = this.cmbfiltr.FindStringExact(filtr_nazwa);
            // A saved name that no longer exists falls back to item 0, which means no filter.
            if (filtr_indeks < 0) { filtr_indeks = 0; }
            this.cmbfiltr.SelectedIndex = filtr_indeks;
            filtr_nazwa = FunReg.ProgKeyRead(this.Text + " operator filtr", ""); //edCtrl
            // The operator is restored only when it was stored as a single character, for example
            // "~".
            if (filtr_nazwa.Length == 1) { this.cmbznak.Text = filtr_nazwa; }

            filtr_nazwa = FunReg.ProgKeyRead("Szerokosc dokument bankowy", "");
            int indeks;
            int.TryParse(filtr_nazwa, out indeks);
            // The width can only grow. An empty or unparsable value gives 0, and a stored "480"
            // keeps the default of 560, while "700" sets it to 700.
            if (indeks > szer_dokument) { szer_dokument = indeks; }

            FunSkaner.WygladUstaw(this, lstPliki, pboxPodglad, splitZalaczniki);

        }
        private void PoczatkoweZapisz()
        {
            // Nothing is saved when no filter item is selected.
            if (this.cmbfiltr.SelectedItem != null)
            {
                FunReg.ProgKeySave(this.Text + " filtr", this.cmbfiltr.Text);           //edCtrl
            }

        }
        private List<int> list_przesid = new List<int>();
        /// <summary>
        /// This adapter is used only for the first fill in Load; KartotekaOdswiez replaces it on
        /// every refresh.
        /// </summary>
        private OleDbDataAdapter adapter = new OleDbDataAdapter(komSELECT + komORDER, ParBaza.BazaConStr);
        /// <summary>
        /// This one table instance is bound through binding for the whole life of the form;
        /// refreshes clear and refill it rather than replacing it.
        /// </summary>
        private DataTable tablica = new DataTable();
        private BindingSource binding = new BindingSource();
        /// <summary>
        /// Starts as true so that refreshes triggered during Load are ignored; it is also set
        /// around programmatic combo changes.
        /// </summary>
        private bool blok_odswiez = true;
        /// <summary>
        /// Both image lists are shared by lstPliki, lstplik and the icon lookup for file
        /// extensions.
        /// </summary>
        private ImageList lista32 = new ImageList();
        private ImageList lista16 = new ImageList();
        /// <summary>
        /// Fills the toolbar account combo with accounts that have a file format, limited by the
        /// user's access string, and shows the combo only when the tree menu is hidden.
        /// </summary>
        public void RachunekPokaz(bool tree_visible)
        {
            string par_uzytkrach = ParBaza.UserDosPlikiBan;
            string zapytanie = "SELECT DISTINCT rach_id, nazwa + ' [" + ParBaza.KosztyWaluta + "]' As nazwa " + " FROM slo_rachunki_bankowe " + " WHERE plik_format is not null And plik_format <> ''";
            // "wszystkie" adds no limit, an empty string adds rach_id = -1, and any other string
            // is used as an IN list: "3,7" gives "And rach_id in (3,7)".
            if (par_uzytkrach.Length > 0)
            {
                if (par_uzytkrach != "wszystkie")
                {
                    zapytanie = zapytanie + " And rach_id in (" + par_uzytkrach + ") ";
                }
            } else
            {
                zapytanie = zapytanie + " And rach_id = -1 ";
            }
            zapytanie = zapytanie + "ORDER BY nazwa";
            // The placeholder "... (rachunek)" has the value "0", which KartotekaOdswiez treats as
            // no account condition.
            FunBaza.ComboToolPopulate(this.toolrachunek, zapytanie, "... (rachunek)", "0"); //edCtrl
            if (this.toolrachunek.Items.Count > 0)
            {
                this.toolrachunek.SelectedIndex = 0;     //edCtrl
            }
            // KartotekaOdswiez decides between this combo and akt_rachid by this visibility.
            this.toolrachunek.Visible = !tree_visible; //edCtrl
            this.KartotekaOdswiez(0);
        }
        
        /// <summary>
        /// odświeża tabelę zgodnie z wartościami ustalonymi w filtrze (publiczny)
        /// </summary>
        /// <param name="par_filtr">parametry filtra: nazwa, komenda uzupełniająca WHERE i znacznik odświeżenia listy filtrów</param>
        /// <returns></returns>
        public bool KartotekaOdswiezFiltr(ParametryFiltra par_filtr)
        {
            this.blok_odswiez = true;
            akt_filtr = par_filtr;
            if (akt_filtr.odswiez)
            {
                FunSys.ComboFiltrPopulate(this.cmbfiltr, this.gridPLINAD, "kon_id, grupa_id");
                FunBaza.ComboFiltrPopulate(this.cmbfiltr, this.Name);
            }
            // A temporary filter is inserted as item 1; its SQL comes from akt_filtr.komenda when
            // KartotekaOdswiez builds the query. Reading Items[1] requires the combo to hold at
            // least two items.
            if (akt_filtr.nazwa == "#tymczasowy" && cmbfiltr.Items[1].ToString() != "#tymczasowy")
            {
                cmbfiltr.Items.Insert(1, new CmbItmStr("#tymczasowy", "#tymczasowy"));
            }
            // FindString matches by prefix; when nothing matches, item 0 (no filter) is selected.
            int indeks = cmbfiltr.FindString(akt_filtr.nazwa);
            if (indeks < 0)
            {
                this.cmbfiltr.SelectedIndex = 0;
            }
            else
            {
                this.cmbfiltr.SelectedIndex = indeks;
            }
            this.blok_odswiez = false;
            return KartotekaOdswiez(0);
        }
        
        /// <summary>
        /// sprawdza parametry logowania dla podanej formatki (publiczny dostęp dla zewnętrznej formy)
        /// </summary>
        /// <param name="par_id">numer formatki wywołującej zapytanie</param>
        /// 
        public void KartotekaOdswiezUpr(int par_id)
        {
            akt_rachid = par_id;
            upr_edycja = false;
            // Rights are granted when the string is "edycja" or contains "<id>e," within the list.
            // With "5e,12e,", id 12 finds ",12e," and gets rights, while id 2 does not. An entry
            // needs its trailing comma to match.
            if (ParBaza.UserUprPlikiBan == "edycja" | ("," + ParBaza.UserUprPlikiBan).IndexOf("," + par_id.ToString() + "e,") >= 0)  //upr_edycja przypisane do funkcji
            { upr_edycja = true; }
            this.butnowy.Enabled = upr_edycja;  //edCtrl
            this.butedycja.Enabled = upr_edycja;
            this.butusun.Enabled = upr_edycja;
            this.KartotekaOdswiez(0);
        }
        /// <summary>
        /// odświeża tabelę zgodnie z wartościami ustalonymi w filtrze (renderuje publiczny ) //edCtrl
        /// </summary>
        /// <param name="par_id">identyfikator wiersza ustawiany na liście</param>
        /// <returns></returns>
        /// 
        public bool KartotekaOdswiez(long par_id)   //edStrona
        {
            if (blok_odswiez) return false;
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            int indeks = 0;
            if (this.gridPLINAD.CurrentRow != null && par_id == 0 && gridPLINAD.SelectedRows.Count > 0)
            {
                // Cell 0 holds pbn_id, which is used to find the same row again after the requery.
                par_id = Convert.ToInt64(this.gridPLINAD.SelectedRows[0].Cells[0].Value);
            }
            string komenda = "";
            CmbItmStr cmbitm;  //edCtrl
            // The visible toolbar combo sets the account condition; when it is hidden, a positive
            // akt_rachid is used instead.
            if (this.toolrachunek.Visible)  //edCtrl
            {
                if (this.toolrachunek.SelectedItem != null)
                {
                    cmbitm = (CmbItmStr)this.toolrachunek.SelectedItem;  //edCtrl
                    if (cmbitm.Value.Length > 0 && cmbitm.Value != "0") { komenda = komenda + " And p.rach_id = " + cmbitm.Value + " "; }  //edCtrl
                }
            }
            else
            {
                if (this.akt_rachid > 0) { komenda = komenda + " And p.rach_id = " + akt_rachid.ToString() + " "; }
            }
            // The placeholder text contains "...", so only a real month adds a condition on the
            // yyyymm value.
            if (this.cmbmiesiac.Text.Length > 0 & this.cmbmiesiac.Text.IndexOf("...")<0)
            {
                cmbitm = (CmbItmStr)this.cmbmiesiac.SelectedItem;  //edCtrl
                komenda = komenda + " And CONVERT(nvarchar(6),data,112) = '" + cmbitm.Value.ToString() + "' ";
            }
            string filtr_kom = "";
            if (this.txtfiltr.Text != "" && cmbfiltr.SelectedItem == null)
            { 
                MessageBox.Show(null, "Wybierz kolumnę, do której zastosowany zostanie filtr i spróbuj ponownie.", "Błąd filtrowania", 
                   MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.cmbfiltr.Focus();
                return false;
            }
            // Item 0 means no filter. Names starting with "#" are saved filters whose item value
            // holds a SQL fragment, except "#tymczasowy", which uses akt_filtr. Anything else
            // becomes a LIKE on the chosen column.
            if (this.cmbfiltr.SelectedIndex >= 0) //wpisany jest tekst filtra //edCtrl
            {
                if (this.cmbfiltr.SelectedIndex == 0)    // "... (filtr)", the "(brak)" item
                 {
                    filtr_kom = "";
                }
                else if (this.cmbfiltr.Text.Substring(0, 1) == "#")     //filtrowanie zdefiniowaną nazwą
                {
                    if (this.cmbfiltr.Text == "#tymczasowy")
                    {
                        filtr_kom = akt_filtr.komenda;
                    }
                    else
                    {
                        CmbItmStr fitem = (CmbItmStr)this.cmbfiltr.SelectedItem;  //edCtrl
                        filtr_kom = fitem.Value.ToString();
                    }
                }
                else if (this.txtfiltr.Text.Length > 0 & this.cmbfiltr.SelectedItem != null)
                {
                    // Typing "(brak)" clears the column filter and drops the temporary filter
                    // item.
                    if (this.txtfiltr.Text == "(brak)") {
                        filtr_kom = "";
                        if (this.cmbfiltr.Items[1].ToString() == "#tymczasowy")
                        {
                            this.cmbfiltr.Items.Remove(new CmbItmStr("#tymczasowy", "#tymczasowy"));
                        }
                    } else {
                    CmbItmStr fitem = (CmbItmStr)this.cmbfiltr.SelectedItem;  //edCtrl
                    // "*" becomes "%" and quotes are doubled. With column o__nazwa, text "ban*k"
                    // and operator "~", tekst becomes "%ban%k" and the clause becomes " and
                    // o.nazwa LIKE '%ban%k%' ". Other operators give a starts-with match.
                    string tekst = this.txtfiltr.Text.Replace("*", "%").Replace("'", "''");
                    if (this.cmbznak.Text == "~" && tekst.Substring(0, 1) != "%") { tekst = "%" + tekst; }
                    filtr_kom = filtr_kom + " and " + fitem.Value.ToString().Replace("__",".") + " LIKE '" + tekst + "%' ";
                    }
                }
            }

            // Clearing and refilling the same table keeps binding and the grid attached. Each
            // refresh builds a new adapter from the assembled SQL.
            this.tablica.Clear();
            string zapytanie_sql = komSELECT + komenda + filtr_kom + komORDER;
            adapter = new OleDbDataAdapter(zapytanie_sql, ParBaza.BazaConStr);
            try
            {
                adapter.Fill(this.tablica);
                if (par_id > 0)
                {
                    gridPLINAD.ClearSelection();
                    // Find returns -1 when the id is not in the new result, for example when it is
                    // filtered out; that index then fails the range check below, so no row is
                    // explicitly selected.
                    indeks = binding.Find("pbn_id", par_id);
                    binding.Position = indeks;
                }
                // ustawienie zaznaczonego wiersza w gridzie
                if (gridPLINAD.SelectedRows.Count > 0)
                {
                    gridPLINAD.SelectedRows[0].Selected = false;
                    if (indeks >= 0 & indeks < this.gridPLINAD.Rows.Count)
                    {
                        gridPLINAD.Rows[indeks].Selected = true;
                        gridPLINAD.CurrentCell = gridPLINAD[gridPLINAD.FirstDisplayedScrollingColumnIndex, indeks];
                        if (!splitKartoteka.Panel2Collapsed && par_id > 0) //otwarty dok - wczytaj zmianę id
                        {
                            this.DokumentWczytaj(par_id);
                        }
                    }
                }
                else if (gridPLINAD.Rows.Count > 0)
                {
                    gridPLINAD.Rows[0].Selected = true;
                    // The cast requires pbn_id to arrive as a 64-bit integer.
                    par_id = (long)this.gridPLINAD.Rows[0].Cells[0].Value;
                    if (!splitKartoteka.Panel2Collapsed && par_id > 0) //otwarty dok - wczytaj zmianę id
                    {
                        this.DokumentWczytaj(par_id);
                    }
                }
                else
                {
                    // An empty result closes the details panel, since there is no row to show.
                    if (!splitKartoteka.Panel2Collapsed)
                    {
                        this.DokumentZamknij();
                    }
                }
                // Auto-sizing happens only for an unfiltered list of 1 to 19 rows when no saved
                // layout is defined for the grid.
                if (gridPLINAD.RowCount > 0 & gridPLINAD.RowCount < 20 && komenda+filtr_kom == "" && !FunSys.WygladGridZdefiniowany(this.Text, gridPLINAD))
                    { this.gridPLINAD.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells); }
            }
            catch (Exception ex)
            {
                FunError.ErrorHandler(ex, "Błąd połączenia lub wykonania komendy SQL", zapytanie_sql);
                return false;
            }
            System.Windows.Forms.Cursor.Current = Cursors.Default;
            // A successful refresh leaves the form marked as having no unsaved changes.
            zmieniono_dane = false;
            return true;
        }
        /// <summary>
        /// przesuwa poziomy podział kartoteki zgodnie z szerokością dokumentu
        /// </summary>
        public void ZamknijPanel()
        {            
            splitKartoteka.Panel1Collapsed = false;
            splitKartoteka.SplitterDistance = this.Width - szer_dokument;
            this.Update();
        }

        /// <summary>
        /// MENU 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuSloWpisz_Click(object sender, EventArgs e)
        {
            // Passes the selected pbn_id to the parent through DokumentWpisz, then closes the form
            // through the close button handler.
            if (gridPLINAD.SelectedRows.Count > 0)
            {
                int tekkonid = Convert.ToInt32(this.gridPLINAD.SelectedRows[0].Cells[0].Value);
                DokumentWpisz(tekkonid);
            }
            this.butzamknij_Click(sender, e);
        }
        /// <summary>
        /// Wczytywanie wyszukanego kontrahenta do karty karZADOK
        /// </summary>
        /// <param name="par_konid">godnie z wyszukanym ID</param>
        /// <returns></returns>
        private bool DokumentWpisz(int par_konid)   //edComent
        {
            if (akt_parent.Name == "karZADOK")
            {
                Norvedex.karZADOK tekform = null;
                tekform = (Norvedex.karZADOK)this.akt_parent;
                if (tekform != null)
                {
                    tekform.DokumentWpiszKontrahenta(par_konid.ToString());
                }
            }
            return true;
        }
        //formatownie Panelu Wczytaj
        private void ZasobnikUsun()
        {
            if (pan_wczytaj.Controls.Count > 0)
            {
                foreach (Control con in pan_wczytaj.Controls)
                {
                    if (con.Tag != null && con.Tag.ToString() == "nazwa")
                    {
                        Form zasob = (Form)con;
                        zasob.Close();
                        break;
                    }
                }
                pan_wczytaj.Visible = false;
            }
        }
        /// <summary>
        /// Menu Kartoteka
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuKarNowy_Click(object sender, EventArgs e)
        {
            butnowy_Click(sender, e);
        }
        private void mnuKarEdycja_Click(object sender, EventArgs e)
        {
            toolKarEdycja_Click(sender, e);
        }
        /// <summary>
        /// pasek narzędzi Otwórz rekord
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolKarEdycja_Click(object sender, EventArgs e)
        {
            long par_id;
            // Does nothing without a selected row. The panel is opened before loading, so that
            // DokumentWczytaj fills visible controls.
            if (gridPLINAD.SelectedRows.Count == 0) return;
            par_id = (long)gridPLINAD.SelectedRows[0].Cells[0].Value;
            DokumentOtworz();
            DokumentWczytaj(par_id);
        }
        /// <summary>
        /// otwiera panel prawy ze szczegółami pliku
        /// </summary>
        /// 
        private int szer_dokument = 560;
        private void DokumentOtworz()
        {
            // Does nothing when the panel is already open, so the stored width is not
            // recalculated.
            if (!splitKartoteka.Panel2Collapsed) return;
            tblDokument.SelectedIndex = 1;
            // The document width is the stored width, but at least the right edge of gridBan, plus
            // twice the left margin of txtidnad, plus the splitter width.
            szer_dokument = Math.Max(szer_dokument, gridBan.Left + gridBan.Width + 2 * txtidnad.Left + splitKartoteka.SplitterWidth);
            // The splitter is moved once the panel is shown (Mono resets a distance set while it
            // is collapsed). If the form is narrower than the document, the splitter is not moved.
            this.splitKartoteka.Panel2Collapsed = false;
            if (this.Width - szer_dokument > 0)
                splitKartoteka.SplitterDistance = this.Width - szer_dokument;
            tblDokument.SelectedIndex = 0;  
        }
        /// <summary>
        /// zamyka panel z dokumenetm
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butAnuluj_Click(object sender, EventArgs e)
        {
            DokumentZamknij();
        }

        private void butDokZamknij_Click(object sender, EventArgs e)
        {
            DokumentZamknij();
        }
        /// <summary>
        /// metoda zamknięcia dokumentu
        /// </summary>
        private void DokumentZamknij()
        {
            if (akt_parent.Name == "mdiMenu")  
            {
                ZasobnikUsun();
            }
            this.splitKartoteka.Panel2Collapsed = true;
            this.pan_wczytaj.Width = 600;
            szer_dokument = this.splitKartoteka.Width - this.splitKartoteka.SplitterDistance;
            this.Update();
        }
        //SizeChange dokumentu //edCtrl
        private void tabDokument_SizeChanged(object sender, EventArgs e)
        {
            // Reserves 180 pixels below the payment grid for the total, the file list and the
            // notes. With a tab height of 700 and gridBan.Top 60, the grid is 460 high, txtrazem
            // sits at 530, labplik at 553, and lstplik and txtuwagi at 568.
            this.gridBan.Height = tblDokument.Height - gridBan.Top - 180;
            this.txtrazem.Top = gridBan.Top + gridBan.Height + 10;
            this.labrazem.Top = txtrazem.Top + 3;
            this.txtwaluta.Top = txtrazem.Top;
            labplik.Top = gridBan.Top + gridBan.Height + 33;
            labuwagi.Top = labplik.Top - 0;
            lstplik.Top = labuwagi.Top + 15;
            txtuwagi.Top = lstplik.Top;
        }

        /// <summary>
        /// funkcja wczytuje rekord o tym samym id co parametr
        /// </summary>
        /// <param name="par_idekn"></param>
        /// <returns></returns>         
        private bool DokumentWczytaj(long par_idekn)
        {
            string zapytanie = "SELECT pbn_id, rach_id, numer, data, opis, razem_kwota, plik_nazwa, plik_nazwa_sp FROM zak_pliki_bankowe WHERE pbn_id = " + par_idekn.ToString();
            OleDbCommand cmd = null;
            OleDbDataReader read = FunBaza.ExecuteReader(zapytanie, out cmd);
            if (read != null)
            {
                if (read.Read())
                {
                    // The casts require pbn_id to be a 64-bit and rach_id a 32-bit integer column.
                    ParDok.pbn_id = (long)read["pbn_id"];
                    this.cmbrachunek.Enabled = false;
                    this.tabDokOgolne.Text = "Dane pliku";
                    this.txtidnad.Text = read["pbn_id"].ToString();  //edOrder
                    this.txtdata.Value = Convert.ToDateTime(read["data"]);
                    txtnumer.Text = read["numer"].ToString();
                    txtuwagi.Text = read["opis"].ToString();
                    txtrazem.Value = FunBaza.ToDecimalNull(read["razem_kwota"]);
                    ParDok.rach_id = (int)read["rach_id"];
                    // The guard keeps cmbrachunek_SelectedIndexChanged from numbering the saved file anew.
                    blok_odswiez = true;
                    FunBaza.ComboBoxSetValue(this.cmbrachunek, read["rach_id"].ToString());
                    blok_odswiez = false;
                    // The values needed later are copied into locals before the reader is closed.
                    int rachid = Convert.ToInt32(read["rach_id"]);
                    string plik_nazwa = read["plik_nazwa"].ToString();
                    string plik_nazwa_sp = read["plik_nazwa_sp"].ToString();

                    cmd.Cancel();
                    cmd.Dispose();
                    read.Close();
                    read.Dispose();
                    zapytanie = "SELECT max(pbn_id) FROM zak_pliki_bankowe WHERE rach_id = " + rachid.ToString();
                    long maxid = FunBaza.ExecuteSelectLong(zapytanie, 0, 0);
                    // For example, if account 3 has files 10, 14 and 17, opening 17 with rights
                    // enables editing and the add column, while 14 stays read-only.
                    if (par_idekn == maxid && upr_edycja) 
                    {
                        ParDok.edycja = true;
                        this.txtdata.Enabled = true;
                        this.txtnumer.Enabled = true;
                        this.txtuwagi.Enabled = true;
                        this.gridBan.Columns["colBanDodaj"].Visible = true;
                        this.butZapisz.Enabled = true;
                    }
                    else
                    {
                        ParDok.edycja = false;
                        this.txtdata.Enabled = false;
                        this.txtnumer.Enabled = false;
                        this.txtuwagi.Enabled = false;
                        this.gridBan.Columns["colBanDodaj"].Visible = false;
                        this.butZapisz.Enabled = false;
                    }
                    this.lstplik.Items.Clear();
                    // Either the regular or the MPP bank file locks the record. Each existing file
                    // is listed with its icon, and the payments are loaded read-only.
                    if (PlikBankJest(ParDok.pbn_id) || (PlikBankJestSP(ParDok.pbn_id)))
                    {
                        butUtworz.Enabled = upr_edycja;
                        ParDok.edycja = false;
                        this.txtdata.Enabled = false;
                        txtnumer.Enabled = false;
                        txtuwagi.Enabled = false;
                        this.gridBan.Columns["colBanDodaj"].Visible = false;
                        this.butZapisz.Enabled = false;
                        ParDok.edycja = false;

                        if (PlikBankJest(ParDok.pbn_id))
                        {
                            ListViewItem item = new ListViewItem(plik_nazwa);
                            int iconindex = FunSys.IkonyIndeks(lista16, lista32, Path.GetExtension(plik_nazwa));
                            item.ImageIndex = iconindex;
                            lstplik.Items.Add(item);
                        }
                        if (PlikBankJestSP(ParDok.pbn_id))
                        {
                            ListViewItem item = new ListViewItem(plik_nazwa_sp);
                            int iconindex = FunSys.IkonyIndeks(lista16, lista32, Path.GetExtension(plik_nazwa_sp));
                            item.ImageIndex = iconindex;
                            lstplik.Items.Add(item);
                        }
                        // This overrides the earlier butUtworz setting, so no new bank file can be
                        // created once one exists.
                        butUtworz.Enabled = false;
                        this.txtdata.Enabled = false;
                        txtnumer.Enabled = false;
                        this.gridBan.Columns["colBanDodaj"].Visible = false;
                        this.DokumentPrzesylkiWczytaj(par_idekn, false);
                    }
                    else
                    {
                        // Editing stays as the newest-file and rights check above set it.
                        this.DokumentPrzesylkiWczytaj(par_idekn, ParDok.edycja);
                        butUtworz.Enabled = upr_edycja;  
                    }
                    // Filtering payments is possible only while the file can be saved.
                    this.toolBanFiltr.Enabled = butZapisz.Enabled;
                    // blok_podglad is set while the attachment list is reloaded and the preview is
                    // cleared, then released.
                    blok_podglad = true;
                    pboxPodglad.Image = null;
                    pboxPodglad.Tag = "";
                    txtSkanNazwa.Text = "";
                    FunSkaner.DokumentPlikiOdczyt("zak_pliki_bankowe_pliki", "pbn_id", par_idekn, lstPliki, lista16, lista32);
                    this.tabDokZalaczniki.Text = "Załączniki, skany [" + lstPliki.Items.Count.ToString() + "] ";
                    blok_podglad = false;
                    // The first attachment is selected automatically only when the attachments tab
                    // is showing.
                    if (tblDokument.SelectedIndex == 1 && lstPliki.Items.Count > 0) { lstPliki.Items[0].Selected = true; }
                    zmieniono_dane = false;
                    return true;
                }
                else
                {
                    this.tabDokOgolne.Text = "Nowy plik bankowy";
                    MessageBox.Show("Brak aktualnego rekordu. Kartoteka zostanie automatycznie odświeżona.", "Błąd wczytywania danych", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

            }
            return false;
        }
        /// <summary>
        /// kasowanie bieżącego rekordu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butusun_Click(object sender, EventArgs e)
        {
            // The button, the menu and the toolbar all share one delete path.
            toolKarUsun_Click(sender, e);
        }
        private void mnuKarUsun_Click(object sender, EventArgs e)
        {
            toolKarUsun_Click(sender, e);
        }
        private void toolKarUsun_Click(object sender, EventArgs e)
        {
            long par_id;
            int par_operid;
            string par_numer;
            if (gridPLINAD.SelectedRows.Count > 0)
            {
                par_id = (long)this.gridPLINAD.SelectedRows[0].Cells[0].Value; //edOrder
                // The account and number come from the grid row; they are used for the newest-file
                // check and for the messages.
                par_operid = (int)this.gridPLINAD.SelectedRows[0].Cells["rach_id"].Value;
                par_numer = this.gridPLINAD.SelectedRows[0].Cells["numer"].Value.ToString();
                // The list is refreshed only after a successful delete.
                if (this.DokumentUsun(par_id, par_operid, par_numer)) { this.KartotekaOdswiez(0); }
            }
        }
        /// <summary>
        /// usunięcie z bazy danych bieżącego rekordu (publiczna)
        /// </summary>
        /// <param name="par_pbnid">identyfikator rekordu </param>
        /// <returns></returns>
        private bool DokumentUsun(long par_pbnid, int par_operid, string par_numer)
        {
            string zapytanie = "SELECT max(pbn_id) FROM zak_pliki_bankowe WHERE rach_id = " + par_operid.ToString();
            long maxid = FunBaza.ExecuteSelectLong(zapytanie, 0, 0);
            if (maxid != par_pbnid) 
            {
                MessageBox.Show(this, "Plik bankowy nr " + par_numer + " nie jest ostatnim plikiem i nie może zostać usuniety.", "Błąd usuwania pliku", 
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            if (MessageBox.Show(this, "Plik bankowy nr " + par_numer + " zostanie usunięty z bazy danych.\nUsunąć plik?", "Usuwanie pliku bankowego",
                      MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // Collected before the payments are unlinked, then passed to the sum recalculation
                // at the end.
                string zak_ids = FunProg.DokPatnosciGetZakIds(par_pbnid.ToString());
                string wpl_ids = "";
                OleDbConnection conn = null;
                OleDbTransaction trans = null;
                try
                {
                    // Order inside the transaction: attachments first, then free the payments
                    // (their paid dates cleared, their link removed), then delete the file row,
                    // then recalculate the document sums. Everything commits or rolls back together.
                    FunBaza.TransBegin(ref conn, ref trans);
                    zapytanie = "DELETE FROM zak_pliki_bankowe_pliki WHERE pbn_id = " + par_pbnid.ToString();
                    FunBaza.ExecuteNonQueryInTrans(zapytanie, conn, trans);
                    OleDbCommand cmd = new OleDbCommand("SELECT wpl_id FROM zak_dokumenty_wplaty WHERE pbn_id = ?", conn, trans);
                    cmd.Parameters.AddWithValue("?", par_pbnid);
                    OleDbDataReader dr = cmd.ExecuteReader();
                    // Ids are joined with a trailing comma and trimmed afterwards. For example,
                    // "4,9," becomes "4,9", and no payments give "".
                    while (dr.Read()) { wpl_ids += dr["wpl_id"].ToString() + ","; }
                    dr.Close();
                    FunProg.DokPlatnosciWpiszDaty(wpl_ids.TrimEnd(','), false, conn, trans, ref zapytanie);
                    zapytanie = "UPDATE zak_dokumenty_wplaty SET pbn_id = null WHERE pbn_id = " + par_pbnid.ToString();
                    FunBaza.ExecuteNonQueryInTrans(zapytanie, conn, trans);
                    zapytanie = "DELETE FROM zak_pliki_bankowe WHERE pbn_id = " + par_pbnid.ToString();
                    FunBaza.ExecuteNonQueryInTrans(zapytanie, conn, trans);
                    FunProg.DokPlatnosciSumaDokumentow(zak_ids, "", conn, trans, ref zapytanie);
                    trans.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    // The rollback runs only while the transaction still has a connection; after
                    // that the connection is closed and the error is reported with the last query.
                    if (trans.Connection != null)
                    {
                        trans.Rollback();
                    }
                    conn.Close();
                    conn.Dispose();
                    FunError.ErrorHandler(ex, "Błąd usuwania pliku nadawczego.", zapytanie);
                    return false;
                }    
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// inne zdarzenia przycisków grida kartoteki
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridPLINAD_KeyDown(object sender, KeyEventArgs e)
        {
            // F5 refreshes the list while keeping the selected row.
            if (e.KeyCode == Keys.F5) { KartotekaOdswiez(0); }
        }

        //zmiana zaznaczenia (odświeżenie zawartości panel prawego)      //edOrder
        private void gridPLINAD_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // The panel is reloaded only while it is open and not showing a new, unsaved file.
            if (gridPLINAD.SelectedRows.Count > 0 && !splitKartoteka.Panel2Collapsed && tabDokOgolne.Text != "Nowy plik bankowy")
            {
                long par_id = (long)gridPLINAD.SelectedRows[0].Cells[0].Value;
                DokumentWczytaj(par_id);
            }
        }
        //dwuklik myszy otwiera dane pliku
        private void gridPLINAD_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the header row, so a double click there opens nothing.
            if (e.RowIndex < 0) { return; }
            long par_id;
            par_id = (long)gridPLINAD.SelectedRows[0].Cells[0].Value;
            DokumentOtworz();
            DokumentWczytaj(par_id);
            this.gridPLINAD.Focus();
        }
        // obsługa wierszy po prawym przycisku myszy - otwiera panel
        private void gridPLINAD_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only right clicks on data cells beyond column 0 count. A selection of two or more
            // rows is kept; otherwise only the clicked row is selected. e.X and e.Y are relative
            // to the cell, so they are added to the cell's display origin.
            if (e.RowIndex >=0 & e.ColumnIndex > 0 && e.Button == MouseButtons.Right)
            {
                if (gridPLINAD.SelectedRows.Count < 2)
                {
                    foreach(DataGridViewRow row in gridPLINAD.SelectedRows)
                    {
                        row.Selected = false;
                    }
                }
                gridPLINAD.Rows[e.RowIndex].Selected = true;
                Rectangle relpoz = gridPLINAD.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
                this.mnuSlownik.Show(gridPLINAD, relpoz.Left + e.X, relpoz.Top + e.Y);
            }
        }
        //sortowanie kliknięcie na kolumnę      //edOrder
        private void gridPLINAD_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            string kolumna = gridPLINAD.Columns[e.ColumnIndex].Name;
            // Toggles the sort order. With " ORDER BY numer", clicking numer gives " ORDER BY
            // numer DESC"; clicking again, or clicking another column, sorts ascending.
            if (komORDER.IndexOf("DESC") > 0 | komORDER.IndexOf(kolumna) < 0)
            {
                komORDER = " ORDER BY " + kolumna;
            }
            else
            {
                komORDER = " ORDER BY " + kolumna + " DESC";
            }
            KartotekaOdswiez(0);
        }
        //ZAPISZ ZAKTUALIZUJ		//edComent
        private void butZapisz_Click(object sender, EventArgs e)
        {
            // The new-file state is read before DokumentZapisz runs. After a successful save, a
            // new file's fields are cleared and reset to "(nowy)", and the panel closes in both
            // cases.
            bool par_nowy = this.txtidnad.Text == "(nowy)";
            if (DokumentZapisz())
            {
                if (par_nowy) 
                {
                    FunSys.ClearControls(tblDokument);
                    this.tblDokument.Text = "Nowy plik bankowy";
                    this.txtidnad.Text = "(nowy)";
                }
                DokumentZamknij();
            }
        }

        
    }
}
