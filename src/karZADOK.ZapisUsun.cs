/*
 * Checks a document card's data, then saves it as an INSERT or UPDATE whose SQL text is filled in
 * by replacing placeholders. The positions, custom fields and payments are written in the same
 * transaction, which is committed only when every part succeeds. If the save fails with a
 * duplicate key, the user is offered removal of the record holding the same register number,
 * through the same method the delete button uses. Deletion removes the document header and its
 * child rows in one transaction, after checks for the last register number and for payments. The
 * edit and preview buttons open the document frame and load the selected row. A change of document
 * type reloads the custom fields and sections unless blok_odswiez suppresses it.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;

namespace Norvedex
{
    public partial class karZADOK : Form
    {
        /// <summary>
        /// Runs every check in order and stops at the first failure with a message, mostly also
        /// switching to the first tab and focusing the field at fault. It returns true only when
        /// the transaction was committed. On success it also recalculates the main menu tree and
        /// saves the attached files.
        /// </summary>
        private bool DokumentAllZapisz(bool par_zamknij)
        { 
            // An empty register number means the register has no numbering definition, because no
            // number could be proposed for this document.
            if (txtrej_numer.Text.Length == 0)
            {
                MessageBox.Show(this, "Brak definicji sposobu numeracji dokumentów w rejestrze. Uzupełnij definicję i spróbuj ponownie.", "Brak wymaganych danych", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtrej_numer.Focus();
                return false;
            }

            // A "?" in the number comes from the "?REJ" or "?DOK" symbols set when no register or
            // no document type is chosen, so the number is still incomplete.
            if (txtrej_numer.Text.IndexOf("?") >= 0)
            {
                MessageBox.Show("Nie wszystkie dane, wymagane do utworzenia numeru rejestru zostały wprowadzone. Sprawdź symbole poprzedzone znakiem zapytania w numerze rejestru, uzupełnij powiązane dane i spróbuj ponownie.", "Błąd zapisu dokumentu", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            Cursor.Current = Cursors.WaitCursor;

            DateTime cut_data;
            DateTime filtrdate;


            // Registration date limits and ordering are checked only for new documents, so editing
            // an existing document never fails here. Each limit starts out as the entered date, so
            // an empty RejestrDataOd or RejestrDataDo can never fail its comparison.
            if (tblDokument.Tag.ToString() == "nowy")
            {
                cut_data = txtrej_data.Value;
                if (ParBaza.RejestrDataOd.Length > 0)
                {
                    cut_data = Convert.ToDateTime(ParBaza.RejestrDataOd);
                }

                // This comparison uses the full DateTime, time included, whereas the document date
                // checks below compare only .Date.
                if (cut_data > txtrej_data.Value)
                {
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show(this, "Data rejestracji dokumentu nie może być wcześniejsza od minimalnej dozwolonej daty rejestracji dokumentów: " + cut_data.ToShortDateString() + ". Zmień datę rejestracji i spróbuj ponownie.", "Błędna data rejestracji dokumentu", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtrej_data.Focus();
                    return false;
                }

                cut_data = txtrej_data.Value;
                if (ParBaza.RejestrDataDo.Length > 0)
                {
                    cut_data = Convert.ToDateTime(ParBaza.RejestrDataDo);
                }

                if (cut_data < txtrej_data.Value)
                {
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show(this, "Data rejestracji dokumentu nie może być późniejsza od maksymalnej dozwolonej daty rejestracji dokumentów: " + cut_data.ToShortDateString() + ". Zmień datę rejestracji i spróbuj ponownie.", "Błędna data rejestracji dokumentu", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtrej_data.Focus();
                    return false;
                }

                // A new registration date may not be earlier than the latest one already saved in
                // this register. For example, with the last document registered on the 10th, the
                // 9th is refused and the 10th or later passes. The entered date is passed as the
                // second argument of the query helper.
                filtrdate = FunBaza.ExecuteSelectDate("SELECT max(rej_data) FROM zak_dokumenty WHERE rej_id = " + ParDok.rej_id.ToString(), txtrej_data.Value);
                if (filtrdate > txtrej_data.Value)
                {
                    Cursor.Current = Cursors.Default;
                    tblDokument.SelectedIndex = 0;
                    MessageBox.Show(this, "Data rejestracji dokumentu nie może być wcześniejsza od daty zarestrowania ostatniego dokumentu: " + filtrdate.ToShortDateString() + ". Zmień datę rejestracji i spróbuj ponownie.", "Błędna data rejestracji dokumentu", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtrej_data.Focus();
                    return false;
                }
            }

            // dok_id is 0 when DokUstawDokument found no usable document selection, for example
            // when the register defines no documents.
            if (ParDok.dok_id == 0)
            {
                Cursor.Current = Cursors.Default;
                tblDokument.SelectedIndex = 0;
                MessageBox.Show(this, "Brak zdefiniowanych dokumentów w rejestrze. Uzupełnij definicję i spróbuj ponownie.", "Brak wymaganych danych", MessageBoxButtons.OK, MessageBoxIcon.Error);
                cmbdokument.Focus();
                return false;
            }

            // Parses the ordinal out of the register number according to num_szablon and
            // num_separator and stores it in rej_order. The edit path later writes that value
            // unchanged. A false result means the typed number does not match the template.
            if (FunProg.DokOrderFromNumer(ParDok.rej_id, txtrej_data.Value, txtrej_numer.Text, ParDok.num_szablon, ParDok.num_separator, out ParDok.rej_order) == false)
            {
                MessageBox.Show(this, "Błędny format liczby porządkowej rejestru. Wprowadź numer wg schematu: " + ParDok.num_szablon + " i spróbuj ponownie.", "Błędna liczba porządkowa rejestru", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtrej_numer.Focus();
                return false;
            }

            // Document date limits apply to both new and edited documents and compare calendar
            // days only, so a time part in the limit or the field does not matter.
            cut_data = txtdok_data.Value;
            if (ParBaza.DokumentDataOd.Length > 0)
            {
                cut_data = Convert.ToDateTime(ParBaza.DokumentDataOd);
            }

            if (cut_data.Date > txtdok_data.Value.Date)
            {
                Cursor.Current = Cursors.Default;

                tblDokument.SelectedIndex = 0;
                MessageBox.Show(this, "Data dokumentu nie może być wcześniejsza od minimalnej dozwolonej daty dokumentów: " + cut_data.ToShortDateString() + ". Zmień datę dokumentu i spróbuj ponownie.", "Błędna data dokumentu", MessageBoxButtons.OK, MessageBoxIcon.Error);

                txtdok_data.Focus();
                return false;
            }

            cut_data = txtdok_data.Value;
            if (ParBaza.DokumentDataDo.Length > 0)
            {
                cut_data = Convert.ToDateTime(ParBaza.DokumentDataDo);
            }

            if (cut_data.Date < txtdok_data.Value.Date)
            {
                Cursor.Current = Cursors.Default;
                tblDokument.SelectedIndex = 0;

                MessageBox.Show(this, "Data dokumentu nie może być późniejsza od maksymalndej dozwolonej daty dokumentów: " + cut_data.ToShortDateString() + ". Zmień datę dokumentu i spróbuj ponownie.", "Błędna data dokumentu", MessageBoxButtons.OK, MessageBoxIcon.Error);
                
                txtdok_data.Focus();
                return false;
            }

            if (txtdok_numer.Text.Length == 0)
            {
                Cursor.Current = Cursors.Default;
                tblDokument.SelectedIndex = 0;
                MessageBox.Show(this, "Wprowadź numer dokumentu i spróbuj ponownie.", "Brak wymaganych danych", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtdok_numer.Focus();
                return false;
            }

            if (cmbdok_dotyczy.Text.Length == 0)
            {
                Cursor.Current = Cursors.Default;
                tblDokument.SelectedIndex = 0;
                MessageBox.Show(this, "Wprowadź informację czego dotyczy dokument i spróbuj ponownie.", "Brak wymaganych danych", MessageBoxButtons.OK, MessageBoxIcon.Error);
                cmbdok_dotyczy.Focus();
                return false;
            }

            // Only the "Premium" program variant requires a payment form and a payment term.
            // "(brak)" is the combo text for no form, and the term counts as missing when it is
            // null or converts to an empty string.
            if (ParProg.ProgramRodzaj == "Premium")
            {
                if (cmbforma.Text == "(brak)")
                {
                    MessageBox.Show(this, "Wprowadź formę płatności i spróbuj ponownie.", "Brak wymaganych danych", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmbforma.Focus();
                    return false;
                }

                if (txtplat_termin.Value == null)
                {
                    MessageBox.Show(this, "Wprowadź termin płatności i spróbuj ponownie.", "Brak wymaganych danych", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtplat_termin.Focus();
                    return false;
                }
                else
                {
                    if (txtplat_termin.Value.ToString().Length == 0)
                    {
                        MessageBox.Show(this, "Wprowadź termin płatności i spróbuj ponownie.", "Brak wymaganych danych", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        txtplat_termin.Focus();
                        return false;
                    }
                }
            }

            // The duplicate warning only applies to a new document linked to a dictionary
            // contractor with a numeric id. It looks for another document with the same contractor
            // and document number. The user may still save, but the default button is No.
            long xKonId;
            if ((tblDokument.Tag.ToString() == "nowy") && (txtkon_id.Text.Length > 0) && long.TryParse(txtkon_id.Text, out xKonId))
            {

                if (FunBaza.Exists("SELECT * FROM zak_dokumenty WHERE kon_id = " + xKonId.ToString(System.Globalization.CultureInfo.InvariantCulture) + @" And dok_numer = '" + FunSys.SqlText(txtdok_numer.Text) + "'"))
                {
                    Cursor.Current = Cursors.Default;
                    if (MessageBox.Show(this, "Dokument o takim numerze istnieje w bazie danych. Zapisać dokument?", "Kontrola danych", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        return false;
                    }
                    Cursor.Current = Cursors.WaitCursor;
                }
            }

            //==============================
            if (gridPola.Rows.Count > 0)
            {
                // Only visible rows tagged "pole" take part in this check. An empty required flag
                // is first stored back into the grid as "False", because Convert.ToBoolean throws
                // FormatException on an empty string.
                foreach (DataGridViewRow cRow in gridPola.Rows)
                {
                    if (cRow.Tag.ToString() == "pole" && cRow.Visible == true)
                    {
                        if (cRow.Cells["colParWymagane"].Value.ToString() == "")
                        {
                            cRow.Cells["colParWymagane"].Value = "False";
                        }

                        if (Convert.ToBoolean(cRow.Cells["colParWymagane"].Value) == true)
                        {
                            // A required field fails on either a null value or an empty text. The
                            // failing row is selected on the fields tab so the user can see which
                            // one it is.
                            if (cRow.Cells["colParWartosc"].Value == null)
                            {
                                tblDokument.SelectedIndex = 0;
                                tblSekcje.SelectedTab = tabPola;
                                cRow.Selected = true;
                                MessageBox.Show(this, "Wprowadź wymagane dane i spróbuj ponownie", "Brak wymaganych danych", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                            else
                            {
                                if (cRow.Cells["colParWartosc"].Value.ToString().Length == 0)
                                {
                                    tblDokument.SelectedIndex = 0;
                                    tblSekcje.SelectedTab = tabPola;
                                    cRow.Selected = true;
                                    MessageBox.Show(this, "Wprowadź wymagane dane i spróbuj ponownie", "Brak wymaganych danych", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return false;
                                }
                            }
                        }
                    }
                }
            }

            // A position counts only when it has an account other than "(brak)" and a non-null
            // value. At least one such position is needed, so a grid holding only the empty new
            // row is refused.
            int cnt = 0;
            foreach (DataGridViewRow cRow in gridPozycje.Rows)
            {
                if (cRow.Cells["colPozKonto"].Value != null && cRow.Cells["colPozKonto"].Value.ToString() != "(brak)" && cRow.Cells["colPozWartosc"].Value != null)
                    cnt++;
            }

            if (cnt == 0)
            {
                Cursor.Current = Cursors.Default;
                tblDokument.SelectedIndex = 0;
                MessageBox.Show(this, "Wprowadź przynajmniej jedną pozycję kosztową i spróbuj ponownie.", "Brak wymaganych danych", MessageBoxButtons.OK, MessageBoxIcon.Error);
                gridPozycje.Focus();
                return false;
            }

            // Sections containing "dosodb|" make the supplier and the employee mandatory. The
            // combo is set to its first item before Focus so that focus lands on it.
            if (ParDok.dok_sekcje.IndexOf("dosodb|") >= 0)
            {
                if (cmbdostawca.Text.Length == 0)
                {
                    Cursor.Current = Cursors.Default;
                    tblDokument.SelectedIndex = 0;
                    MessageBox.Show(this, "Wybierz z listy dostawcę dokumentu i spróbuj ponownie.", "Brak wymaganych danych", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmbdostawca.SelectedIndex = 0; //ustaw focusa
                    cmbdostawca.Focus();
                    return false;
                }

                if (cmbpracownik.Text.Length == 0)
                {
                    Cursor.Current = Cursors.Default;
                    tblDokument.SelectedIndex = 0;
                    MessageBox.Show(this, "Wybierz z listy pracownika i spróbuj ponownie.", "Brak wymaganych danych", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cmbpracownik.SelectedIndex = 0; //ustaw focusa
                    cmbpracownik.Focus();
                    return false;
                }
            }

            // wynik collects the outcome of the position, field and payment writers. The header
            // statement is committed only if it is still true at the end.
            bool wynik = true;
            string xSql = "";
            // String.Replace matches plain substrings, so a new placeholder must not be a prefix
            // of one already in use. Text values sit inside quotes in the template, while numbers,
            // dates and null go in bare. @rej_numer and @rej_order are left until inside the
            // transaction, where the final number is allocated.
            if (tblDokument.Tag.ToString() == "nowy")
            {
                xSql = @"INSERT INTO zak_dokumenty 
(zak_id, rej_id, rej_numer, rej_order, rej_data, dok_id, dok_data, dok_numer, dok_dotyczy, dok_uwagi, dok_sekcje, dok_koszty, dok_netto, dok_vat, dok_brutto, plat_id, plat_termin, kon_id, kon_nip, kon_nazwa, kon_kodpocz, kon_miejscowosc, kon_ulica, kon_rachunek, split_payment, dos_id, prac_user_id, wpr_user_id, wpr_data, prac_data) VALUES 
(@nowe_id, @rej_id, '@rej_numer', '@rej_order', @rej_data, @dok_id, @dok_data, '@dok_numer', '@dok_dotyczy', '@dok_uwagi', '@dok_sekcje', @dok_koszty, @dok_netto, @dok_vat, @dok_brutto, @plat_id, @plat_termin, @kon_id, '@kon_nip', '@kon_nazwa', '@kon_kodpocz', '@kon_miejscowosc', '@kon_ulica', '@kon_rachunek', @split_payment, @dos_id, @prac_user_id, @wpr_user_id, GETDATE(), @prac_data) ";
            }
            else
            {
                // An edit keeps rej_id, dok_id and the wpr_* entry columns, and it stamps
                // mod_user_id and mod_data. The row is chosen by ParDok.zak_id, the key of the
                // loaded document.
                xSql = @"UPDATE zak_dokumenty SET 
rej_numer = '@rej_numer', rej_data = @rej_data, rej_order = '@rej_order',
dok_numer = '@dok_numer', dok_data = @dok_data, dok_dotyczy = '@dok_dotyczy', 
dok_koszty = @dok_koszty, dok_netto = @dok_netto, dok_vat = @dok_vat, dok_brutto = @dok_brutto, plat_id = @plat_id, plat_termin = @plat_termin, 
dok_uwagi = '@dok_uwagi', dok_sekcje = '@dok_sekcje', 
kon_id = @kon_id, kon_nip = '@kon_nip', kon_nazwa = '@kon_nazwa', kon_kodpocz = '@kon_kodpocz', kon_miejscowosc = '@kon_miejscowosc', kon_ulica = '@kon_ulica', kon_rachunek = '@kon_rachunek', split_payment = @split_payment, 
dos_id = @dos_id, prac_user_id = @prac_user_id, mod_user_id = @mod_user_id, mod_data = GETDATE()
WHERE zak_id = " + ParDok.zak_id.ToString();
            }


            // A register flagged blok_zapis refuses any save. This is checked after all the field
            // checks and before any value is put into the SQL.
            if (FunBaza.ExecuteSelectBool("SELECT blok_zapis FROM zak_rejestry WHERE rej_id = " + ParDok.rej_id.ToString(), false, true))
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show(this, "Zapis do rejestru został zablokowany przez administratora programu.", "Blokada zapisu", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            xSql = xSql.Replace("@rej_id", ParDok.rej_id.ToString());
            // Dates use the invariant sortable "s" format (yyyy-MM-ddTHH:mm:ss), so the text does
            // not depend on the user's regional settings.
            xSql = xSql.Replace("@rej_data", "'" + txtrej_data.Value.ToString("s", System.Globalization.CultureInfo.InvariantCulture) + "'");

            xSql = xSql.Replace("@dok_id", ParDok.dok_id.ToString());
            xSql = xSql.Replace("@dok_numer", FunSys.SqlText(txtdok_numer.Text));
            xSql = xSql.Replace("@dok_data", "'" + txtdok_data.Value.ToString("s", System.Globalization.CultureInfo.InvariantCulture) + "'");
            xSql = xSql.Replace("@dok_dotyczy", FunSys.SqlText(cmbdok_dotyczy.Text));
            xSql = xSql.Replace("@dok_uwagi", FunSys.SqlText(txtdok_uwagi.Text));

            xSql = xSql.Replace("@dok_sekcje", ParDok.dok_sekcje);

            xSql = xSql.Replace("@kon_id", FunSys.PodstawNullNumber(txtkon_id.Text, "null"));
            xSql = xSql.Replace("@kon_nip", FunSys.SqlText(txtkon_nip.Text));
            xSql = xSql.Replace("@kon_nazwa", FunSys.SqlText(txtkon_nazwa.Text));
            xSql = xSql.Replace("@kon_kodpocz", FunSys.SqlText(txtkon_kodpocz.Text));
            xSql = xSql.Replace("@kon_miejscowosc", FunSys.SqlText(txtkon_miejscowosc.Text));
            xSql = xSql.Replace("@kon_ulica", FunSys.SqlText(txtkon_ulica.Text));
            xSql = xSql.Replace("@kon_rachunek", FunSys.SqlText(txtkon_rachunek.Text));
            // Convert.ToInt32 of a bool gives 1 or 0, which is the bit value stored for split
            // payment.
            xSql = xSql.Replace("@split_payment", Convert.ToInt32(cbsplit_payment.Checked).ToString());

            xSql = xSql.Replace("@dok_koszty", FunSys.PodstawNullNumber(txtdok_koszty.Value, "null"));
            xSql = xSql.Replace("@dok_netto", FunSys.PodstawNullNumber(txtdok_netto.Value, "null"));
            xSql = xSql.Replace("@dok_vat", FunSys.PodstawNullNumber(txtdok_vat.Value, "null"));
            xSql = xSql.Replace("@dok_brutto", FunSys.PodstawNullNumber(txtdok_brutto.Value, "null"));
            xSql = xSql.Replace("@wal_id", txtwal_id.Text);
            xSql = xSql.Replace("@plat_id", FunSys.PodstawNullStr(cmbforma.SelectedValue, "null"));
            xSql = xSql.Replace("@plat_termin", FunSys.PodstawNullDate(txtplat_termin.Value, "null"));

	        // Both user placeholders are replaced every time. Each template contains only one of
	        // them, so the other Replace changes nothing.
	        xSql = xSql.Replace("@wpr_user_id", ParBaza.UserID.ToString());
	        xSql = xSql.Replace("@mod_user_id", ParBaza.UserID.ToString());

            xSql = xSql.Replace("@dos_id", FunSys.PodstawNullNumber(cmbdostawca.SelectedValue, "null"));
            xSql = xSql.Replace("@prac_user_id", FunSys.PodstawNullNumber(cmbpracownik.SelectedValue, "null"));

            // Only the INSERT template contains @prac_data, so prac_data is set once when the
            // document is created and an edit leaves it alone. Sections containing "autoda" stamp
            // the current local time, and other sections store null.
            if (ParDok.dok_sekcje.IndexOf("autoda") >= 0)
            {
                xSql = xSql.Replace("@prac_data", "'" + DateTime.Now.ToString("s") + "'");
            }
            else
            {
                xSql = xSql.Replace("@prac_data", "null");
            }
            //------------------------------------------------------
            OleDbConnection ocnx = null;
            OleDbTransaction otrans = null;
            try
            {
                // If the transaction cannot be started, the method returns false without a message
                // of its own.
                if (!FunBaza.TransBegin(ref ocnx, ref otrans))
                {
                    Cursor.Current = Cursors.Default;
                    return false;
                }
                //-----
                if (tblDokument.Tag.ToString() == "nowy")
                {
                    // The number shown since the document type changed is only a proposal. The
                    // final register number and rej_order are computed again here on the
                    // transaction's connection, and only then are they substituted into the
                    // statement.
                    txtrej_numer.Text = FunProg.DokNumerRejNowyInTrans(akt_karsym, ParDok.rej_id, ParDok.zak_id, txtrej_data.Value, ParDok.rej_symbol, ParDok.dok_symbol, ParBaza.UserKomSymbol, ParBaza.UserSymbol, ParDok.num_szablon, ParDok.num_zerowanie, ref ParDok.rej_order, ocnx, otrans);

                    xSql = xSql.Replace("@rej_numer", FunSys.SqlText(txtrej_numer.Text));
                    xSql = xSql.Replace("@rej_order", ParDok.rej_order);
                    // The new key is stored in ParDok.zak_id, which the number update, positions,
                    // fields, payments and files below all use.
                    ParDok.zak_id = FunBaza.ExecuteInsertAutoIdLongInTrans(xSql, "SELECT max(zak_id) FROM zak_dokumenty ", ocnx, otrans);

                    //dodatkowo dla dodatkowych rejestrów numerycznych aktualizacja numeru dokumentu
                    if (ParDok.num_edycja == false)
                    {
                        xSql = "UPDATE zak_dokumenty SET rej_numer = '@rej_numer', rej_order = '@rej_order', dok_numer = '@dok_numer' WHERE zak_id = " + ParDok.zak_id.ToString();
                        txtrej_numer.Text = FunProg.DokNumerRejNowyInTrans(akt_karsym, ParDok.rej_id, ParDok.zak_id, txtrej_data.Value, ParDok.rej_symbol, ParDok.dok_symbol, ParBaza.UserKomSymbol, ParBaza.UserSymbol, ParDok.num_szablon, ParDok.num_zerowanie, ref ParDok.dok_order, ocnx, otrans);

                        if (ParDok.num_auto == true)
                        {
                            txtdok_numer.Text = txtrej_numer.Text;
                        }

                        xSql = xSql.Replace("@rej_numer", FunSys.SqlText(txtrej_numer.Text));
                        xSql = xSql.Replace("@rej_order", ParDok.dok_order);
                        xSql = xSql.Replace("@dok_numer", FunSys.SqlText(txtdok_numer.Text));

                        FunBaza.ExecuteNonQueryInTrans(xSql, ocnx, otrans);
                    }
                    //dodawanie pozycji
                    wynik = DokumentPozycjeWpisz(wynik, ParDok.zak_id, gridPozycje, ocnx, otrans, out xSql);
                    if (wynik == false)
                    {
                        MessageBox.Show(this, "Błąd zapisu pozycji dokumentu.", "Bład zapisu", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    //dodawanie parametrów
                    if (ParDok.dok_sekcje.IndexOf("pardok") >= 0)
                    {
                        wynik = DokumentPolaWpisz(wynik, ParDok.zak_id, gridPola, ocnx, otrans, out xSql);
                        if (wynik == false)
                        {
                            MessageBox.Show(this, "Błąd zapisu parametrów dokumentu.", "Bład zapisu", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                else
                {
                    // The edit path writes the register number exactly as it is on screen and the
                    // rej_order parsed from it earlier, so no new number is allocated.
                    xSql = xSql.Replace("@rej_numer", FunSys.SqlText(txtrej_numer.Text));
                    xSql = xSql.Replace("@rej_order", ParDok.rej_order);
                    FunBaza.ExecuteNonQueryInTrans(xSql, ocnx, otrans);

                    //dodawanie pozycji
                    wynik = DokumentPozycjeWpisz(wynik, ParDok.zak_id, gridPozycje, ocnx, otrans, out xSql);

                    //dodawanie parametrów
                    if (ParDok.dok_sekcje.IndexOf("pardok") >= 0)
                    {
                        wynik = DokumentPolaWpisz(wynik, ParDok.zak_id, gridPola, ocnx, otrans, out xSql);
                    }
                }

                // Payments are written only when the payments tab is currently part of the section
                // tabs.
                if (tblSekcje.Contains(tabPlatnosci) == true)
                {
                    wynik = DokumentPlatnoscWpisz(wynik, ParDok.zak_id, gridPlat, ocnx, otrans, out xSql);
                }

                //Zapisuj dokument tylko jeżeli wszystkie deklaracje przebiegły prawidłowo
                if (wynik == true)
                {
                    otrans.Commit();
                }
                else
                {
                    otrans.Rollback();
                }
            }
            catch (Exception rEx)
            {
                // The rollback runs only while otrans.Connection is still set, since a transaction
                // that was already committed or rolled back has a null Connection. A failure
                // during this handling goes to the outer catch and is reported as a rollback
                // error.
                try
                {
                    if (otrans.Connection != null)
                    { 
                        otrans.Rollback();
                        FunError.ErrorHandler(rEx, @"Błąd dodawania rekordu", xSql);
                    }

                    // A duplicate key means some record already holds the register number this
                    // save tried to write. The user may remove that record and then save again by
                    // hand.
                    if (rEx.Message.IndexOf("duplicate key row") > 0)
                    {
                        if (MessageBox.Show(this, @"Podczas zapisu program wykrył błędny rekord w rejestrze: " + ParDok.rej_symbol + ", lp: " + txtrej_numer.Text + ". Rekord ten uniemożliwia zapis aktualnego dokumentu. Usunąć błędny rekord?", "Błąd zapisu rekordu", MessageBoxButtons.YesNo, MessageBoxIcon.Error, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            // The blocking row is found by register and number. Deleting it with
                            // tylko_ostatni false skips the last-in-register check and the list
                            // refresh, but still asks for confirmation and still needs a selected
                            // grid row.
                            long xZakID = FunBaza.ExecuteSelectLong("SELECT zak_id FROM zak_dokumenty WHERE rej_id = " + ParDok.rej_id.ToString() + " And rej_numer = '" + FunSys.SqlText(txtrej_numer.Text) + "'", 0, 0);
                            if (xZakID > 0)
                            {
                                if (DokumentAllUsun(xZakID, false) == true)
                                {
                                    MessageBox.Show(this, "Rekord został poprawnie usunięy. Zapisz ponownie dokument.", "Zapis dokumentu", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                            else
                            {
                                MessageBox.Show(this, "Program nie może odnaleźć w bazie danych rekordu z rejestru nr: " + ParDok.rej_id.ToString() + " o numerze: " + txtrej_numer.Text + ". Zawiadmom administratora programu.", "Błąd usuwania rekordu", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            FunError.ErrorHandler(rEx, @"Błąd zapisywania rekordu", xSql);
                        }
                    }
                    else
                    {
                        FunError.ErrorHandler(rEx, @"Błąd transakcji", xSql);
                    }
                }
                catch
                {
                    FunError.ErrorHandler(rEx, @"Błąd wycofania transakcji", xSql);
                }

                // Any exception makes the method return false, even when the user chose to delete
                // the blocking record.
                wynik = false;
            }
            // The connection and the transaction are released on the commit, rollback and
            // exception paths alike.
            ocnx.Close();
            ocnx.Dispose();
            otrans.Dispose();

            // akt_parent is cast to mdiMenu here, so this step expects the card to be hosted
            // directly by the main menu form.
            if (wynik == true)
            {
                mdiMenu vForm = (mdiMenu)akt_parent;
                vForm.TreeMenuOblicz("");

                // Attached files are saved outside the transaction, after the commit. The list is
                // refreshed with the saved zak_id only when that file save returns true.
                if (FunSkaner.DokumentPlikiZapisz(true, "zak_dokumenty_pliki", "zak_id", ParDok.zak_id, lstPliki) == true)
                {
                    KartotekaOdswiez(ParDok.zak_id);
                }
            }

            Cursor.Current = Cursors.Default;
            return wynik;
        }
        //==============================================================
        private void butKarUsun_Click(object sender, EventArgs e)
        {
            if (gridKar.SelectedRows.Count > 0)
            {
                // The zak_id cell is unboxed directly as long, so the grid column must hold a
                // long.
                long xzakid = (long)gridKar.SelectedRows[0].Cells["zak_id"].Value;
                DokumentAllUsun(xzakid, true);
            }
        }
        /// <summary>
        /// Deletes one document together with its positions, fields, files and payments. With
        /// tylko_ostatni true, which is how the delete button calls it, only the last document of
        /// its register may go, and the list is refreshed afterwards.
        /// </summary>
        private bool DokumentAllUsun(long par_zakid, bool tylko_ostatni)
        {
            // A selected row is required even though the id comes in as a parameter, which also
            // applies to the delete offered during a failed save.
            if (gridKar.SelectedRows.Count == 0)
            {
                MessageBox.Show(this, "Wskaż dokument podlegający usunięciu i spróbuj ponownie.", "Błąd usuwania dokumentu", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            string xSql = "SELECT * FROM zak_dokumenty WHERE zak_id = " + par_zakid.ToString();
            OleDbCommand myCommand = null;
            OleDbDataReader myDataReader = FunBaza.ExecuteReader(xSql, out myCommand);
            // A missing reader or an unknown zak_id makes the method return false without a
            // message.
            if (myDataReader == null)
            {
                return false;
            }

            if (!myDataReader.Read())
            {
                return false;
            }

            int usun_rejid = (int)myDataReader["rej_id"];
            string vNrDok = myDataReader["dok_numer"].ToString();
            string lastOrder = myDataReader["rej_order"].ToString();
            string lastNumer = myDataReader["rej_numer"].ToString();
            DateTime lastData = Convert.ToDateTime(myDataReader["rej_data"]);

            myCommand.Cancel();
            myCommand.Dispose();
            myDataReader.Close();
            myDataReader.Dispose();

            // The stored rej_order is compared with the last ordinal the register gives for the
            // document's date, using num_zerowanie from the current ParDok. For example, a stored
            // "5" against a last of "7" is refused, and "7" against "7" passes.
            string lastNumerNowy = FunProg.DokNumerRejOstatni(akt_karsym, usun_rejid, lastData, ParDok.num_zerowanie);
            if (lastOrder != lastNumerNowy && tylko_ostatni)
            {
                MessageBox.Show(this, "Usunięty może zostać tylko ostatni dokument rejestru. Wskazany dokument nie jest ostatnim dokumentem.", "Błąd usuwania dokumentu", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Any payment row with a pbn_id blocks deletion, so a partly paid document cannot be
            // removed either.
            xSql = "SELECT count(1) FROM zak_dokumenty_wplaty WHERE zak_id = " + par_zakid.ToString() + " And pbn_id IS NOT NULL ";
            int cResultPBN = FunBaza.ExecuteSelectInt(xSql, 0, 0);
            if (cResultPBN > 0)
            {
                MessageBox.Show(this, "Dokument został całkowicie lub częściowo zapłacony. Usuń zlecenia wpłaty i spróbuj ponownie.", "Błąd usuwania dokumentu", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            //---------------------------------------------------------------------------
            if (MessageBox.Show(this, "Usunięty zostanie dokument Nr " + vNrDok + " zapisany w rejestrze pod numerem " + lastNumer + ". Usunąć dokument?", "Usuwanie dokumentu", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                OleDbConnection ocnx = null;
                OleDbTransaction otrans = null;
                try
                {
                    if (!FunBaza.TransBegin(ref ocnx, ref otrans)) return false;

                    // Child rows are deleted first and the header last, all within one
                    // transaction, so either the whole document disappears or nothing changes.
                    xSql = "DELETE FROM zak_dokumenty_pozycje WHERE zak_id = " + par_zakid.ToString();
                    FunBaza.ExecuteNonQueryInTrans(xSql, ocnx, otrans);

                    xSql = "DELETE FROM zak_dokumenty_pola WHERE zak_id = " + par_zakid.ToString();
                    FunBaza.ExecuteNonQueryInTrans(xSql, ocnx, otrans);

                    xSql = "DELETE FROM zak_dokumenty_pliki WHERE zak_id = " + par_zakid.ToString();
                    FunBaza.ExecuteNonQueryInTrans(xSql, ocnx, otrans);

                    xSql = "DELETE FROM zak_dokumenty_wplaty WHERE zak_id = " + par_zakid.ToString();
                    FunBaza.ExecuteNonQueryInTrans(xSql, ocnx, otrans);

                    xSql = "DELETE FROM zak_dokumenty WHERE zak_id = " + par_zakid.ToString();
                    FunBaza.ExecuteNonQueryInTrans(xSql, ocnx, otrans);

                    otrans.Commit();
                    ocnx.Close();
                    ocnx.Dispose();

                    // Only a deletion made through the delete button refreshes the list. The
                    // recovery path inside the save leaves the list to the later save.
                    if (tylko_ostatni)
                    {
                        KartotekaOdswiez(0);
                    }
                    return true;
                }
                catch (Exception rEx)
                {
                    // A failed delete is rolled back while the transaction is still active, the
                    // connection is closed, and the error is reported with the statement that
                    // failed.
                    if (otrans.Connection != null)
                    {
                        otrans.Rollback();
                    }

                    ocnx.Close();
                    ocnx.Dispose();

                    FunError.ErrorHandler(rEx, @"Błąd usuwania dokumentu.", xSql);
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        //==============================================================
        private void butKarPodglad_Click(object sender, EventArgs e)
        {
            // Preview and edit share one path, which opens the frame and loads the selected
            // document.
            butKarEdycja_Click(sender, e);
        }
        private void butKarEdycja_Click(object sender, EventArgs e)
        {
            if (gridKar.SelectedRows.Count == 0)
            {
                return;
            }
            // DokumentOtworz returns at once when the frame is already open. The first tab is then
            // selected before the load, so a reopened card always starts on the document tab.
            long xzakid = (long)gridKar.SelectedRows[0].Cells["zak_id"].Value;

            DokumentOtworz();

            tblDokument.SelectedIndex = 0;
            DokumentAllWczytaj(xzakid);
        }
        private void cmbdokument_SelectedIndexChanged(object sender, EventArgs e)
        {
            // blok_odswiez is set while DokUstawDokumenty repopulates the combo, so those
            // selection changes are not treated as the user choosing a document.
            if (blok_odswiez == true)
            {
                return;
            }

            // DokUstawDokument must run first, because it sets dok_id and dok_sekcje. The custom
            // fields are then read for the current zak_id and the new dok_id, and the section tabs
            // are rebuilt from the new sections before the first one is selected.
            DokUstawDokument();
            DokumentPolaOdczyt(ParDok.zak_id, ParDok.dok_id, true);
            DokUstawSekcje();

            tblSekcje.SelectedIndex = 0;
        }
    }
}
