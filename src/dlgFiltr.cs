/*
 * Lets the user build, save, delete and apply named filter conditions for one grid view, keeping
 * them in the db_filtr table. The constructor receives the owner form, the view key, the grid's
 * columns and the filter currently in force. On load the dialog fills the column list, reads the
 * saved filters and reselects the current one. Conditions build up as " And ..." text in
 * txtkomenda. Apply, save and delete each end in Zastosuj, which hands a ParametryFiltra to the
 * owner. The name "#tymczasowy" marks an ad hoc filter, and "#" plus a name marks a saved public
 * filter.
 */
using System;
using System.Data.OleDb;
using System.Globalization;
using System.Windows.Forms;

namespace Norvedex
{
    /// <summary>
    /// Definicja i zapis filtrów kartoteki (tabela db_filtr); wybrany filtr stosuje okno wywołujące
    /// przez publiczną funkcję KartotekaOdswiezFiltr(ParametryFiltra)
    /// </summary>
    public class dlgFiltr : Form
    {
        /// <summary>
        /// Owner form on which Zastosuj looks up KartotekaOdswiezFiltr by name, through reflection.
        /// </summary>
        Form akt_owner;
        /// <summary>
        /// View key that scopes every db_filtr query and is written into each saved row and applied
        /// filter.
        /// </summary>
        string akt_widok;
        /// <summary>
        /// Grid columns that supply the column list and the ValueType butdodaj_Click uses to choose
        /// date, number or text formatting.
        /// </summary>
        DataGridViewColumnCollection akt_kolumny;
        /// <summary>
        /// Filter last applied; Load reads it to preselect an entry, and Zastosuj replaces it.
        /// </summary>
        ParametryFiltra akt_filtr;

        ListBox lstFiltry;
        ComboBox cmbkolumna;
        ComboBox cmboperator;
        TextBox txtwartosc;
        Button butdodaj;
        TextBox txtkomenda;
        TextBox txtnazwa;
        CheckBox cbpubliczny;
        Button butzastosuj;
        Button butzapisz;
        Button butusun;
        Button butzamknij;

