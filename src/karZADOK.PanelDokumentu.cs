/*
 * Drives the document panel of the karZADOK form. Choosing a register loads its numbering and
 * editing flags into ParDok, which then limits the document combo. Choosing a document sets its
 * symbol and sections, numbers a new document and refills the "dotyczy" suggestions. The rest
 * opens and closes the right split panel and the loading panel, fills and locks contractor fields,
 * keeps net, VAT and gross amounts consistent, and handles the cancel, save and apply buttons.
 * Shared state is ParDok, the blok_odswiez and blok_podglad flags, szer_dokument and the "nowy"
 * tag of tblDokument; registers are set before documents.
 */
using System;
using System.Data.OleDb;
using System.Globalization;
using System.Windows.Forms;

namespace Norvedex
{
  public partial class karZADOK : System.Windows.Forms.Form
  { 
// KARZADOK-FORMULARZ, KARZADOK-ZMIENNE, KARZADOK-FUNKCJE  

    // obsługa Dokumentu
    private void DokUstawRejestr() // funkcja ustawiająca parametry rejestru
    {
      // The symbol falls back to "?REJ" and rej_id to 0 for a null, empty or placeholder
      // selection; only a real value is converted to int.
      ParDok.rej_symbol = "?REJ";
      if (cmbrejestr.SelectedValue == null) { ParDok.rej_id = 0; }
      else{ 
          // A CmbItmNumVal object without its own ToString yields its type name, so this text
          // means no usable value is selected.
          if (cmbrejestr.SelectedValue.ToString() == "Norvedex.CmbItmNumVal") { ParDok.rej_id = 0; }
          else if (cmbrejestr.SelectedValue.ToString() == "") { ParDok.rej_id = 0; }
               else { ParDok.rej_id = Convert.ToInt32(cmbrejestr.SelectedValue.ToString());
                    } }
      // The table name is built from akt_karsym; if no row matches, only rej_symbol is reset and
      // the other numbering settings keep their earlier values.
      string sqlrejestr = "SELECT * FROM " + this.akt_karsym + "_rejestry WHERE rej_id = " + ParDok.rej_id;
      OleDbCommand cmdrejestr = null;
      OleDbDataReader odr = FunBaza.ExecuteReader(sqlrejestr, out cmdrejestr);
      if (odr.Read())
      {
        ParDok.rej_symbol = odr["symbol"].ToString();
        ParDok.num_szablon = odr["numer_szablon"].ToString();
        ParDok.num_separator = odr["numer_separator"].ToString();
        ParDok.num_zerowanie = odr["numer_zerowanie"].ToString();
        // A NULL flag counts as false; Convert.ToBoolean runs only on non-DBNull values.
        ParDok.num_edycja = ((!odr["numer_edycja"].Equals(DBNull.Value)) && Convert.ToBoolean(odr["numer_edycja"]));
        ParDok.data_edycja = ((!odr["data_edycja"].Equals(DBNull.Value)) && Convert.ToBoolean(odr["data_edycja"]));
        ParDok.num_auto = ((!odr["numer_auto"].Equals(DBNull.Value)) && Convert.ToBoolean(odr["numer_auto"]));
        // The currency is taken from ParBaza.KosztyWaluta only when a register row was found.
        txtwal_id.Text = ParBaza.KosztyWaluta;
      }
      cmdrejestr.Cancel();
      cmdrejestr.Dispose();
      odr.Close();
      odr.Dispose();
      // The number and date fields are editable and reachable by Tab only when the register allows
      // it.
      if (ParDok.num_edycja) { txtrej_numer.Enabled = true; txtrej_numer.TabStop = true; }
      else { txtrej_numer.Enabled = false; txtrej_numer.TabStop = false; }
      if (ParDok.data_edycja) { txtrej_data.Enabled = true; txtrej_data.TabStop = true; }
      else { txtrej_data.Enabled = false; txtrej_data.TabStop = false; }
    }

