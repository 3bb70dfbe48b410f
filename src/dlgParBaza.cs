/*
 * Edits database parameters stored in db_param and the report logo. The "koszty" option shows only
 * the Koszty group and hides the logo controls; any other option shows every group except Baza.
 * Load adds one grid row per parameter through ParametrDodaj, which keeps the parameter id in
 * row.Tag and swaps the value cell for a checkbox or drop-down depending on that id. Edits in
 * non-text cells are committed at once, so CellValueChanged can recolour colour cells and reset
 * non-numeric Size/Dni values. OK writes every row back through Wartosc. The logo buttons save to
 * the database immediately, without waiting for OK.
 */
using System;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Norvedex
{
    /// <summary>
    /// Opis klasy:        parametry bazy danych (tabela db_param) i logo raportów (db_images)
    /// Kategoria klasy:   Formatka dialogowa
    /// Opcja "koszty" pokazuje tylko parametry kosztów; pozostałe - wszystkie grupy poza "Baza".
    /// </summary>
    public class dlgParBaza : Form
    {
        /// <summary>
        /// "koszty" selects the cost view; any other value, including a null normalised to "",
        /// selects the general view.
        /// </summary>
        private string akt_opcja = "";
        /// <summary>
        /// Parameter id whose value cell becomes the current cell after loading.
        /// </summary>
        private string akt_symbol = "";
        private DataGridView gridPar;
        private PictureBox picLogo;
        private Button butLogo, butLogoUsun, butOK, butAnuluj;
        private Label labLogo;

        public dlgParBaza(string par_opcja, string par_symbol)
        {
            akt_opcja = par_opcja ?? "";
            akt_symbol = par_symbol ?? "";
            InitializeComponent();
        }

        private void dlgParBaza_Load(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Mono: BindingContext okna tworzony przy pierwszej edycji komórki listy wiązałby siatkę od nowa i kończył edycję pustą wartością
            this.BindingContext = new BindingContext();
            bool koszty = (akt_opcja == "koszty");
            this.Text = koszty ? "Parametry kosztów" : "Parametry bazy danych - " + ParBaza.BazaPolaczenie;
            // In the cost view the logo controls are hidden and the grid is stretched to 10 px
            // above OK. LogoPokaz also skips loading when picLogo is hidden.
            labLogo.Visible = !koszty;
            picLogo.Visible = !koszty;
            butLogo.Visible = !koszty;
            butLogoUsun.Visible = !koszty;
            if (koszty) gridPar.Height = butOK.Top - gridPar.Top - 10;

            string komenda = "SELECT par_id, grupa, nazwa, wartosc FROM db_param WHERE " + (koszty ? "grupa = 'Koszty'" : "grupa <> 'Baza'") + " ORDER BY grupa, nazwa";
            OleDbCommand cmd = null;
            // When ExecuteReader returns null, the grid stays empty and only the logo is handled.
            OleDbDataReader dr = FunBaza.ExecuteReader(komenda, out cmd);
            if (dr != null)
            {
                while (dr.Read())
                {
                    ParametrDodaj(dr["par_id"].ToString(), dr["grupa"].ToString(), dr["nazwa"].ToString(), dr["wartosc"].ToString());
                }
                cmd.Cancel();
                dr.Close();
            }
            LogoPokaz();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Wiersz parametru: rodzaj komórki wartości zależny od parametru
        /// </summary>
        private void ParametrDodaj(string symbol, string grupa, string nazwa, string wartosc)
        {
            // Rows.Add returns the new row's index. The id is kept in Tag because CellValueChanged
            // and butOK_Click need it to identify the parameter.
            int i = gridPar.Rows.Add(grupa, nazwa, wartosc);
            DataGridViewRow row = gridPar.Rows[i];
            row.Tag = symbol;
            string[] lista = null;
            // A value of 0 or 1 becomes a checkbox unless the id contains Dni, Size or Type or is
            // RaportLogoFormat, because those hold numbers or list choices. Example: an id
            // containing Dni with value "1" keeps a text cell.
            if (wartosc == "0" | wartosc == "1")
            {
                if (symbol.IndexOf("Dni") < 0 && symbol.IndexOf("Size") < 0 && symbol.IndexOf("Type") < 0 && symbol != "RaportLogoFormat")
                {
                    DataGridViewCheckBoxCell cb = new DataGridViewCheckBoxCell();
                    row.KomorkaZastap(2, cb);
                    cb.Value = (wartosc == "1");
                    return;
                }
            }
            if (symbol.EndsWith("Color"))
            {
                lista = Enum.GetNames(typeof(KnownColor));
                // The background shows the stored colour, with White as the default passed to the
                // reader.
                row.Cells[2].Style.BackColor = FunBaza.ParametrColorOdczyt(symbol, "White");
            }
            else if (symbol.EndsWith("Type")) lista = new string[] { "1", "2", "3" };
            else if (symbol == "KosztyRodzaj") lista = new string[] { "Netto", "Brutto" };
            else if (symbol == "KosztyData") lista = new string[] { "Dokument", "Rejestr" };
            else if (symbol == "RaportLogoFormat") lista = new string[] { "1", "1,5", "2" };
            else if (symbol == "RaportFont")
            {
                FontFamily[] rodziny = FontFamily.Families;
                lista = new string[rodziny.Length];
                for (int j = 0; j < rodziny.Length; j++) lista[j] = rodziny[j].Name;
            }
            if (lista != null)
            {
                DataGridViewComboBoxCell cmb = new DataGridViewComboBoxCell();
                cmb.Items.AddRange(lista);
                // A stored value missing from the list is appended so the combo cell can show it.
                // Example: RaportLogoFormat stored as "3" gets the items 1, 1,5, 2, 3.
                if (Array.IndexOf(lista, wartosc) < 0) cmb.Items.Add(wartosc);
                // Copies the background set at the colour branch onto the new cell, so colour
                // parameters keep their preview.
                cmb.Style.BackColor = row.Cells[2].Style.BackColor;
                row.KomorkaZastap(2, cmb);
                cmb.Value = wartosc;
            }
            if (symbol == akt_symbol) gridPar.CurrentCell = row.Cells[2];
        }

        private string Wartosc(DataGridViewRow row)
        {
            object v = row.Cells[2].Value;
            // Checkbox cells are stored as "1" or "0", and an unset value counts as "0". Other
            // cells return their text, or "" when they have no value.
            if (row.Cells[2] is DataGridViewCheckBoxCell) return (v != null && Convert.ToBoolean(v)) ? "1" : "0";
            return (v == null) ? "" : v.ToString();
        }

        private void gridPar_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only value-column changes in real rows are handled, which skips header
            // notifications.
            if (e.RowIndex < 0 || e.ColumnIndex != 2) return;
            DataGridViewRow row = gridPar.Rows[e.RowIndex];
            if (row.Tag == null) return;
            string symbol = row.Tag.ToString();
            if (symbol.EndsWith("Color")) row.Cells[2].Style.BackColor = Color.FromName(Wartosc(row));
            else if (symbol.EndsWith("Size") || symbol.EndsWith("Dni"))
            {
                int liczba;
                // A non-integer Size or Dni value is replaced by "0". That assignment raises this
                // event again, but "0" parses, so it does not repeat.
                if (!int.TryParse(Wartosc(row), out liczba)) row.Cells[2].Value = "0";
            }
        }

        private void gridPar_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Checkbox and combo edits are committed at once so CellValueChanged fires
            // immediately; text cells still commit when editing ends.
            if (gridPar.IsCurrentCellDirty && !(gridPar.CurrentCell is DataGridViewTextBoxCell)) gridPar.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void LogoPokaz()
        {
            // The previous image is disposed before reloading, and the box is emptied even when no
            // logo exists.
            if (picLogo.Image != null) { picLogo.Image.Dispose(); picLogo.Image = null; }
            if (!picLogo.Visible || !FunBaza.ParametrImageJest("RaportLogo")) return;
            Stream strm = FunBaza.ParametrImageOdczyt("RaportLogo");
            if (strm != null)
            {
                // Data that cannot be decoded as an image leaves the box empty instead of raising
                // an error.
                try { picLogo.Image = Image.FromStream(strm); }
                catch (Exception) { }
            }
        }

        private void butLogo_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Title = "Logo raportów";
                dlg.Filter = "Obrazy (*.png;*.jpg;*.bmp;*.gif)|*.png;*.jpg;*.jpeg;*.bmp;*.gif|Wszystkie pliki (*.*)|*.*";
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // The file is saved at once; pressing Anuluj afterwards does not undo it.
                    FunBaza.ParametrImageZapisz("RaportLogo", "Logo raportu", dlg.FileName);
                    LogoPokaz();
                }
            }
        }

        private void butLogoUsun_Click(object sender, EventArgs e)
        {
            // Saves an empty file name and clears the cached ParBaza.RaportLogo, so both the
            // database and memory drop the logo.
            FunBaza.ParametrImageZapisz("RaportLogo", "Logo raportu", "");
            ParBaza.RaportLogo = null;
            LogoPokaz();
        }

        private void butOK_Click(object sender, EventArgs e)
        {
            // Ends the current edit so a value still being typed is included in the save.
            gridPar.EndEdit();
            foreach (DataGridViewRow row in gridPar.Rows)
            {
                // Every row is written, changed or not. Tag is always set because
                // AllowUserToAddRows is false, so the grid has no empty new-row line.
                FunBaza.ParametrZapisz(row.Tag.ToString(), Wartosc(row));
            }
            if (akt_opcja == "koszty")
            {
                // Cached cost titles are re-read, with the current values as defaults.
                ParBaza.KosztyTytulNazwa = FunBaza.ParametrOdczyt("KosztyNazwa", ParBaza.KosztyTytulNazwa);
                ParBaza.KosztyTytulLimit = FunBaza.ParametrOdczyt("KosztyLimit", ParBaza.KosztyTytulLimit);
                ParBaza.KosztyTytulKoszty = FunBaza.ParametrOdczyt("KosztyKoszty", ParBaza.KosztyTytulKoszty);
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// The DataError handler stops grid value errors from being raised as exceptions.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridPar = new DataGridView();
            this.labLogo = new Label();
            this.picLogo = new PictureBox();
            this.butLogo = new Button();
            this.butLogoUsun = new Button();
            this.butOK = new Button();
            this.butAnuluj = new Button();
            // gridPar
            this.gridPar.AllowUserToAddRows = false;
            this.gridPar.AllowUserToDeleteRows = false;
            this.gridPar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gridPar.Location = new Point(8, 8);
            this.gridPar.Name = "gridPar";
            this.gridPar.RowHeadersVisible = false;
            this.gridPar.Size = new Size(600, 330);
            this.gridPar.Columns.Add("colGrupa", "Grupa");
            this.gridPar.Columns.Add("colNazwa", "Parametr");
            this.gridPar.Columns.Add("colWartosc", "Wartość");
            this.gridPar.Columns[0].ReadOnly = true;
            this.gridPar.Columns[0].Width = 130;
            this.gridPar.Columns[1].ReadOnly = true;
            this.gridPar.Columns[1].Width = 270;
            this.gridPar.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.gridPar.CellValueChanged += new DataGridViewCellEventHandler(this.gridPar_CellValueChanged);
            this.gridPar.CurrentCellDirtyStateChanged += new EventHandler(this.gridPar_CurrentCellDirtyStateChanged);
            this.gridPar.DataError += delegate(object s, DataGridViewDataErrorEventArgs a) { a.ThrowException = false; };
            // labLogo
            this.labLogo.AutoSize = true;
            this.labLogo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.labLogo.Location = new Point(8, 350);
            this.labLogo.Text = "Logo raportów:";
            // picLogo
            this.picLogo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.picLogo.BorderStyle = BorderStyle.FixedSingle;
            this.picLogo.Location = new Point(100, 346);
            this.picLogo.Size = new Size(120, 60);
            this.picLogo.SizeMode = PictureBoxSizeMode.Zoom;
            // butLogo
            this.butLogo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.butLogo.Location = new Point(230, 346);
            this.butLogo.Size = new Size(90, 23);
            this.butLogo.Text = "Wczytaj...";
            this.butLogo.Click += new EventHandler(this.butLogo_Click);
            // butLogoUsun
            this.butLogoUsun.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.butLogoUsun.Location = new Point(230, 375);
            this.butLogoUsun.Size = new Size(90, 23);
            this.butLogoUsun.Text = "Usuń logo";
            this.butLogoUsun.Click += new EventHandler(this.butLogoUsun_Click);
            // butOK
            this.butOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butOK.Location = new Point(452, 383);
            this.butOK.Text = "OK";
            this.butOK.Click += new EventHandler(this.butOK_Click);
            // butAnuluj
            this.butAnuluj.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butAnuluj.DialogResult = DialogResult.Cancel;
            this.butAnuluj.Location = new Point(533, 383);
            this.butAnuluj.Text = "Anuluj";
            // dlgParBaza
            this.AcceptButton = this.butOK;
            this.CancelButton = this.butAnuluj;
            this.ClientSize = new Size(616, 414);
            this.Controls.Add(this.gridPar);
            this.Controls.Add(this.labLogo);
            this.Controls.Add(this.picLogo);
            this.Controls.Add(this.butLogo);
            this.Controls.Add(this.butLogoUsun);
            this.Controls.Add(this.butOK);
            this.Controls.Add(this.butAnuluj);
            this.MinimizeBox = false;
            this.Name = "dlgParBaza";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Load += new EventHandler(this.dlgParBaza_Load);
        }
    }
}