        public dlgFiltr(Form par_owner, string par_widok, DataGridViewColumnCollection par_kolumny, ParametryFiltra par_filtr)
        {
            akt_owner = par_owner;
            akt_widok = par_widok;
            akt_kolumny = par_kolumny;
            akt_filtr = par_filtr;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            Label lbl1 = new Label(); Label lbl2 = new Label(); Label lbl3 = new Label(); Label lbl4 = new Label();
            lstFiltry = new ListBox(); cmbkolumna = new ComboBox(); cmboperator = new ComboBox(); txtwartosc = new TextBox();
            butdodaj = new Button(); txtkomenda = new TextBox(); txtnazwa = new TextBox(); cbpubliczny = new CheckBox();
            butzastosuj = new Button(); butzapisz = new Button(); butusun = new Button(); butzamknij = new Button();
            this.SuspendLayout();

            lbl1.Text = "Zapisane filtry"; lbl1.Location = new System.Drawing.Point(8, 8); lbl1.Size = new System.Drawing.Size(180, 16);
            lstFiltry.Name = "lstFiltry"; lstFiltry.Location = new System.Drawing.Point(8, 26); lstFiltry.Size = new System.Drawing.Size(180, 264);
            lstFiltry.SelectedIndexChanged += new EventHandler(lstFiltry_SelectedIndexChanged);
            lstFiltry.DoubleClick += new EventHandler(butzastosuj_Click);

            lbl2.Text = "Warunek: kolumna, operator, wartość"; lbl2.Location = new System.Drawing.Point(200, 8); lbl2.Size = new System.Drawing.Size(380, 16);
            cmbkolumna.Name = "cmbkolumna"; cmbkolumna.DropDownStyle = ComboBoxStyle.DropDownList; cmbkolumna.Location = new System.Drawing.Point(200, 26); cmbkolumna.Size = new System.Drawing.Size(150, 21);
            cmboperator.Name = "cmboperator"; cmboperator.DropDownStyle = ComboBoxStyle.DropDownList; cmboperator.Location = new System.Drawing.Point(354, 26); cmboperator.Size = new System.Drawing.Size(90, 21);
            cmboperator.Items.AddRange(new object[] { "=", "<>", ">", ">=", "<", "<=", "zawiera", "zaczyna się" });
            txtwartosc.Name = "txtwartosc"; txtwartosc.Location = new System.Drawing.Point(448, 26); txtwartosc.Size = new System.Drawing.Size(130, 20);
            butdodaj.Name = "butdodaj"; butdodaj.Text = "Dodaj warunek"; butdodaj.Location = new System.Drawing.Point(478, 52); butdodaj.Size = new System.Drawing.Size(100, 24);
            butdodaj.Click += new EventHandler(butdodaj_Click);

            lbl3.Text = "Warunki filtra (SQL)"; lbl3.Location = new System.Drawing.Point(200, 60); lbl3.Size = new System.Drawing.Size(270, 16);
            txtkomenda.Name = "txtkomenda"; txtkomenda.Multiline = true; txtkomenda.ScrollBars = ScrollBars.Vertical; txtkomenda.MaxLength = 4000;
            txtkomenda.Location = new System.Drawing.Point(200, 80); txtkomenda.Size = new System.Drawing.Size(378, 150);

            lbl4.Text = "Nazwa filtra"; lbl4.Location = new System.Drawing.Point(200, 241); lbl4.Size = new System.Drawing.Size(80, 16);
            txtnazwa.Name = "txtnazwa"; txtnazwa.MaxLength = 100; txtnazwa.Location = new System.Drawing.Point(282, 238); txtnazwa.Size = new System.Drawing.Size(296, 20);
            cbpubliczny.Name = "cbpubliczny"; cbpubliczny.Text = "Pokazuj na liście filtrów kartoteki (publiczny)"; cbpubliczny.Checked = true;
            cbpubliczny.Location = new System.Drawing.Point(282, 264); cbpubliczny.Size = new System.Drawing.Size(296, 20);

            butzastosuj.Name = "butzastosuj"; butzastosuj.Text = "Zastosuj"; butzastosuj.Location = new System.Drawing.Point(200, 300); butzastosuj.Size = new System.Drawing.Size(90, 26);
            butzastosuj.Click += new EventHandler(butzastosuj_Click);
            butzapisz.Name = "butzapisz"; butzapisz.Text = "Zapisz"; butzapisz.Location = new System.Drawing.Point(296, 300); butzapisz.Size = new System.Drawing.Size(90, 26);
            butzapisz.Click += new EventHandler(butzapisz_Click);
            butusun.Name = "butusun"; butusun.Text = "Usuń"; butusun.Location = new System.Drawing.Point(8, 300); butusun.Size = new System.Drawing.Size(90, 26);
            butusun.Click += new EventHandler(butusun_Click);
            butzamknij.Name = "butzamknij"; butzamknij.Text = "Zamknij"; butzamknij.Location = new System.Drawing.Point(488, 300); butzamknij.Size = new System.Drawing.Size(90, 26);
            butzamknij.Click += new EventHandler(butzamknij_Click);

            this.Controls.AddRange(new Control[] { lbl1, lstFiltry, lbl2, cmbkolumna, cmboperator, txtwartosc, butdodaj, lbl3, txtkomenda, lbl4, txtnazwa, cbpubliczny, butzastosuj, butzapisz, butusun, butzamknij });
            this.AcceptButton = butzastosuj;
            this.CancelButton = butzamknij;
            this.ClientSize = new System.Drawing.Size(588, 336);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "dlgFiltr";
            this.Text = "Filtr kartoteki";
            this.Load += new EventHandler(dlgFiltr_Load);
            this.ResumeLayout(false);
        }