    private void DokUstawDokumenty() // funkcja ustawiająca dokumenty danego rejestru
    {
      if (ParDok.rej_id > 0)
      {
        // The third column joins symbol and sections with '|' for DokUstawDokument to split.
        // dok_warunek is appended straight after the id, so it must be empty or start with its own
        // space and conjunction.
        string sql = "SELECT dok_id, nazwa, symbol + '|' + sekcje FROM zak_rejestry_dokumenty WHERE rej_id = " + ParDok.rej_id + ParDok.dok_warunek + " ORDER BY nazwa";
        this.blok_odswiez = true;  // ustawienie, aby nie odpalać zmiany jako wybór dokumentu
        FunBaza.ComboBoxPopulate(cmbdokument, sql, "", "-1");
        this.blok_odswiez = false;
      } 
      else
      {
        this.blok_odswiez = true;             // ustawienie, aby nie odpalać zmiany jako wybór dokumentu
        // The DataSource is cleared first because WinForms does not allow Items to be changed
        // while a data source is bound.
        cmbdokument.DataSource = null;
        cmbdokument.Items.Clear();            // skasowanie
        this.blok_odswiez = false;
      }
    }

    private void DokUstawDokument() // funkcja zmiany dokumentu
    {
      // dok_id is reset on each call, so any selection that is not a document leaves it at 0.
      ParDok.dok_id = 0;
      if (cmbdokument.SelectedValue == null) { ParDok.dok_symbol = "?DOK"; ParDok.dok_sekcje = ""; }
      else if (cmbdokument.SelectedValue.ToString().Length == 0) { ParDok.dok_symbol = "?DOK"; ParDok.dok_sekcje = ""; }
           else if (cmbdokument.SelectedValue.ToString() == "Norvedex.CmbItmNumVal") { ParDok.dok_symbol = "?DOK"; ParDok.dok_sekcje = ""; }
                else { CmbItmNumVal akt = (CmbItmNumVal)cmbdokument.SelectedItem; ParDok.dok_id = (int)akt.Value; ParDok.dok_symbol = akt.Value2.Substring(0, akt.Value2.IndexOf("|")); 
                       // Example: Value2 "FV|wymkon|" has its '|' at index 2, giving symbol "FV"
                       // and sections Substring(3, 10-2-1) = "wymkon|".
                       ParDok.dok_sekcje = akt.Value2.Substring(akt.Value2.IndexOf("|") + 1, akt.Value2.Length - akt.Value2.IndexOf("|") - 1);
                       this.Update(); 
                     }
      // Only a new document gets a freshly generated register number; an edited one keeps its
      // stored number.
      if (tblDokument.Tag.ToString() == "nowy")
      {
        // dok_order is passed by ref, so the generator can write back the ordering value used
        // later.
        txtrej_numer.Text = FunProg.DokNumerRejNowy("zak", ParDok.rej_id, txtrej_data.Value, ParDok.rej_symbol, ParDok.dok_symbol,  ParBaza.UserKomSymbol, ParBaza.UserSymbol, ParDok.num_szablon, ParDok.num_zerowanie, ref ParDok.dok_order);
        // With automatic numbering the document number copies the register number and cannot be
        // typed.
        if (ParDok.num_auto) { txtdok_numer.ReadOnly = true; txtdok_numer.Text = txtrej_numer.Text; }
        else { txtdok_numer.ReadOnly = false; }
        this.Update(); 
        DokUstawDotyczy(ParDok.rej_id, ParDok.dok_id, "");
        // A "wymkon|" section locks the contractor fields; without it they unlock and txtkon_id is
        // cleared.
        DokLockKontrahenta(ParDok.dok_sekcje.IndexOf("wymkon|") >= 0);
      }
    }

    private void DokUstawDotyczy(int par_rejid, int par_dokid, string par_wartosc) // funkcja uzupełniania pola dotyczy
    {
      cmbdok_dotyczy.Items.Clear(); // skasowanie zawartości
      // Values are grouped and sorted by how often they were used, most frequent first, for the
      // current register and document.
      string sql_cmb = "SELECT dok_dotyczy, count(*) as liczba FROM zak_dokumenty WHERE LEN(dok_dotyczy) > 0 And rej_id = " + this.ParDok.rej_id + " And dok_id = " + this.ParDok.dok_id + " GROUP BY dok_dotyczy ORDER BY liczba DESC ";
      OleDbCommand cmd = null;
      OleDbDataReader odr = FunBaza.ExecuteReader(sql_cmb, out cmd);
      // At most 16 suggestions are added, even when more distinct values exist.
      for (int a = 0; odr.Read() & a < 16; a++){ cmbdok_dotyczy.Items.Add(odr["dok_dotyczy"].ToString()); }
      cmd.Cancel(); cmd.Dispose();
      odr.Close(); odr.Dispose();
      // An empty par_wartosc leaves the combo text as the list refill left it.
      if (par_wartosc.Length > 0) { cmbdok_dotyczy.Text = par_wartosc; }
    }

