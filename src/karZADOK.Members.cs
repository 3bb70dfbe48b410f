/*
 * Event handlers and helpers for the document form. `DokUstawSekcje` shows or hides document
 * sections according to pipe-terminated flags in `ParDok.dok_sekcje`. Entering a `gridKar` row
 * copies that row's identifiers into `ParKar`; when the detail pane is open, it also loads that
 * document into `ParDok`. Two handlers translate the positions grid's account column between item
 * text and item value. The attachment handlers preview, mark, scan, open, send and print files
 * listed in `lstPliki`. `DataPustaPicker` exposes a nullable date driven by its checkbox.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Norvedex
{
    public partial class karZADOK : Form
    {
        Panel pan_wczytaj;
        Panel pan_panel;
        Form akt_parent;
        int start_id = 0;
        int akt_okresid = 0;
        int kop_dokid = 0;
        long kop_zakid = 0;
        /// <summary>
        /// When true, selection changes in `lstPliki` leave the preview untouched.
        /// </summary>
        bool blok_podglad = false;
        ParametryFiltra akt_filtr;
        /// <summary>
        /// Parameters of the document loaded in the detail pane; `gridKar_RowEnter` compares its
        /// `zak_id` with `ParKar`'s to avoid reloading the same document.
        /// </summary>
        ParametryDokumentu ParDok;
        /// <summary>
        /// Identifiers of the selected `gridKar` row, filled in `gridKar_RowEnter` and used for the
        /// attachment print title.
        /// </summary>
        ParametryKartoteki ParKar;

        /// <summary>
        /// Pokazuje sekcje dokumentu wg ParDok.dok_sekcje: konslo - kontrahent, dosodb - dostawca i odbiorca,
        /// kosilo / koscen / kosuwa - ilość, cena, uwagi pozycji, pardok - pola dodatkowe; płatności w wersji Premium
        /// </summary>
        private void DokUstawSekcje()
        {
            // A null flag string becomes empty, so every `IndexOf` below fails and all optional
            // sections are hidden.
            string sekcje = ParDok.dok_sekcje == null ? "" : ParDok.dok_sekcje;

            // Flags are matched as substrings with their trailing pipe, so order is free:
            // "kosilo|konslo|" shows the name panel and quantity column and hides the supplier
            // panel, price and notes.
            panNazwa.Visible = (sekcje.IndexOf("konslo|") >= 0);
            panDostawca.Visible = (sekcje.IndexOf("dosodb|") >= 0);
            gridPozycje.Columns["colPozIlosc"].Visible = (sekcje.IndexOf("kosilo|") >= 0);
            gridPozycje.Columns["colPozCena"].Visible = (sekcje.IndexOf("koscen|") >= 0);
            gridPozycje.Columns["colPozUwagi"].Visible = (sekcje.IndexOf("kosuwa|") >= 0);

            // Tab pages cannot be hidden, so `tabPola` is inserted or removed. The `Contains`
            // checks prevent double insertion, and `Math.Min(1, Count)` puts it second, or first
            // in an empty collection.
            if (sekcje.IndexOf("pardok|") >= 0)
            { if (!tblSekcje.TabPages.Contains(tabPola)) tblSekcje.TabPages.Insert(Math.Min(1, tblSekcje.TabPages.Count), tabPola); }
            else if (tblSekcje.TabPages.Contains(tabPola)) tblSekcje.TabPages.Remove(tabPola);

            // The payments tab is appended last only when `ProgramRodzaj` is exactly "Premium".
            if (ParProg.ProgramRodzaj == "Premium")
            { if (!tblSekcje.TabPages.Contains(tabPlatnosci)) tblSekcje.TabPages.Add(tabPlatnosci); }
            else if (tblSekcje.TabPages.Contains(tabPlatnosci)) tblSekcje.TabPages.Remove(tabPlatnosci);
        }

        /// <summary>
        /// Wskazany wiersz kartoteki: parametry kartoteki, przyciski i - przy otwartej ramce - wczytanie dokumentu
        /// (wywoływane także z null, wtedy dla bieżącego wiersza)
        /// </summary>
        private void gridKar_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // While `blok_odswiez` is set, row entries are ignored and `ParKar` keeps its values.
            if (blok_odswiez) return;
            int wiersz = -1;
            // A null `e` means a direct call; the current row is used instead, and no current row
            // leaves -1, which returns.
            if (e != null) wiersz = e.RowIndex;
            else if (gridKar.CurrentRow != null) wiersz = gridKar.CurrentRow.Index;
            if (wiersz < 0 || wiersz >= gridKar.Rows.Count) return;

            DataGridViewRow row = gridKar.Rows[wiersz];
            // A row without `zak_id` leaves `ParKar` and the loaded document unchanged.
            if (row.Cells["zak_id"].Value == null || row.Cells["zak_id"].Value == DBNull.Value) return;
            ParKar.zak_id = Convert.ToInt64(row.Cells["zak_id"].Value);
            ParKar.rej_id = Convert.ToInt32(row.Cells["rej_id"].Value);
            ParKar.dok_nazwa = row.Cells["sd__nazwa"].Value.ToString();
            ParKar.dok_numer = row.Cells["dok_numer"].Value.ToString();

            // przyciski wg zaznaczenia, które siatka ustawia po zdarzeniu RowEnter
            if (this.IsHandleCreated) this.BeginInvoke(new MethodInvoker(KarUstawEdycja));

            // Reloads only when the detail pane is visible, no new document is being entered, and
            // the row holds a different `zak_id`.
            if (!splitKar.Panel2Collapsed && tblDokument.Tag.ToString() != "nowy" && ParDok.zak_id != ParKar.zak_id)
                DokumentAllWczytaj(ParKar.zak_id);
        }

        // Mono: wybór konta z listy zapisuje w komórce tekst pozycji zamiast jej wartości (ValueMember)
        private void gridPozycje_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Header rows and other columns are ignored.
            if (e.RowIndex < 0 || gridPozycje.Columns[e.ColumnIndex].Name != "colPozKonto") return;
            DataGridViewCell cell = gridPozycje.Rows[e.RowIndex].Cells[e.ColumnIndex];
            // Mono: komórka wiersza dodawanego czyta się jako pusta do końca edycji, więc wybór jest podstawiany po niej
            if (gridPozycje.Rows[e.RowIndex].IsNewRow && gridPozycje.IsCurrentCellInEditMode) { this.BeginInvoke(new MethodInvoker(() => gridPozycje_CellValueChanged(sender, e))); return; }
            System.Collections.IList konta = colPozKonto.DataSource as System.Collections.IList;
            // Only a string value needs translating. The first item whose `Display` equals the
            // text supplies the value; text matching no item is left as is.
            if (!(cell.Value is string) || konta == null) return;
            foreach (CmbItmNumVal itm in konta)
            {
                if (itm.Display == (string)cell.Value) { cell.Value = itm.Value; break; }
            }
        }

        // Mono: komórka listy kont pokazuje wartość (konto_id) zamiast nazwy konta
        private void gridPozycje_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Shows the `Display` of the item whose value has the same string form, e.g. a cell
            // holding 12 shows the name of the item with value 12. With no match, the raw value
            // stays visible.
            if (e.RowIndex < 0 || e.Value == null || gridPozycje.Columns[e.ColumnIndex].Name != "colPozKonto") return;
            System.Collections.IList konta = colPozKonto.DataSource as System.Collections.IList;
            if (konta == null) return;
            foreach (CmbItmNumVal itm in konta)
            {
                if (itm.Value.ToString() == e.Value.ToString()) { e.Value = itm.Display; e.FormattingApplied = true; return; }
            }
        }

        private void mnuKarNowy_Click(object sender, EventArgs e)
        {
            // The menu item acts only when the toolbar button is enabled, so it follows the same
            // enable rules.
            if (butKarNowy.Enabled) butKarNowy_Click(sender, e);
        }

        private void cmbrejestr_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (blok_odswiez) return;
            // Only a document being created reacts to a register change.
            if (tblDokument.Tag == null || tblDokument.Tag.ToString() != "nowy") return;
            // Register, document list, document and fields (record id 0) are refreshed in this
            // order. Sections come last so they read `ParDok` as it stands after the refresh.
            DokUstawRejestr();
            DokUstawDokumenty();
            DokUstawDokument();
            DokumentPolaOdczyt(0, ParDok.dok_id, true);
            DokUstawSekcje();
        }

        private void butFiltr_Click(object sender, EventArgs e)
        {
            // The current filter name is copied in before the modeless dialog receives
            // `akt_filtr`.
            akt_filtr.nazwa = cmbfiltr.Text;
            dlgFiltr dlgFII = new dlgFiltr(this, this.Name, gridKar.Columns, akt_filtr);
            dlgFII.Show(this);
        }

        private void cmbznak_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            cmbznak.Text = e.ClickedItem.Text;
        }

        // ------------------------------------------------------------------
        // Załączniki
        // ------------------------------------------------------------------

        private void lstPliki_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (blok_podglad) return;
            // The preview is cleared first, so an empty selection or a failed load leaves no stale
            // image.
            pboxPodglad.Image = null;
            pboxPodglad.Tag = "";
            if (lstPliki.SelectedItems.Count == 0) return;
            Cursor.Current = Cursors.WaitCursor;
            long plik_id = 0;
            // Sub-item 4 holds the stored file id. A missing or unparsable id stays 0, and the
            // path in sub-item 5 is used instead.
            long.TryParse(lstPliki.SelectedItems[0].SubItems[4].Text, out plik_id);
            if (plik_id > 0)
            {
                Stream blob = null;
                try
                {
                    blob = FunBaza.PlikFromDatabase(plik_id, tablica.TableName);
                    // Any failure to read an image leaves the preview empty. `Tag` keeps the item
                    // text, later used as the print subtitle.
                    pboxPodglad.Image = Image.FromStream(blob);
                    pboxPodglad.Tag = lstPliki.SelectedItems[0].Text;
                }
                catch
                {
                    pboxPodglad.Image = null;   // nie jest obrazem
                }
                if (blob != null) blob.Close();
            }
            else
            {
                string sciezka = lstPliki.SelectedItems[0].SubItems[5].Text;
                if (sciezka.Length > 0)
                {
                    // Reading the bytes into memory first means the image does not keep the file
                    // on disk open.
                    try { pboxPodglad.Image = Image.FromStream(new MemoryStream(File.ReadAllBytes(sciezka))); pboxPodglad.Tag = sciezka; }
                    catch { pboxPodglad.Image = null; }
                }
            }
            Cursor.Current = Cursors.Default;
        }

        private void menuPlikiUsun_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem plik in lstPliki.SelectedItems)
            {
                // Items tagged "N" leave the list at once. Others stay, tagged "X" with a delete
                // icon and strike-through. The tab count therefore still includes them: with three
                // items, marking a stored one keeps [3], removing an "N" one gives [2].
                if (plik.Tag.ToString() == "N")
                {
                    plik.Remove();
                    pboxPodglad.Image = null;
                    pboxPodglad.Tag = "";
                    txtSkanNazwa.Text = "";
                }
                else
                {
                    plik.Tag = "X";
                    plik.ImageIndex = FunSys.IkonyIndeks(lista16, lista32, ".del");
                    plik.Font = new Font(plik.Font, plik.Font.Style | FontStyle.Strikeout);
                }
            }
            tabPliki.Text = "Załączniki, skany [" + lstPliki.Items.Count.ToString() + "] ";
        }

        private void butSkanuj_Click(object sender, EventArgs e)
        {
            string plik_skan = "";
            if (FunSkaner.Skanuj(out plik_skan))
            {
                // An empty name defaults to the next page number, e.g. "Strona 3" with two items
                // listed. The name is cleared after adding, so the next scan is numbered again.
                if (txtSkanNazwa.Text.Length == 0) txtSkanNazwa.Text = "Strona " + (lstPliki.Items.Count + 1).ToString();
                FunSkaner.ListaSkanDodaj(this, plik_skan, txtSkanNazwa.Text, lstPliki, tablica.TableName, lista16, lista32);
                txtSkanNazwa.Text = "";
                tabPliki.Text = "Załączniki, skany [" + lstPliki.Items.Count.ToString() + "] ";
            }
        }

        private void menuObrazOtworz_Click(object sender, EventArgs e)
        {
            // Only paths that exist on disk are opened.
            string[] pliki = FunSkaner.ListaPlikiTmp(lstPliki, tablica.TableName);
            for (int i = 0; i < pliki.Length; i++)
            {
                if (File.Exists(pliki[i])) FunSys.PlikOtworz(pliki[i]);
            }
        }

        private void menuObrazZapisz_Click(object sender, EventArgs e)
        {
            FunSkaner.ListaPlikiZapisz(lstPliki, tablica.TableName);
        }

        private void menuObrazWyslij_Click(object sender, EventArgs e)
        {
            FunSkaner.ListaPlikiWyslij(this, lstPliki, tablica.TableName);
        }

        private void menuObrazWyslijPdf_Click(object sender, EventArgs e)
        {
            FunSkaner.ListaPlikWyslijPdf(this, lstPliki, tablica.TableName);
        }

        private void menuObrazWlasciwosci_Click(object sender, EventArgs e)
        {
            string[] pliki = FunSkaner.ListaPlikiTmp(lstPliki, tablica.TableName);
            // Only the first file's properties are shown.
            if (pliki.Length > 0 && File.Exists(pliki[0])) FunSys.ShowFileProperties(pliki[0]);
        }

        private void menuObrazDrukuj_Click(object sender, EventArgs e)
        {
            // Printing needs a selected item and at least one file path.
            if (lstPliki.SelectedItems.Count == 0) return;
            string[] pliki = FunSkaner.ListaPlikiTmp(lstPliki, tablica.TableName);
            if (pliki.Length == 0) return;

            // The query selects this document by `zak_id`. `rej_nrod` carries the selected file id
            // and `rej_nrdo` the first file path.
            ParametryRaportu par = new ParametryRaportu();
            par.maska = "GRAFZAK";
            par.nazwa_kar = "Grafika dokumentu";
            par.nazwa_dok = ParKar.dok_nazwa + " Nr " + txtdok_numer.Text;
            par.dok_id = ParDok.zak_id;
            par.komenda = "SELECT zak_id FROM zak_dokumenty WHERE zak_id = " + ParDok.zak_id.ToString();
            par.tytul = "Załącznik dokumentu";
            par.podtytul = pboxPodglad.Tag == null ? "" : pboxPodglad.Tag.ToString();
            par.filtr = "";
            par.rej_docs = "";
            par.rej_id = ParDok.rej_id;
            par.rej_nrod = lstPliki.SelectedItems[0].SubItems[4].Text;
            par.rej_nrdo = pliki[0];
            par.menu_tag = "";
            par.komsuma = "";

            Cursor.Current = Cursors.WaitCursor;
            // The report dialog is modal and disposed once closed.
            using (dlgDrukuj wydruk = new dlgDrukuj(this.MdiParent, par))
            {
                wydruk.ShowDialog(this);
            }
        }

        /// <summary>
        /// The four size-mode handlers only change how the preview image is fitted.
        /// </summary>
        private void menuObrazPowCenter_Click(object sender, EventArgs e)
        {
            pboxPodglad.SizeMode = PictureBoxSizeMode.CenterImage;
        }

        private void menuObrazPowNormal_Click(object sender, EventArgs e)
        {
            pboxPodglad.SizeMode = PictureBoxSizeMode.Normal;
        }

        private void menuObrazPowZoom_Click(object sender, EventArgs e)
        {
            pboxPodglad.SizeMode = PictureBoxSizeMode.Zoom;
        }

        private void menuObrazPowStrech_Click(object sender, EventArgs e)
        {
            pboxPodglad.SizeMode = PictureBoxSizeMode.StretchImage;
        }
    }

    /// <summary>
    /// Pole daty, które może pozostać puste (Value == null, gdy pole nie jest zaznaczone)
    /// </summary>
    public class DataPustaPicker : DateTimePicker
    {
        /// <summary>
        /// A new picker starts unchecked, so its `Value` is null.
        /// </summary>
        public DataPustaPicker()
        {
            this.ShowCheckBox = true;
            this.Checked = false;
        }

        /// <summary>
        /// `new` hides the base property: code holding a `DateTimePicker` reference still reads the
        /// non-null base date.
        /// </summary>
        public new DateTime? Value
        {
            get
            {
                if (!this.Checked) return null;
                return base.Value;
            }
            set
            {
                // Null only unchecks, leaving the base date as it was. A date is set before
                // checking the box.
                if (value == null) { this.Checked = false; }
                else { base.Value = value.Value; this.Checked = true; }
            }
        }
    }
}