        private void dlgFiltr_Load(object sender, EventArgs e)
        {
            foreach (DataGridViewColumn col in akt_kolumny)
            {
                // Items carry the column Name as value and show the header text; hidden columns
                // are left out, so conditions can target visible ones only.
                if (col.Visible) cmbkolumna.Items.Add(new CmbItmStr(col.Name, col.HeaderText));
            }
            // With no visible columns nothing is selected, and butdodaj_Click then returns early.
            if (cmbkolumna.Items.Count > 0) cmbkolumna.SelectedIndex = 0;
            cmboperator.SelectedIndex = 0;
            FiltryOdczyt();

            // bieżący filtr kartoteki
            string nazwa = akt_filtr.nazwa == null ? "" : akt_filtr.nazwa;
            // An ad hoc filter has its text restored directly; a "#Name" filter is found by name
            // without the '#', e.g. "#Active" selects "Active", and the selection event then fills
            // the name, flag and text.
            if (nazwa == "#tymczasowy") txtkomenda.Text = akt_filtr.komenda;
            else if (nazwa.StartsWith("#"))
            {
                int i = lstFiltry.FindStringExact(nazwa.Substring(1));
                if (i >= 0) lstFiltry.SelectedIndex = i;
            }
        }

        private void FiltryOdczyt()
        {
            // Clearing first keeps repeated calls after save or delete from duplicating entries.
            lstFiltry.Items.Clear();
            using (OleDbConnection con = new OleDbConnection(ParBaza.BazaConStr))
            {
                try
                {
                    con.Open();
                    // OleDb parameters are positional, so the AddWithValue order must match the ?
                    // order: view first, then user.
                    OleDbCommand cmd = new OleDbCommand("SELECT filtr_id, nazwa, komenda, publiczny FROM db_filtr WHERE widok = ? And (publiczny = 1 Or user_id = ?) ORDER BY nazwa", con);
                    cmd.Parameters.AddWithValue("?", akt_widok);
                    cmd.Parameters.AddWithValue("?", ParBaza.UserID);
                    using (OleDbDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // The third value packs the public flag as a leading "1" or "0" before
                            // the command, e.g. "1 And x = 1 "; the selection handler and
                            // butzastosuj_Click split it.
                            lstFiltry.Items.Add(new CmbItmNumVal(dr["nazwa"].ToString(), Convert.ToInt64(dr["filtr_id"]),
                                (FunBaza.ToBoolean(dr["publiczny"]) ? "1" : "0") + dr["komenda"].ToString()));
                        }
                    }
                    lstFiltry.DisplayMember = "Display";
                }
                catch (Exception ex)
                {
                    // On failure the error goes to the shared handler and the list keeps whatever
                    // rows were read.
                    FunError.ErrorHandler(ex, "Błąd odczytu filtrów", "db_filtr");
                }
            }
        }

        private void lstFiltry_SelectedIndexChanged(object sender, EventArgs e)
        {
            CmbItmNumVal itm = lstFiltry.SelectedItem as CmbItmNumVal;
            // Null when nothing is selected, e.g. right after the list is reloaded.
            if (itm == null) return;
            txtnazwa.Text = itm.Display;
            cbpubliczny.Checked = itm.Value2.StartsWith("1");
            txtkomenda.Text = itm.Value2.Substring(1);
        }

