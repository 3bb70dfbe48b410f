/*
 * Shows the contractor dictionary in a read-only grid and lets the user search it, add, edit,
 * delete and print contractors, and pass one to a calling karZADOK document. KartotekaOdswiez
 * loads every row into a DataTable through a BindingSource, and Szukaj narrows that view in memory
 * without querying the database again. Adding and editing share one bottom panel, and akt_konid
 * tells butzapisz_Click whether to INSERT (0) or UPDATE. Each save or delete ends with
 * KartotekaOdswiez, which reloads the table, reapplies the search text and repositions the cursor.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace Norvedex
{
    /// <summary>
    /// Karta i słownik kontrahentów (slo_kontrahenci), otwierana w panelu pan_wczytaj; wybrany kontrahent
    /// wpisywany jest do dokumentu okna wywołującego (karZADOK.DokumentWpiszKontrahenta)
    /// </summary>
    public class karSWKON : Form
    {
        /// <summary>
        /// Aliases g__nazwa and s__nazwa keep the group name and the contractor name apart, because
        /// both source columns are called nazwa. The grid column names, the search filter and the
        /// edit code all use these aliases. The statement has no WHERE, so printing can append one
        /// before komORDER.
        /// </summary>
        static string komSELECT = "SELECT s.kon_id, g.nazwa AS g__nazwa, s.nazwa AS s__nazwa, s.nip, s.kodpocz, s.miejscowosc, s.ulica, s.rachunek, s.split_payment, " +
            "s.telefon, s.fax, s.email, s.www, s.uwagi, s.grupa_id FROM slo_kontrahenci s LEFT JOIN slo_kontrahenci_grupy g ON s.grupa_id = g.grupa_id ";
        static string komORDER = " ORDER BY s.nazwa";

        /// <summary>
        /// Host panel this form is shown in; butzamknij_Click hides it on close.
        /// </summary>
        Panel pan_wczytaj;
        Panel pan_panel;
        /// <summary>
        /// Calling form; the insert button only works when this is a karZADOK.
        /// </summary>
        Form akt_parent;
        /// <summary>
        /// Contractor to select after the first load in karSWKON_Load.
        /// </summary>
        int start_id;
        /// <summary>
        /// Id of the contractor being edited; 0 means the edit panel is creating a new one.
        /// </summary>
        int akt_konid = 0;
        /// <summary>
        /// Starts true so refreshes and search events do nothing until karSWKON_Load has filled the
        /// group combo.
        /// </summary>
        bool blok_odswiez = true;
        /// <summary>
        /// tablica holds the full query result; binding is the filtered view of it that the grid
        /// shows.
        /// </summary>
        DataTable tablica = new DataTable();
        BindingSource binding = new BindingSource();

        ToolStrip toolSWKON;
        ToolStripTextBox txtszukaj;
        ToolStripButton butnowy, butedycja, butusun, butdrukuj, butwpisz, butzamknij;
        DataGridView gridSWKON;
        Panel panEdycja;
        TextBox txtnip, txtnazwa, txtkodpocz, txtmiejscowosc, txtulica, txtrachunek, txttelefon, txtfax, txtemail, txtwww, txtuwagi;
        ComboBox cmbgrupa;
        CheckBox cbsplit_payment;
        Button butnip, butzapisz, butanuluj;

        public karSWKON(Panel par_wczytaj, Panel par_panel, Form par_parent, int par_id)
        {
            // The form is built before the constructor arguments are stored, but they are only
            // read later, in the Load and click handlers.
            InitializeComponent();
            pan_wczytaj = par_wczytaj;
            pan_panel = par_panel;
            akt_parent = par_parent;
            start_id = par_id;
        }

        private void InitializeComponent()
        {
            toolSWKON = new ToolStrip();
            txtszukaj = new ToolStripTextBox();
            butwpisz = new ToolStripButton(); butnowy = new ToolStripButton(); butedycja = new ToolStripButton();
            butusun = new ToolStripButton(); butdrukuj = new ToolStripButton(); butzamknij = new ToolStripButton();
            gridSWKON = new DataGridView();
            panEdycja = new Panel();
            this.SuspendLayout();

            txtszukaj.Name = "txtszukaj"; txtszukaj.Size = new System.Drawing.Size(140, 25); txtszukaj.TextBox.MinimumSize = new System.Drawing.Size(140, 0); txtszukaj.ToolTipText = "Szukaj: nazwa, NIP, miejscowość";
            txtszukaj.TextChanged += new EventHandler(txtszukaj_TextChanged);
            txtszukaj.KeyDown += new KeyEventHandler(txtszukaj_KeyDown);
            butwpisz.Name = "butwpisz"; butwpisz.Text = "Wpisz"; butwpisz.ToolTipText = "Wpisz kontrahenta do dokumentu"; butwpisz.Image = global::Norvedex.Properties.Resources.wklej;
            butwpisz.Click += new EventHandler(butwpisz_Click);
            butnowy.Name = "butnowy"; butnowy.Text = "Nowy"; butnowy.Image = global::Norvedex.Properties.Resources.dodaj;
            butnowy.Click += new EventHandler(butnowy_Click);
            butedycja.Name = "butedycja"; butedycja.Text = "Edycja"; butedycja.Image = global::Norvedex.Properties.Resources.edycja;
            butedycja.Click += new EventHandler(butedycja_Click);
            butusun.Name = "butusun"; butusun.Text = "Usuń"; butusun.Image = global::Norvedex.Properties.Resources.usun;
            butusun.Click += new EventHandler(butusun_Click);
            butdrukuj.Name = "butdrukuj"; butdrukuj.Text = "Drukuj"; butdrukuj.Image = global::Norvedex.Properties.Resources.drukuj;
            butdrukuj.Click += new EventHandler(butdrukuj_Click);
            butzamknij.Name = "butzamknij"; butzamknij.Text = "Zamknij"; butzamknij.Image = global::Norvedex.Properties.Resources.zamknij;
            butzamknij.Alignment = ToolStripItemAlignment.Right;
            butzamknij.Click += new EventHandler(butzamknij_Click);
            toolSWKON.GripStyle = ToolStripGripStyle.Hidden;
            toolSWKON.Name = "toolSWKON";
            toolSWKON.Items.AddRange(new ToolStripItem[] { txtszukaj, butwpisz, butnowy, butedycja, butusun, butdrukuj, butzamknij });

            gridSWKON.Name = "gridSWKON";
            gridSWKON.Dock = DockStyle.Fill;
            gridSWKON.AllowUserToAddRows = false;
            gridSWKON.AllowUserToDeleteRows = false;
            gridSWKON.AllowUserToResizeRows = false;
            gridSWKON.ReadOnly = true;
            gridSWKON.MultiSelect = false;
            gridSWKON.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            gridSWKON.BackgroundColor = System.Drawing.SystemColors.Window;
            gridSWKON.RowHeadersWidth = 25;
            gridSWKON.CellDoubleClick += new DataGridViewCellEventHandler(gridSWKON_CellDoubleClick);
            gridSWKON.KeyDown += new KeyEventHandler(gridSWKON_KeyDown);

            // panel edycji kontrahenta
            panEdycja.Name = "panEdycja";
            panEdycja.Dock = DockStyle.Bottom;
            panEdycja.Height = 250;
            panEdycja.Visible = false;
            int y = 4;
            txtnip = PoleTekst("txtnip", "NIP", ref y, 120, 20, false);
            butnip = new Button(); butnip.Name = "butnip"; butnip.Text = "Odczytaj z rejestru"; butnip.Location = new System.Drawing.Point(220, txtnip.Top - 1); butnip.Size = new System.Drawing.Size(130, 22);
            butnip.Click += new EventHandler(butnip_Click);
            panEdycja.Controls.Add(butnip);
            Label lblgrupa = new Label(); lblgrupa.Text = "Grupa"; lblgrupa.Location = new System.Drawing.Point(4, y + 3); lblgrupa.Size = new System.Drawing.Size(90, 17);
            cmbgrupa = new ComboBox(); cmbgrupa.Name = "cmbgrupa"; cmbgrupa.DropDownStyle = ComboBoxStyle.DropDownList; cmbgrupa.Location = new System.Drawing.Point(96, y); cmbgrupa.Size = new System.Drawing.Size(254, 21);
            panEdycja.Controls.Add(lblgrupa); panEdycja.Controls.Add(cmbgrupa);
            y += 26;
            txtnazwa = PoleTekst("txtnazwa", "Nazwa", ref y, 420, 250, false);
            txtkodpocz = PoleTekst("txtkodpocz", "Kod, miejscowość", ref y, 70, 10, true);
            txtmiejscowosc = new TextBox(); txtmiejscowosc.Name = "txtmiejscowosc"; txtmiejscowosc.MaxLength = 100; txtmiejscowosc.Location = new System.Drawing.Point(170, txtkodpocz.Top); txtmiejscowosc.Size = new System.Drawing.Size(346, 20);
            panEdycja.Controls.Add(txtmiejscowosc);
            y += 26;
            txtulica = PoleTekst("txtulica", "Ulica", ref y, 420, 100, false);
            txtrachunek = PoleTekst("txtrachunek", "Rachunek", ref y, 320, 100, true);
            cbsplit_payment = new CheckBox(); cbsplit_payment.Name = "cbsplit_payment"; cbsplit_payment.Text = "MPP"; cbsplit_payment.Location = new System.Drawing.Point(424, txtrachunek.Top); cbsplit_payment.Size = new System.Drawing.Size(90, 20);
            panEdycja.Controls.Add(cbsplit_payment);
            y += 26;
            txttelefon = PoleTekst("txttelefon", "Telefon, fax", ref y, 160, 50, true);
            txtfax = new TextBox(); txtfax.Name = "txtfax"; txtfax.MaxLength = 50; txtfax.Location = new System.Drawing.Point(260, txttelefon.Top); txtfax.Size = new System.Drawing.Size(256, 20);
            panEdycja.Controls.Add(txtfax);
            y += 26;
            txtemail = PoleTekst("txtemail", "E-mail", ref y, 420, 100, false);
            txtwww = PoleTekst("txtwww", "Strona www", ref y, 420, 100, false);
            txtuwagi = PoleTekst("txtuwagi", "Uwagi", ref y, 420, 1000, false);
            butzapisz = new Button(); butzapisz.Name = "butzapisz"; butzapisz.Text = "Zapisz"; butzapisz.Location = new System.Drawing.Point(96, y); butzapisz.Size = new System.Drawing.Size(90, 24);
            butzapisz.Click += new EventHandler(butzapisz_Click);
            butanuluj = new Button(); butanuluj.Name = "butanuluj"; butanuluj.Text = "Anuluj"; butanuluj.Location = new System.Drawing.Point(192, y); butanuluj.Size = new System.Drawing.Size(90, 24);
            butanuluj.Click += new EventHandler(butanuluj_Click);
            panEdycja.Controls.Add(butzapisz); panEdycja.Controls.Add(butanuluj);
            panEdycja.Height = y + 30;

            this.Controls.Add(gridSWKON);
            this.Controls.Add(panEdycja);
            this.Controls.Add(toolSWKON);
            this.ClientSize = new System.Drawing.Size(560, 600);
            this.Name = "karSWKON";
            this.Tag = "nazwa";
            this.Text = "Słownik kontrahentów";
            this.Load += new EventHandler(karSWKON_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Adds a label at x=4 and a text box at x=96 on row y of the edit panel. When
        /// bez_nowej_linii is false it moves y down 26 pixels to the next row. Otherwise y stays
        /// put, so the caller can place a second control on the same row and then add 26 itself, as
        /// it does for postcode and town.
        /// </summary>
        private TextBox PoleTekst(string nazwa, string etykieta, ref int y, int szer, int maks, bool bez_nowej_linii)
        {
            Label lbl = new Label(); lbl.Text = etykieta; lbl.Location = new System.Drawing.Point(4, y + 3); lbl.Size = new System.Drawing.Size(90, 17);
            TextBox txt = new TextBox(); txt.Name = nazwa; txt.MaxLength = maks; txt.Location = new System.Drawing.Point(96, y); txt.Size = new System.Drawing.Size(szer, 20);
            panEdycja.Controls.Add(lbl); panEdycja.Controls.Add(txt);
            if (!bez_nowej_linii) y += 26;
            return txt;
        }

        private void karSWKON_Load(object sender, EventArgs e)
        {
            FunSys.ToolboxSetStyle(toolSWKON);
            gridSWKON.DoubleBuffered(true);
            // The insert button appears only when the caller is a karZADOK document, because only
            // that form receives the chosen contractor.
            butwpisz.Visible = (akt_parent != null && akt_parent.Name == "karZADOK");
            FunBaza.ComboBoxPopulate(cmbgrupa, "SELECT grupa_id, nazwa FROM slo_kontrahenci_grupy ORDER BY nazwa", "(brak)", "0");
            // Clearing the block before the first refresh lets KartotekaOdswiez run; any call made
            // earlier returns false.
            blok_odswiez = false;
            KartotekaOdswiez(start_id);
            // The grid creates its columns from the query's column names when it is bound in
            // KartotekaOdswiez, so these lookups use the aliases from komSELECT.
            gridSWKON.Columns["kon_id"].HeaderText = "Nr";
            gridSWKON.Columns["g__nazwa"].HeaderText = "Grupa";
            gridSWKON.Columns["s__nazwa"].HeaderText = "Nazwa kontrahenta";
            gridSWKON.Columns["nip"].HeaderText = "NIP";
            gridSWKON.Columns["kodpocz"].HeaderText = "Kod poczt.";
            gridSWKON.Columns["miejscowosc"].HeaderText = "Miejscowość";
            gridSWKON.Columns["ulica"].HeaderText = "Ulica";
            gridSWKON.Columns["rachunek"].HeaderText = "Rachunek";
            gridSWKON.Columns["split_payment"].HeaderText = "MPP";
            gridSWKON.Columns["telefon"].HeaderText = "Telefon";
            gridSWKON.Columns["fax"].Visible = false;
            gridSWKON.Columns["email"].HeaderText = "E-mail";
            gridSWKON.Columns["www"].HeaderText = "Strona www";
            gridSWKON.Columns["uwagi"].HeaderText = "Uwagi";
            gridSWKON.Columns["grupa_id"].Visible = false;
            // The column width pass is skipped when the dictionary is empty.
            if (gridSWKON.RowCount > 0) gridSWKON.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCellsExceptHeader);
            txtszukaj.Focus();
        }

        /// <summary>
        /// Odczyt słownika i ustawienie na kontrahencie par_id
        /// </summary>
        public bool KartotekaOdswiez(int par_id)
        {
            // Returns false without reading while blocked, and also on a database error; true
            // means the grid shows fresh data.
            if (blok_odswiez) return false;
            try
            {
                // The table is emptied before Fill so reloading does not append a second copy of
                // the rows.
                tablica.Clear();
                using (OleDbDataAdapter adapter = new OleDbDataAdapter(komSELECT + komORDER, ParBaza.BazaConStr))
                {
                    adapter.Fill(tablica);
                }
                binding.DataSource = tablica;
                gridSWKON.DataSource = binding;
                // Reapplies the current search text so a reload keeps the user's filter.
                Szukaj();
                if (par_id > 0)
                {
                    // Find searches the filtered view. If the contractor is filtered out or was
                    // not found, it returns -1 and the position is left unchanged.
                    int poz = binding.Find("kon_id", par_id);
                    if (poz >= 0) binding.Position = poz;
                }
            }
            catch (Exception ex)
            {
                FunError.ErrorHandler(ex, "Błąd odczytu słownika kontrahentów", komSELECT);
                return false;
            }
            UstawPrzyciski();
            return true;
        }

        private void Szukaj()
        {
            // Doubles single quotes and brackets [, * and % so the typed text is read as literal
            // characters inside the DataView filter expression, not as wildcards or string ends.
            string fraza = txtszukaj.Text.Trim().Replace("'", "''").Replace("[", "[[]").Replace("*", "[*]").Replace("%", "[%]");
            // An empty or all-space phrase shows every row again.
            if (fraza.Length == 0) { binding.RemoveFilter(); return; }
            // Matches the phrase anywhere in name, NIP or town; for example "gda" keeps rows whose
            // town contains it.
            binding.Filter = "s__nazwa LIKE '%" + fraza + "%' OR nip LIKE '%" + fraza + "%' OR miejscowosc LIKE '%" + fraza + "%'";
        }

        private void txtszukaj_TextChanged(object sender, EventArgs e)
        {
            if (blok_odswiez) return;
            Szukaj();
            UstawPrzyciski();
        }

        private void txtszukaj_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter inserts the current row into the document, but only when the filter has left
            // at least one row.
            if (e.KeyCode == Keys.Return && gridSWKON.RowCount > 0) { e.Handled = true; butwpisz_Click(sender, e); }
            // The Down arrow moves focus from the search box to the grid so the user can pick a
            // row with the keyboard.
            if (e.KeyCode == Keys.Down) gridSWKON.Focus();
        }

        private void gridSWKON_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) { e.Handled = true; butwpisz_Click(sender, e); }
        }

        private void gridSWKON_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            // Clicks on the header (RowIndex -1) are ignored. A double-click inserts when the form
            // was opened from a document and opens the edit panel otherwise.
            if (butwpisz.Visible) butwpisz_Click(sender, e); else butedycja_Click(sender, e);
        }

        private void UstawPrzyciski()
        {
            // CurrentRow is null when the table is empty or the filter hides every row, which
            // disables the buttons that need a selected contractor.
            bool jest = gridSWKON.CurrentRow != null;
            butedycja.Enabled = jest;
            butusun.Enabled = jest;
            butwpisz.Enabled = jest;
        }

        private int WybranyKontrahent()
        {
            // Returns 0 when no row is selected; callers treat 0 as no contractor.
            if (gridSWKON.CurrentRow == null) return 0;
            return Convert.ToInt32(gridSWKON.CurrentRow.Cells["kon_id"].Value);
        }

        private void butwpisz_Click(object sender, EventArgs e)
        {
            int kon_id = WybranyKontrahent();
            // Enter and double-click also reach this method, so it checks visibility itself and
            // does nothing outside a document.
            if (kon_id == 0 || !butwpisz.Visible) return;
            karZADOK dokument = akt_parent as karZADOK;
            if (dokument != null) dokument.DokumentWpiszKontrahenta(kon_id.ToString());
            // After insertion the dictionary closes through the normal close path, which also
            // restores the document's panel.
            butzamknij_Click(sender, e);
        }

        private void butnowy_Click(object sender, EventArgs e)
        {
            akt_konid = 0;
            // Empties every text box on the edit panel, including town and fax, which were added
            // to it directly.
            foreach (Control c in panEdycja.Controls) { if (c is TextBox) c.Text = ""; }
            cbsplit_payment.Checked = false;
            // Selects the first entry of the group list for a new contractor.
            if (cmbgrupa.Items.Count > 0) cmbgrupa.SelectedIndex = 0;
            panEdycja.Visible = true;
            txtnip.Focus();
        }

        private void butedycja_Click(object sender, EventArgs e)
        {
            if (gridSWKON.CurrentRow == null) return;
            DataGridViewRow row = gridSWKON.CurrentRow;
            akt_konid = Convert.ToInt32(row.Cells["kon_id"].Value);
            txtnip.Text = row.Cells["nip"].Value.ToString();
            txtnazwa.Text = row.Cells["s__nazwa"].Value.ToString();
            txtkodpocz.Text = row.Cells["kodpocz"].Value.ToString();
            txtmiejscowosc.Text = row.Cells["miejscowosc"].Value.ToString();
            txtulica.Text = row.Cells["ulica"].Value.ToString();
            txtrachunek.Text = row.Cells["rachunek"].Value.ToString();
            // The MPP value comes from the grid cell and is converted by FunBaza.ToBoolean before
            // being shown in the checkbox.
            cbsplit_payment.Checked = FunBaza.ToBoolean(row.Cells["split_payment"].Value);
            txttelefon.Text = row.Cells["telefon"].Value.ToString();
            txtfax.Text = row.Cells["fax"].Value.ToString();
            txtemail.Text = row.Cells["email"].Value.ToString();
            txtwww.Text = row.Cells["www"].Value.ToString();
            txtuwagi.Text = row.Cells["uwagi"].Value.ToString();
            // A contractor with no group has a null grupa_id from the LEFT JOIN, which turns into
            // an empty string and is mapped to "0".
            FunBaza.ComboBoxSetValue(cmbgrupa, row.Cells["grupa_id"].Value.ToString() == "" ? "0" : row.Cells["grupa_id"].Value.ToString());
            panEdycja.Visible = true;
            txtnazwa.Focus();
        }

        private void butanuluj_Click(object sender, EventArgs e)
        {
            panEdycja.Visible = false;
            gridSWKON.Focus();
        }

        private void butnip_Click(object sender, EventArgs e)
        {
            // NIP lookups with fewer than 8 characters are not attempted.
            if (txtnip.TextLength < 8) return;
            Cursor.Current = Cursors.WaitCursor;
            string xml;
            // Queries the registry with country code PL. On success, name, postcode, town and
            // street come from tags of the returned XML.
            if (FunNIP.NIP_Odczyt_GUSVIES("PL", txtnip.Text, out xml))
            {
                txtnazwa.Text = FunNIP.XMLParametrOdczyt("Nazwa", xml);
                txtkodpocz.Text = FunNIP.XMLParametrOdczyt("KodPocztowy", xml);
                txtmiejscowosc.Text = FunNIP.XMLParametrOdczyt("Miejscowosc", xml);
                // Street, house number and flat number are joined with spaces and trimmed, so
                // "Polna", "5" and an empty flat give "Polna 5".
                txtulica.Text = (FunNIP.XMLParametrOdczyt("Ulica", xml) + " " + FunNIP.XMLParametrOdczyt("NrDomu", xml) + " " + FunNIP.XMLParametrOdczyt("NrLokalu", xml)).Trim();
            }
            else
            {
                MessageBox.Show(this, "Nie odczytano danych podatnika o numerze NIP " + txtnip.Text + ".", "Odczyt danych kontrahenta", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            Cursor.Current = Cursors.Default;
        }

        private void butzapisz_Click(object sender, EventArgs e)
        {
            // A name is the only required field; without one nothing is written and focus goes
            // back to the name box.
            if (txtnazwa.Text.Trim().Length == 0)
            {
                MessageBox.Show(this, "Wprowadź nazwę kontrahenta i spróbuj ponownie.", "Brak wymaganych danych", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtnazwa.Focus(); return;
            }
            int grupa_id = 0;
            // If the combo has no selected value or it cannot be parsed, the contractor is saved
            // with group 0.
            if (cmbgrupa.SelectedValue != null) int.TryParse(cmbgrupa.SelectedValue.ToString(), out grupa_id);

            using (OleDbConnection con = new OleDbConnection(ParBaza.BazaConStr))
            {
                try
                {
                    con.Open();
                    OleDbCommand cmd;
                    if (akt_konid == 0)
                    {
                        cmd = new OleDbCommand("SELECT max(kon_id) FROM slo_kontrahenci", con);
                        object max = cmd.ExecuteScalar();
                        // A new id is the current maximum plus one; an empty table returns DBNull
                        // and gives id 1.
                        akt_konid = (max == null || max == DBNull.Value ? 0 : Convert.ToInt32(max)) + 1;
                        // INSERT and UPDATE both use 16 positional placeholders in the same order,
                        // with kon_id last. This lets one list of parameters below serve either
                        // statement.
                        cmd = new OleDbCommand("INSERT INTO slo_kontrahenci (grupa_id, nip, nazwa, kodpocz, miejscowosc, ulica, rachunek, split_payment, telefon, fax, email, www, uwagi, wpr_user_id, wpr_data, kon_id) " +
                            "VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", con);
                    }
                    else
                    {
                        cmd = new OleDbCommand("UPDATE slo_kontrahenci SET grupa_id = ?, nip = ?, nazwa = ?, kodpocz = ?, miejscowosc = ?, ulica = ?, rachunek = ?, split_payment = ?, " +
                            "telefon = ?, fax = ?, email = ?, www = ?, uwagi = ?, mod_user_id = ?, mod_data = ? WHERE kon_id = ?", con);
                    }
                    // OleDb binds ? parameters by position, not by name, so these calls must stay
                    // in the column order of both statements.
                    cmd.Parameters.AddWithValue("?", grupa_id);
                    cmd.Parameters.AddWithValue("?", txtnip.Text.Trim());
                    cmd.Parameters.AddWithValue("?", txtnazwa.Text.Trim());
                    cmd.Parameters.AddWithValue("?", txtkodpocz.Text.Trim());
                    cmd.Parameters.AddWithValue("?", txtmiejscowosc.Text.Trim());
                    cmd.Parameters.AddWithValue("?", txtulica.Text.Trim());
                    cmd.Parameters.AddWithValue("?", txtrachunek.Text.Trim());
                    cmd.Parameters.AddWithValue("?", cbsplit_payment.Checked);
                    cmd.Parameters.AddWithValue("?", txttelefon.Text.Trim());
                    cmd.Parameters.AddWithValue("?", txtfax.Text.Trim());
                    cmd.Parameters.AddWithValue("?", txtemail.Text.Trim());
                    cmd.Parameters.AddWithValue("?", txtwww.Text.Trim());
                    cmd.Parameters.AddWithValue("?", txtuwagi.Text.Trim());
                    // The user and time fill wpr_user_id and wpr_data for a new contractor, and
                    // mod_user_id and mod_data for an edit.
                    cmd.Parameters.AddWithValue("?", ParBaza.UserID);
                    cmd.Parameters.AddWithValue("?", DateTime.Now);
                    cmd.Parameters.AddWithValue("?", akt_konid);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    FunError.ErrorHandler(ex, "Błąd zapisu kontrahenta", "slo_kontrahenci");
                    return;
                }
            }
            panEdycja.Visible = false;
            // Reloads the list and moves the cursor to the row just saved.
            KartotekaOdswiez(akt_konid);
        }

        private void butusun_Click(object sender, EventArgs e)
        {
            int kon_id = WybranyKontrahent();
            if (kon_id == 0) return;
            // The question names the contractor, and its default button is No.
            if (MessageBox.Show(this, "Usunięty zostanie kontrahent: " + gridSWKON.CurrentRow.Cells["s__nazwa"].Value.ToString() + ". Usunąć kontrahenta?", "Usuwanie kontrahenta",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;
            using (OleDbConnection con = new OleDbConnection(ParBaza.BazaConStr))
            {
                try
                {
                    con.Open();
                    // The contractor's rows in slo_kontrahenci_pliki are deleted before the
                    // contractor row itself.
                    OleDbCommand cmd = new OleDbCommand("DELETE FROM slo_kontrahenci_pliki WHERE kon_id = ?", con);
                    cmd.Parameters.AddWithValue("?", kon_id);
                    cmd.ExecuteNonQuery();
                    cmd = new OleDbCommand("DELETE FROM slo_kontrahenci WHERE kon_id = ?", con);
                    cmd.Parameters.AddWithValue("?", kon_id);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    FunError.ErrorHandler(ex, "Błąd usuwania kontrahenta", "slo_kontrahenci");
                    return;
                }
            }
            // After a delete the list is reloaded with no row requested.
            KartotekaOdswiez(0);
        }

        private void butdrukuj_Click(object sender, EventArgs e)
        {
            // drukowane są kontrahenci widoczni na liście
            string komenda = komSELECT;
            // With a search active, only the rows the grid shows are printed, by listing their ids
            // in an IN clause. For example, rows 3 and 7 give "IN (3,7)" after the trailing comma
            // is cut off. With no visible rows, "-1" is used and the report is empty.
            if (txtszukaj.Text.Trim().Length > 0)
            {
                string lista = "";
                foreach (DataGridViewRow row in gridSWKON.Rows) lista += row.Cells["kon_id"].Value.ToString() + ",";
                komenda += " WHERE s.kon_id IN (" + (lista.Length > 0 ? lista.Substring(0, lista.Length - 1) : "-1") + ") ";
            }
            ParametryRaportu par = new ParametryRaportu();
            par.maska = "SWKON";
            par.nazwa_kar = "Słownik kontrahentów";
            par.nazwa_dok = gridSWKON.CurrentRow == null ? "" : gridSWKON.CurrentRow.Cells["s__nazwa"].Value.ToString();
            par.dok_id = WybranyKontrahent();
            par.komenda = komenda + komORDER;
            par.komsuma = "";
            par.tytul = "Słownik kontrahentów";
            par.podtytul = "";
            par.filtr = txtszukaj.Text.Trim();
            par.rej_docs = "";
            par.rej_id = 0;
            par.rej_nrod = "";
            par.rej_nrdo = "";
            par.menu_tag = "";
            // The print dialog is tied to this form's MDI parent, or else the caller's, or else to
            // none.
            using (dlgDrukuj wydruk = new dlgDrukuj(this.MdiParent != null ? this.MdiParent : (akt_parent != null ? akt_parent.MdiParent : null), par))
            {
                wydruk.ShowDialog(this);
            }
        }

        private void butzamknij_Click(object sender, EventArgs e)
        {
            if (pan_wczytaj != null) pan_wczytaj.Visible = false;
            karZADOK dokument = akt_parent as karZADOK;
            // Tells the calling document to restore its own view before this form closes.
            if (dokument != null) dokument.ZamknijPanel();
            this.Close();
        }

        /// <summary>
        /// Przywraca widok karty po zamknięciu formularza otwartego w jej panelu
        /// </summary>
        public void ZamknijPanel()
        {
            // Hides the edit panel and re-enables the grid so the list can be used again.
            panEdycja.Visible = false;
            gridSWKON.Enabled = true;
            this.Update();
        }
    }
}