    private void PanelZamknij(string opcja) // funkcja zamykająca panel pomocniczy
    {
      // Only the first child whose Tag equals opcja is closed and disposed; the loop stops there.
      if (pan_panel.Controls.Count > 0)
      {
        foreach (Control cnt in pan_panel.Controls)
        {
          if (cnt.Tag != null && cnt.Tag.ToString() == opcja)
          { 
            Form frm = (Form)cnt;
            frm.Close();
            frm.Dispose();
            pan_panel.Tag = "";
            break;
          }
        }
      }
      // The panel is hidden whether or not a matching form was found.
      pan_panel.Visible = false;
    }

    private void DokumentOtworz() // funkcja otwierająca prawy panel (tabelki)
    {
      // Opening twice does nothing, so the splitter and tab are not reset again.
      if (this.splitKar.Panel2Collapsed == false) { return; } // panel jest już otwarty
      // wyłączenie i włączniece obsługi zdarzeń Resize
      this.blok_podglad = true; // blokada dla funkcji splitKar.Panel2Collapsed_changed
      // Example: Width 1200 and szer_dokument 500 put the splitter at 700. A non-positive result
      // leaves the splitter where it is.
      if (this.Width - szer_dokument > 0) { this.splitKar.SplitterDistance = this.Width - szer_dokument; } // procedura zmiany proporcji szerokości (sprwdza przy zwiększaniu)
      this.splitKar.Panel2Collapsed = false;  // odkrycie prawego panelu
      // Each opening returns to the first tab.
      tblDokument.SelectedIndex = 0; // dokumenty fiskalne
      this.blok_podglad = false; // włączenie do obsługi zdarzeń zmiany proporcji szerokości 
    }

    public void DokumentUstawSzer() // funkcja ustawienia szerokości symbol
    {
      if (this.Width - szer_dokument > 0) { this.splitKar.SplitterDistance = this.Width - szer_dokument; } // procedura zmiany proporcji szerokości (sprwdza przy zwiększaniu)
    }

    private void butKarZamknij_Click(object sender, System.EventArgs e) // zamknięcie dokumentu karty 
    {
      if (this.splitKar.Panel2Collapsed == false) { DokumentZamknij(); } // jest otwarta robocza ramka
      else 
      {
        // Under mdiMenu the whole form closes; under another parent only the loading panel is
        // cleared.
        if (this.akt_parent.Name == "mdiMenu") { this.Close(); this.Dispose(); } 
        else { ZasobnikUsun(); }
      }
    }

    private void DokumentZamknij()
    {
      if (this.akt_parent.Name == "mdiMenu") { ZasobnikUsun(); }     // usunięcie formularza
      cbNieZamykaj.Checked = false;                                  // ustawienie aby nie pozostawiać formularza w trybie edycji
      this.splitKar.Panel2Collapsed = true;                          // zamknięcie prawego panelu
      this.pan_wczytaj.Width = 600;                                  // ustawienie panelu na wysuniete
      // The remembered right-panel width is reused by DokumentOtworz and DokumentUstawSzer to
      // restore the split.
      this.szer_dokument = this.splitKar.Width - this.splitKar.SplitterDistance;   
      this.Update();                                                 // odświeżenie wszystkich kontrolek
    }
    