        /// <summary>
        /// Dopisuje warunek " And kolumna operator wartość" w postaci używanej przez kartoteki
        /// </summary>
        private void butdodaj_Click(object sender, EventArgs e)
        {
            CmbItmStr kol = cmbkolumna.SelectedItem as CmbItmStr;
            if (kol == null) return;
            // "__" in a column name becomes ".", so "k__nazwa" is written as the field k.nazwa.
            string pole = kol.Value.Replace("__", ".");
            Type typ = akt_kolumny[kol.Value].ValueType;
            // Quotes are doubled for SQL text literals; the date and number branches parse the raw
            // text instead.
            string wartosc = txtwartosc.Text.Replace("'", "''");
            string oper = cmboperator.Text;
            string warunek;

            // LIKE operators ignore the column type and turn '*' into '%': "ab*c" with "zawiera"
            // gives LIKE '%ab%c%', while "zaczyna się" adds only the trailing '%'.
            if (oper == "zawiera") warunek = pole + " LIKE '%" + wartosc.Replace("*", "%") + "%'";
            else if (oper == "zaczyna się") warunek = pole + " LIKE '" + wartosc.Replace("*", "%") + "%'";
            else if (typ == typeof(DateTime) || kol.Value.IndexOf("data") >= 0)
            {
                DateTime data;
                if (!DateTime.TryParse(txtwartosc.Text, out data))
                {
                    MessageBox.Show(this, "Wprowadź datę i spróbuj ponownie.", "Błędna wartość", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    txtwartosc.Focus(); return;
                }
                // Both sides are compared as yyyy-MM-dd text (style 120, first 10 chars), so the
                // time of day is ignored and string order matches date order.
                warunek = "CONVERT(nvarchar(10), " + pole + ",120) " + oper + " '" + data.ToString("yyyy-MM-dd") + "'";
            }
            else if (typ == typeof(decimal) || typ == typeof(int) || typ == typeof(long) || typ == typeof(short) || typ == typeof(double))
            {
                decimal liczba;
                // The value is parsed in the current culture and written in the invariant culture,
                // so "1,5" under a comma-decimal culture becomes 1.5.
                if (!decimal.TryParse(txtwartosc.Text, out liczba))
                {
                    MessageBox.Show(this, "Wprowadź liczbę i spróbuj ponownie.", "Błędna wartość", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    txtwartosc.Focus(); return;
                }
                warunek = pole + " " + oper + " " + liczba.ToString(CultureInfo.InvariantCulture);
            }
            else warunek = pole + " " + oper + " '" + wartosc + "'";

            // Appends with a trailing space; on an empty box the leading space is trimmed, so "x =
            // 1" yields "And x = 1 ".
            txtkomenda.Text = (txtkomenda.Text.Trim() + " And " + warunek).Trim() + " ";
            txtwartosc.Text = "";
        }

        private void butzastosuj_Click(object sender, EventArgs e)
        {
            ParametryFiltra filtr = akt_filtr;
            filtr.widok = akt_widok;
            filtr.komenda = Komenda();
            filtr.userid = ParBaza.UserID;
            filtr.odswiez = false;
            // The filter is ad hoc unless the check below shows the saved filter is unchanged.
            filtr.nazwa = "#tymczasowy";
            CmbItmNumVal itm = lstFiltry.SelectedItem as CmbItmNumVal;
            // The named form is used only when the selected entry is public and its name and text
            // are unedited; private or edited filters stay ad hoc.
            if (itm != null && itm.Display == txtnazwa.Text && itm.Value2.StartsWith("1") && itm.Value2.Substring(1) == txtkomenda.Text)
            {
                filtr.nazwa = "#" + itm.Display;
                filtr.publiczny = true;
                filtr.odswiez = true;
            }
            Zastosuj(filtr);
        }

        private void butzapisz_Click(object sender, EventArgs e)
        {
            string nazwa = txtnazwa.Text.Trim();
            // The leading '#' is reserved for the markers in filter names.
            if (nazwa.Length == 0 || nazwa.StartsWith("#"))
            {
                MessageBox.Show(this, "Wprowadź nazwę filtra (bez znaku #) i spróbuj ponownie.", "Brak wymaganych danych", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                txtnazwa.Focus(); return;
            }
            string komenda = Komenda();
            using (OleDbConnection con = new OleDbConnection(ParBaza.BazaConStr))
            {
                try
                {
                    con.Open();
                    // The existence check ignores the user, so saving under an existing name
                    // overwrites that row and sets its user_id to the current user.
                    OleDbCommand cmd = new OleDbCommand("SELECT count(*) FROM db_filtr WHERE widok = ? And nazwa = ?", con);
                    cmd.Parameters.AddWithValue("?", akt_widok);
                    cmd.Parameters.AddWithValue("?", nazwa);
                    bool jest = Convert.ToInt32(cmd.ExecuteScalar()) > 0;
                    if (jest)
                        cmd = new OleDbCommand("UPDATE db_filtr SET komenda = ?, publiczny = ?, user_id = ? WHERE widok = ? And nazwa = ?", con);
                    else
                        cmd = new OleDbCommand("INSERT INTO db_filtr (komenda, publiczny, user_id, widok, nazwa) VALUES (?, ?, ?, ?, ?)", con);
                    // One parameter order serves both statements, because UPDATE and INSERT list
                    // their placeholders in the same sequence.
                    cmd.Parameters.AddWithValue("?", komenda);
                    cmd.Parameters.AddWithValue("?", cbpubliczny.Checked);
                    cmd.Parameters.AddWithValue("?", ParBaza.UserID);
                    cmd.Parameters.AddWithValue("?", akt_widok);
                    cmd.Parameters.AddWithValue("?", nazwa);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    FunError.ErrorHandler(ex, "Błąd zapisu filtra", "db_filtr");
                    return;
                }
            }
            FiltryOdczyt();
            // Reselecting triggers the selection handler, which reloads the fields from the stored
            // values.
            lstFiltry.SelectedIndex = lstFiltry.FindStringExact(nazwa);

            ParametryFiltra filtr = akt_filtr;
            filtr.widok = akt_widok;
            // Private saved filters are passed as ad hoc, because only public ones are referenced
            // by name.
            filtr.nazwa = cbpubliczny.Checked ? "#" + nazwa : "#tymczasowy";
            filtr.komenda = komenda;
            filtr.publiczny = cbpubliczny.Checked;
            filtr.userid = ParBaza.UserID;
            filtr.odswiez = true;
            Zastosuj(filtr);
        }

        private void butusun_Click(object sender, EventArgs e)
        {
            CmbItmNumVal itm = lstFiltry.SelectedItem as CmbItmNumVal;
            if (itm == null) return;
            // Button2 makes No the default, so Enter does not delete.
            if (MessageBox.Show(this, "Usunąć filtr " + itm.Display + "?", "Usuwanie filtra", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;
            using (OleDbConnection con = new OleDbConnection(ParBaza.BazaConStr))
            {
                try
                {
                    con.Open();
                    OleDbCommand cmd = new OleDbCommand("DELETE FROM db_filtr WHERE filtr_id = ?", con);
                    cmd.Parameters.AddWithValue("?", Convert.ToInt32(itm.Value));
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    FunError.ErrorHandler(ex, "Błąd usuwania filtra", "db_filtr");
                    return;
                }
            }
            FiltryOdczyt();
            txtnazwa.Text = "";
            txtkomenda.Text = "";
            ParametryFiltra filtr = akt_filtr;
            // After a delete an empty filter is applied, which clears the owner's filter.
            filtr.nazwa = "";
            filtr.komenda = "";
            filtr.odswiez = true;
            Zastosuj(filtr);
        }

        private void butzamknij_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Warunki dopisywane do zapytania kartoteki zaczynają się od " And "
        /// </summary>
        private string Komenda()
        {
            string komenda = txtkomenda.Text.Trim();
            if (komenda.Length == 0) return "";
            // Normalizes the text, e.g. "x = 1" becomes " And x = 1 " and an empty box becomes "";
            // an existing "and" keeps its casing.
            if (!komenda.StartsWith("And ", StringComparison.OrdinalIgnoreCase)) komenda = "And " + komenda;
            return " " + komenda + " ";
        }

        private void Zastosuj(ParametryFiltra filtr)
        {
            akt_filtr = filtr;
            // If the owner has no such public method, the dialog stores the filter and nothing
            // else happens.
            System.Reflection.MethodInfo funkcja = akt_owner.GetType().GetMethod("KartotekaOdswiezFiltr");
            if (funkcja != null) funkcja.Invoke(akt_owner, new object[] { filtr });
        }
    }
}
