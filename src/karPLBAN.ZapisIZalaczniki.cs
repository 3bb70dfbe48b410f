/*
 * Saves a bank file record with its linked payments and handles the record list and the attachment
 * panel of the same form. DokumentZapisz first checks the account, the ticked payments and the
 * number. It then runs one OleDb transaction: it writes the header row, detaches every payment,
 * re-links the ticked ones, clears dates on the unticked ones and recalculates document totals. It
 * commits only when a positive id came back, and only after that stores attachments outside the
 * transaction. The other handlers drive the list's context menu, filtering, printing and layout,
 * and the attachment ListView with its preview box. txtidnad ("(nowy)" or the id) and mod_zrodla
 * are shared across these handlers. Item Tags mark attachments: "N" items are dropped outright on
 * delete, while others become "E" when renamed or "X" when deleted.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Data.OleDb;
using System.Data.SqlServerCe;

namespace Norvedex
{
    public partial class karPLBAN : System.Windows.Forms.Form
    {
        #region "Dokument.Zapisz"

        /// <summary>
        /// Returns false on any failed check, a rollback or an exception. After a commit it returns
        /// true. Only when the attachments are stored as well does it also update the month combo,
        /// reload the list and clear zmieniono_dane; if storing attachments fails, the header stays
        /// committed and the list is not refreshed.
        /// </summary>
        private bool DokumentZapisz()
        {
            // With no account chosen, the message depends on whether the combo has any accounts at
            // all: a non-empty list only asks the user to pick one.
            if (cmbrachunek.SelectedValue == null)
            {
                if (cmbrachunek.Items.Count > 0)
                {
                    MessageBox.Show(this, "Plik nie został przypisany do rachunku bankowego. Wybierz rachunek z listy i spróbuj ponownie. Edycja rachunków bankowych: menu Słownik, polecenie rachunki bankowe.", "Błąd zapisu danych", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmbrachunek.Focus();
                    return false;
                }
                else
                {
                    // An empty list offers to open the accounts dictionary. The cast requires
                    // akt_parent to be an mdiMenu instance, or it throws InvalidCastException.
                    if (MessageBox.Show(this, "Plik nadawczy nie został przypisany do rachunku bankowego. Ustaw rachunek i spróbuj ponownie. Chcesz zdefiniować rachunki bankowe teraz?", "Błąd zapisu danych pliku", MessageBoxButtons.YesNo, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        mdiMenu p_obj = null;
                        p_obj = (mdiMenu)akt_parent;
                        p_obj.OtworzSloRachunki();
                    }
                    cmbrachunek.Focus();
                    return false;
                }
            }

            // sprawdź czy zaznaczono jakieś dokumenty
            int dodaj_count = 0;
            // A null checkbox cell, for example on a row never clicked, is turned into false, so
            // the (bool) casts here and in the later loops cannot fail on null. The count of
            // ticked rows becomes licz_wplat in the SQL.
            foreach (DataGridViewRow row in gridBan.Rows)
            {
                if (row.Cells["colBanDodaj"].Value == null)
                {
                    row.Cells["colBanDodaj"].Value = false;
                }
                if ((bool)row.Cells["colBanDodaj"].Value)
                {
                    dodaj_count++;
                }
            }
            if (dodaj_count == 0)
            {
                MessageBox.Show(this, "Zaznacz przynajmniej jeden dokument i spróbuj ponownie.", "Błąd zapisu danych", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // TextLength is checked on the raw text, so a number made only of spaces passes.
            if (txtnumer.TextLength == 0)
            {
                MessageBox.Show(this, "Brak numeru pliku. Uzupełnij dane i spróbuj ponownie.", "Błąd zapisu danych", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtnumer.Focus();
                return false;
            }

            Cursor.Current = Cursors.WaitCursor;
            System.Int64 _nowywnr = 0;
            System.Int64 _edytid = 0;
            string zapytanie = "";
            string str_dokids = "";
            string str_wplids = "";
            string str_wolne = "";

            // zbierz ids wpł.
            str_wplids = "";
            // Collects colBanZakID, not the payment id, from the ticked rows. Ticked ids 5 and 9
            // give "5,9," and then "5,9" after the cut below. This list feeds
            // DokPlatnosciSumaDokumentow.
            foreach (DataGridViewRow row in gridBan.Rows)
            {
                if (row.Cells["colBanDodaj"].Value != null)
                {
                    if ((bool)row.Cells["colBanDodaj"].Value)
                    {
                        str_wplids += row.Cells["colBanZakID"].Value.ToString() + ",";
                    }
                }
            }
            if (str_wplids.Length > 0)
            {
                str_wplids = str_wplids.Substring(0, str_wplids.Length - 1); // obcięcie ostatniego przecinka
            }
            // zbierz zmienione pliki skanów
            string lista_plikow = "";
            foreach (ListViewItem item in lstPliki.Items)
            {
                lista_plikow += item.Text + "|";
            }

            // Insert versus update is decided by the id box: butnowy_Click writes "(nowy)", and a
            // successful save writes the numeric id. Both sides of the non-short-circuit | are
            // plain string compares.
            if (txtidnad.Text == "" | txtidnad.Text == "(nowy)")
            {
                // The @ placeholders are filled in below by plain text replacement. The quoted
                // ones become SQL string literals once replaced.
                zapytanie = "INSERT INTO zak_pliki_bankowe (pbn_id, rach_id, numer, data, licz_wplat, razem_kwota, opis, wpr_user_id, wpr_data) VALUES (@nowe_id, @rach_id, '@numer', '@data', @licz_wplat, @razem_kwota, '@opis', @wpr_user_id, GETDATE())";
            }
            else
            {
                // If the text is not numeric, TryParse leaves _edytid at 0, and the WHERE clause
                // then targets pbn_id = 0.
                System.Int64.TryParse(txtidnad.Text, out _edytid);
                zapytanie = "UPDATE zak_pliki_bankowe SET numer = '@numer', data = '@data', licz_wplat = @licz_wplat, razem_kwota = @razem_kwota, opis = '@opis', mod_user_id = @mod_user_id, mod_data = GETDATE() WHERE pbn_id = " + _edytid.ToString();
                // koszty należy zaktualizować w przypadku zmiany w istniejącym dokumencie
                str_dokids = FunProg.DokPatnosciGetZakIds(_edytid.ToString());
            }
            // Text fields go through SqlText before insertion. The date uses the sortable "s"
            // pattern yyyy-MM-ddTHH:mm:ss.
            zapytanie = zapytanie.Replace("@numer", FunSys.SqlText(txtnumer.Text));
            zapytanie = zapytanie.Replace("@data", txtdata.Value.ToString("s"));
            zapytanie = zapytanie.Replace("@licz_wplat", dodaj_count.ToString());
            zapytanie = zapytanie.Replace("@razem_kwota", FunSys.PodstawNullNumber(txtrazem.Value, "null"));
            zapytanie = zapytanie.Replace("@opis", FunSys.SqlText(txtuwagi.Text));
            // SelectedValue is known to be non-null here because of the check at the top of the
            // method.
            zapytanie = zapytanie.Replace("@rach_id", cmbrachunek.SelectedValue.ToString());
            // Each statement contains only one of the two user placeholders, so replacing both
            // leaves the other one untouched.
            zapytanie = zapytanie.Replace("@wpr_user_id", ParBaza.UserID.ToString());
            zapytanie = zapytanie.Replace("@mod_user_id", ParBaza.UserID.ToString());

            OleDbConnection TransConn = null;
            OleDbTransaction TransConAccess = null;
            bool OperacjaOK = false;
            System.Int64 nowy_id = 0;
            try
            {
                // TransBegin fills both variables by ref. Its return value in OperacjaOK is
                // overwritten by the commit or rollback branch below.
                OperacjaOK = FunBaza.TransBegin(ref TransConn, ref TransConAccess);
                if (txtidnad.Text == "" | txtidnad.Text == "(nowy)")
                {
                    // The new id is read back with max(pbn_id) inside the same transaction that
                    // did the insert.
                    nowy_id = FunBaza.ExecuteInsertAutoIdLongInTrans(zapytanie, "SELECT max(pbn_id) FROM zak_pliki_bankowe", TransConn, TransConAccess);
                }
                else
                {
                    FunBaza.ExecuteNonQueryInTrans(zapytanie, TransConn, TransConAccess);
                    // Convert.ToInt32 throws on non-numeric text, and that throw lands in the
                    // catch block, which rolls back.
                    nowy_id = System.Convert.ToInt32(txtidnad.Text);
                    // Every payment is detached first, and then the loop below links only the
                    // ticked rows. Afterwards the set linked to this file equals the ticked set,
                    // and untouched payments stay linked to other files.
                    zapytanie = "UPDATE zak_dokumenty_wplaty SET pbn_id = null WHERE pbn_id = " + nowy_id.ToString();
                    FunBaza.ExecuteNonQueryInTrans(zapytanie, TransConn, TransConAccess);
                }

                foreach (DataGridViewRow row in gridBan.Rows)
                {
                    if (row.Cells["colBanDodaj"].Value != null)
                    {
                        if ((bool)row.Cells["colBanDodaj"].Value)
                        {
                            // Uses the payment id colBanWplID. The totals list built earlier used
                            // colBanZakID from the same rows.
                            _nowywnr = System.Convert.ToInt64(row.Cells["colBanWplID"].Value);
                            zapytanie = "UPDATE zak_dokumenty_wplaty SET pbn_id = " + nowy_id.ToString() + " WHERE wpl_id = " + _nowywnr.ToString();
                            FunBaza.ExecuteNonQueryInTrans(zapytanie, TransConn, TransConAccess);
                        }
                    }
                    // An unticked payment is freed: a paid date written by this file's bank file is cleared.
                    if (row.Cells["colBanDodaj"].Value == null || !(bool)row.Cells["colBanDodaj"].Value) { str_wolne += row.Cells["colBanWplID"].Value.ToString() + ","; }
                }
                // TrimEnd drops the trailing comma, so ids 4 and 6 give "4,6". When every row is
                // ticked, an empty string is passed.
                FunProg.DokPlatnosciWpiszDaty(str_wolne.TrimEnd(','), false, TransConn, TransConAccess, ref zapytanie);

                // Uses both the earlier document list and the ticked rows' ids, so totals are
                // recalculated for documents that lost the file as well as for those now on it.
                FunProg.DokPlatnosciSumaDokumentow(str_dokids, str_wplids, TransConn, TransConAccess, ref zapytanie);
                // A zero id, for example when the insert produced no row, rolls back everything
                // written in this transaction.
                if (nowy_id > 0)
                {
                    TransConAccess.Commit();
                    // Once the id box holds the numeric id, the next save takes the UPDATE branch
                    // instead of inserting again.
                    txtidnad.Text = nowy_id.ToString();
                    OperacjaOK = true;
                }
                else
                {
                    TransConAccess.Rollback();
                    OperacjaOK = false;
                }
            }
            catch (Exception err)
            {
                // The rollback runs only while the transaction still has a connection. The inner
                // try swallows anything thrown by the rollback or by error reporting, so the
                // method always falls through to the cleanup below.
                Cursor.Current = Cursors.Default;
                try
                {
                    if (TransConAccess.Connection != null)
                    {
                        TransConAccess.Rollback();
                        FunError.ErrorHandler(err, "Błąd dodawania rekordu", zapytanie);
                    }
                    // Messages containing "duplicate" skip this second report.
                    if (err.Message.IndexOf("duplicate")<0)
                    {
                        FunError.ErrorHandler(err, "Błąd dodawania rekordu", zapytanie);
                    }
                }
                catch
                { }
                OperacjaOK = false;
            }
            // Runs after both commit and failure, so the connection is released on every path that
            // reaches here.
            TransConn.Close();
            TransConn.Dispose();
            TransConAccess.Dispose();
            if (nowy_id > 0)
            {
                // Attachments are written after the header transaction has closed and are keyed by
                // the committed pbn_id. A failure here does not undo the header.
                if (FunSkaner.DokumentPlikiZapisz(true, "zak_pliki_bankowe_pliki", "pbn_id", nowy_id, lstPliki))
                {
                    // Passes the saved date as yyyyMMdd so the month list gains the month the
                    // saved file falls in.
                    this.CmbMiesiacUpdate(txtdata.Value.ToString("yyyyMMdd"));
                    KartotekaOdswiez(nowy_id);
                    zmieniono_dane = false;
                    return true;
                }
                else
                {
                    Cursor.Current = Cursors.Default;
                    return OperacjaOK;
                }
            }
            else
            {
                Cursor.Current = Cursors.Default;
                return OperacjaOK;
            }
        }
        #endregion


        /// <summary>
        /// The first six characters of yyyyMMdd input form the key and the label is year.month:
        /// "YYYYMMDD" gives key "YYYYMM" and label "YYYY.MM". The input needs at least six
        /// characters, or Substring throws.
        /// </summary>
        private void CmbMiesiacUpdate(string nowy_order)
        {
            CmbItmStr _Itm = new CmbItmStr(nowy_order.Substring(0, 6), nowy_order.Substring(0, 4) + "." + nowy_order.Substring(4, 2));
            // IndexOf compares with Equals, so finding an existing month depends on how CmbItmStr
            // defines equality.
            int _wsk = cmbmiesiac.Items.IndexOf(_Itm);
            if (_wsk < 0)
            {
                // Inserting at position 1 keeps entry 0 in place. The selection moves to the new
                // month only when a specific month was selected; index 0 stays selected.
                cmbmiesiac.Items.Insert(1, _Itm);
                FunBaza.ComboBoxWidth(cmbmiesiac);
                if (cmbmiesiac.SelectedIndex > 0)
                {
                    cmbmiesiac.SelectedIndex = 1;
                }
            }
        }

        /// <summary>
        /// Edit and delete follow the upr_edycja permission and need a selected row; printing needs
        /// only a selection.
        /// </summary>
        private void menuSWKON_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            mnuSloNowy.Enabled = butnowy.Enabled;
            if (gridPLINAD.SelectedRows.Count > 0)
            {
                mnuSloEdycja.Enabled = upr_edycja;
                mnuSloUsun.Enabled = upr_edycja;
                mnuSloDrukuj.Enabled = true;
            }
            else
            {
                mnuSloEdycja.Enabled = false;
                mnuSloUsun.Enabled = false;
                mnuSloDrukuj.Enabled = false;
            }
        }

        /// <summary>
        /// The button's caption decides its action: "Definiuj..." opens the filter dialog
        /// modelessly with the current filter name, and any other caption just reloads the list.
        /// </summary>
        private void butzastosuj_Click(object sender, System.EventArgs e)
        {
            if (butzastosuj.Text == "Definiuj...")
            {
                akt_filtr.nazwa = cmbfiltr.Text;
                var newf = new dlgFiltr(this, this.Name, gridPLINAD.Columns, akt_filtr);
                newf.Show(this);
            }
            else
            {
                KartotekaOdswiez(0);
            }
        }

        /// <summary>
        /// Enter applies the typed filter. Any key pressed with Alt is marked handled so the text
        /// box does not process it.
        /// </summary>
        private void txtfiltr_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                KartotekaOdswiez(0);
            }
            if (e.Alt)
            {
                e.Handled = true;
            }
        }


        private void mnuKarOdswierz_Click(object sender, System.EventArgs e)
        {
            KartotekaOdswiez(0);
        }

        private void mnuKarZapamietaj_Click(object sender, System.EventArgs e)
        {
            // Yes saves the layout with flag "1", plus the parent's width when the parent is named
            // mdiMenu. No saves flag "0" with "0" to return to the standard layout. Cancel does
            // nothing.
            DialogResult x = MessageBox.Show(this, "Zapamiętany zostanie wygląd tablicy plików nadawczych. Zapisane zostaną ustawienia kolejności i szerokości kolumn oraz porządek sortowania.\n[Tak] - zapamiętać wygląd okna\n[Nie] - przywrócić ustawienia standardowe\n[Anuluj] - rezygnacja z operacji", "Wygląd okna", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (x == DialogResult.Yes)
            {
                if (this.Parent.Name == "mdiMenu")
                {
                    FunSys.WygladGridZapisz(this.Text, gridPLINAD, "1", this.Parent.Width.ToString());
                }
                else
                {
                    FunSys.WygladGridZapisz(this.Text, gridPLINAD, "1", "0");
                }
            }
            else if (x == DialogResult.No)
            {
                FunSys.WygladGridZapisz(this.Text, gridPLINAD, "0", "0");
            }
        }

        /// <summary>
        /// While the document panel is shown, the button closes only the document. Otherwise it
        /// closes and disposes the form when hosted by mdiMenu, and calls ZasobnikUsun in other
        /// hosts.
        /// </summary>
        private void butzamknij_Click(object sender, System.EventArgs e)
        {
            if (!splitKartoteka.Panel2Collapsed)
            {
                DokumentZamknij();
            }
            else
            {
                if (akt_parent.Name == "mdiMenu")
                {
                    this.Close();
                    this.Dispose();
                }
                else
                {
                    ZasobnikUsun();
                }
            }
        }

        /// <summary>
        /// Opens a blank document. "(nowy)" in the id box makes DokumentZapisz take the INSERT
        /// branch.
        /// </summary>
        private void butnowy_Click(object sender, System.EventArgs e)
        {
            DokumentOtworz();
            FunSys.ClearControls(tblDokument);
            txtidnad.Text = "(nowy)";
            ParDok.edycja = true;

            // A preset account limits the combo to that single account. Otherwise it lists
            // accounts with a non-empty plik_format, narrowed by the user's access list.
            if (akt_rachid > 0)
            {
                FunBaza.ComboBoxPopulate(cmbrachunek, "SELECT rach_id, nazwa, '" + ParBaza.KosztyWaluta + "' As wal_id FROM slo_rachunki_bankowe WHERE rach_id = " + akt_rachid.ToString() + " ORDER BY nazwa", "", "");
            }
            else
            {
                string _filtr = "";
                // "wszystkie" adds no restriction, a list such as "2,5" adds rach_id in (2,5), and
                // an empty value adds rach_id = -1, which leaves the combo without any account
                // whose id is not -1. Saving then leads to the empty-list prompt in
                // DokumentZapisz.
                if (ParBaza.UserDosPlikiBan.Length>0)
                {
                    if (ParBaza.UserDosPlikiBan != "wszystkie")
                    {
                        _filtr = _filtr + " AND rach_id in (" + ParBaza.UserDosPlikiBan + ") ";
                    }
                }
                else
                {
                    _filtr = _filtr + " AND rach_id = -1 ";
                }

                FunBaza.ComboBoxPopulate(cmbrachunek, "SELECT rach_id, nazwa, '" + ParBaza.KosztyWaluta + "' As wal_id FROM slo_rachunki_bankowe WHERE plik_format is not null And plik_format <> '' " + _filtr + " ORDER BY nazwa", "", "");
            }
            
            tabDokOgolne.Text = "Nowy plik bankowy";
            tabDokZalaczniki.Text = "Załączniki, skany";
            lstplik.Items.Clear();
            pboxPodglad.Image = null;
            pboxPodglad.Tag = "";
            txtSkanNazwa.Text = "";
            lstPliki.Items.Clear();
            // Clearing the total and the pbn_id stops the values of a previously open record from
            // carrying into the new one.
            txtrazem.Value = null;
            ParDok.pbn_id = 0;
            tblDokument.SelectedIndex = 0;

            // Index 0 is set only when the account list is not empty.
            if (cmbrachunek.Items.Count > 0)
            {
                cmbrachunek.SelectedIndex = 0;
            }
            DokumentPrzesylkiWczytaj(0, true);
            txtnumer.Focus();

            cmbrachunek.Enabled = true;
            txtdata.Enabled = true;
            txtnumer.Enabled = true;
            txtuwagi.Enabled = true;

            // The tick column must be visible so payments can be chosen. Save, create and the
            // payment filter toolbar follow the edit permission.
            gridBan.Columns["colBanDodaj"].Visible = true;
            butZapisz.Enabled = upr_edycja;
            butUtworz.Enabled = upr_edycja;
            toolBanFiltr.Enabled = butZapisz.Enabled;
            this.Update();
        }

        private void butedycja_Click(object sender, System.EventArgs e)
        {
            // Column 0 holds an Int64 id.
            if (gridPLINAD.SelectedRows.Count == 0) return;
            System.Int64 _id = (System.Int64)gridPLINAD.SelectedRows[0].Cells[0].Value;
            // The panel is opened before loading, so the loaded values land in a visible document.
            DokumentOtworz();
            tblDokument.SelectedIndex = 0;
            DokumentWczytaj(_id);
        }

        private void zmbznakrowna_Click(object sender, System.EventArgs e)
        {
            cmbznak.Text = "=";
            KartotekaOdswiez(0);
        }

        private void cmbznakpodobna_Click(object sender, System.EventArgs e)
        {
            cmbznak.Text = "~";
            KartotekaOdswiez(0);
        }

        /// <summary>
        /// Stores the filter column only when one is selected, always stores the operator, and
        /// stores the document width only above 565.
        /// </summary>
        private void karPLINAD_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (cmbfiltr.SelectedItem != null) FunReg.ProgKeySave(this.Text + " kolumna filtr", cmbfiltr.Text);
            FunReg.ProgKeySave(this.Text + " operator filtr", cmbznak.Text);
            if (szer_dokument > 565)
            {
                FunReg.ProgKeySave("Szerokosc dokument bankowy", szer_dokument.ToString());
            }
        }

        /// <summary>
        /// Drukowanie z zewnątrz (z mniu rapotow)
        /// </summary>
        public void Drukuj()
        {
            // Lets other windows print this list; the handler is called with a null sender.
            this.mnuSloDrukuj_Click(null, new System.EventArgs());
        }

        private void butdrukuj_Click(object sender, System.EventArgs e)
        {
            this.mnuSloDrukuj_Click(sender, e);
        }

        /// <summary>
        /// Builds a comma list of column values only when more than one row is selected. Rows with
        /// values 3 and 7 give "3,7". Selecting a single row, or none, returns an empty string.
        /// </summary>
        private string KartotekaSelectedCells(System.Windows.Forms.DataGridView grid, string kol_nazwa)
        {
            string _ids = "";
            if (grid.SelectedRows.Count > 1)
            {
                foreach (DataGridViewRow _row in grid.SelectedRows)
                {
                    _ids += _row.Cells[kol_nazwa].Value.ToString() + ",";
                }
                if (_ids.Length > 0)
                {
                    _ids = _ids.Substring(0, _ids.Length - 1); // obcięcie ostatniego przecinka
                }
            }
            return _ids;
        }

        /// <summary>
        /// Prints the list. dok_id comes from the first selected row, unboxed as long, and stays 0
        /// when nothing is selected.
        /// </summary>
        private void mnuSloDrukuj_Click(object sender, System.EventArgs e)
        {
            ParametryRaportu par = default(ParametryRaportu);
            par.maska = "PLBAN";
            par.nazwa_kar = "Pliki bankowe";
            par.nazwa_dok = "Pliki bankowe";
            par.dok_id = 0;
            if (gridPLINAD.SelectedRows.Count > 0)
            {
                par.dok_id = (long)(gridPLINAD.SelectedRows[0].Cells["pbn_id"].Value);
            }
            // The report reuses the grid's current query, so it covers the same rows as the list.
            par.komenda = adapter.SelectCommand.CommandText;

            // filtr, podtytuł
            par.filtr = "";
            // Typed filter text takes precedence over a named saved filter. A chosen month is
            // appended, giving for example "Numer ~ abc, Miesiąc = YYYY.MM".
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
            par.tytul = this.Text;
            par.podtytul = "";

            par.rej_docs = FunSys.KartotekaSelectedRows(gridPLINAD, "pbn_id");
            par.rej_id = 0;
            par.rej_nrod = "";
            par.rej_nrdo = "";
            par.menu_tag = "";
            par.komsuma = "";

            // wyświetl formtularz pokaz
            using (var wydruk = new dlgDrukuj(this.MdiParent, par))
            {
                // The dialog is modal to the parent, and the using block disposes it after it
                // closes.
                wydruk.ShowDialog(this.Parent);
                wydruk.Close();
            }
        }

        private void lstPliki_DoubleClick(object sender, System.EventArgs e)
        {
            if (lstPliki.SelectedItems.Count > 0)
            {
                menuPlikiOtworz_Click(sender, e);
            }
        }

        private void lstPliki_AfterLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
        {
            // A null Label means nothing to apply, and an empty one is refused, so the item keeps
            // its old name.
            if ((e.Label != null))
            {
                if (e.Label.Length == 0)
                {
                    e.CancelEdit = true;
                }
                else
                {
                    // The edited item is e.Item: under Mono the click that ends the edit may already
                    // have moved the selection.
                    if (e.Item >= 0)
                    {
                        // Trailing line breaks are ignored when comparing, so a name that only
                        // gained an Enter does not count as renamed. Items tagged "N" keep that
                        // tag; only stored items become "E" and set mod_zrodla.
                        if (e.Label.TrimEnd('\r', '\n') != lstPliki.Items[e.Item].Text)
                        {
                            if (lstPliki.Items[e.Item].Tag.ToString() != "N")
                            {
                                lstPliki.Items[e.Item].Tag = "E";
                                mod_zrodla = true;
                            }
                        }
                        // Mono's label box keeps the Enter that ends the edit as a line break.
                        if (e.Label.TrimEnd('\r', '\n') != e.Label) { e.CancelEdit = true; lstPliki.Items[e.Item].Text = e.Label.TrimEnd('\r', '\n'); }
                    }
                }
            }
        }

        private void lstPliki_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // blok_podglad lets code that changes the selection skip loading a preview.
            if (blok_podglad) return;
            Cursor.Current = Cursors.WaitCursor;
            if (lstPliki.SelectedItems.Count > 0)
            {
                // Sub-item 4 holds the stored attachment id and sub-item 5 the file path,
                // following the order ListItemZrodla adds them.
                string _naglowek = lstPliki.SelectedItems[0].SubItems[4].Text;
                long _id = Convert.ToInt64(_naglowek);
                if (_id > 0)
                {
                    // z bazy danych
                    Stream Blob = null;
                    try
                    {
                        // A positive id loads the blob from the database and decodes it as an
                        // image. A blob that is not an image, such as a PDF, throws inside
                        // Image.FromStream, and the catch leaves the preview empty.
                        Blob = FunBaza.PlikFromDatabase(_id, tablica.TableName);
                        pboxPodglad.Image = Image.FromStream(Blob);
                        Blob.Close();
                        pboxPodglad.Tag = lstPliki.SelectedItems[0].Text; // do wydruku
                    }
                    catch
                    {
                        if ((Blob != null) && (Blob.Length > 0))
                        {
                            Blob.Close();
                        }
                        pboxPodglad.Image = null;
                    }
                }
                else
                {
                    // z dysku lokalnego
                    string _sciezka = lstPliki.SelectedItems[0].SubItems[5].Text;
                    // An id of 0 means the item is a file on local disk. ImageLocation loads it by
                    // path, and the path is kept in Tag for printing.
                    if (_sciezka.Length > 0)
                    {
                        pboxPodglad.Image = null;
                        pboxPodglad.Tag = _sciezka; // do wydruku
                        pboxPodglad.ImageLocation = _sciezka;
                    }
                }
            }
            Cursor.Current = Cursors.Default;
        }


        /// <summary>
        /// Each double click steps through Center → Normal → Stretch → Zoom → Center. AutoSize is
        /// not in the cycle, so it stays unchanged, and the menu checks are then synced to the
        /// mode.
        /// </summary>
        private void pboxPodglad_DoubleClick(object sender, System.EventArgs e)
        {
            if (pboxPodglad.SizeMode == PictureBoxSizeMode.CenterImage)
            {
                pboxPodglad.SizeMode = PictureBoxSizeMode.Normal;
            }
            else if (pboxPodglad.SizeMode == PictureBoxSizeMode.Normal)
            {
                pboxPodglad.SizeMode = PictureBoxSizeMode.StretchImage;
            }
            else if (pboxPodglad.SizeMode == PictureBoxSizeMode.StretchImage)
            {
                pboxPodglad.SizeMode = PictureBoxSizeMode.Zoom;
            }
            else if (pboxPodglad.SizeMode == PictureBoxSizeMode.Zoom)
            {
                pboxPodglad.SizeMode = PictureBoxSizeMode.CenterImage;
            }
            this.ObrazPowUstaw(pboxPodglad.SizeMode);
        }

        /// <summary>
        /// All four checks are cleared first, so at most one ends up set. A mode outside these four
        /// leaves none checked.
        /// </summary>
        private void ObrazPowUstaw(PictureBoxSizeMode tryb)
        {
            menuObrazPowCenter.Checked = false;
            menuObrazPowNormal.Checked = false;
            menuObrazPowStrech.Checked = false;
            menuObrazPowZoom.Checked = false;

            if (tryb == PictureBoxSizeMode.CenterImage)
            {
                menuObrazPowCenter.Checked = true;
            }
            else if (tryb == PictureBoxSizeMode.Normal)
            {
                menuObrazPowNormal.Checked = true;
            }
            else if (tryb == PictureBoxSizeMode.StretchImage)
            {
                menuObrazPowStrech.Checked = true;
            }
            else if (tryb == PictureBoxSizeMode.Zoom)
            {
                menuObrazPowZoom.Checked = true;
            }
        }


        private void menuPlikiOtworz_Click(System.Object sender, System.EventArgs e)
        {
            // The paths returned for the selected items are filtered with File.Exists, so entries
            // with no file on disk are skipped silently.
            string[] pliki = FunSkaner.ListaPlikiTmp(lstPliki, this.tablica.TableName);
            for (int i = 0; i < pliki.Length; i++)
            {
                if (File.Exists(pliki[i]))
                {
                    FunSys.PlikOtworz(pliki[i]);
                }
            }
        }

        private void menuPlikiOtworzZ_Click(System.Object sender, System.EventArgs e)
        {
            string[] pliki = FunSkaner.ListaPlikiTmp(lstPliki, this.tablica.TableName);
            for (int i = 0; i < pliki.Length; i++)
            {
                if (File.Exists(pliki[i]))
                {
                    FunSys.OtworzZaPomoca(pliki[i]);
                }
            }
        }

        private void menuPlikiDodajPlik_Click(System.Object sender, System.EventArgs e)
        {
            // Setting mod_zrodla records that the attachment list changed and needs saving.
            FunSkaner.ListaDodajPlik(lstPliki, lista16, lista32);
            mod_zrodla = true;
        }

        private void menuPlikiWklejPlik_Click(System.Object sender, System.EventArgs e)
        {
            FunSkaner.ListaWklejPlik(lstPliki, lista16, lista32);
            mod_zrodla = true;
        }

        private void menuPlikiWklejLacze_Click(System.Object sender, System.EventArgs e)
        {
            FunSkaner.ListaWklejLacze(lstPliki, lista16, lista32);
            mod_zrodla = true;
        }

        private void menuPlikiZapisz_Click(System.Object sender, System.EventArgs e)
        {
            FunSkaner.ListaPlikiZapisz(lstPliki, this.tablica.TableName);
        }

        private void menuPlikiWyslij_Click(System.Object sender, System.EventArgs e)
        {
            FunSkaner.ListaPlikiWyslij(this, lstPliki, this.tablica.TableName);
        }

        private void menuPlikiNazwa_Click(System.Object sender, System.EventArgs e)
        {
            if (lstPliki.SelectedItems.Count == 1)
            {
                // Started once the menu has closed: under Mono the closing menu ends an edit begun here.
                lstPliki.BeginInvoke(new MethodInvoker(lstPliki.SelectedItems[0].BeginEdit));
            }
        }

        private void menuPlikiUsun_Click(System.Object sender, System.EventArgs e)
        {
            foreach (ListViewItem plik in lstPliki.SelectedItems)
            {
                if (plik.Tag.ToString() == "N")
                {
                    plik.Remove();
                    pboxPodglad.Image = null;
                    pboxPodglad.Tag = "";
                    txtSkanNazwa.Text = "";
                    pboxPodglad.Image = null;
                }
                else
                {
                    plik.Tag = "X";
                    plik.ImageIndex = FunSys.IkonyIndeks(lista16, lista32, ".del");
                    plik.Font = new Font(plik.Font, plik.Font.Style | FontStyle.Strikeout);
                    mod_zrodla = true;
                }
            }
        }

        private void menuPlikiOdswiez_Click(System.Object sender, System.EventArgs e)
        {
            int _id = 0;
            // TryParse fails on "(nowy)", so a record that has not been saved yet is not reloaded.
            if (int.TryParse(this.txtidnad.Text, out _id))
            {
                // Reads attachments from the bank file table keyed by pbn_id, as used when saving.
                FunSkaner.DokumentPlikiOdczyt("zak_pliki_bankowe_pliki", "pbn_id", _id, lstPliki, lista16, lista32);
            }
        }

        private void menuPlikiWidokDuze_Click(System.Object sender, System.EventArgs e)
        {
            lstPliki.View = View.LargeIcon;
        }

        private void menuPlikiWidokMale_Click(System.Object sender, System.EventArgs e)
        {
            lstPliki.View = View.SmallIcon;
        }

        private void menuPlikiWidokLista_Click(System.Object sender, System.EventArgs e)
        {
            lstPliki.View = View.List;
        }

        private void menuPlikiWidokSzczegoly_Click(System.Object sender, System.EventArgs e)
        {
            lstPliki.View = View.Details;
        }

        private void menuPlikiZapamietaj_Click(System.Object sender, System.EventArgs e)
        {
            FunSkaner.WygladZapisz(this, lstPliki.View.ToString(), splitZalaczniki.SplitterDistance.ToString(), pboxPodglad.SizeMode.ToString());
        }

        private void UstawDokumentWidok()
        {
            // Restores the list view, zoom mode and splitter heights saved through WygladZapisz.
            lstPliki.View = ParProg.DokListaWidok;
            pboxPodglad.SizeMode = ParProg.DokListaZoom;
            if (ParProg.DokListaWysokosc > 0)
            {
                splitZalaczniki.SplitterDistance = ParProg.DokListaWysokosc;
            }
            if (ParProg.KonOknoSzerokosc > 0)
            {
                splitKartoteka.SplitterDistance = ParProg.KonOknoSzerokosc;
            }
            else
            {
                // Without a saved width, the list gets the form width minus the document width:
                // 1200 − 600 gives 600. No change is made when the difference is zero or negative.
                if (this.Width - szer_dokument > 0)
                {
                    splitKartoteka.SplitterDistance = this.Width - szer_dokument;
                }
            }
        }

        /// <summary>
        /// Builds one attachment row. The sub-items are user symbol (with the user id in its Tag),
        /// size, short date, stored id and path, at indexes 1–5. The icon is picked by the
        /// lowercase extension of the path.
        /// </summary>
        private ListViewItem ListItemZrodla(System.Int64 par_zroid, string par_tag, string par_nazwa, int par_userid, string par_usersymb, string par_plik, string par_rozmiar, System.DateTime par_data)
        {
            var zrodlo = new ListViewItem();
            // nazwa, tag, userid, usersymbol, rozmiar, data, katid, plik
            zrodlo.Text = par_nazwa;
            zrodlo.Tag = par_tag;
            zrodlo.SubItems.Add(par_usersymb);
            zrodlo.SubItems[1].Tag = par_userid;
            zrodlo.SubItems.Add(par_rozmiar);
            zrodlo.SubItems.Add(par_data.ToShortDateString());
            zrodlo.SubItems.Add(par_zroid.ToString());
            zrodlo.SubItems.Add(par_plik);
            string _ext = Path.GetExtension(par_plik);
            _ext = _ext.ToLower();
            int _index = FunSys.IkonyIndeks(lista16, lista32, _ext);
            zrodlo.ImageIndex = _index;

            return zrodlo;
        }

        private void menuObrazOtworz_Click(System.Object sender, System.EventArgs e)
        {
            menuPlikiOtworz_Click(sender, e);
        }

        private void menuObrazZapisz_Click(System.Object sender, System.EventArgs e)
        {
            menuPlikiZapisz_Click(sender, e);
        }

        private void menuObrazWyslij_Click(System.Object sender, System.EventArgs e)
        {
            menuPlikiWyslij_Click(sender, e);
        }

        private void menuObrazWyslijPdf_Click(System.Object sender, System.EventArgs e)
        {
            FunSkaner.ListaPlikWyslijPdf(this, lstPliki, this.tablica.TableName);
        }

        /// <summary>
        /// Prints the first file returned for the selection. rej_nrod carries the stored id of the
        /// first selected item and rej_nrdo the file path.
        /// </summary>
        private void menuObrazDrukuj_Click(System.Object sender, System.EventArgs e)
        {
            string[] pliki = FunSkaner.ListaPlikiTmp(lstPliki, this.tablica.TableName);
            if (pliki.Length > 0)
            {
                // ParametryRaportu is a struct local with no initializer, so every field must be
                // assigned before par is passed on.
                ParametryRaportu par;
                par.maska = "GRAFPLI";
                par.nazwa_kar = "Grafika pliku bankowego";
                par.nazwa_dok = "";
                int _id = 0;
                int.TryParse(txtidnad.Text, out _id);
                par.dok_id = _id;
                par.komenda = adapter.SelectCommand.CommandText;
                par.tytul = "Załączony plik pliku bankowego";
                par.filtr = "";
                par.podtytul = pboxPodglad.Tag.ToString();
                par.rej_docs = "";
                par.rej_id = 0;
                par.rej_nrod = lstPliki.SelectedItems[0].SubItems[4].Text;
                par.rej_nrdo = pliki[0];
                par.menu_tag = "";
                par.komsuma = "";

                // wyświetl formtularz pokaz
                Cursor.Current = Cursors.WaitCursor;
                using (var wydruk = new dlgDrukuj(this.MdiParent, par))
                {
                    wydruk.ShowDialog(this.Parent);
                    wydruk.Close();
                }
            }
        }

        private void menuObrazParametry_Click(System.Object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // While a scan is pending, its preview and name are discarded before the settings
            // dialog opens.
            if (butSkanDodaj.Enabled)
            {
                pboxPodglad.Image = null;
                pboxPodglad.Tag = "";
                butSkanDodaj.Enabled = false;
                txtSkanNazwa.Text = "";
            }
            Form formpar = new dlgParProg(2);
            formpar.ShowDialog(this);
            if (formpar.DialogResult == DialogResult.OK)
            {
                this.Update();
            }

            formpar.Dispose();
            Cursor.Current = Cursors.Default;
        }

        private void menuObrazPowCenter_Click(System.Object sender, System.EventArgs e)
        {
            pboxPodglad.SizeMode = PictureBoxSizeMode.CenterImage;
            this.ObrazPowUstaw(pboxPodglad.SizeMode);
        }

        private void menuObrazPowNormal_Click(System.Object sender, System.EventArgs e)
        {
            pboxPodglad.SizeMode = PictureBoxSizeMode.Normal;
            this.ObrazPowUstaw(pboxPodglad.SizeMode);
        }

        private void menuObrazPowStrech_Click(System.Object sender, System.EventArgs e)
        {
            pboxPodglad.SizeMode = PictureBoxSizeMode.StretchImage;
            this.ObrazPowUstaw(pboxPodglad.SizeMode);
        }

        private void menuObrazPowZoom_Click(System.Object sender, System.EventArgs e)
        {
            pboxPodglad.SizeMode = PictureBoxSizeMode.Zoom;
            this.ObrazPowUstaw(pboxPodglad.SizeMode);
        }

        private void menuObrazWlasciwosci_Click(System.Object sender, System.EventArgs e)
        {
            string[] pliki = FunSkaner.ListaPlikiTmp(lstPliki, this.tablica.TableName);
            // Shows properties only for the first returned path, and only when that file exists.
            string _fname = pliki[0];
            if (File.Exists(_fname))
            {
                FunSys.ShowFileProperties(_fname);
            }
        }

        private void menuObrazZapamietaj_Click(System.Object sender, System.EventArgs e)
        {
            menuPlikiZapamietaj_Click(sender, e);
        }

        private void menuPliki_Opening(System.Object sender, System.ComponentModel.CancelEventArgs e)
        {
            // reset wszystkich pozycji
            menuPlikiUsun.Visible = false;
            menuPlikiNazwa.Visible = false;
            menuPlikiOtworz.Visible = false;
            menuPlikiOtworzZ.Visible = false;
            menuZrodloSep1.Visible = false;
            menuZrodloSep2.Visible = false;
            menuZrodloSep3.Visible = false;
            menuPlikiWyslij.Visible = false;
            menuPlikiZapisz.Visible = false;
            menuZrodloSep5.Visible = false;
            menuPlikiDodajPlik.Visible = false;
            menuZrodloSep6.Visible = false;

            // Add and paste entries depend only on the edit permission. The selection-related
            // entries below are shown only when something is selected.
            menuZrodloSep5.Visible = true;
            menuPlikiDodajPlik.Visible = upr_edycja;
            menuPlikiWklejPlik.Visible = upr_edycja;
            menuPlikiWklejLacze.Visible = upr_edycja;
            menuZrodloSep6.Visible = true;

            if (lstPliki.SelectedItems.Count > 0)
            {
                menuZrodloSep1.Visible = true;
                menuPlikiWyslij.Visible = true;
                menuZrodloSep2.Visible = true;
                menuPlikiOtworz.Visible = true;
                menuPlikiOtworzZ.Visible = true;
                menuZrodloSep2.Visible = true;
                menuPlikiZapisz.Visible = true;
                menuPlikiUsun.Visible = upr_edycja;
                menuPlikiNazwa.Visible = upr_edycja;
                menuZrodloSep3.Visible = true;

                // Saving to disk is enabled only for a single selected file, because it writes one
                // file.
                if (lstPliki.SelectedItems.Count == 1)
                {
                    menuPlikiZapisz.Enabled = true;
                }
                else
                {
                    menuPlikiZapisz.Enabled = false;
                }
            }

            if (this.Tag != null && this.Tag.ToString() == "nowy")
            {
                menuZrodloSep5.Visible = true;
                menuPlikiDodajPlik.Visible = upr_edycja;
                menuZrodloSep6.Visible = true;
            }

            // The view checks mirror the list's current View, so only one of the four is checked.
            menuPlikiWidokDuze.Checked = lstPliki.View == View.LargeIcon;
            menuPlikiWidokMale.Checked = lstPliki.View == View.SmallIcon;
            menuPlikiWidokSzczegoly.Checked = lstPliki.View == View.Details;
            menuPlikiWidokLista.Checked = lstPliki.View == View.List;
        }

    }

}