    private void ZasobnikUsun() // funkcja usuwająca we wczytaj formularz z zasobnika w trybie nazwa
    {
      if (pan_wczytaj.Controls.Count > 0)
      {
        foreach (Control cnt in pan_wczytaj.Controls)
        {
          if (cnt.Tag != null && cnt.Tag.ToString() == "nazwa")
          {
            Form frm = (Form)cnt;
            frm.Close();
            // nie usuwam co ostatecznie zrobi rodzicielski         
            break;
          }
        }
        // Hiding the panel and closing the karSWKON parent's panel happen only when the loading
        // panel had children.
        pan_wczytaj.Visible = false; 
        if (this.akt_parent.Name == "karSWKON") // zamknięcie panelu rodzica
        { karSWKON akt = (karSWKON)this.akt_parent; akt.ZamknijPanel(); } 
      }
    }


    private void butWpiszKon_Click(object sender, System.EventArgs e)
    {
      // With a NIP but no name, the NIP leave handler runs instead of opening the panel.
      if ((txtkon_nazwa.TextLength == 0) & (txtkon_nip.TextLength > 0)) { txtkon_nip_Leave(sender, e); return; }
      // Redraw of the parent is suspended while the panel is resized. The call with IntPtr.Zero at
      // the end releases it, so the two must stay paired.
      FunSys.LockWindowUpdate(this.akt_parent.Handle);
      int wolnamiejsce = this.Width - szer_dokument - 30;     // 30 to suma odległości border
      // Example: Width 900 and szer_dokument 500 give 370, which is raised to the 550 minimum.
      wolnamiejsce = Math.Max(wolnamiejsce, 550);
      pan_wczytaj.Width = wolnamiejsce;
      pan_wczytaj.Visible = true;
      ZasobnikOtworz();                                       // operacje na zasobniku
      // The splitter moves only if the left panel keeps more than its minimum size.
      if ((this.splitKar.Width - szer_dokument) > splitKar.Panel1MinSize)
      { this.splitKar.SplitterDistance = this.splitKar.Width - szer_dokument; }
      pan_wczytaj.Invalidate();
      Application.DoEvents();
      FunSys.LockWindowUpdate(System.IntPtr.Zero);
    }

   public bool DokumentWpiszKontrahenta(string par_idkon)
   {
      if (par_idkon.Length > 0) 
      {
        long kon_id;
        // A non-numeric id returns false; only the parsed number, in invariant format, is put into
        // the SQL.
        if (!long.TryParse(par_idkon, NumberStyles.Integer, CultureInfo.InvariantCulture, out kon_id)) { return false; }
        DokumentUstawSzer();         //wydłużenie karty 
        string sql = "SELECT * FROM slo_kontrahenci WHERE kon_id = " + kon_id.ToString(CultureInfo.InvariantCulture);
        OleDbCommand cmd = null;
        OleDbDataReader odr = FunBaza.ExecuteReader(sql, out cmd);
        // HasRows decides whether the fields are filled; the method still returns true when no
        // contractor matches.
        odr.Read();
        if (odr != null && odr.HasRows)
        {
            txtkon_id.Text = odr["kon_id"].ToString();
            txtkon_nazwa.Text = odr["nazwa"].ToString();
            txtkon_kodpocz.Text = odr["kodpocz"].ToString();
            txtkon_miejscowosc.Text = odr["miejscowosc"].ToString();
            txtkon_ulica.Text = odr["ulica"].ToString();
            txtkon_rachunek.Text = odr["rachunek"].ToString();
            txtkon_nip.Text = odr["nip"].ToString();
            cbsplit_payment.Checked = FunBaza.ToBoolean(odr["split_payment"]);
            // A contractor loaded from the dictionary locks its fields against editing.
            DokLockKontrahenta(true);
            this.Update(); // odświeżenie wszystkich kontrolek
            // The wait cursor is shown for 300 ms after the fields are filled.
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            System.Threading.Thread.Sleep(300);
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }
        cmd.Cancel(); cmd.Dispose();
        odr.Close();
        odr.Dispose();
        return true;
     }
     return false;
   }

    private void DokLockKontrahenta(bool opcja)
    {
      txtkon_nip.ReadOnly = opcja;
      txtkon_nazwa.ReadOnly = opcja;
      txtkon_kodpocz.ReadOnly = opcja;
      txtkon_miejscowosc.ReadOnly = opcja;
      txtkon_ulica.ReadOnly = opcja;
      txtkon_rachunek.ReadOnly = opcja;
      // Unlocking clears the id, so the typed data is no longer tied to the stored contractor.
      if (!opcja) { txtkon_id.Text = ""; }
    }

