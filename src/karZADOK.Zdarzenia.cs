/*
 * Event handlers for the document card form, covering five areas. The image preview menu and the
 * document list printout, which builds a report parameter set from the active filter, period and
 * payment choice. Copying a listed document and pasting it into a new document form, through the
 * kop_zakid, kop_dokid and kop_nazwa fields. Attachment buttons that hand the file list to
 * FunSkaner. The payment grid, where rows are added with the tag "nowe", toggled between "edycja"
 * and "usun", and where gridPlat.Tag marks unsaved changes. Contractor data also comes from a
 * GUS/VIES lookup by NIP or from the contractor dictionary.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Web.Security;
using System.Windows.Forms;

namespace Norvedex
{
    public partial class karZADOK : Form
    {
        /// <summary>
        /// Runs every time the image context menu opens, so its items always follow the current
        /// preview. The file actions (open, save, send, send as PDF, properties, print) are enabled
        /// only while pboxPodglad holds an image.
        /// </summary>
        private void menuObraz_Opening(object sender, CancelEventArgs e)
        {
            // sprawdź, czy obraz jest podglądany
            if (pboxPodglad.Image != null)
            {
                menuObrazOtworz.Enabled = true;
                menuObrazZapisz.Enabled = true;
                menuObrazWyslij.Enabled = true;
                menuObrazWyslijPdf.Enabled = true;
                menuObrazWlasciwosci.Enabled = true;
                menuObrazDrukuj.Enabled = true;
            }
            else
            {
                menuObrazOtworz.Enabled = false;
                menuObrazZapisz.Enabled = false;
                menuObrazWyslij.Enabled = false;
                menuObrazWyslijPdf.Enabled = false;
                menuObrazWlasciwosci.Enabled = false;
                menuObrazDrukuj.Enabled = false;
            }

            // sprawdź formatowanie
            menuObrazPowCenter.Checked = false;
            menuObrazPowNormal.Checked = false;
            menuObrazPowZoom.Checked = false;
            menuObrazPowStrech.Checked = false;

            if (pboxPodglad.SizeMode == PictureBoxSizeMode.CenterImage)
            {
                menuObrazPowCenter.Checked = true;
            }
            else if (pboxPodglad.SizeMode == PictureBoxSizeMode.Normal)
            {
                menuObrazPowNormal.Checked = true;
            }
            else if (pboxPodglad.SizeMode == PictureBoxSizeMode.StretchImage)
            {
                menuObrazPowStrech.Checked = true;
            }
            else if (pboxPodglad.SizeMode == PictureBoxSizeMode.Zoom)
            {
                menuObrazPowZoom.Checked = true;
            }
        }

        /// <summary>
        /// Fills a ParametryRaportu object from the current list state and opens the print dialog
        /// with it. The two branches below set the same fields and differ only in maska and tytul.
        /// </summary>
        private void mnuKarDrukuj_Click(object sender, EventArgs e)
        {
            // -----------------
            // Zapisz uniwersalne parametry do zmiennej (typ ParametryRaportu)
            // -----------------
            ParametryRaportu param = new ParametryRaportu();
            // The node tooltip must be at least six characters long, or Substring throws. A
            // "zakkos" prefix prints with the ZAKOS mask and the title from the database settings.
            // Every other prefix, and no node (tree menu hidden), uses ZADOK and a fixed title.
            if (ParKar.kar_node != null && ParKar.kar_node.ToolTipText.Substring(0, 6) == "zakkos")
            {
                param.maska = "ZAKOS";
                param.nazwa_kar = "Kartoteka dokumentów";
                param.nazwa_dok = ParKar.dok_nazwa + " Nr " + ParKar.dok_numer;
                param.dok_id = ParKar.zak_id;
                param.komenda = this.adapter.SelectCommand.CommandText;
                param.komsuma = FunProg.KartotekaKomSuma(polaSUMA, param.komenda);
                param.filtr = "";
                // A typed filter wins over the saved named filter. For example, column "Nazwa",
                // sign "=" and text "ABC" give the description "Nazwa = ABC".
                if (txtfiltr.TextLength > 0)
                {
                    param.filtr = cmbfiltr.Text + " " + cmbznak.Text + " " + txtfiltr.Text;
                }
                else
                {
                    // jeżeli nie w tekstowo!
                    // zapisz aktualne wybrane kryteria
                    if (akt_filtr.nazwa != null)
                    {
                        param.filtr = akt_filtr.nazwa;
                    }
                }
                // dodaj informację o okresie, jeżeli okres jest zaznaczony
                if (akt_okresid > 0)
                {
                    // The period goes after any filter text, separated by ", ". For example,
                    // "Nazwa = ABC" becomes "Nazwa = ABC, Okres = <period name>", and with no
                    // filter it is just "Okres = <period name>".
                    if (Convert.ToString(param.filtr).Length > 0)
                    {
                        param.filtr = param.filtr + ", ";
                    }
                    param.filtr = param.filtr + "Okres = " + akt_okresnazwa;
                }
                // dodaj informację o stanie zapłaty
                if (cmbplatnosc.SelectedIndex > 0)
                {
                    // Index 0 of cmbplatnosc means no payment filter. Any other choice is put in
                    // front of the description, giving for example "Płatność = <choice>, Nazwa =
                    // ABC, Okres = <period name>".
                    if (Convert.ToString(param.filtr).Length > 0)
                    {
                        param.filtr = "Płatność = " + cmbplatnosc.Text + ", " + param.filtr;
                    }
                    else
                    {
                        param.filtr = "Płatność = " + cmbplatnosc.Text;
                    }
                }
                // In the "zakkos" branch the report title comes from the database settings, not
                // from a fixed text.
                param.tytul = ParBaza.KosztyTytulNazwa;
                param.podtytul = ParKar.kar_path;
                // The report gets the zak_id values of the rows selected in gridKar, collected by
                // FunSys.KartotekaSelectedRows, along with the register and the view tag of the
                // open list.
                param.rej_docs = FunSys.KartotekaSelectedRows(gridKar, "zak_id");
                param.rej_id = ParKar.rej_id;
                // The from/to number range is left empty, so the printout is not narrowed to a
                // span of document numbers.
                param.rej_nrod = "";
                param.rej_nrdo = "";
                param.menu_tag = ParKar.kar_widok;
            }
            else
            {
                // This branch builds the same description as the one above, but uses the ZADOK
                // mask and the fixed title set further down.
                param.maska = "ZADOK";
                param.nazwa_kar = "Kartoteka dokumentów";
                param.nazwa_dok = ParKar.dok_nazwa + " Nr " + ParKar.dok_numer;
                param.dok_id = ParKar.zak_id;
                param.komenda = this.adapter.SelectCommand.CommandText;
                param.komsuma = FunProg.KartotekaKomSuma(polaSUMA, param.komenda);
                param.filtr = "";
                if (txtfiltr.TextLength > 0)
                {
                    param.filtr = cmbfiltr.Text + " " + cmbznak.Text + " " + txtfiltr.Text;
                }
                else
                {
                    // jeżeli nie w tekstowo!
                    // zapisz aktualne wybrane kryteria
                    if (akt_filtr.nazwa != null)
                    {
                        param.filtr = akt_filtr.nazwa;
                    }
                }
                // dodaj informację o okresie, jeżeli okres jest zaznaczony
                if (akt_okresid > 0)
                {
                    if (Convert.ToString(param.filtr).Length > 0)
                    {
                        param.filtr = param.filtr + ", ";
                    }
                    param.filtr = param.filtr + "Okres = " + akt_okresnazwa;
                }
                // dodaj informację o stanie zapłaty
                if (cmbplatnosc.SelectedIndex > 0)
                {
                    if (Convert.ToString(param.filtr).Length > 0)
                    {
                        param.filtr = "Płatność = " + cmbplatnosc.Text + ", " + param.filtr;
                    }
                    else
                    {
                        param.filtr = "Płatność = " + cmbplatnosc.Text;
                    }
                }
                param.tytul = "Kartoteka dokumentów";
                param.podtytul = ParKar.kar_path;
                param.rej_docs = FunSys.KartotekaSelectedRows(gridKar, "zak_id");
                param.rej_id = ParKar.rej_id;
                param.rej_nrod = "";
                param.rej_nrdo = "";
                param.menu_tag = ParKar.kar_widok;
            }

            // -----------------
            // 2. Wyświetl okno wydruku kartoteki
            // -----------------

            Cursor.Current = Cursors.WaitCursor;

            // The dialog gets the MDI parent and the filled parameters. ShowDialog blocks until it
            // closes, and the wait cursor set just before covers the time spent building it.
            dlgDrukuj dlgFABZAMZAK = new dlgDrukuj(this.MdiParent, param);
            dlgFABZAMZAK.ShowDialog(Parent);
        }

        /// <summary>
        /// Handling DataError and cancelling it keeps the grid from raising its default error
        /// dialog when an item cell holds a value it cannot convert or format.
        /// </summary>
        private void gridPozycje_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Same as for the item grid: conversion errors in the fields grid are swallowed here
        /// without any message.
        /// </summary>
        private void gridPola_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Enter reloads the list with the filter typed so far. Alt combinations are marked
        /// handled, so the text box does not act on them.
        /// </summary>
        private void txtfiltr_KeyDown(object sender, KeyEventArgs e)
        {
            // Obsługa miejsca filtrowania

            // Jeżeli przycisk to Return - szukaj danych z podanym kryterium
            if (e.KeyCode == Keys.Return)
            {
                // Refreshing here applies the txtfiltr text together with the column and sign
                // combos. The print handler reads the same three controls for its filter
                // description.
                KartotekaOdswiez(0);
            }

            // Jeżeli wciśnięto Alt - zablkuj obługę
            if (e.Alt)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// The toolbar print button reuses the menu handler, so both paths build the same report
        /// parameters.
        /// </summary>
        private void butKarWydruk_Click(object sender, EventArgs e)
        {
            this.mnuKarDrukuj_Click((object)sender, e);
        }

        /// <summary>
        /// Adding, pasting a file and pasting a link all delegate to FunSkaner. Each call passes
        /// the list together with both image lists, so new items get their small and large icons.
        /// </summary>
        private void butzaldodaj_Click(object sender, EventArgs e)
        {
            FunSkaner.ListaDodajPlik(lstPliki, lista16, lista32);
        }

        private void menuPlikiWklejPlik_Click(object sender, EventArgs e)
        {
            FunSkaner.ListaWklejPlik(lstPliki, lista16, lista32);
        }

        private void menuPlikiWklejLacze_Click(object sender, EventArgs e)
        {
            FunSkaner.ListaWklejLacze(lstPliki, lista16, lista32);
        }

        /// <summary>
        /// The remove button shares the context-menu handler, so both behave the same way.
        /// </summary>
        private void butzalusun_Click(object sender, EventArgs e)
        {
            this.menuPlikiUsun_Click((object)sender, e);
        }

        /// <summary>
        /// Saving and sending pass tablica.TableName along with the list, which names the table the
        /// file contents are read from.
        /// </summary>
        private void butzalzapisz_Click(object sender, EventArgs e)
        {
            FunSkaner.ListaPlikiZapisz(lstPliki, tablica.TableName);
        }

        private void butzalwyslij_Click(object sender, EventArgs e)
        {
            FunSkaner.ListaPlikiWyslij(this, lstPliki, tablica.TableName);
        }

        /// <summary>
        /// Fires on both selection and deselection. Remove, save and send are enabled only while at
        /// least one attachment is selected.
        /// </summary>
        private void lstPliki_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // jeżeli był zaznaczony plik - włącz
            if (lstPliki.SelectedItems.Count > 0)
            {
                butzalusun.Enabled = true;
                butzalzapisz.Enabled = true;
                butzalwyslij.Enabled = true;
            }
            else
            {
                butzalusun.Enabled = false;
                butzalzapisz.Enabled = false;
                butzalwyslij.Enabled = false;
            }
        }

        /// <summary>
        /// Stores the id, type and type name of the selected document for a later paste. With
        /// nothing selected the earlier stored values stay as they were.
        /// </summary>
        private void mnuKarKopiujDok_Click(object sender, EventArgs e)
        {
            if (gridKar.SelectedRows.Count > 0)
            {
                // SelectedRows[0] is the first entry of the selection collection, which need not
                // be the topmost row on screen.
                kop_zakid = Convert.ToInt64(gridKar.SelectedRows[0].Cells["zak_id"].Value);
                kop_dokid = Convert.ToInt32(gridKar.SelectedRows[0].Cells["dok_id"].Value);
                kop_nazwa = gridKar.SelectedRows[0].Cells["sd__nazwa"].Value.ToString();
            }
        }

        /// <summary>
        /// Checks that a new, empty document is open (or opens one when a document-type node is
        /// chosen in the side menu), then fills it from the stored source document.
        /// </summary>
        private void mnuKarWklej_Click(object sender, EventArgs e)
        {
            // --------------
            // 1. Jeżeli aplikacja nie jest korytarzem, sprawdź, czy jest wybrany odpowiedni rejestr i dokument roboczy
            // --------------

            if (toolrejestr.Visible)
            {
                // WERSJA ADMINISTRACYJNA
                if (splitKar.Panel2Collapsed)
                {
                    MessageBox.Show(this, "Otwórz nowy dokument i spróbuj ponownie.", "Wklejanie dokumentu", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                if (tblDokument.Tag.ToString() != "nowy")
                {
                    MessageBox.Show(this, "Otwórz nowy dokument i spróbuj ponownie.", "Wklejanie dokumentu", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }
            else
            {
                // Otherwise the side-menu node decides what happens. Its tag's first six
                // characters name the row type, so the tag must be at least six characters long.
                mdiMenu akt_mdichild = (mdiMenu)MdiParent;
                TreeNode aktMenuNode = akt_mdichild.TreeMenuNodeTag();
                string aktMenuTag = aktMenuNode.Tag.ToString();
                string aktMenu_RowType = aktMenuTag.Substring(0, 6);

                // A "zakdok" node lets the paste create the target itself. mnuKarNowy_Click runs
                // when no form is open or the open one is not new, and the paste then fills that
                // new document.
                if (aktMenu_RowType == "zakdok")
                {
                    // Tworzymy nowy wpis dokumentu, jeżeli wybrano dokument a nie otwarto formularza
                    if (splitKar.Panel2Collapsed)
                    {
                        this.mnuKarNowy_Click(sender, e);
                    }
                    else
                    {
                        if (tblDokument.Tag.ToString() != "nowy")
                        {
                            this.mnuKarNowy_Click(sender, e);
                        }
                    }
                }
                else if (splitKar.Panel2Collapsed || tblDokument.Tag.ToString() != "nowy")
                {
                    MessageBox.Show(this, "W menu bocznym wskaż dokument, do którego mają zostać wklejone dane lub otwórz nowy dokument i spróbuj ponownie.", "Wklejanie dokumentu", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }

            // --------------
            // 2. Przepisanie danych
            // --------------

            NowyZeSchowka(kop_zakid);
        }

        /// <summary>
        /// Reads the source row from zak_dokumenty and, if it exists, copies its header,
        /// contractor, fields, amounts and attachments into the open form. If the reader is null
        /// nothing happens. If no row is found only the command and reader are released.
        /// </summary>
        private void NowyZeSchowka(long kop_zakid)
        {
            // The id is a long joined into the SQL text as digits, for example 42 gives "... WHERE
            // zak_id = 42".
            string qstring = "SELECT * FROM zak_dokumenty WHERE zak_id = " + kop_zakid.ToString();

            // wykonaj polecenie
            OleDbCommand Command = null;
            // The out parameter hands back the command, so this method can cancel and dispose it
            // together with the reader.
            OleDbDataReader rd = FunBaza.ExecuteReader(qstring, out Command);

            // wyświetl komunikat w przypadku niepowodzenia
            if (rd != null)
            {
                // 2014.10.09 - obsługa wklejania danych ze wskazanego pola
                if (rd.Read())
                {
                    // kiedy pola nie są zgodne
                    int dok_idakt = ParDok.dok_id;
                    // Compares the copied type with the open form's type. When they differ the
                    // user must confirm, and the default button is No.
                    if (kop_dokid != dok_idakt)
                    {
                        // wyświetl komunikat
                        if (MessageBox.Show(this, "Wklejany jest inny rodzaj dokumentu: " + kop_nazwa + " -> " + this.cmbdokument.Text + ". Nie wszystkie dane mogą zostać wklejone. Wkleić dane dokumentu?", "Wklejanie dokumentu", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == (DialogResult.No))
                        {
                            // close rd
                            Command.Cancel();
                            // The No path releases the command and reader itself, because the
                            // return skips the cleanup at the end of the method.
                            Command.Dispose();
                            rd.Close();
                            rd.Dispose();

                            return;
                        }
                    }

                    // Zmień wskaźnik
                    Cursor.Current = Cursors.WaitCursor;

                    // wypełnij nowy dokument danymi kopiowanego dokumentu
                    txtdok_numer.Text = rd["dok_numer"].ToString();
                    // The direct cast expects dok_data to hold a date in the source row.
                    txtdok_data.Value = (DateTime)rd["dok_data"];
                    // wywołaj funkcję, wyświetlającą dotyczy opisu na podstawie danych wybranego w słowniku elementu

                    DokUstawDotyczy(ParDok.rej_id, ParDok.dok_id, cmbdok_dotyczy.Text);

                    // wymuś odczyt danych - często i tak nie ma pola SELECT!
                    cmbdok_dotyczy.Text = rd["dok_dotyczy"].ToString();
                    // The contractor data is copied as stored on the source document, not read
                    // again from the contractor dictionary.
                    txtdok_uwagi.Text = rd["dok_uwagi"].ToString();
                    txtkon_id.Text = rd["kon_id"].ToString();
                    txtkon_nip.Text = rd["kon_nip"].ToString();
                    txtkon_nazwa.Text = rd["kon_nazwa"].ToString();
                    txtkon_kodpocz.Text = rd["kon_kodpocz"].ToString();
                    txtkon_miejscowosc.Text = rd["kon_miejscowosc"].ToString();
                    txtkon_ulica.Text = rd["kon_ulica"].ToString();
                    txtkon_rachunek.Text = rd["kon_rachunek"].ToString();
                    // FunBaza.ToBoolean turns the stored split-payment value into the checkbox
                    // state.
                    cbsplit_payment.Checked = FunBaza.ToBoolean(rd["split_payment"]);
                    // Jeżeli dane nie pochodzą z bazy - otwórz pola adresowe
                    DokLockKontrahenta(txtkon_id.Text.Length > 0);

                    // The supplier and employee combos are selected by the stored id text, through
                    // FunBaza.ComboBoxSetValue.
                    FunBaza.ComboBoxSetValue(cmbdostawca, rd["dos_id"].ToString());
                    FunBaza.ComboBoxSetValue(cmbpracownik, rd["prac_user_id"].ToString());

                    // odczytaj dane pól
                    if (ParDok.dok_sekcje.IndexOf("pardok") >= 0)
                    {
                        // Document fields are read only when the open document type lists the
                        // "pardok" section. Their values come from the source zak_id and are
                        // mapped onto the open type's dok_id.
                        DokumentPolaOdczyt(kop_zakid, ParDok.dok_id, true);
                    }

                    // FunBaza.ToDecimalNull lets empty source amounts stay empty. Gross is
                    // assigned last, so its stored value is what remains after the net assignment.
                    txtdok_vat.Value = FunBaza.ToDecimalNull(rd["dok_vat"]);
                    txtdok_netto.Value = FunBaza.ToDecimalNull(rd["dok_netto"]);
                    txtdok_brutto.Value = FunBaza.ToDecimalNull(rd["dok_brutto"]);

                    // zamknij czytnik
                    rd.Close();

                    // pliki - załączniki kopiowanego dokumentu stają się nowymi plikami kopii: ich treść z bazy
                    // trafia do plików tymczasowych, zapis dołącza je do kopii, a dokument źródłowy zostaje bez zmian
                    FunSkaner.DokumentPlikiOdczyt("zak_dokumenty_pliki", "zak_id", kop_zakid, lstPliki, lista16, lista32);
                    // Each loaded item carries the source file's database id in sub-item 4 and its
                    // name in sub-item 5. The stored content is written to a temporary file, then
                    // the item is turned into a new file pointing at that path.
                    foreach (ListViewItem plik in lstPliki.Items)
                    {
                        // The id prefix keeps same-named files apart. For example, id 57 and name
                        // "faktura.pdf" give FolderTemp + "57 faktura.pdf", after the name is
                        // passed through FunSys.PlikNazwaValid.
                        string sciezka = ParProg.FolderTemp + plik.SubItems[4].Text + " " + FunSys.PlikNazwaValid(plik.SubItems[5].Text);
                        // The id must be numeric text here. A null stream writes no file, but the
                        // item is still converted below.
                        System.IO.Stream blob = FunBaza.PlikFromDatabase(Convert.ToInt64(plik.SubItems[4].Text), tablica.TableName);
                        if (blob != null) { FunBaza.StreamToFile(sciezka, blob); blob.Close(); }
                        // Items get negative ids by list position (first -1, second -2, and so
                        // on), the path replaces the name, and the tag "N" marks them as new.
                        plik.SubItems[4].Text = (-(plik.Index + 1)).ToString();
                        plik.SubItems[5].Text = sciezka;
                        plik.Tag = "N";
                    }
                    // The tab caption shows the attachment count. For example, three items give
                    // "Załączniki, skany [3] ".
                    tabPliki.Text = "Załączniki, skany [" + lstPliki.Items.Count.ToString() + "] ";

                    // wyostrz pole Numer
                    txtdok_numer.Focus();
                    // The wait cursor set before filling the form is reset only in this branch,
                    // where a source row was found.
                    Cursor.Current = Cursors.Default;
                }

                // Zwolnij połączenie
                Command.Cancel();
                Command.Dispose();
                rd.Close();
                rd.Dispose();
            }
        }

        /// <summary>
        /// Changing the register reloads the list for the new choice.
        /// </summary>
        private void toolrejestr_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Odśwież dane
            KartotekaOdswiez(0);
        }

        /// <summary>
        /// Changing the payment filter reloads the list. The print handler also reads cmbplatnosc,
        /// so its description matches.
        /// </summary>
        private void cmbplatnosc_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Odśwież dane
            KartotekaOdswiez(0);
        }

        /// <summary>
        /// akt_parent must be an mdiMenu, or the cast throws. The button shrinks the parent's side
        /// menu to its minimum width.
        /// </summary>
        private void butLeft_Click(object sender, EventArgs e)
        {
            // Dla okna mdi
            mdiMenu parentform = (mdiMenu)akt_parent;
            parentform.UstawMinSzerMenu();
        }

        /// <summary>
        /// Acts only on columns whose format string starts with "N". After validation the cell is
        /// rewritten as text with two decimals, and the row handler runs.
        /// </summary>
        private void gridPozycje_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            // formatuj wartości kolumn liczbowych
            if (gridPozycje.Columns[e.ColumnIndex].DefaultCellStyle.Format.IndexOf("N") == 0)
            {
                // A null cell is left untouched, but ObliczWiersz still runs for it.
                object wartosc = gridPozycje.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (wartosc != null)
                {
                    string nowa = "";
                    string separator = CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator;
                    decimal liczba;
                    // Group separators are removed before parsing in the current culture. For
                    // example, with a space separator "1 234,5" becomes "1234,5", then 1234.5,
                    // then "1 234,50". DBNull or unparsable text becomes an empty string.
                    if (!Convert.IsDBNull(wartosc) && decimal.TryParse(wartosc.ToString().Replace(separator, ""), out liczba))
                    {
                        nowa = liczba.ToString("N2");
                    }
                    gridPozycje.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = nowa;
                }
                ObliczWiersz(e.RowIndex, e.ColumnIndex);
            }
        }

        private void ObliczWiersz(int nr_wiersz, int nr_kolumny)
        {
        }

        /// <summary>
        /// Runs while a cell in column index 2 is being edited. Committing first lets
        /// DokPozycjeSuma see the new value at once rather than after the cell is left.
        /// </summary>
        private void gridPozycje_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // zmiana wartości komórki - jeżeli jest to zmiana ilości - nanieś zmianę na kartotekę
            if (gridPozycje.CurrentCell.ColumnIndex == 2)
            {
                if (gridPozycje.IsCurrentCellDirty)
                {
                    gridPozycje.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }

                // przelicz wartość pozycji
                this.txtdok_koszty.Value = DokPozycjeSuma();
                // Net mode has two cases. With both VAT and gross empty, net takes the item sum
                // and the unallocated amount is 0. Otherwise, if net has text, unallocated is net
                // minus items: net 1000 and items 800 give 200.
                if (ParBaza.KosztyNetto)
                {
                    // a) dane topowe - brak VAT do podzielenia, brak kwoty do podzielenia - podaj sumę pozycji
                    if (txtdok_vat.Value == null && txtdok_brutto.Value == null)
                    {
                        // wpisz wartość dla netto
                        this.txtdok_netto.Value = DokPozycjeSuma();
                        this.txtdok_nieujete.Value = 0;
                    }
                    else
                    {
                        if (txtdok_netto.Text.Length > 0)
                        {
                            this.txtdok_nieujete.Value = this.txtdok_netto.Value - DokPozycjeSuma();
                        }
                    }
                }
                else
                {
                    // In gross-amount mode, gross is the item sum and net is gross minus VAT. An
                    // empty VAT converts to 0, so net equals gross. Net goes first: its change
                    // sets gross to net + VAT, which the item sum then replaces.
                    this.txtdok_netto.Value = DokPozycjeSuma() - Convert.ToDecimal(this.txtdok_vat.Value);
                    // Example: items summing to 1230 with VAT 230 give net 1000 and gross 1230.
                    // With empty VAT they give net 1230 and gross 1230.
                    this.txtdok_brutto.Value = DokPozycjeSuma();
                }
            }
        }

        /// <summary>
        /// Suggestions run only while butKarEdycja's caption reads "Edycja".
        /// </summary>
        private void txtkon_nazwa_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Podpowiedź wyboru
            if (this.butKarEdycja.Text == "Edycja")
            {
                // The template matches '%@Value%' against name, town, street and NIP joined
                // together, and shows name, town and street separated by commas. The chosen entry
                // goes to the form and method named in the call. The list width runs from the text
                // box's left edge to the panel's width.
                FunSys.ComboPodpowiedz(txtkon_nazwa, "SELECT kon_id, nazwa + ', ' + miejscowosc + ', ' + ulica, nazwa FROM slo_kontrahenci WHERE nazwa + miejscowosc +  ulica + nip LIKE '%@Value%' ", "DokumentWpiszKontrahenta", "karZADOK", panNazwa.Width - txtkon_nazwa.Left, e.KeyChar);
            }
        }

        /// <summary>
        /// The lookup runs on leaving the NIP box only when the name is still empty and the NIP has
        /// at least 8 characters, and it always uses country code "PL". If it fails, the form stays
        /// unchanged.
        /// </summary>
        private void txtkon_nip_Leave(object sender, EventArgs e)
        {
            // Jeżeli nie wpisano nazwy, spróbuj odczytać dane za pomocą serwisu GUS / VIES
            if (txtkon_nazwa.TextLength == 0 && txtkon_nip.TextLength >= 8)
            {
                Cursor.Current = Cursors.WaitCursor;
                string xml;
                if (FunNIP.NIP_Odczyt_GUSVIES("PL", txtkon_nip.Text, out xml))
                {
                    // The "gus" tag marks the NIP box as filled from the lookup.
                    txtkon_nip.Tag = "gus";
                    txtkon_nazwa.Text = FunNIP.XMLParametrOdczyt("Nazwa", xml);
                    txtkon_kodpocz.Text = FunNIP.XMLParametrOdczyt("KodPocztowy", xml);
                    txtkon_miejscowosc.Text = FunNIP.XMLParametrOdczyt("Miejscowosc", xml);
                    txtkon_ulica.Text = FunNIP.XMLParametrOdczyt("Ulica", xml);
                    // The street line is built as street, house number and, if present, flat
                    // number. For example, "Długa", "5" and "3" give "Długa 5 3", and "Długa" with
                    // "5" and no flat give "Długa 5".
                    txtkon_ulica.Text += " " + FunNIP.XMLParametrOdczyt("NrDomu", xml);
                    if (FunNIP.XMLParametrOdczyt("NrLokalu", xml).Length > 0)
                    {
                        txtkon_ulica.Text += " " + FunNIP.XMLParametrOdczyt("NrLokalu", xml);
                    }

                    // kiedy dane są odczytane - odblokuj pola adresowe
                    txtkon_kodpocz.ReadOnly = false;
                    txtkon_miejscowosc.ReadOnly = false;
                    txtkon_ulica.ReadOnly = false;
                    txtkon_ulica.ReadOnly = false;
                }
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Only Backspace or Delete make the account box editable. Other keys leave its ReadOnly
        /// state as it is.
        /// </summary>
        private void txtkon_rachunek_KeyDown(object sender, KeyEventArgs e)
        {
            // zwolnij blokadę rachunku przy klawszu BACKSPACE lub DELETE
            if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
            {
                txtkon_rachunek.ReadOnly = false;
            }
        }

        /// <summary>
        /// Adds a transfer-order row that covers the part of the document not yet in the grid. It
        /// needs the contractor's bank account first.
        /// </summary>
        private void butZlecenieDodaj_Click(object sender, EventArgs e)
        {
            // Zatwierdź operację na liście
            if (gridPlat.IsCurrentCellDirty)
            {
                gridPlat.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }

            // dokonaj operacji
            if (txtkon_rachunek.Text.Length == 0)
            {
                MessageBox.Show(this, "Brak rachunku bankowego kontrahenta. Uzupełnij dane i spróbuj ponownie", "Błędne dane", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                txtkon_rachunek.Focus();
                return;
            }

            decimal sumat = 0;
            decimal sumaVAT = 0;
            // Every grid row with a value is summed, whatever its tag. Cell values go through
            // ToString and are parsed in the current culture.
            foreach (DataGridViewRow wiersz in gridPlat.Rows)
            {
                // Wartość dla istniejących i nowych klucz
                if (wiersz.Cells["colPlatBrutto"].Value != null)
                {
                    sumat = sumat + Convert.ToDecimal(wiersz.Cells["colPlatBrutto"].Value.ToString());
                }

                // Wartość dla istniejących i nowych klucz
                if (wiersz.Cells["colPlatVAT"].Value != null)
                {
                    sumaVAT = sumaVAT + Convert.ToDecimal(wiersz.Cells["colPlatVAT"].Value.ToString());
                }
            }
            // The grid-level "edycja" tag marks the payment list as changed. The row-level "nowe"
            // in the ID cell and tag marks this row as not yet stored.
            gridPlat.Tag = "edycja";

            int nowywiersz = gridPlat.Rows.Add();
            gridPlat.Rows[nowywiersz].Cells["colPlatID"].Value = "nowe";
            gridPlat.Rows[nowywiersz].Tag = "nowe";

            // The due date is taken from txtplat_termin when it holds a value, otherwise from the
            // current time.
            DateTime mterm = DateTime.Now;
            if (txtplat_termin.Value != null && txtplat_termin.Value.ToString().Length > 0)
            {
                mterm = Convert.ToDateTime(txtplat_termin.Value);
            }

            gridPlat.Rows[nowywiersz].Cells["colPlatData"].ReadOnly = true;
            gridPlat.Rows[nowywiersz].Cells["colPlatTermin"].Value = mterm;
            // The new row gets the rest of the gross. For example, document gross 1230 and
            // existing rows totalling 1000 give 230. The call passes 0 as the second argument for
            // an empty gross.
            gridPlat.Rows[nowywiersz].Cells["colPlatBrutto"].Value = FunBaza.ToDecimal(this.txtdok_brutto.Value, 0) - sumat;
            // kiedy jest podawana obsługa dokumentu wg split payment, wprowadź kwotę wskazaną dla wyjętego VAT
            if (cbsplit_payment.Checked)
            {
                // zapisz 1 dla dokumentów z MPP
                gridPlat.Rows[nowywiersz].Cells["colPlatMPP"].Value = 1;

                gridPlat.Rows[nowywiersz].Cells["colPlatVAT"].Value = Convert.ToDecimal(this.txtdok_vat.Value) - sumaVAT;
            }
            gridPlat.Rows[nowywiersz].Cells["colPlatRachunek"].Value = txtkon_rachunek.Text;
            gridPlat.Focus();
            gridPlat.CurrentCell = gridPlat.Rows[nowywiersz].Cells["colPlatBrutto"];

            // ustaw tryb pokazywania tabeli - żeby było widać taką kolumnę
            gridPlat.Columns["colPlatVAT"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
        }

        /// <summary>
        /// Adds a cash-payment row for the rest of the gross. The account text is "gotówka" and the
        /// payment date starts at now and can be edited. No bank account check is done here.
        /// </summary>
        private void butWplateDodaj_Click(object sender, EventArgs e)
        {
            // Zatwierdź operację na liście
            if (gridPlat.IsCurrentCellDirty)
            {
                gridPlat.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }

            decimal sumat = 0;
            foreach (DataGridViewRow wiersz in gridPlat.Rows)
            {
                // Wartość dla istniejących i nowych klucz
                if (wiersz.Cells["colPlatBrutto"].Value != null)
                {
                    sumat = sumat + Convert.ToDecimal(wiersz.Cells["colPlatBrutto"].Value.ToString());
                }
            }
            gridPlat.Tag = "edycja";

            int nowywiersz = gridPlat.Rows.Add();
            gridPlat.Rows[nowywiersz].Cells["colPlatID"].Value = "nowe";
            gridPlat.Rows[nowywiersz].Tag = "nowe";

            DateTime mterm = DateTime.Now;
            if (txtplat_termin.Value != null && txtplat_termin.Value.ToString().Length > 0)
            {
                mterm = Convert.ToDateTime(txtplat_termin.Value);
            }

            gridPlat.Rows[nowywiersz].Cells["colPlatTermin"].Value = mterm;
            gridPlat.Rows[nowywiersz].Cells["colPlatBrutto"].Value = FunBaza.ToDecimal(this.txtdok_brutto.Value, 0) - sumat;
            gridPlat.Rows[nowywiersz].Cells["colPlatRachunek"].Value = "gotówka";
            gridPlat.Rows[nowywiersz].Cells["colPlatData"].Value = DateTime.Now;
            gridPlat.Rows[nowywiersz].Cells["colPlatData"].ReadOnly = false;
            gridPlat.Focus();
            gridPlat.CurrentCell = gridPlat.Rows[nowywiersz].Cells["colPlatBrutto"];
        }

        /// <summary>
        /// Adds a bank-transfer row for the rest of the gross. The account text "przelew" and the
        /// payment date both start filled and stay editable.
        /// </summary>
        private void butPrzelewDodaj_Click(object sender, EventArgs e)
        {
            // Zatwierdź operację na liście
            if (gridPlat.IsCurrentCellDirty)
            {
                gridPlat.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }

            decimal sumat = 0;
            foreach (DataGridViewRow wiersz in gridPlat.Rows)
            {
                // Wartość dla istniejących i nowych klucz
                if (wiersz.Cells["colPlatBrutto"].Value != null)
                {
                    sumat = sumat + Convert.ToDecimal(wiersz.Cells["colPlatBrutto"].Value.ToString());
                }
            }
            gridPlat.Tag = "edycja";

            int nowywiersz = gridPlat.Rows.Add();
            gridPlat.Rows[nowywiersz].Cells["colPlatID"].Value = "nowe";
            gridPlat.Rows[nowywiersz].Tag = "nowe";

            DateTime mterm = DateTime.Now;
            if (txtplat_termin.Value != null && txtplat_termin.Value.ToString().Length > 0)
            {
                mterm = Convert.ToDateTime(txtplat_termin.Value);
            }

            gridPlat.Rows[nowywiersz].Cells["colPlatTermin"].Value = mterm;
            gridPlat.Rows[nowywiersz].Cells["colPlatBrutto"].Value = FunBaza.ToDecimal(this.txtdok_brutto.Value, 0) - sumat;
            gridPlat.Rows[nowywiersz].Cells["colPlatRachunek"].Value = "przelew";
            gridPlat.Rows[nowywiersz].Cells["colPlatRachunek"].ReadOnly = false;
            gridPlat.Rows[nowywiersz].Cells["colPlatData"].Value = DateTime.Now;
            gridPlat.Rows[nowywiersz].Cells["colPlatData"].ReadOnly = false;
            gridPlat.Focus();
            gridPlat.CurrentCell = gridPlat.Rows[nowywiersz].Cells["colPlatBrutto"];
        }

        /// <summary>
        /// Removes a row that has not been stored yet. For a stored row it toggles a removal mark,
        /// shown as strikeout text, which a second click takes off again.
        /// </summary>
        private void butZlecenieUsun_Click(object sender, EventArgs e)
        {
            // Jeżeli nie wskazano żadnego wiersza, wyjdź z procedury
            if (gridPlat.CurrentCell == null)
            {
                MessageBox.Show(this, "Zaznacz wiersz do usunięcia i spróbuj ponownie", "Brak danych", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            int wiersz = gridPlat.CurrentCell.RowIndex;

            // kiedy jest to nowy wpis, po prostu usuń go
            if (gridPlat.Rows[wiersz].Cells["colPlatID"].Value.ToString() == "nowe")
            {
                gridPlat.Rows.Remove(gridPlat.Rows[wiersz]);
                return;
            }

            // kiedy jest to wpis pochodzący z pliku bankowego, wyświetl komunikat
            if (gridPlat.Rows[wiersz].Cells["colPlatPbnID"].Value != null && gridPlat.Rows[wiersz].Cells["colPlatPbnID"].Value.ToString().Length > 0)
            {
                MessageBox.Show(this, "Zaznaczona operacja została należy do pliku bankowego. Usuń zlecenie z pliku bankowego i spróbuj ponownie", "Bład danych", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // zmień kursor
            Cursor.Current = Cursors.WaitCursor;
            Thread.Sleep(200);

            // grid na edycja
            gridPlat.Tag = "edycja";

            // zmień wygląd wiersza
            // usuń lub cofnij usunięcie wiersza

            if (gridPlat.Rows[wiersz].Tag == null)
            {
                gridPlat.Rows[wiersz].Tag = "usun";
                // ustaw czcionkę - przekreślona
                Font aktfont = new Font(gridPlat.Font, FontStyle.Strikeout);
                gridPlat.Rows[wiersz].DefaultCellStyle.Font = aktfont;
            }
            else if (gridPlat.Rows[wiersz].Tag.ToString() == "odczyt" || gridPlat.Rows[wiersz].Tag.ToString() == "edycja")
            {
                gridPlat.Rows[wiersz].Tag = "usun";
                // ustaw czcionkę - przekreślona
                Font aktfont = new Font(gridPlat.Font, FontStyle.Strikeout);
                gridPlat.Rows[wiersz].DefaultCellStyle.Font = aktfont;
            }
            else
            {
                gridPlat.Rows[wiersz].Tag = "edycja";
                // ustaw czcionkę - zwykła
                Font aktfont = new Font(gridPlat.Font, FontStyle.Regular);
                gridPlat.Rows[wiersz].DefaultCellStyle.Font = aktfont;
            }

            // zmień kursor
            Cursor.Current = Cursors.Default;
        }

        private void gridPlat_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Any change in the payment grid marks the whole list and the changed row as edited;
            // a new or removed row keeps its own tag.
            gridPlat.Tag = "edycja";
            if (gridPlat.CurrentCell != null)
            {
                int wiersz = gridPlat.CurrentCell.RowIndex;
                // A row with no tag also keeps it. The remove handler treats a missing tag the
                // same as "odczyt".
                if (gridPlat.Rows[wiersz].Tag != null && gridPlat.Rows[wiersz].Tag.ToString() == "odczyt")
                {
                    gridPlat.Rows[wiersz].Tag = "edycja";
                }
            }
        }

        /// <summary>
        /// Enables the due date only for a payment form whose Value2 is non-empty and not "0".
        /// Index 0, or any other Value2, disables it and copies the document date into it.
        /// </summary>
        private void cmbforma_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool maplatnosc = false;
            if (cmbforma.SelectedIndex > 0)
            {
                CmbItmNumVal item = (CmbItmNumVal)cmbforma.SelectedItem;
                if (item.Value2.Length > 0)
                {
                    if (item.Value2 != "0")
                    {
                        maplatnosc = true;
                    }
                }
            }
            txtplat_termin.Enabled = maplatnosc;
            if (txtplat_termin.Enabled == false)
            {
                // While disabled, the due date keeps following the document date through
                // txtdok_data_ValueChanged.
                txtplat_termin.Value = txtdok_data.Value;
            }
        }

        /// <summary>
        /// Works together with cmbforma_SelectedIndexChanged. An enabled due date is left as the
        /// user set it.
        /// </summary>
        private void txtdok_data_ValueChanged(object sender, EventArgs e)
        {
            // Skopiuj wartość daty do okna płatności/zlecenia - nie zmieniaj kursora!
            if (txtplat_termin.Enabled == false)
            {
                txtplat_termin.Value = txtdok_data.Value;
            }
        }

        /// <summary>
        /// Copies the current dictionary data into each selected document's stored contractor
        /// fields, then reloads the list. Nothing happens with no selection, and confirmation is
        /// asked only for more than one row.
        /// </summary>
        private void mnuKarAktualizuj_Click(object sender, EventArgs e)
        {
            // Aktualizuj dane wybranych kontrahentów na podstawie słowników
            if (gridKar.SelectedRows.Count == 0)
            {
                return;
            }

            // Zapytaj o potwierdzenie, jeżeli wybrano wiele wierszy
            if (gridKar.SelectedRows.Count > 1)
            {
                if (MessageBox.Show(this, "Dane zaznaczonych kontrahentów zostaną zaktualizowane danymi ze słownika. Aktualizować dane?", "Zmiana danych kontrahenta", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    return;
                }
            }

            // Zmień kursor myszy
            Cursor.Current = Cursors.WaitCursor;

            foreach (DataGridViewRow wiersz in gridKar.SelectedRows)
            {
                string aktzak_id = wiersz.Cells["zak_id"].Value.ToString();
                string aktkon_id = wiersz.Cells["kon_id"].Value.ToString();
                // Rows with an empty contractor or document id are skipped.
                if ((aktkon_id.Length > 0) & (aktzak_id.Length > 0))
                {
                    // Przepisz dane kontrahenta do dokumentu
                    string qstring = @"SELECT nazwa, kodpocz, miejscowosc, ulica, nip, rachunek, split_payment FROM slo_kontrahenci WHERE kon_id = " + aktkon_id;
                    OleDbDataReader r = FunBaza.ExecuteReader(qstring);

                    // The using block disposes each reader before the next row is handled.
                    using (r)
                    {
                        if (r.Read())
                        {
                            // Each @ placeholder is replaced by text with its quotes doubled, so a
                            // value like A'B becomes A''B inside the SQL literal.
                            qstring = @"UPDATE zak_dokumenty SET kon_nazwa = '@kon_nazwa', kon_kodpocz = '@kon_kodpocz', kon_miejscowosc = '@kon_miejscowosc', kon_ulica = '@kon_ulica', kon_nip = '@kon_nip', kon_rachunek = '@kon_rachunek', split_payment = @split_payment WHERE zak_id = " + aktzak_id;
                            qstring = qstring.Replace("@kon_nazwa", r["nazwa"].ToString().Replace("'", "''"));
                            qstring = qstring.Replace("@kon_kodpocz", r["kodpocz"].ToString().Replace("'", "''"));
                            qstring = qstring.Replace("@kon_miejscowosc", r["miejscowosc"].ToString().Replace("'", "''"));
                            qstring = qstring.Replace("@kon_ulica", r["ulica"].ToString().Replace("'", "''"));
                            qstring = qstring.Replace("@kon_nip", r["nip"].ToString().Replace("'", "''"));
                            qstring = qstring.Replace("@kon_rachunek", r["rachunek"].ToString().Replace("'", "''"));

                            string split_payment = r["split_payment"].ToString();
                            // A dictionary value of "true" (any case) or "1" writes 1. Anything
                            // else, including empty, writes SQL null.
                            if (split_payment.ToLower() == "true" | split_payment == "1")
                            {
                                split_payment = "1";
                            }
                            else
                            {
                                split_payment = "null";
                            }
                            qstring = qstring.Replace("@split_payment", split_payment);

                            // A failed update ends the loop at once, skipping the list refresh and
                            // the cursor reset below.
                            if (!FunBaza.ExecuteNonQuery(qstring))
                            {
                                return;
                            }
                        }
                    }

                }
            }

            // Odśwież dane kartoteki
            KartotekaOdswiez(0);

            // Przywróc wskaźnik
            Cursor.Current = Cursors.Default;
        }

    }
}
