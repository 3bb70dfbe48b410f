/*
 * Event handlers and helpers of the bank-transfer form cover scanned attachments, list filters,
 * layout on resize, copying contractor data and the panel that assembles a transfer file. Choosing
 * an account or a date renumbers the file through UstawNumer. Choosing an account also reloads the
 * payment grid from the database, with an optional text filter. Rows are marked for the file
 * through the colBanDodaj cell, where true means checked and null means unchecked, and marking
 * changes are followed by SumujWartosc. Creating a file saves the document, generates the content
 * through PlikBankUtworz and stores it. The stored files can then be opened, saved, opened with
 * another program or removed.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


using System.Data.OleDb;
using System.Data.SqlServerCe;


using System.Drawing.Imaging;
using WIA;

#endregion

namespace Norvedex
{
    public partial class karPLBAN : Form {

        #region Obrazy

        /// <summary>
        /// Image actions are enabled only when a preview image exists and an attachment is
        /// selected. Afterwards exactly one size-mode item is checked to mirror the picture box.
        /// </summary>
        private void menuObraz_Opening(object sender, CancelEventArgs e) {
            if (pboxPodglad.Image != null && lstPliki.SelectedItems.Count > 0) {
                menuObrazOtworz.Enabled = true;
                menuObrazZapisz.Enabled = true;
                menuObrazWyslij.Enabled = true;
                menuObrazWyslijPdf.Enabled = true;
                menuObrazWlasciwosci.Enabled = true;
                menuObrazDrukuj.Enabled = true;
            } else {
                menuObrazOtworz.Enabled = false;
                menuObrazZapisz.Enabled = false;
                menuObrazWyslij.Enabled = false;
                menuObrazWyslijPdf.Enabled = false;
                menuObrazWlasciwosci.Enabled = false;
                menuObrazDrukuj.Enabled = false;
            }
            // All four items are cleared first so that the match below leaves a single check. A
            // mode that none of the four cases handles, such as AutoSize, leaves every item
            // unchecked.
            menuObrazPowCenter.Checked = false;
            menuObrazPowNormal.Checked = false;
            menuObrazPowZoom.Checked = false;
            menuObrazPowStrech.Checked = false;
            if (this.pboxPodglad.SizeMode == PictureBoxSizeMode.CenterImage) { menuObrazPowCenter.Checked = true; return; }
            if (this.pboxPodglad.SizeMode == PictureBoxSizeMode.Normal) { menuObrazPowNormal.Checked = true; return; }
            if (this.pboxPodglad.SizeMode == PictureBoxSizeMode.StretchImage) { menuObrazPowStrech.Checked = true; return; }
            if (this.pboxPodglad.SizeMode == PictureBoxSizeMode.Zoom) { menuObrazPowZoom.Checked = true; return; }
        }

        /// <summary>
        /// A successful scan shows the new file without adding it; the path is kept in
        /// pboxPodglad.Tag until butSkanDodaj_Click reads it.
        /// </summary>
        private void butSkanuj_Click(object sender, EventArgs e) {
            string nazwa_pliku = "";
            if (FunSkaner.Skanuj(out nazwa_pliku)) {
                lstPliki.SelectedItems.Clear();
                pboxPodglad.Image = null;
                pboxPodglad.Tag = "";
                // An empty name defaults to the next page number: with two attachments listed it
                // becomes "Strona 3".
                if (txtSkanNazwa.Text.Length == 0) { txtSkanNazwa.Text = "Strona " + (lstPliki.Items.Count + 1).ToString(); }
                pboxPodglad.Tag = nazwa_pliku;
                pboxPodglad.ImageLocation = nazwa_pliku;
                butSkanDodaj.Enabled = true;
            }
        }

        /// <summary>
        /// Adding requires a name, then passes the scanned path from Tag to
        /// FunSkaner.ListaSkanDodaj. The form is marked as changed, and the preview is reset so the
        /// same scan cannot be added twice.
        /// </summary>
        private void butSkanDodaj_Click(object sender, EventArgs e) {
            if (txtSkanNazwa.Text.Length == 0) {
                MessageBox.Show(this, "Wprowadź nazwę załącznika i spróbuj ponownie.", "Błąd dodawania pliku",
                MessageBoxButtons.OK, MessageBoxIcon.Hand); txtSkanNazwa.Focus(); return;
            }
            FunSkaner.ListaSkanDodaj(this, pboxPodglad.Tag.ToString(), txtSkanNazwa.Text,
                lstPliki, tablica.TableName, lista16, lista32);
            mod_zrodla = true;

            pboxPodglad.Image = null; pboxPodglad.Tag = "";
            txtSkanNazwa.Text = ""; butSkanDodaj.Enabled = false; butSkanuj.Focus();
        }

        private void tblDokument_SelectedIndexChanged(object sender, EventArgs e) {
            // Switching to the second tab selects the first attachment when there is one.
            if (tblDokument.SelectedIndex == 1) {
                if (lstPliki.Items.Count > 0) {
                    lstPliki.Items[0].Selected = true;
                }
            }
        }
        #endregion
        
        #region Kartoteka przelewów

        private void cmbmiesiac_SelectedIndexChanged(object sender, EventArgs e) {
            KartotekaOdswiez(0);
        }

        /// <summary>
        /// Filter entries starting with "#", and the first entry, hide the comparison and value
        /// inputs and turn the button into "Definiuj...". Any other entry shows them for a value
        /// filter. The list is refreshed in both cases.
        /// </summary>
        private void cmbfiltr_SelectedIndexChanged(object sender, EventArgs e) {
            if (cmbfiltr.Text.Length > 0) {
                if (cmbfiltr.Text.Substring(0, 1) == "#" | cmbfiltr.SelectedIndex == 0) {
                    cmbznak.Visible = false; txtfiltr.Visible = false; txtfiltr.Clear(); butzastosuj.Text = "Definiuj...";
                } else {
                    cmbznak.Visible = true; txtfiltr.Visible = true; butzastosuj.Visible = true; butzastosuj.Text = "Zastosuj";
                }
                KartotekaOdswiez(0);
            }
        }

        #endregion

        #region Oddział i palety

        /// <summary>
        /// When the outer split is wider than szer_dokument, the document pane is kept at that
        /// width by moving the splitter.
        /// </summary>
        private void splitSlownik_Resize(object sender, EventArgs e) {
            if (tblDokument.Width > szer_dokument) {
                if (this.splitKartoteka.Width > szer_dokument) {
                    this.splitKartoteka.SplitterDistance = this.splitKartoteka.Width - szer_dokument;
                    int tabIndex = tblDokument.SelectedIndex;
                    // Selecting the other tab and then the original one leaves the same tab active
                    // but makes the control go through two tab changes.
                    this.tblDokument.SelectedIndex = (tblDokument.SelectedIndex == 0) ? 1 : 0;
                    this.tblDokument.SelectedIndex = tabIndex;
                }
            } else {
                if (this.splitKartoteka.Width > szer_dokument) {
                    this.splitKartoteka.SplitterDistance = this.splitKartoteka.Width - szer_dokument;
                    int tabIndex = tblDokument.SelectedIndex;
                    this.tblDokument.SelectedIndex = (tblDokument.SelectedIndex == 0) ? 1 : 0;
                    this.tblDokument.SelectedIndex = tabIndex;
                }
            }
        }
        #endregion

        #region Slownik kontrahentów

        /// <summary>
        /// Copies the first selected contractor as a three-line address (name, street, then postal
        /// code and city), trimmed so empty trailing parts leave no extra whitespace.
        /// </summary>
        private void mnuSloKopiujAdres_Click(object sender, EventArgs e) {
            if (this.gridPLINAD.SelectedRows.Count > 0) {
                string strAdres =
                    this.gridPLINAD.SelectedRows[0].Cells["s__nazwa"].Value.ToString() + "\r\n" +
                    this.gridPLINAD.SelectedRows[0].Cells["ulica"].Value.ToString() + "\r\n" +
                    this.gridPLINAD.SelectedRows[0].Cells["kodpocz"].Value.ToString() + " " +
                    this.gridPLINAD.SelectedRows[0].Cells["miejscowosc"].Value.ToString();
                strAdres = strAdres.Trim();
                Clipboard.SetText(strAdres);
            }
        }

        private void mnuSloKopiujWiersz_Click(object sender, EventArgs e) {
            FunSys.GridViewRowsToClipboard(this.gridPLINAD, true);
        }

        private void mnuSloKopiujAll_Click(object sender, EventArgs e) {
            FunSys.GridViewRowsToClipboard(this.gridPLINAD, false);
        }

        /// <summary>
        /// Delete in the attachment list reuses menuPlikiUsun_Click.
        /// </summary>
        private void lstPliki_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Delete) {
                this.menuPlikiUsun_Click(sender, EventArgs.Empty);
            }
        }
        #endregion

        #region Panel Przelewów

        /// <summary>
        /// Ignored while blok_odswiez is set. rach_id and oper_ekntyp are cleared before the
        /// checks, so an empty or foreign selection leaves them at 0 and "". A valid account then
        /// renumbers the file and reloads the grid, passing PlikBankJest's result as the edit flag.
        /// </summary>
        private void cmbrachunek_SelectedIndexChanged(object sender, EventArgs e) {
            if (blok_odswiez) { return; }
            ParDok.rach_id = 0; ParDok.oper_ekntyp = "";
            if (cmbrachunek.Items.Count == 0) { return; }
            if (!(cmbrachunek.SelectedItem is CmbItmNumVal)) { return; }
            if (cmbrachunek.SelectedIndex < 0) { return; }
            CmbItmNumVal xval = (CmbItmNumVal)cmbrachunek.SelectedItem;
            ParDok.rach_id = (int)xval.Value;
            ParDok.oper_ekntyp = xval.Value2;
            UstawNumer();
            DokumentPrzesylkiWczytaj(ParDok.pbn_id, PlikBankJest(ParDok.pbn_id));
        }

        private void txtdata_ValueChanged(object sender, EventArgs e) {
            if (blok_odswiez) { return; }
            UstawNumer();
        }

        /// <summary>
        /// The file number is the chosen date plus one more than the count of files already stored
        /// for that account on that day, for example yyyy-MM-dd/3 when two exist.
        /// </summary>
        private void UstawNumer() {
            if (!(cmbrachunek.SelectedItem is CmbItmNumVal)) { return; }
            if (cmbrachunek.Items.Count == 0) { return; }
            CmbItmNumVal xval = (CmbItmNumVal)cmbrachunek.SelectedItem;
            txtnumer.Text = txtdata.Value.ToString("yyyy-MM-dd");
            string sqlstr = "SELECT count(*) FROM zak_pliki_bankowe WHERE rach_id = "
                + xval.Value.ToString()
                + " AND DATEADD(dd, 0, DATEDIFF(dd, 0, data)) = '"
                + txtdata.Value.ToString("s").Substring(0, 10) + "' ";
            int ix = FunBaza.ExecuteSelectInt(sqlstr, 0, 0);
            txtnumer.Text += "/" + (ix + 1).ToString();
        }

        /// <summary>
        /// Rows are chosen by mode. For an existing file in edit mode, the query takes its own
        /// payments plus unassigned unpaid ones, narrowed by the text filter. For an existing file
        /// otherwise, it takes only its own payments. For a new file (par_eknid 0), it takes only
        /// unassigned unpaid payments with the filter.
        /// </summary>
        private void DokumentPrzesylkiWczytaj(Int64 par_eknid, bool par_edycja) {
            gridBan.Rows.Clear();
            if (cmbrachunek.SelectedValue == null) { return; }
            if (cmbrachunek.SelectedValue.ToString().Length == 0) { return; }
            CmbItmNumVal xval = (CmbItmNumVal)cmbrachunek.SelectedItem;
            txtwaluta.Text = xval.Value2;
            Int64 eknid = 0; Int64.TryParse(txtidnad.Text, out eknid);
            string strsql = "SELECT w.wpl_id, w.zak_id, d.rej_order As rej_order, d.rej_id, d.dok_id, d.rej_numer, d.rej_data, r.symbol as r__symbol, sd.symbol as sd__symbol, "
                + " d.dok_numer, d.dok_dotyczy, d.kon_id, d.kon_nip, d.kon_nazwa, d.kon_kodpocz, d.kon_miejscowosc, d.kon_ulica, "
                + " w.rachunek As kon_rachunek, CASE WHEN d.split_payment = 1 THEN 'Tak' ELSE NULL END As split_tak, w.wpl_brutto, w.wpl_vat, w.data_zle, w.pbn_id "
                + " FROM zak_dokumenty_wplaty As w JOIN zak_dokumenty As d ON w.zak_id = d.zak_id JOIN zak_rejestry As r ON d.rej_id = r.rej_id "
                + " JOIN zak_rejestry_dokumenty As sd ON d.dok_id = sd.dok_id ";
            if (par_eknid > 0) {
                if (par_edycja == true) {
                    strsql = strsql + " WHERE (w.pbn_id = " + par_eknid.ToString() + " Or (w.pbn_id IS NULL And w.data_zap IS NULL)) ";
                    strsql = strsql + WarunekBankFiltr();
                } else {
                    strsql = strsql + " WHERE w.pbn_id = " + par_eknid.ToString();
                }
            } else {
                strsql = strsql + " WHERE w.pbn_id IS NULL And w.data_zap IS NULL ";
                strsql = strsql + WarunekBankFiltr();
            }
            // Rows are ordered by order date, then by register order descending within the same
            // date.
            strsql = strsql + " ORDER BY w.data_zle, rej_order DESC";
            OleDbDataReader dr = FunBaza.ExecuteReader(strsql);
            if (dr != null) using (dr) {
                int nri = 0; DateTime tmpdat;
                while (dr.Read()) {
                    nri = gridBan.Rows.Add();
                    gridBan.Rows[nri].Cells["colBanWplID"].Value = dr["wpl_id"].ToString();
                    gridBan.Rows[nri].Cells["colBanZakID"].Value = dr["zak_id"].ToString();
                    gridBan.Rows[nri].Cells["colBanRejID"].Value = dr["rej_id"].ToString();
                    gridBan.Rows[nri].Cells["colBanRejSymbol"].Value = dr["r__symbol"].ToString();
                    gridBan.Rows[nri].Cells["colBanRejNumer"].Value = dr["rej_numer"].ToString();
                    tmpdat = (DateTime)dr["rej_data"]; gridBan.Rows[nri].Cells["colBanRejData"].Value = tmpdat.ToShortDateString();
                    gridBan.Rows[nri].Cells["colBanDok"].Value = dr["sd__symbol"].ToString();
                    gridBan.Rows[nri].Cells["colBanDokNumer"].Value = dr["dok_numer"].ToString();
                    gridBan.Rows[nri].Cells["colBanDotyczy"].Value = dr["dok_dotyczy"].ToString();
                    gridBan.Rows[nri].Cells["colBanSplitPayment"].Value = dr["split_tak"].ToString();
                    gridBan.Rows[nri].Cells["colBanKontrahent"].Value = dr["kon_nazwa"].ToString();
                    gridBan.Rows[nri].Cells["colBanKonMiasto"].Value = dr["kon_kodpocz"].ToString() + " " + dr["kon_miejscowosc"].ToString();
                    gridBan.Rows[nri].Cells["colBanKonAdres"].Value = dr["kon_ulica"].ToString();
                    gridBan.Rows[nri].Cells["colBanNIP"].Value = dr["kon_nip"].ToString();
                    gridBan.Rows[nri].Cells["colBanRachunek"].Value = dr["kon_rachunek"].ToString();
                    gridBan.Rows[nri].Cells["colBanBrutto"].Value = dr["wpl_brutto"].ToString();
                    gridBan.Rows[nri].Cells["colBanVAT"].Value = dr["wpl_vat"].ToString();
                    tmpdat = (DateTime)dr["data_zle"]; gridBan.Rows[nri].Cells["colBanTermin"].Value = tmpdat.ToShortDateString();
                    // Only payments already belonging to par_eknid start checked; every other row
                    // leaves colBanDodaj null, meaning unchecked.
                    if (dr["pbn_id"] != null) { if (dr["pbn_id"].ToString().Length > 0) { if (Convert.ToInt64(dr["pbn_id"]) == par_eknid) { gridBan.Rows[nri].Cells["colBanDodaj"].Value = true; } } }
                }
            }
        }

        /// <summary>
        /// Returns an "And ..." clause appended after the WHERE of the grid query, or an empty
        /// string when the filter text is empty. Apostrophes are removed from the text box itself
        /// before use.
        /// </summary>
        private string WarunekBankFiltr() {
            string strWarunek = "";
            txtbanfiltr.Text = txtbanfiltr.Text.Replace("'", "");
            if (txtbanfiltr.TextLength == 0) {
                return strWarunek; }
            // The combo text is tested by substring in this order, and the first match decides the
            // column searched with a contains-style LIKE.
            if (cmbbanfiltr.Text.Contains("Nazwa kontrahenta")) {
                strWarunek = "And d.kon_nazwa LIKE '%" + txtbanfiltr.Text + "%' ";
            } else if (cmbbanfiltr.Text.Contains("NIP")) {
                strWarunek = "And d.kon_nip LIKE '%" + txtbanfiltr.Text + "%' ";
            } else if (cmbbanfiltr.Text.Contains("Rachunek")) {
                strWarunek = "And w.rachunek LIKE '%" + txtbanfiltr.Text + "%' ";
            } else if (cmbbanfiltr.Text.Contains("Dotyczy")) {
                strWarunek = "And d.dok_dotyczy LIKE '%" + txtbanfiltr.Text + "%' ";
            } else if (cmbbanfiltr.Text.Contains("Numer")) {
                strWarunek = "And d.dok_numer LIKE '%" + txtbanfiltr.Text + "%' ";
            } else if (cmbbanfiltr.Text.Contains("miejscowość")) {
                strWarunek = "And d.kon_kodpocz + d.kon_miejscowosc LIKE '%" + txtbanfiltr.Text + "%' ";
            } else if (cmbbanfiltr.Text.Contains("Ulica")) {
                strWarunek = "And d.kon_ulica LIKE '%" + txtbanfiltr.Text + "%' ";
            } else if (cmbbanfiltr.Text.Contains("MPP")) {
                // For the split-payment filter, text containing "tak" selects flagged documents
                // and text containing "nie" selects documents flagged 0 or unflagged. Any other
                // text adds no condition.
                if (txtbanfiltr.Text.ToLower().Contains("tak")) { strWarunek = "And d.split_payment = 1 "; } 
                else if (txtbanfiltr.Text.ToLower().Contains("nie")) { strWarunek = "And (d.split_payment IS NULL Or d.split_payment = 0) "; }
            } else if (cmbbanfiltr.Text.Contains("Dokum")) {
                strWarunek = "And sd.symbol LIKE '%" + txtbanfiltr.Text + "%' ";
            }
            return strWarunek;
        }

        private void mnuPrzesylki_Opening(object sender, CancelEventArgs e) {
            if (gridBan.SelectedRows.Count > 0) {
                mnuZazZaznacz.Enabled = true;
            } else {
                mnuZazZaznacz.Enabled = false;
            }
            // Unmarking is offered only to users with edit rights while the document can be saved.
            mnuZazUsun.Enabled = this.upr_edycja & this.butZapisz.Enabled;
        }

        private void mnuZazZaznacz_Click(object sender, EventArgs e) {
            ZaznaczWiersze(true);
        }

        private void mnuZazUsun_Click(object sender, EventArgs e) {
            ZaznaczWiersze(false);
        }

        /// <summary>
        /// Sets true or null on each selected row, matching the null-as-unchecked convention used
        /// when loading. blok_odswiez is raised during the loop, and the total is recomputed once
        /// afterwards.
        /// </summary>
        private void ZaznaczWiersze(Boolean opcja) {
            blok_odswiez = true;
            foreach (DataGridViewRow xrow in gridBan.SelectedRows) {
                if (opcja == true) {
                    xrow.Cells["colBanDodaj"].Value = opcja;
                } else {
                    xrow.Cells["colBanDodaj"].Value = null;
                }
            }
            gridBan.ClearSelection();
            blok_odswiez = false;
            SumujWartosc();
        }

        /// <summary>
        /// Double-clicking a single selected row toggles it between null and true and recomputes
        /// the total.
        /// </summary>
        private void gridBan_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            if (gridBan.SelectedRows.Count == 1) {
                if (gridBan.SelectedRows[0].Cells["colBanDodaj"].Value == null) {
                    gridBan.SelectedRows[0].Cells["colBanDodaj"].Value = true;
                } else {
                    gridBan.SelectedRows[0].Cells["colBanDodaj"].Value = null;
                }
                SumujWartosc();
            }
        }

        private void gridPrzes_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e) {
            ComboBox comboBoxCelownik = e.Control as System.Windows.Forms.ComboBox;
            if (comboBoxCelownik != null) {
                // Remove an existing event-handler, if present, to avoid
                // adding multiple handlers when the editing control is reused.
                comboBoxCelownik.SelectedIndexChanged -= new EventHandler(ComboBox_SelectedIndexChanged);
                // Add the event handler. 
                comboBoxCelownik.SelectedIndexChanged += new EventHandler(ComboBox_SelectedIndexChanged);
            }
        }

        /// <summary>
        /// Writes the chosen item text into colBanRodzaj and stores the id at the same index of
        /// list_przesid as its Tag. This relies on list_przesid being in the same order as the
        /// combo items and acts on the row of the first selected cell.
        /// </summary>
        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            DataGridViewComboBoxEditingControl cb = (DataGridViewComboBoxEditingControl)sender;
            if (cb.SelectedIndex >= 0) { 
                gridBan.Rows[gridBan.SelectedCells[0].RowIndex].Cells["colBanRodzaj"].Value = cb.Items[cb.SelectedIndex].ToString();
                gridBan.Rows[gridBan.SelectedCells[0].RowIndex].Cells["colBanRodzaj"].Tag = list_przesid[cb.SelectedIndex];
            }
        }
        #endregion

        #region Przelewy panel przelewy

        private void mnuPlikUtworz_Click(object sender, EventArgs e) {
            butUtworz_Click(null, EventArgs.Empty);
        }
        
        /// <summary>
        /// Null check cells are turned into false so the Boolean cast below cannot fail, and the
        /// checked rows are counted as the item count passed to the generator.
        /// </summary>
        private void butUtworz_Click(object sender, EventArgs e) {
            Cursor.Current = Cursors.WaitCursor; this.Update(); 
            string plik_zawartosc = ""; string plik_zawartosc_sp = ""; string opis_bledu;
            int ilezaznaczonych = 0;
            foreach (DataGridViewRow tmprow in gridBan.Rows) {
                if (tmprow.Cells["colBanDodaj"].Value == null) { tmprow.Cells["colBanDodaj"].Value = false; }
                if ((Boolean)tmprow.Cells["colBanDodaj"].Value == true) { ilezaznaczonych++; }
            }
            // A saved file keeps its number: the guard stops txtdata_ValueChanged numbering it anew.
            blok_odswiez = txtidnad.Text != "(nowy)";
            txtdata.Value = DateTime.Now;
            blok_odswiez = false;
            // The document is saved first so that txtidnad holds its id. The file name passed on
            // is the number, a dash and the account text.
            if (DokumentZapisz()) {
                Cursor.Current = Cursors.WaitCursor;
                if (PlikBankUtworz(ParDok.rach_id, gridBan, txtnumer.Text + "-" + cmbrachunek.Text, txtdata.Value, txtuwagi.Text, ilezaznaczonych, out plik_zawartosc, out plik_zawartosc_sp, out opis_bledu)) {
                    Int64 eknid = Convert.ToInt32(txtidnad.Text);
                    // The single | runs both saves even when the first returns true. The document
                    // and list are reloaded if either save succeeds.
                    if (PlikBankZapisz(eknid, plik_zawartosc) | PlikBankZapiszSP(eknid, plik_zawartosc_sp)) {
                        DokumentWczytaj(eknid); KartotekaOdswiez(ParDok.pbn_id);
                    }
                } else {
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show(this, "Błąd generowania pliku nadawczego. " + opis_bledu, "Błąd danych", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            Cursor.Current = Cursors.Default;
        }

        private void mnuPlik_Opening(object sender, CancelEventArgs e) {
            // Creating is offered only when no stored file is selected and the create button is
            // enabled.
            mnuPlikUtworz.Enabled = lstplik.SelectedItems.Count == 0 & butUtworz.Enabled;
            mnuPlikOtworz.Enabled = lstplik.SelectedItems.Count > 0;
            mnuPlikZapisz.Enabled = lstplik.SelectedItems.Count > 0;
            mnuPlikUsun.Enabled = lstplik.SelectedItems.Count > 0 & upr_edycja;
        }

        private void lstplik_DoubleClick(object sender, EventArgs e) {
            if (lstplik.SelectedItems.Count > 0) {
                this.mnuPlikOtworz_Click(sender, e);
            }
        }

        private void mnuPlikOtworz_Click(object sender, EventArgs e) {
            if (lstplik.SelectedItems.Count == 0) { return; }
            string nazwa_pliku = "";
            // A name containing "_sp." after its first character is read as the split-payment
            // file; other names are read as the main file.
            if (lstplik.SelectedItems[0].Text.IndexOf("_sp.") > 0) {
                PlikBankOdczytSP(ParDok.pbn_id, lstplik.SelectedItems[0].Text, out nazwa_pliku);
            } else {
                PlikBankOdczyt(ParDok.pbn_id, lstplik.SelectedItems[0].Text, out nazwa_pliku);
            }
            if (nazwa_pliku.Length > 0) { FunSys.PlikOtworz(nazwa_pliku); }
        }

        private void mnuPlikOtworzZ_Click(object sender, EventArgs e) {
            if (lstplik.SelectedItems.Count == 0) { return; }
            string nazwa_pliku = "";
            try {
                if (lstplik.SelectedItems[0].Text.IndexOf("_sp.") > 0) {
                    PlikBankOdczytSP(ParDok.pbn_id, lstplik.SelectedItems[0].Text, out nazwa_pliku);
                } else {
                    PlikBankOdczyt(ParDok.pbn_id, lstplik.SelectedItems[0].Text, out nazwa_pliku);
                }
                if (nazwa_pliku.Length > 0) { FunSys.OtworzZaPomoca(nazwa_pliku); }
            } catch (Exception ex) {
                FunError.ErrorHandler(ex, "Błąd otwarcia pliku", nazwa_pliku);
            }
        }

        /// <summary>
        /// The selected file's pair of columns is cleared inside a transaction and the document is
        /// reloaded. If that leaves the list empty, all four file columns are cleared before
        /// commit.
        /// </summary>
        private void mnuPlikUsun_Click(object sender, EventArgs e) {
            if (lstplik.SelectedItems.Count == 0) { return; }
            Cursor.Current = Cursors.WaitCursor; this.Update(); 
            OleDbConnection pConn = null; OleDbTransaction pTran = null; string pTrace = "";
            try {
                FunBaza.TransBegin(ref pConn, ref pTran);
                pTrace = "UPDATE zak_pliki_bankowe SET plik = null, plik_nazwa = null WHERE pbn_id = " + ParDok.pbn_id;
                if (lstplik.SelectedItems[0].Text.IndexOf("_sp.") > 0) {
                    pTrace = "UPDATE zak_pliki_bankowe SET plik_sp = null, plik_nazwa_sp = null WHERE pbn_id = " + ParDok.pbn_id;
                }
                FunBaza.ExecuteNonQueryInTrans(pTrace, pConn, pTran);                
                lstplik.Items.Clear(); butUtworz.Enabled = upr_edycja;
                DokumentWczytaj(ParDok.pbn_id);
                if (lstplik.Items.Count == 0) {
                    pTrace = "UPDATE zak_pliki_bankowe SET plik = null, plik_nazwa = null, plik_sp = null, plik_nazwa_sp = null WHERE pbn_id = " + ParDok.pbn_id;
                    FunBaza.ExecuteNonQueryInTrans(pTrace, pConn, pTran);                    
                }
                pTran.Commit();
            } catch (Exception exp) {
                // A failing rollback is ignored so that the original error is the one reported,
                // with the last SQL text as trace.
                try { pTran.Rollback(); } catch { }
                FunError.ErrorHandler(exp, "Błąd usuwania plików", pTrace);
            }
            // The file list is refreshed whether or not the removal succeeded.
            KartotekaOdswiez(ParDok.pbn_id);            
            Cursor.Current = Cursors.Default;
        }

        private void mnuPlikZapisz_Click(object sender, EventArgs e) {
            string nazwa_pliku = "";
            if (lstplik.SelectedItems[0].Text.IndexOf("_sp.") > 0) {
                PlikBankOdczytSP(ParDok.pbn_id, lstplik.SelectedItems[0].Text, out nazwa_pliku);
            } else {
                PlikBankOdczyt(ParDok.pbn_id, lstplik.SelectedItems[0].Text, out nazwa_pliku);
            }
            if (nazwa_pliku.Length > 0) { FunSys.PlikZapiszJako(nazwa_pliku); }
        }

        private void mnuPrzesWyglad_Click(object sender, EventArgs e) {
            // Yes stores the current column order and widths with flag "1", No stores with "0" for
            // the standard layout, and Cancel does nothing.
            DialogResult dialogResult = MessageBox.Show(this, "Zapamiętany zostanie wygląd tabeli przesyłek. Zapisane zostaną ustawienia kolejności i szerokości kolumn.\n" +
                "[Tak] - zapamiętać wygląd tabeli\n" +
                "[Nie] - przywrócić ustawienia standardowe\n" +
                "[Anuluj] - rezygnacja z operacji", "Wygląd okna", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (dialogResult == DialogResult.Yes) {
                FunSys.WygladGridZapisz("Tabela przesyłek", this.gridBan, "1", "0");
            } else if (dialogResult == DialogResult.No) {
                FunSys.WygladGridZapisz("Tabela przesyłek", this.gridBan, "0", "0");
            }
        }

        /// <summary>
        /// The grid fills the tab with equal margins. The currency box, total and its label are
        /// then aligned right to left from the grid's right edge, followed by the file list and
        /// notes, and finally the two buttons.
        /// </summary>
        private void tabDokOgolne_Resize(object sender, EventArgs e) {
            this.gridBan.Width = tabDokOgolne.Width - 2 * this.gridBan.Left;

            this.txtwaluta.Left = this.gridBan.Left + this.gridBan.Width - this.txtwaluta.Width;
            this.txtrazem.Left = this.txtwaluta.Left - this.txtrazem.Width - 3;
            this.labrazem.Left = this.txtrazem.Left - this.labrazem.Width - 3;

            this.lstplik.Width = this.gridBan.Width - this.txtuwagi.Width - this.gridBan.Left + 10;
            this.txtuwagi.Left = this.lstplik.Left + this.lstplik.Width + 10;
            this.labuwagi.Left = this.txtuwagi.Left - 3;

            this.butAnuluj.Left = this.gridBan.Left + this.gridBan.Width - this.butAnuluj.Width;
            this.butZapisz.Left = this.butAnuluj.Left - this.butZapisz.Width - 3;
            this.tabDokOgolne.Refresh();
        }
        #endregion
    }
}