    private void txtkon_nazwa_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      // Backspace or Delete detaches the contractor. Backspace on a locked name also blanks all
      // contractor fields before unlocking.
      if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete) 
      { txtkon_id.Text = ""; 
        if (e.KeyCode == Keys.Back && txtkon_nazwa.ReadOnly) 
        { txtkon_nip.Text = ""; txtkon_nazwa.Text = ""; txtkon_kodpocz.Text = ""; txtkon_miejscowosc.Text = ""; txtkon_ulica.Text = ""; txtkon_rachunek.Text = ""; }
        DokLockKontrahenta(false);
      }
    }

    private void txtdok_netto_TextChanged(object sender, System.EventArgs e)
    {
      // Net drives gross, the positions total and the unposted cost; e.g. net 100, VAT 23,
      // positions 80 give gross 123 and unposted 20. Gross being typed in is left as it is.
      if (!txtdok_brutto.Focused) { txtdok_brutto.Value = txtdok_netto.Value + txtdok_vat.Value; }
      // The positions total comes from DokPozycjeSuma on every net change.
      txtdok_koszty.Value = DokPozycjeSuma();
      txtdok_nieujete.Value = txtdok_netto.Value - txtdok_koszty.Value;
    }

    private void txtdok_vat_TextChanged(object sender, System.EventArgs e)
    {
      // If KosztyNetto is set, net leads and gross is recalculated; otherwise gross leads, e.g.
      // gross 123 and VAT 23 give net 100.
      if (ParBaza.KosztyNetto) { txtdok_brutto.Value = txtdok_netto.Value + txtdok_vat.Value; }
      else                           { txtdok_netto.Value = txtdok_brutto.Value - txtdok_vat.Value; }
    }

    private void txtdok_brutto_TextChanged(object sender, System.EventArgs e)
    {
      // Net follows gross only while gross has focus. The net handler skips gross in that case, so
      // the two do not keep updating each other.
      if (txtdok_brutto.Focused) { txtdok_netto.Value = txtdok_brutto.Value - txtdok_vat.Value; }
    }

    private void tabObieg_Resize(object sender, System.EventArgs e)
    {
    }

    private void butDokAnuluj_Click(object sender, System.EventArgs e) // anulowanie bez zapisu danych
    {
      // splitKar is enabled again whenever an open overlay panel is hidden.
      if (this.pan_panel.Visible) { pan_panel.Visible = false; splitKar.Enabled = true;}
      if (this.pan_wczytaj.Visible) { pan_wczytaj.Visible = false; splitKar.Enabled = true;}
      splitKar.Panel2Collapsed = true;
      cbNieZamykaj.Checked = false;                                  // ustawienie aby nie pozostawiać formularza w trybie edycji
      this.Update();                                                 // odświeżenie wszystkich kontrolek
    }

    private void butDokZapisz_Click(object sender, System.EventArgs e) // zatwierdzanie zmian i wyjście lub pozosatwanie w karcie 
    {
      // The new/edit mode is read before saving and used only after a successful save.
      bool czynowy = (tblDokument.Tag.ToString() == "nowy");
      if (DokumentAllZapisz(true))
      { 
        // After a new document is saved, the fields are cleared and reloaded in new mode with zero
        // ids.
        if (czynowy) { DokumentAllClear(); DokumentPolaOdczyt(0, 0, true);}   // czyszczenie danych i tryb nowy
        if (cbNieZamykaj.Checked) { this.butKarNowy_Click(sender, e); }       // ustawienie aby pozostawiać formularza w trybie edycji
        else { DokumentZamknij(); }                                             // procedura zamknięcia dokumentu
      }
    }

    private void butDokZastosuj_Click(object sender, System.EventArgs e) // zapisanie danych bez anulowanie
    {
      // The apply button is disabled only when the save succeeded.
      if (DokumentAllZapisz(false))
        butDokZastosuj.Enabled = false;
    }

  }
}
