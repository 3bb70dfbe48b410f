/*
 * Shows purchase documents in a filterable grid, with a collapsible side panel for the selected
 * document. Load fills the grid once from the base query, labels and formats its columns, fills
 * the lookup combos and restores saved filter settings, then lifts the blok_odswiez guard. After
 * that, every reload goes through KartotekaOdswiez. It rebuilds the SELECT from the register and
 * user conditions, the payment filter, the period condition held in akt_warokres and the chosen
 * column filter, refills the shared table, restores the selection and publishes the selected
 * record into ParKar. KartotekaUstawOkres, KartotekaOdswiezFiltr and KartotekaOdswiezStr set a
 * period, a filter or a target id and then call it.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;

namespace Norvedex
{
    public partial class karZADOK : Form
    {
        /// <summary>
        /// Starts with the base query only; KartotekaOdswiez replaces it on each reload, and the
        /// summing code reads the SQL of the current adapter, so sums follow the last query run.
        /// </summary>
        OleDbDataAdapter adapter = new OleDbDataAdapter(komSELECT + komORDER, ParBaza.BazaConStr);
        /// <summary>
        /// Used by Load and by every reload; reloads clear it and refill it in place, so binding
        /// and gridKar stay attached to the same table.
        /// </summary>
        DataTable tablica = new DataTable();
        /// <summary>
        /// Sits between tablica and gridKar; its Find on zak_id is how a reload returns to a given
        /// record.
        /// </summary>
        BindingSource binding = new BindingSource();
        String akt_okresnazwa = "";
        /// <summary>
        /// SQL fragment limiting d.dok_data to the current period, appended to every reload; an
        /// empty value means no date limit and also makes KartotekaUstawOkres query the period
        /// again on its next call.
        /// </summary>
        String akt_warokres = "";
        String kop_waluta = "";
        String kop_nazwa = "";
        /// <summary>
        /// Starts true so that refreshes fired during Load return at once; Load clears it at the
        /// end, and KartotekaOdswiezFiltr sets it again while it rebuilds the filter combo.
        /// </summary>
        bool blok_odswiez = true;
        /// <summary>
        /// Grid handed to the FunProg summing helpers together with gridKar and polaSUMA.
        /// </summary>
        DataGridView gridSuma = new DataGridView();
        /// <summary>
        /// Assigned to lstPliki in Load as its large icon list; lista16 becomes the small one.
        /// </summary>
        ImageList lista32 = new ImageList();
        ImageList lista16 = new ImageList();

        /// <summary>
        /// Default width; PoczatkoweOdczyt only ever raises it, from a saved value larger than
        /// this.
        /// </summary>
        int szer_dokument = 565;
        String akt_karsym = "zak";

        /// <summary>
        /// Stores the host panels, the parent form, the starting record id and the period id and
        /// name; all data loading waits for the Load event.
        /// </summary>
        public karZADOK(Panel par_wczytaj, Panel par_panel, Form par_parent, int par_id, int par_okresid, string par_okresnazwa)
        {
            InitializeComponent();

            pan_wczytaj = par_wczytaj;
            pan_panel = par_panel;
            akt_parent = par_parent;
            start_id = par_id;
            akt_okresid = par_okresid;
            akt_okresnazwa = par_okresnazwa;
        }

        private void karZADOK_Load(object sender, EventArgs e)
        {
            ToolTip separate = new ToolTip();
            separate.SetToolTip(this.cbsplit_payment, "Metoda podzielonej płatności (split payment)");

            // The filter text box stays hidden until Shown makes it and cmbfiltr visible.
            txtfiltr.Visible = false;

            gridKar.DoubleBuffered(true);
            FunSys.ToolboxSetStyle(toolFiltr);
            ((ToolStripDropDownMenu)cmbznak.DropDown).ShowImageMargin = false;
            // Panel2 holds the document panel; KartotekaOdswiez only loads, closes or starts a
            // document while it is expanded.
            splitKar.Panel2Collapsed = true;

            lstPliki.LargeImageList = lista32;
            lstPliki.SmallImageList = lista16;

            this.WindowState = FormWindowState.Maximized;
            // The payment controls, and the payment columns set below, appear only when
            // ParProg.ProgramRodzaj is "Premium".
            panPlatnosc.Visible = (ParProg.ProgramRodzaj == "Premium");
            // The tag names the table and also appears in the error message from the catch below.
            this.Tag = "zak_dokumenty";

            try
            {
                tablica.TableName = this.Tag.ToString();
                // This first fill runs the base query with no register, period or filter
                // conditions.
                adapter.Fill(tablica);
                binding.DataSource = tablica;
                gridKar.DataSource = binding;
                // Programmatic sort mode stops a header click from sorting the grid by itself.
                for (int i = 0; i < gridKar.Columns.Count; i++)
                { gridKar.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic; }

                gridKar.Columns["zak_id"].HeaderCell.Value = "Rekord id";
                gridKar.Columns["zak_id"].Width = gridKar.Columns["zak_id"].MinimumWidth;
                gridKar.Columns["zak_id"].Visible = false;

                gridKar.Columns["rej_order"].HeaderCell.Value = "Rejestr order";
                gridKar.Columns["rej_order"].Width = gridKar.Columns["rej_order"].MinimumWidth;
                gridKar.Columns["rej_order"].Visible = false;

                gridKar.Columns["rej_id"].HeaderCell.Value = "Rejestr id";
                gridKar.Columns["rej_id"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridKar.Columns["rej_id"].Visible = false;

                gridKar.Columns["dok_id"].HeaderCell.Value = "Dokument id";
                gridKar.Columns["dok_id"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridKar.Columns["dok_id"].Visible = false;

                gridKar.Columns["r__symbol"].HeaderCell.Value = "Rejestr";
                gridKar.Columns["rej_data"].HeaderText = "Data rejestracji";
                gridKar.Columns["rej_numer"].HeaderText = "Lp. rejestru";
                gridKar.Columns["u0__symbol"].HeaderText = "Wprowadził";
                gridKar.Columns["do__symbol"].HeaderText = "Dostawca";
                gridKar.Columns["u2__symbol"].HeaderText = "Odbiorca";

                gridKar.Columns["sd__symbol"].HeaderText = "Symbol dokumentu";
                gridKar.Columns["sd__nazwa"].HeaderText = "Nazwa dokumentu";
                gridKar.Columns["dok_numer"].HeaderCell.Value = "Nr dokumentu";
                gridKar.Columns["dok_data"].HeaderCell.Value = "Data wystawienia";
                gridKar.Columns["dok_dotyczy"].HeaderCell.Value = "Dotyczy";

                gridKar.Columns["dok_koszty"].HeaderCell.Value = "Koszty";
                gridKar.Columns["dok_koszty"].DefaultCellStyle.Format = "N2";
                gridKar.Columns["dok_koszty"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridKar.Columns["dok_netto"].HeaderCell.Value = "Netto";
                gridKar.Columns["dok_netto"].DefaultCellStyle.Format = "N2";
                gridKar.Columns["dok_netto"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridKar.Columns["dok_vat"].HeaderCell.Value = "VAT";
                gridKar.Columns["dok_vat"].DefaultCellStyle.Format = "N2";
                gridKar.Columns["dok_vat"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridKar.Columns["dok_brutto"].HeaderCell.Value = "Brutto";
                gridKar.Columns["dok_brutto"].DefaultCellStyle.Format = "N2";
                gridKar.Columns["dok_brutto"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                gridKar.Columns["dok_zlecono"].HeaderCell.Value = "Zlecono";
                gridKar.Columns["dok_zlecono"].DefaultCellStyle.Format = "N2";
                gridKar.Columns["dok_zlecono"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridKar.Columns["dok_zlecono"].Visible = (ParProg.ProgramRodzaj == "Premium");
                gridKar.Columns["dok_zaplacono"].HeaderCell.Value = "Zapłacono";
                gridKar.Columns["dok_zaplacono"].DefaultCellStyle.Format = "N2";
                gridKar.Columns["dok_zaplacono"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridKar.Columns["dok_zaplacono"].Visible = (ParProg.ProgramRodzaj == "Premium");
                gridKar.Columns["dok_dozaplaty"].HeaderCell.Value = "Do zaplaty";
                gridKar.Columns["dok_dozaplaty"].DefaultCellStyle.Format = "N2";
                gridKar.Columns["dok_dozaplaty"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridKar.Columns["dok_dozaplaty"].Visible = (ParProg.ProgramRodzaj == "Premium");
                gridKar.Columns["plat_termin"].HeaderCell.Value = "Termin płatności";
                gridKar.Columns["plat_termin"].DefaultCellStyle.Format = "d";
                gridKar.Columns["plat_termin"].Visible = (ParProg.ProgramRodzaj == "Premium");
                gridKar.Columns["plat_poter"].HeaderCell.Value = "Po terminie";
                gridKar.Columns["plat_poter"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridKar.Columns["plat_poter"].Visible = (ParProg.ProgramRodzaj == "Premium");
                gridKar.Columns["dok_datazap"].HeaderCell.Value = "Data zapłaty";
                gridKar.Columns["dok_datazap"].DefaultCellStyle.Format = "d";
                gridKar.Columns["dok_datazap"].Visible = (ParProg.ProgramRodzaj == "Premium");

                gridKar.Columns["wartosc"].HeaderCell.Value = ParBaza.KosztyNetto ? "Koszt" : "Koszt";
                gridKar.Columns["wartosc"].DefaultCellStyle.Format = "N2";
                gridKar.Columns["wartosc"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridKar.Columns["ilosc"].HeaderCell.Value = "Ilość";
                gridKar.Columns["ilosc"].DefaultCellStyle.Format = "N";
                gridKar.Columns["ilosc"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridKar.Columns["cena"].HeaderCell.Value = ParBaza.KosztyNetto ? "Cena netto" : "cena netto";
                gridKar.Columns["cena"].DefaultCellStyle.Format = "N2";
                gridKar.Columns["cena"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                gridKar.Columns["wal_id"].HeaderCell.Value = "Waluta";

                gridKar.Columns["dok_uwagi"].HeaderCell.Value = "Uwagi";

                gridKar.Columns["kon_id"].HeaderCell.Value = "Nr kontrahenta";
                gridKar.Columns["kon_id"].Visible = false;
                gridKar.Columns["kon_nip"].HeaderCell.Value = "NIP kontrahenta";
                gridKar.Columns["kon_nazwa"].HeaderCell.Value = "Nazwa kontrahenta";
                gridKar.Columns["kon_kodpocz"].HeaderCell.Value = "Kod pocztowy";
                gridKar.Columns["kon_miejscowosc"].HeaderCell.Value = "Miejscowość";
                gridKar.Columns["kon_ulica"].HeaderCell.Value = "Ulica, osiedle, wieś";

                gridKar.Columns["wpr_user_id"].HeaderCell.Value = "wpr_user_id";
                gridKar.Columns["wpr_user_id"].Width = gridKar.Columns["wpr_user_id"].MinimumWidth;
                gridKar.Columns["wpr_user_id"].Visible = false;
                gridKar.Columns["wpr_data"].HeaderCell.Value = "Data wprowadzania";
                gridKar.Columns["prac_data"].HeaderCell.Value = "Data przyjęcia";
                gridKar.Columns["prac_user_id"].HeaderCell.Value = "prac_user_id";
                gridKar.Columns["prac_user_id"].Width = gridKar.Columns["prac_user_id"].MinimumWidth;
                gridKar.Columns["prac_user_id"].Visible = false;

                gridKar.ReadOnly = true;
                gridKar.Columns[0].Width = 40;
                gridKar.RowHeadersWidth = 25;

                // A saved layout is applied when one exists; when WygladGridOdczyt returns false,
                // the columns are sized to the loaded rows, which is skipped on an empty grid.
                if (!FunSys.WygladGridOdczyt("Kartoteka dokumentów", gridKar))
                { if (gridKar.RowCount > 0) { gridKar.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCellsExceptHeader); } }

                cmbplatnosc.Visible = (ParProg.ProgramRodzaj == "Premium");
                if (cmbplatnosc.Visible)
                {
                    // The empty code at index 0 means no payment filter; KartotekaOdswiez reads
                    // the selection only when the index is above 0, and then matches the other
                    // codes one by one.
                    cmbplatnosc.Items.Add(new CmbItmStr("", "...(płatność)"));
                    cmbplatnosc.Items.Add(new CmbItmStr("ZL", "zlecone"));
                    cmbplatnosc.Items.Add(new CmbItmStr("NL", "niezlecone"));
                    cmbplatnosc.Items.Add(new CmbItmStr("NZ", "niezapłacone"));
                    cmbplatnosc.Items.Add(new CmbItmStr("PT", "po terminie"));
                    cmbplatnosc.Items.Add(new CmbItmStr("ZA", "zapłacone"));
                    cmbplatnosc.SelectedIndex = 0;
                    FunBaza.ComboBoxWidth(cmbplatnosc);
                }

                // The listed id columns are left out of the column choices; the second call adds
                // the saved filters stored for this form under its Name.
                FunSys.ComboFiltrPopulate(cmbfiltr, gridKar, "zak_id,rej_id,rej_order,dok_id,wpr_user_id,do_user_id,mod_user_id,prac_user_id,plat_id,wal_id");
                FunBaza.ComboFiltrPopulate(cmbfiltr, this.Name);
                // Restores the saved column, operator and panel width; it runs again after the
                // lookup combos are filled.
                PoczatkoweOdczyt();

                String adodsql = "SELECT plat_id, nazwa, dni FROM slo_formy_platnosci ORDER BY nazwa";
                FunBaza.ComboBoxPopulate(cmbforma, adodsql, "(brak)", "0");
                adodsql = "SELECT dos_id, nazwa FROM slo_dostawcy_dokumentow ORDER BY nazwa";
                FunBaza.ComboBoxPopulate(cmbdostawca, adodsql, "(brak)", "0");

                // Lists users as "group / user"; users without a group get ord 1 and sort after
                // all grouped users, with an empty group name in front of the slash.
                String sql_par = "SELECT o.user_id as id, COALESCE( g.nazwa,'') + ' / ' + o.nazwa as nazwa, CASE WHEN g.grupa_id is null THEN 1 ELSE 0 END As ord " +
                " FROM db_users o LEFT JOIN db_users_grupy as g ON o.grupa_id = g.grupa_id ORDER BY ord, g.nazwa, o.nazwa";
                FunBaza.ComboBoxPopulate(cmbpracownik, sql_par, "(brak)", "0");

                PoczatkoweOdczyt();
                tblDokument.Tag = "nowy";
                
                // The cast assumes the MDI parent is an mdiMenu; its tree menu decides whether the
                // register combo is shown.
                mdiMenu mdiMenu1 = (mdiMenu)this.MdiParent;
                Boolean tree_visible = mdiMenu1.TreeMenuVisible();
                RejestrPokaz(tree_visible);
                // RejestrPokaz above reloads while the guard is still set, so those calls return
                // false at once; the grid gets its first conditioned query here, and only when the
                // base query holds the @waluta placeholder.
                blok_odswiez = false;
                if(adapter.SelectCommand.CommandText.IndexOf("@waluta") > 0) KartotekaOdswiez(0);
            }
            catch (Exception ex)
            {
                FunError.ErrorHandler(ex, "Błąd dostępu do danych", "Tablica: " + this.Tag);
            }
        }

        private void karZADOK_Shown(object sender, EventArgs e)
        {
            // Paints the form before the filter controls appear.
            this.Update();
            
            cmbfiltr.Visible = true;
            txtfiltr.Visible = true;
            // Runs the row-enter handler with null sender and arguments, so the side panel follows
            // the row that is selected after loading.
            gridKar_RowEnter(null, null);
        }

        /// <summary>
        /// When the register combo is hidden, the tree menu stands in for it, so activation makes
        /// sure the selected tree node belongs to the purchase section: a missing node, a node
        /// without a tag, or a tag not starting with "zak" switches to "zakpar0".
        /// </summary>
        private void karZADOK_Activated(object sender, EventArgs e)
        {
            if (!toolrejestr.Visible)
            {
                mdiMenu mdiMenu1 = (mdiMenu)this.MdiParent;
                TreeNode tree_node = mdiMenu1.TreeMenuNodeTag();
                if (tree_node == null) { mdiMenu1.TreeMenuUstawNode("zakpar0"); return; }
                if (tree_node.Tag == null) { mdiMenu1.TreeMenuUstawNode("zakpar0"); return; }

                if (tree_node.Tag.ToString().Substring(0, 3) != "zak")
                { mdiMenu1.TreeMenuUstawNode("zakpar0"); }
            }
        }

        /// <summary>
        /// Fills the account choices of the colPozKonto column in gridPozycje for document
        /// par_zakid and resets the first row to "(brak)".
        /// </summary>
        public void CmbKosztyPopulate(long par_zakid)
        {
            // Comma-terminated list of account ids already used by the document's positions, for
            // example "12,15,"; it stays empty for a new document (id 0 or less) or when the
            // reader cannot be opened.
            string lista = "";
            if (par_zakid > 0)
            {
                OleDbCommand cmd0 = null;
                OleDbDataReader dr0 = FunBaza.ExecuteReader("SELECT konto_id FROM zak_dokumenty_pozycje WHERE zak_id = " + par_zakid.ToString(), out cmd0);
                if (dr0 != null)
                {
                    while (dr0.Read())
                    {
                        lista += dr0["konto_id"].ToString() + ",";
                    }
                    cmd0.Cancel(); cmd0.Dispose(); dr0.Close(); dr0.Dispose();
                }
            }

            DataGridViewComboBoxColumn ComboColumn = new DataGridViewComboBoxColumn();
            ComboColumn = (DataGridViewComboBoxColumn)gridPozycje.Columns["colPozKonto"];
            ComboColumn.FlatStyle = FlatStyle.Flat;
            // The list of used accounts is passed along with the document symbols from
            // ParBaza.KosztyDokumentSymbole.
            FunProg.ComboBoxKosztPopulate(ComboColumn, "", "0", ParBaza.KosztyDokumentSymbole, lista);
            // Mono: the column's list doesn't reach the cells already made (here the new row)
            foreach (DataGridViewRow row in gridPozycje.Rows) { DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)row.Cells["colPozKonto"]; cell.DataSource = ComboColumn.DataSource; cell.DisplayMember = ComboColumn.DisplayMember; cell.ValueMember = ComboColumn.ValueMember; }
            // The first row, which is the new row in an empty grid, gets "(brak)", so gridPozycje
            // needs at least one row when this runs.
            gridPozycje.Rows[0].Cells["colPozKonto"].Value = "(brak)";
        }

        /// <summary>
        /// Restores the filter column, the filter operator and the document panel width saved in
        /// the registry.
        /// </summary>
        private void PoczatkoweOdczyt()
        {
            string odczyt = FunReg.ProgKeyRead(this.Text + " kolumna filtr", "");
            // Exact text match; an unknown or empty saved name falls back to index 0, the
            // no-filter item.
            int index = cmbfiltr.FindStringExact(odczyt);
            if (index < 0) index = 0;
            cmbfiltr.SelectedIndex = index;

            odczyt = FunReg.ProgKeyRead(this.Text + " operator filtr", "");
            // Only a one-character value is taken as the operator, so an empty entry leaves
            // cmbznak as it is.
            if (odczyt.Length == 1) cmbznak.Text = odczyt;

            odczyt = FunReg.ProgKeyRead("Szerokosc dokument zakupu", "");
            Int32 val_check = 0;
            // A value that does not parse leaves 0, which never beats the default; for example, a
            // saved "700" raises the width to 700, while "400" leaves it at 565.
            Int32.TryParse(odczyt, out val_check);
            if (val_check > szer_dokument) szer_dokument = val_check;
        }

        /// <summary>
        /// Saves the filter column text under the form title plus " filtr", and only when a column
        /// is selected.
        /// </summary>
        private void PoczatkoweZapisz()
        {
            if (cmbfiltr.SelectedItem != null)
                FunReg.ProgKeySave(this.Text + " filtr", cmbfiltr.Text);
        }

        /// <summary>
        /// Fills the register combo from the registers the user may access, then sets the period
        /// and, when the tree menu is hidden, shows the combo and reloads.
        /// </summary>
        public void RejestrPokaz(Boolean tree_visible)
        {
            string warunek_sql = KartotekaWarunek("wszystkie", ParBaza.UserDosRejestryZak, ParBaza.UserUprRejestryZak);
            string komenda_sql = "SELECT r.rej_id, g.nazwa + ' / ' + r.nazwa as nazwa FROM zak_rejestry as r JOIN zak_rejestry_grupy as g ON r.grupa_id = g.grupa_id " + warunek_sql;
            // The second SELECT adds ungrouped registers (grupa_id 0) under their bare names, and
            // the closing ORDER BY sorts the whole union by name; the appended "And" needs the
            // shared condition to already open a WHERE clause.
            komenda_sql += " UNION SELECT r.rej_id, r.nazwa as nazwa FROM zak_rejestry as r " + warunek_sql + " And r.grupa_id = 0 ORDER BY nazwa ";
            FunBaza.ComboToolPopulate(toolrejestr, komenda_sql, "... (rejestr)", "0");
            if (toolrejestr.Items.Count > 0) 
                toolrejestr.SelectedIndex = 0;  //index 0 są wszystkie - jezeli nie ma rejestrów nast. wiersz się wywróci
            KartotekaUstawOkres(akt_okresid);
            toolrejestr.Visible = !tree_visible;
            if(!tree_visible) KartotekaOdswiez(0);
        }

        /// <summary>
        /// Builds the date condition for period par_okresid, then reloads the list.
        /// </summary>
        public void KartotekaUstawOkres(Int32 par_okresid)
        {
            // Period 0 clears the condition, which forces the query below even when the id has not
            // changed.
            if (par_okresid == 0) { akt_okresid = 0; akt_warokres = ""; }

            // Rebuilds only for a new period or an empty condition, so a period with no dates
            // queries the database on every call.
            if (par_okresid != akt_okresid | akt_warokres == "")
            {
                akt_okresid = par_okresid;
                akt_warokres = "";

                String adodsql = "SELECT data_od, data_do FROM slo_okresy_obliczeniowe WHERE okres_id = " + akt_okresid.ToString();
                OleDbCommand cmd0 = null;
                OleDbDataReader dr0 = FunBaza.ExecuteReader(adodsql, out cmd0);
                if (dr0 != null)
                {
                    if (dr0.Read())
                    {
                        if (!dr0.IsDBNull(dr0.GetOrdinal("data_od")))
                        {
                            DateTime data_od = (DateTime)dr0["data_od"];
                            // Dates go into the SQL in the sortable "s" pattern
                            // (yyyy-MM-ddTHH:mm:ss); each bound is added only when its column is
                            // not NULL, so a period with only data_od has no upper limit.
                            akt_warokres = " And d.dok_data >= '" + data_od.ToString("s") + "' ";
                        }
                        if (!dr0.IsDBNull(dr0.GetOrdinal("data_do")))
                        {
                            DateTime data_do = (DateTime)dr0["data_do"];
                            akt_warokres += " And d.dok_data <= '" + data_do.ToString("s") + "' ";
                        }
                    }
                    cmd0.Cancel(); cmd0.Dispose(); dr0.Close(); dr0.Dispose();
                }

            }

            // -1 is neither 0 nor a real id, so the current selection is not kept and no record is
            // searched for; the reload lands on the first row.
            KartotekaOdswiez(-1);
        }

        /// <summary>
        /// Applies the filter described by par_filtr and reloads, keeping the current record.
        /// </summary>
        public bool KartotekaOdswiezFiltr(ParametryFiltra par_filtr)
        {
            // While the combo is rebuilt and reselected, any KartotekaOdswiez call returns false;
            // the single real reload runs at the end.
            blok_odswiez = true;
            akt_filtr = par_filtr;

            if (akt_filtr.odswiez)
            {
                FunSys.ComboFiltrPopulate(cmbfiltr, gridKar, "zak_id,rej_id,rej_order,dok_id,wpr_user_id,do_user_id,mod_user_id,prac_user_id,plat_id,wal_id");
                FunBaza.ComboFiltrPopulate(cmbfiltr, this.Name);
            }

            // A temporary filter gets its own "#tymczasowy" item at index 1, right after the
            // no-filter item, unless one is already there; this needs the combo to hold at least
            // two items.
            if (akt_filtr.nazwa == "#tymczasowy" && cmbfiltr.Items[1].ToString() != "#tymczasowy")
                cmbfiltr.Items.Insert(1, new CmbItmStr("#tymczasowy", "#tymczasowy"));

            // FindString matches by prefix; an unknown name selects item 0, which means no filter.
            int index = cmbfiltr.FindString(akt_filtr.nazwa);
            if (index < 0) cmbfiltr.SelectedIndex = 0; else cmbfiltr.SelectedIndex = index;
            blok_odswiez = false;

            return KartotekaOdswiez(0);
        }

        /// <summary>
        /// Reloads on a record id given as text; text that is not a 64-bit integer returns false
        /// without reloading.
        /// </summary>
        public bool KartotekaOdswiezStr(string par_id)
        {
            Int64 id = 0;
            if (Int64.TryParse(par_id, out id)) return (KartotekaOdswiez(id));
            else return (false);
        }

        /// <summary>
        /// Rebuilds and runs the list query, restores the selection and syncs the document panel.
        /// It returns false when blocked, when a filter has no column or when the query fails. A
        /// par_id of 0 keeps the selected record, a positive id selects that record, and other
        /// values go to the first row.
        /// </summary>
        public bool KartotekaOdswiez(Int64 par_id)
        {
            if (blok_odswiez) return (false);
            Cursor.Current = Cursors.WaitCursor;
            int scr_x = gridKar.HorizontalScrollingOffset;
            int kar_poz = 0;
            // With par_id 0, the first cell of the selected row is taken as the record id to
            // return to, so that column must hold zak_id.
            if (gridKar.CurrentRow != null && par_id == 0 & gridKar.SelectedRows.Count > 0)
                par_id = (long)gridKar.SelectedRows[0].Cells[0].Value;

            String warunek_sql = KartotekaWarunek("kartoteka", ParBaza.UserDosRejestryZak, ParBaza.UserDosUsers);
            // NULL dok_zaplacono compares as unknown, so the unpaid codes add "IS NULL"
            // explicitly, while ZL needs a recorded payment below the gross amount and an order
            // above 0. NZ counts only payment forms with days above 0; PT also needs a positive
            // DATEDIFF from plat_termin to today, meaning the due date has passed. ZA takes fully
            // paid documents or forms with 0 or no days.
            if (cmbplatnosc.SelectedIndex > 0)
            {
                CmbItmStr CmbItem = (CmbItmStr)cmbplatnosc.SelectedItem;
                if (CmbItem.Value == "NZ")
                    warunek_sql += @" And ( dok_zaplacono < dok_brutto OR dok_zaplacono IS NULL ) And fp.dni > 0 ";
                else if (CmbItem.Value == "PT")
                    warunek_sql += @" And ( dok_zaplacono < dok_brutto OR dok_zaplacono IS NULL ) And fp.dni > 0  AND DATEDIFF(DAY, plat_termin, getdate()) > 0 ";
                else if (CmbItem.Value == "ZA")
                    warunek_sql += @" And (dok_brutto = dok_zaplacono OR fp.dni = 0 OR fp.dni IS NULL ) ";
                else if (CmbItem.Value == "ZL")
                    warunek_sql += @" And (dok_zaplacono < dok_brutto AND dok_zlecono > 0 ) ";
                else if (CmbItem.Value == "NL")
                    warunek_sql += @" And (dok_zaplacono < dok_brutto OR dok_zaplacono IS NULL )AND dok_zlecono IS NULL And fp.dni > 0 ";
            }

            string filtr = "";
            // Filter text with no column chosen stops the reload and moves focus to the column
            // combo.
            if (txtfiltr.Text != "" && cmbfiltr.SelectedItem == null)
            {
                MessageBox.Show("Wybierz kolumnę, do której zastosowany zostanie filtr i spróbuj ponownie.", "Błąd filtrowania", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                cmbfiltr.Focus(); return (false);
            }

            if (cmbfiltr.SelectedIndex >= 0)
            {
                if (cmbfiltr.SelectedIndex == 0)    // "... (filtr)", the "(brak)" item
                { filtr = ""; }
                else if (cmbfiltr.Text.Substring(0, 1) == "#")
                {
                    if (cmbfiltr.Text == "#tymczasowy")
                        filtr = akt_filtr.komenda;
                    else
                    {
                        CmbItmStr cmb = (CmbItmStr)cmbfiltr.SelectedItem;
                        filtr = cmb.Value.ToString();
                    }
                }
                else if (txtfiltr.Text.Length > 0 & cmbfiltr.SelectedItem != null)
                {
                    // Typing "(brak)" clears the text filter and drops the temporary filter item.
                    if (txtfiltr.Text == "(brak)")
                    {
                        filtr = "";
                        if (cmbfiltr.Items[1].ToString() == "#tymczasowy")
                            cmbfiltr.Items.Remove(new CmbItmStr("#tymczasowy", "#tymczasowy"));
                    } else {
                    CmbItmStr cmb = (CmbItmStr)cmbfiltr.SelectedItem;
                    // Worked case: with "~" and the text "ab*c", the pattern becomes "ab%c", then
                    // "%ab%c", and the trailing % gives "%ab%c%"; without "~" it stays a prefix
                    // match, "ab%c%". Quotes are doubled, and "__" in the column value becomes
                    // ".", so "do__symbol" is filtered as do.symbol.
                    string znak = txtfiltr.Text.Replace("*", "%");
                    if (cmbznak.Text == "~" & znak.Substring(0, 1) != "%") znak = "%" + znak;
                    znak = znak.Replace("'", "''");
                    warunek_sql += " and " + cmb.Value.ToString().Replace("__", ".") + " LIKE '" + znak + "%' ";
                    }
                }
            }

            tablica.Clear();
            // The parts go in this order: base SELECT, access and payment conditions, period,
            // saved filter fragment, ORDER BY; @waluta is replaced as text by the cost currency.
            String komenda_sql = komSELECT + warunek_sql + " " + akt_warokres + filtr + komORDER;
            komenda_sql = komenda_sql.Replace("@waluta", ParBaza.KosztyWaluta);
            bool widok_koszty = false;
            // These replacements work on exact text, so they take effect only if the base SELECT
            // contains these column lists word for word. Outside the cost view, the position
            // columns are set to 0. When the node tooltip starts with "zakkos", the document
            // amounts become 0, dok_dotyczy shows k.nazwa, and widok_koszty changes how the panel
            // reacts below.
            if (ParKar.kar_node == null)
            { komenda_sql = komenda_sql.Replace("p.wartosc, p.ilosc, p.cena", "0, 0, 0"); }
            else if (ParKar.kar_node.ToolTipText.Substring(0, 6) == "zakkos")   //zak z kartotek kosztów - ustaw widok konta
            {
                komenda_sql = komenda_sql.Replace("d.dok_koszty, d.dok_netto, d.dok_vat, d.dok_brutto", "0, 0, 0");
                komenda_sql = komenda_sql.Replace(", d.dok_dotyczy", ", k.nazwa As dok_dotyczy");
                widok_koszty = true;
            }
            else
            { komenda_sql = komenda_sql.Replace("p.wartosc, p.ilosc, p.cena", "0, 0, 0"); }

            // A new adapter is made on each reload, and its command text is read later for the
            // sums.
            adapter = new OleDbDataAdapter(komenda_sql, ParBaza.BazaConStr);
            try
            {
                adapter.Fill(tablica);
                if (par_id > 0)
                {
                    gridKar.ClearSelection();
                    // Find returns -1 when the id is not in the new result.
                    kar_poz = binding.Find("zak_id", par_id);
                    binding.Position = kar_poz;
                }
                // When the grid kept a selection, it moves to kar_poz, and the current cell is set
                // in the first visible column so the row scrolls into view. With the panel open, a
                // loaded document (ParDok.zak_id above 0) is reloaded from the new row; in the
                // cost view the panel closes, and otherwise a blank document is started.
                if (gridKar.SelectedRows.Count > 0)
                {
                    gridKar.SelectedRows[0].Selected = false;
                    if (kar_poz >= 0 & kar_poz < gridKar.Rows.Count)
                    {
                        gridKar.Rows[kar_poz].Selected = true;
                        gridKar.CurrentCell = gridKar[gridKar.FirstDisplayedScrollingColumnIndex, kar_poz];
                        if (!splitKar.Panel2Collapsed)
                        {
                            if (ParDok.zak_id > 0)
                            { par_id = (long)gridKar.SelectedRows[0].Cells["zak_id"].Value; DokumentAllWczytaj(par_id); }
                            else if (widok_koszty)
                            { this.butDokZamknij_Click(null, EventArgs.Empty); }
                            else
                            { this.butKarNowy_Click(null, EventArgs.Empty); }
                        }
                    }
                }
                else if (gridKar.RowCount > 0)
                {
                    // Nothing was selected, so the first row is taken; here a document is reloaded
                    // only when a specific id was asked for.
                    gridKar.Rows[0].Selected = true;
                    if (!splitKar.Panel2Collapsed)
                    {
                        if (par_id > 0 & ParDok.zak_id > 0)
                        { par_id = (long)gridKar.SelectedRows[0].Cells["zak_id"].Value; DokumentAllWczytaj(par_id); }
                        else if (widok_koszty)
                        { this.butDokZamknij_Click(null, EventArgs.Empty); }
                        else
                        { this.butKarNowy_Click(null, EventArgs.Empty); }
                    }
                }
                else
                {
                    // Empty result: with the panel open, a loaded document is cancelled, or else a
                    // new one is started.
                    if (!splitKar.Panel2Collapsed)
                    {
                        if (ParDok.zak_id > 0)
                        { this.butDokAnuluj_Click(null, EventArgs.Empty); }
                        else
                        { this.butKarNowy_Click(null, EventArgs.Empty); }
                    }
                }
                // Columns are sized automatically only for 1 to 29 rows and when no layout is
                // saved under the form title; the earlier horizontal scroll position is then put
                // back.
                if (gridKar.RowCount > 0 & gridKar.RowCount < 30 && !FunSys.WygladGridZdefiniowany(this.Text, gridKar)) { gridKar.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCellsExceptHeader); }
                gridKar.HorizontalScrollingOffset = scr_x;
                // Sums are recomputed from the SQL that was just run.
                FunProg.KartotekaSumujOdswiez(splitKar.Panel1, gridSuma, gridKar, polaSUMA, adapter.SelectCommand.CommandText);

            }
            catch (Exception ex)
            {
                FunError.ErrorHandler(ex, "Błąd połączenia lub wykonania komendy SQL", komenda_sql);
                return (false);
            }

            KarUstawEdycja();
            if (gridKar.SelectedRows.Count > 0)
            {
                // Publishes the selected record into ParKar for other code; zak_id is cast to long
                // and rej_id to Int32, so the column types must match these casts.
                ParKar.zak_id = (long)gridKar.SelectedRows[0].Cells["zak_id"].Value;
                ParKar.rej_id = (Int32)gridKar.SelectedRows[0].Cells["rej_id"].Value;
                ParKar.dok_nazwa = gridKar.SelectedRows[0].Cells["sd__nazwa"].Value.ToString();
                ParKar.dok_numer = gridKar.SelectedRows[0].Cells["dok_numer"].Value.ToString();
            }
            Cursor.Current = Cursors.Default;
            return true;
        }

        /// <summary>
        /// Recomputes the sum row on demand; window painting is locked during the work and released
        /// by passing IntPtr.Zero.
        /// </summary>
        private void mnuKarSuma_Click(object sender, System.EventArgs e)
        {
            FunSys.LockWindowUpdate(this.Handle);
            FunProg.KartotekaSumuj(splitKar.Panel1, gridSuma, gridKar, polaSUMA, adapter.SelectCommand.CommandText);
            FunSys.LockWindowUpdate(IntPtr.Zero);
        }
    }
}
