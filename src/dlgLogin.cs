/*
 * Lets the user pick a database connection and log in as a program user. Load fills the database
 * list from names returned by FunReg.BaseKeyEnum, preselects ParBaza.BazaPolaczenie and pre-fills
 * the login from ParBaza.UserLogin. The "..." button opens dlgBazy and then rebuilds the list. OK
 * checks the selection, builds and tests the connection, then tries FunBaza.UserLogin. Only a
 * successful login stores the database and user in the registry and closes the dialog with OK;
 * every other path shows a message and keeps the dialog open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Norvedex
{
    /// <summary>
    /// Opis klasy:        logowanie - wybór bazy danych (łącza) i użytkownika programu
    /// Kategoria klasy:   Formatka dialogowa
    /// </summary>
    public class dlgLogin : Form
    {
        private Label labBaza;
        private ComboBox cmbBaza;
        private Button butBazy;
        private Label labLogin;
        private TextBox txtLogin;
        private Label labHaslo;
        private TextBox txtHaslo;
        private Button butOK;
        private Button butAnuluj;
        private PictureBox picLogo;

        public dlgLogin()
        {
            InitializeComponent();
        }

        private void dlgLogin_Load(object sender, EventArgs e)
        {
            this.Text = Application.ProductName + " - logowanie";
            BazyOdczyt(ParBaza.BazaPolaczenie);
            txtLogin.Text = ParBaza.UserLogin;
        }

        private void dlgLogin_Shown(object sender, EventArgs e)
        {
            // Focus goes to the password when a login was pre-filled, so the user usually only
            // types the password.
            if (txtLogin.Text.Length > 0) txtHaslo.Focus(); else txtLogin.Focus();
        }

        /// <summary>
        /// Lista łączy baz danych z rejestru
        /// </summary>
        private void BazyOdczyt(string par_baza)
        {
            // The list is cleared first because the method also runs after dlgBazy closes, and
            // adding again would duplicate entries.
            cmbBaza.Items.Clear();
            string[] bazy = new string[] { };
            if (FunReg.BaseKeyEnum(ref bazy))
            {
                foreach (string baza in bazy)
                {
                    cmbBaza.Items.Add(baza);
                }
            }
            // If the wanted name is missing, the first entry is chosen. Example: list {A, B} and
            // par_baza "C" gives idx 0, so A is selected. With an empty list idx stays -1, the
            // combo text is empty, and OK then asks the user to choose a database.
            int idx = cmbBaza.Items.IndexOf(par_baza);
            if (idx < 0 && cmbBaza.Items.Count > 0) idx = 0;
            cmbBaza.SelectedIndex = idx;
        }

        private void butBazy_Click(object sender, EventArgs e)
        {
            using (dlgBazy dlg = new dlgBazy(cmbBaza.Text))
            {
                dlg.ShowDialog(this);
            }
            // The name selected before dlgBazy opened is reselected if it still exists; otherwise
            // the first entry is used.
            BazyOdczyt(cmbBaza.Text);
        }

        private void butOK_Click(object sender, EventArgs e)
        {
            // The result is reset to None so that every early return below leaves the dialog open;
            // only the success branch sets OK and closes it.
            this.DialogResult = DialogResult.None;
            if (cmbBaza.Text.Length == 0)
            {
                MessageBox.Show(this, "Wybierz bazę danych lub utwórz nową (przycisk [...]).", "Logowanie", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            if (!FunBaza.UtworzRegConStr(cmbBaza.Text))
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show(this, "Błąd odczytu parametrów połączenia z bazą " + cmbBaza.Text + ".", "Logowanie", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // an unreachable database is told once by the connection test, and the dialog stays open
            if (!FunBaza.TestujPolaczenie(ParBaza.BazaRodzaj, ParBaza.BazaLokalizacja, ParBaza.BazaNazwa, ParBaza.BazaLogin, ParBaza.BazaHaslo)) return;
            // Records whether db_users had rows before the login attempt, so the check after a
            // failed attempt can tell that rows appeared during it.
            bool byli_uzytkownicy = FunBaza.Exists("SELECT user_id FROM db_users");
            // UserLogin sets this by reference; it is read only when the login fails.
            bool blad_haslo = false;
            if (FunBaza.UserLogin(txtLogin.Text, txtHaslo.Text, ref blad_haslo))
            {
                FunReg.ProgKeySave("Baza danych", cmbBaza.Text);
                FunReg.ProgKeySave("Uzytkownik programu", txtLogin.Text);
                Cursor.Current = Cursors.Default;
                this.DialogResult = DialogResult.OK;
                this.Close();
                return;
            }
            Cursor.Current = Cursors.Default;
            if (blad_haslo)
            {
                MessageBox.Show(this, "Nieprawidłowe hasło lub konto użytkownika jest zablokowane.", "Logowanie", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtHaslo.Focus();
                txtHaslo.SelectAll();
            }
            else if (!byli_uzytkownicy && FunBaza.Exists("SELECT user_id FROM db_users"))
            {
                // Reached when db_users was empty before the attempt and has rows after it. The
                // fields are pre-filled with admin and an empty password so the next OK logs in
                // with that account.
                MessageBox.Show(this, "Baza nie miała użytkowników. Utworzone zostało konto administratora programu: login admin, hasło puste. Zaloguj się ponownie.", "Logowanie", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtLogin.Text = "admin";
                txtHaslo.Text = "";
                txtHaslo.Focus();
            }
            else if (ParBaza.BazaConStr.Length > 0)
            {
                // This runs only while ParBaza.BazaConStr is non-empty; when it is empty, the
                // failed login ends without a message.
                MessageBox.Show(this, "Nieznany użytkownik: " + txtLogin.Text + ".", "Logowanie", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtLogin.Focus();
            }
        }

        /// <summary>
        /// Enter triggers butOK through AcceptButton. Esc and Anuluj close the dialog with Cancel
        /// through CancelButton and the button's DialogResult.
        /// </summary>
        private void InitializeComponent()
        {
            this.picLogo = new PictureBox();
            this.labBaza = new Label();
            this.cmbBaza = new ComboBox();
            this.butBazy = new Button();
            this.labLogin = new Label();
            this.txtLogin = new TextBox();
            this.labHaslo = new Label();
            this.txtHaslo = new TextBox();
            this.butOK = new Button();
            this.butAnuluj = new Button();
            this.SuspendLayout();
            // picLogo
            this.picLogo.Image = Properties.Resources.uzytkownik;
            this.picLogo.Location = new Point(15, 20);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new Size(32, 32);
            this.picLogo.SizeMode = PictureBoxSizeMode.CenterImage;
            // labBaza
            this.labBaza.AutoSize = true;
            this.labBaza.Location = new Point(60, 18);
            this.labBaza.Name = "labBaza";
            this.labBaza.Text = "Baza danych:";
            // cmbBaza
            this.cmbBaza.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbBaza.Location = new Point(60, 36);
            this.cmbBaza.Name = "cmbBaza";
            this.cmbBaza.Size = new Size(230, 21);
            this.cmbBaza.TabIndex = 0;
            // butBazy
            this.butBazy.Location = new Point(295, 35);
            this.butBazy.Name = "butBazy";
            this.butBazy.Size = new Size(30, 23);
            this.butBazy.TabIndex = 1;
            this.butBazy.Text = "...";
            this.butBazy.Click += new EventHandler(this.butBazy_Click);
            // labLogin
            this.labLogin.AutoSize = true;
            this.labLogin.Location = new Point(60, 66);
            this.labLogin.Name = "labLogin";
            this.labLogin.Text = "Użytkownik (login):";
            // txtLogin
            this.txtLogin.Location = new Point(60, 84);
            this.txtLogin.MaxLength = 50;
            this.txtLogin.Name = "txtLogin";
            this.txtLogin.Size = new Size(265, 20);
            this.txtLogin.TabIndex = 2;
            // labHaslo
            this.labHaslo.AutoSize = true;
            this.labHaslo.Location = new Point(60, 112);
            this.labHaslo.Name = "labHaslo";
            this.labHaslo.Text = "Hasło:";
            // txtHaslo
            this.txtHaslo.Location = new Point(60, 130);
            this.txtHaslo.MaxLength = 50;
            this.txtHaslo.Name = "txtHaslo";
            this.txtHaslo.PasswordChar = '*';
            this.txtHaslo.Size = new Size(265, 20);
            this.txtHaslo.TabIndex = 3;
            // butOK
            this.butOK.Location = new Point(169, 170);
            this.butOK.Name = "butOK";
            this.butOK.Size = new Size(75, 23);
            this.butOK.TabIndex = 4;
            this.butOK.Text = "OK";
            this.butOK.Click += new EventHandler(this.butOK_Click);
            // butAnuluj
            this.butAnuluj.DialogResult = DialogResult.Cancel;
            this.butAnuluj.Location = new Point(250, 170);
            this.butAnuluj.Name = "butAnuluj";
            this.butAnuluj.Size = new Size(75, 23);
            this.butAnuluj.TabIndex = 5;
            this.butAnuluj.Text = "Anuluj";
            // dlgLogin
            this.AcceptButton = this.butOK;
            this.CancelButton = this.butAnuluj;
            this.ClientSize = new Size(345, 208);
            this.Controls.Add(this.picLogo);
            this.Controls.Add(this.labBaza);
            this.Controls.Add(this.cmbBaza);
            this.Controls.Add(this.butBazy);
            this.Controls.Add(this.labLogin);
            this.Controls.Add(this.txtLogin);
            this.Controls.Add(this.labHaslo);
            this.Controls.Add(this.txtHaslo);
            this.Controls.Add(this.butOK);
            this.Controls.Add(this.butAnuluj);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgLogin";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.dlgLogin_Load);
            this.Shown += new EventHandler(this.dlgLogin_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
