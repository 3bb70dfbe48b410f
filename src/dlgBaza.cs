/*
 * Runs a five-page wizard that either creates a new database or registers a connection to an
 * existing one, and in edit mode shows the properties or maintenance details of a named
 * connection. The constructor only stores the option and connection name; Load fills the kind list
 * and, when a name is given, rearranges the data page and jumps straight to the properties page
 * (index 1) or the maintenance page (index 4). butDalej_Click drives the flow by checking which
 * tab is selected: start leads to data, data either saves the connection through FunReg or moves
 * to the parameters page, parameters calls UtworzBaze, and the end page saves the new connection.
 * After a successful save, ost_polaczenie holds the saved name and DialogResult is OK.
 * cmbRodzaj_SelectedIndexChanged and tblKreator_SelectedIndexChanged keep labels, defaults and
 * field visibility in step with the chosen kind and mode.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Norvedex;

namespace Norvedex
    {
    public partial class dlgBaza : Form
        {
        #region Pola
        /// <summary>
        /// Name under which the connection was saved; it is set only right before the dialog closes
        /// with OK, so callers should read it after ShowDialog returns OK.
        /// </summary>
        public string ost_polaczenie = "";
        /// <summary>
        /// Connection name passed in; empty means wizard mode, while a non-empty value switches
        /// Load, the tab-change handler and the save path into edit mode.
        /// </summary>
        private string nazwa_polaczenia = "";
        /// <summary>
        /// Load reacts only to "wlasciwosci" and "konserwacja", and only when a connection name was
        /// also given.
        /// </summary>
        private string opcja = "";
        #endregion

        #region Konstruktor
        /// <summary>
        /// Both parameters are only stored here; Load reads them after the controls exist.
        /// </summary>
        public dlgBaza(string par_opcja, string par_nazwa)
            {
            InitializeComponent();
            nazwa_polaczenia = par_nazwa;
            opcja = par_opcja;
            }
        #endregion

        #region Zdarzenia

        private void dlgBaza_Load(object sender, EventArgs e)
            {
            // Moves the dialog 60 pixels up and 100 pixels right from where it was placed.
            this.Top -= 60;
            this.Left += 100;
            // The item order matters: index 0 is "sdf" and index 1 stands for every other kind
            // when a stored kind is mapped back. Setting SelectedIndex raises
            // cmbRodzaj_SelectedIndexChanged, which resets the login and location fields.
            cmbRodzaj.Items.Add(new CmbItmStr("sdf", "SQL Server Compact 3.5 - lokalna"));
            cmbRodzaj.Items.Add(new CmbItmStr("svr", "SQL Server - usługa sieciowa"));
            cmbRodzaj.SelectedIndex = 0;

            // Edit mode: the header is hidden, the connection name row is shown and the password
            // confirmation is hidden.
            if (nazwa_polaczenia.Length > 0)
                {
                panGora.Visible = false;
                labPolaczenie.Visible = true;
                txtPolaczenie.Visible = true;
                labBazaHaslo2.Visible = false;
                txtBazaHaslo2.Visible = false;
                
                labPolaczenie.Left = cmbRodzaj.Left;
                txtPolaczenie.Left = cmbRodzaj.Left;

                labPolaczenie.Top += 16;
                txtPolaczenie.Top += 16;
                // With the layout values this is 111 - 69 + 16 = 58, so every data field moves
                // down 58 pixels to make room for the name row, which itself moves from 9 and 25
                // to 25 and 41.
                int odstep = txtBazaNazwa.Top - txtBazaLokalizacja.Top + 16;
                labRodzaj.Top += odstep;
                labBazaLokalizacja.Top += odstep;
                labBazaNazwa.Top += odstep;
                labBazaLogin.Top += odstep;
                labBazaHaslo.Top += odstep;
                cmbRodzaj.Top += odstep;
                txtBazaLokalizacja.Top += odstep;
                txtBazaNazwa.Top += odstep;
                txtBazaLogin.Top += odstep;
                txtBazaHaslo.Top += odstep;
                butPrzegladaj.Top += odstep;
                butTestuj.Top += odstep;

                // No backward navigation in edit mode; the renamed button saves directly from the
                // data page.
                butWstecz.Visible = false;
                butDalej.Left += 16;
                butDalej.Text = "OK";

                string rodzaj = "";
                string serwer = "";
                string nazwa = "";
                string login = "";
                string haslo = "";

                // Checking rbOtworz routes butDalej_Click into the save-existing-connection path.
                // Selecting tab 1 raises tblKreator_SelectedIndexChanged, which returns early in
                // edit mode.
                if (opcja == "wlasciwosci")
                    {
                    this.Text = "Właściwości połączenia";
                    tblKreator.SelectedIndex = 1;
                    rbNowa.Checked = false;
                    rbOtworz.Checked = true;
                    txtPolaczenie.Text = nazwa_polaczenia;

                    // The kind index is set before the text fields are filled because changing the
                    // selection clears location and login; the other order would wipe the values
                    // just read. Any stored kind other than "sdf" maps to index 1.
                    if (FunReg.BaseKeyReadLogin(nazwa_polaczenia, ref rodzaj, ref serwer, ref nazwa, ref login, ref haslo))
                        {
                        if (rodzaj == "sdf")
                            cmbRodzaj.SelectedIndex = 0;
                        else
                            cmbRodzaj.SelectedIndex = 1;

                        txtBazaLokalizacja.Text = serwer;
                        txtBazaNazwa.Text = nazwa;
                        txtBazaLogin.Text = login;
                        txtBazaHaslo.Text = haslo;
                        }
                    txtPolaczenie.Focus();
                    }
                // Fills the read-only maintenance fields; version and size are queried only when a
                // stored location is present.
                if (opcja == "konserwacja")
                    {
                    this.Text = "Konserwacja bazy danych";
                    tblKreator.SelectedIndex = 4;
                    if (FunReg.BaseKeyReadLogin(nazwa_polaczenia, ref rodzaj, ref serwer, ref nazwa, ref login, ref haslo))
                        {
                        txtKonLokalizacja.Text = serwer;
                        txtKonNazwa.Text = nazwa;
                        if (rodzaj == "sdf")
                            txtKonRodzaj.Text = "SQL Server Compact 3.5 - lokalna";
                        else
                            txtKonRodzaj.Text = "SQL Server - usługa sieciowa";
                        if (serwer.Length > 0)
                            {
                            txtKonWersja.Text = FunBaza.BazaWersja(nazwa_polaczenia);
                            txtKonRozmiar.Text = FunBaza.BazaRozmiar(nazwa_polaczenia);
                            }
                        }
                    }
                }
            }

        /// <summary>
        /// Single handler for the forward button on every page; what it does depends on the
        /// selected tab.
        /// </summary>
        private void butDalej_Click(object sender, EventArgs e)
            {
            if (tblKreator.SelectedTab == tabStart)
                {
                // Called directly because the kind did not change, yet labels, defaults and the
                // password confirmation must follow the radio choice made on the start page. The
                // label then reads "Dodaj" for an existing database.
                cmbRodzaj_SelectedIndexChanged(null, EventArgs.Empty);
                tblKreator.SelectTab(tabDane); 
                if (rbOtworz.Checked)
                    {
                    butDalej.Text = "Dodaj";
                    }
                }
            else if (tblKreator.SelectedTab == tabDane)
                {
                // Location and name are both required; on a missing value the user stays on this
                // page with focus on the empty field.
                if (txtBazaLokalizacja.TextLength == 0) 
                    {
                    MessageBox.Show(this, "Podaj lokalizację bazy i spróbuj ponownie.", "Parametry łącza",
                        MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    txtBazaLokalizacja.Focus();
                    return;
                    }
                if (txtBazaNazwa.TextLength == 0) 
                    {
                    MessageBox.Show(this, "Podaj nazwę bazy i spróbuj ponownie.", "Parametry łącza",
                        MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    txtBazaNazwa.Focus();
                    return;
                    }
                // Existing database: the connection is tested first, and a failed test asks
                // Yes/No/Cancel with Cancel as the default button.
                if (rbOtworz.Checked)
                    {
                    Boolean poLacz = TestLacze();
                    DialogResult rezultat;
                    if (!poLacz)
                        {
                        rezultat = MessageBox.Show(this,"Program nie może nawiązać połączenia z baza danych. Zapisać parametry połaczenia?",
                        "Parametry łącza",MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question,MessageBoxDefaultButton.Button3);
                        // Cancel keeps the user on the data page. No closes the dialog without
                        // saving, and Yes continues to the save below.
                        if (rezultat == DialogResult.Cancel)
                            return;
                        if (rezultat == DialogResult.No)
                            {
                            this.DialogResult = DialogResult.Cancel;
                            return;
                            }
                        }
                    // The connection name defaults to the database name with ".sdf" removed, e.g.
                    // "Firma.sdf" gives "Firma"; in edit mode the text typed into the connection
                    // name field is used instead.
                    CmbItmStr rodzaj = (CmbItmStr)cmbRodzaj.SelectedItem;
                    string nazwa_polaczenia2 = txtBazaNazwa.Text.Replace(".sdf", "");
                    if (nazwa_polaczenia.Length > 0)
                        {
                        nazwa_polaczenia2 = txtPolaczenie.Text;
                        }
                    // In wizard mode both values are empty, so no rename happens; in edit mode a
                    // changed name is renamed through FunReg before the settings are saved under
                    // it.
                    if (nazwa_polaczenia != txtPolaczenie.Text)
                        {
                        FunReg.BaseKeyRename(nazwa_polaczenia, nazwa_polaczenia2);
                        }
                    // The dialog closes only when the save reports success; otherwise it stays
                    // open and this method shows no message.
                    if (FunReg.BaseKeySaveLogin(nazwa_polaczenia2, rodzaj.Value,
                        txtBazaLokalizacja.Text, txtBazaNazwa.Text, txtBazaLogin.Text, txtBazaHaslo.Text))
                        {
                        ost_polaczenie = nazwa_polaczenia2;
                        DialogResult = DialogResult.OK;
                        Close();
                        }

                    }
                else if (rbNowa.Checked)
                    {
                    // Mismatched passwords block only the "sdf" kind; for the server kind the
                    // confirmation box is hidden and its value is not compared. Both boxes are
                    // cleared so the user retypes them.
                    if (txtBazaHaslo.Text != txtBazaHaslo2.Text)
                        {
                        CmbItmStr rodzaj = (CmbItmStr)cmbRodzaj.SelectedItem;
                        if (rodzaj.Value == "sdf")
                            {
                            MessageBox.Show(this, "Podane hasła muszą być identyczne. Wprowadź poprawne dane i spróbuj ponownie.", "Parametry łącza",
                            MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            txtBazaHaslo.Text = "";
                            txtBazaHaslo2.Text = "";
                            txtBazaHaslo.Focus();
                            return;
                            }
                        }
                    tblKreator.SelectTab(tabGeneruj);
                    // The summary masks the password with one asterisk per character, e.g. a
                    // 6-character password shows as "******".
                    txtParam.Text = "Rodzaj bazy: " + cmbRodzaj.Text +
                        "\r\nLokalizacja: " + txtBazaLokalizacja.Text +
                        "\r\nNazwa bazy: " + txtBazaNazwa.Text +
                        "\r\nLogin:" + txtBazaLogin.Text +
                        "\r\nHaslo: " + new string('*', txtBazaHaslo.Text.Length);
                    butDalej.Text = "Utwórz";
                    }
                }
            else if (tblKreator.SelectedTab == tabGeneruj)
                {
                // On failure, a non-empty error replaces the summary; an empty error means
                // UtworzBaze already told the user or the user declined the default folder, so the
                // page stays unchanged.
                string blad;
                if (UtworzBaze(prgBar, out blad))
                    {
                    txtKoniec.Text = "Baza danych: " + txtBazaNazwa.Text + " została poprawnie utworzona.\r\nKliknij Zakończ, aby dodać łącze do bazy.";
                    butDalej.Text = "Zakończ";
                    butWstecz.Visible = false;
                    tblKreator.SelectTab(tabKoniec);
                    }
                else if (blad.Length > 0)
                    {
                    txtParam.Text = blad;
                    }
                    
                }
            else if (tblKreator.SelectedTab == tabKoniec)
                {
                // Saves the newly created database under its name with ".sdf" removed; UtworzBaze
                // has already appended the extension for the "sdf" kind, so "Firma" becomes
                // "Firma.sdf" and is saved as "Firma".
                CmbItmStr rodzaj = (CmbItmStr)cmbRodzaj.SelectedItem;
                string nazwa_polaczenia2 = txtBazaNazwa.Text.Replace(".sdf", "");
                if (FunReg.BaseKeySaveLogin(nazwa_polaczenia2, rodzaj.Value, 
                    txtBazaLokalizacja.Text, txtBazaNazwa.Text, txtBazaLogin.Text, txtBazaHaslo.Text))
                    {
                    ost_polaczenie = nazwa_polaczenia2;
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                    }                
                }
            else if (tblKreator.SelectedTab == tabKonserwacja)
                {
                // The maintenance page has nothing to save, so the forward button just closes with
                // Cancel.
                this.DialogResult = DialogResult.Cancel;  
                this.Close();              
                }
            }

        /// <summary>
        /// Moves one page back. The forward label is reset when leaving the parameters or data page
        /// because butDalej_Click changed it to "Utwórz" or "Dodaj".
        /// </summary>
        private void butWstecz_Click(object sender, EventArgs e)
            {
            if (tblKreator.SelectedTab == tabKoniec)
                tblKreator.SelectTab(tabGeneruj);
            else if (tblKreator.SelectedTab == tabGeneruj)
                {
                tblKreator.SelectTab(tabDane);
                butDalej.Text = "Dalej >";
                }
            else if (tblKreator.SelectedTab == tabDane)
                {
                tblKreator.SelectTab(tabStart);
                butDalej.Text = "Dalej >";
                }
            }

        /// <summary>
        /// The button also carries DialogResult.Cancel and is the form's CancelButton, so Escape
        /// closes the dialog the same way.
        /// </summary>
        private void butAnuluj_Click(object sender, EventArgs e)
            {
            this.Close();
            }
        #endregion

        #region Metody

        /// <summary>
        /// Metoda testuje poprawność połączenia
        /// </summary>
        private Boolean TestLacze()
            {
            // Passes the current field values and the selected kind code to
            // FunBaza.TestujPolaczenie and returns its result unchanged.
            CmbItmStr rodzaj = (CmbItmStr)cmbRodzaj.SelectedItem;
            if (!FunBaza.TestujPolaczenie(rodzaj.Value, txtBazaLokalizacja.Text, txtBazaNazwa.Text,
                txtBazaLogin.Text, txtBazaHaslo.Text))
                return false;
            return true;
            }

        /// <summary>
        /// Picks location and name by four cases: new or existing database combined with the "sdf"
        /// or server kind.
        /// </summary>
        private void butPrzegladaj_Click(object sender, EventArgs e)
            {
            CmbItmStr rodzaj = (CmbItmStr)cmbRodzaj.SelectedItem;
            if (rbNowa.Checked)
                {
                if (rodzaj.Value == "sdf")
                    {
                    FolderBrowserDialog folBaza = new FolderBrowserDialog();
                    // Default folder is the common application data folder plus the product name;
                    // it is created if missing, and if creation throws, the common application
                    // data folder itself is used. The location field is filled even when the
                    // folder dialog is then cancelled.
                    string folder_bazy = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) 
                        + "\\" + System.Windows.Forms.Application.ProductName;
                    folBaza.SelectedPath = folder_bazy;

                    if (!Directory.Exists(folder_bazy))
                        {
                        try
                            {
                            Directory.CreateDirectory(folder_bazy);
                            }
                        catch 
                            {
                            folder_bazy = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
                            }
                        }
                    txtBazaLokalizacja.Text = folder_bazy;
                    if (folBaza.ShowDialog() == DialogResult.OK)
                        {
                        txtBazaLokalizacja.Text = folBaza.SelectedPath;
                        txtBazaNazwa.Focus();
                        }
                    folBaza.Dispose();
                    }
                else
                    {
                    Cursor.Current = Cursors.WaitCursor;
                    // The server picker returns its choice in Tag. A comma after the first
                    // character means a port was included, e.g. "server1,49172", so focus moves to
                    // the name; for "server1" the caret is placed at the end of the location so
                    // ",port" can be appended.
                    dlgSerwery dialogSerwery = new dlgSerwery();
                    dialogSerwery.ShowDialog(this);
                    if (dialogSerwery.DialogResult == DialogResult.OK && dialogSerwery.Tag.ToString().Length > 0)
                        {
                        txtBazaLokalizacja.Text = dialogSerwery.Tag.ToString();
                        if (txtBazaLokalizacja.Text.IndexOf(",") > 0)
                            txtBazaNazwa.Focus();
                        else
                            {
                            txtBazaLokalizacja.SelectionStart = txtBazaLokalizacja.TextLength;
                            txtBazaLokalizacja.Focus();
                            }
                        }
                    dialogSerwery.Dispose();
                    }
                }
            else
                {
                if (rodzaj.Value == "sdf")
                    {
                    // The chosen file path is split into folder and file name, e.g.
                    // C:\Dane\Firma.sdf becomes "C:\Dane" and "Firma.sdf".
                    OpenFileDialog dlgbaza = new OpenFileDialog();
                    dlgbaza.Filter = "Bazy SQL Server CE (*.sdf)|*.sdf|Wszystkie pliki (*.*)|*.*";
                    dlgbaza.Title = "Wskaż bazę danych";
                    if (dlgbaza.ShowDialog() == DialogResult.OK)
                        {
                        Cursor.Current = Cursors.WaitCursor;
                        string folder = Path.GetDirectoryName(dlgbaza.FileName);
                        string nazwa = Path.GetFileName(dlgbaza.FileName);
                        txtBazaLokalizacja.Text = folder;
                        txtBazaNazwa.Text = nazwa;
                        Cursor.Current = Cursors.Default;
                        }
                    dlgbaza.Dispose();
                    }
                else
                    {
                    // Existing server database: unlike the new-database case, focus always moves
                    // to the name field.
                    Cursor.Current = Cursors.WaitCursor;
                    dlgSerwery dialogSerwery = new dlgSerwery();
                    dialogSerwery.ShowDialog(this);
                    if (dialogSerwery.DialogResult == DialogResult.OK && dialogSerwery.Tag.ToString().Length > 0)
                        {
                        txtBazaLokalizacja.Text = dialogSerwery.Tag.ToString();
                        txtBazaNazwa.Focus();
                        }
                    dialogSerwery.Dispose();
                    }
                }
            }

        /// <summary>
        /// For "sdf" the login is cleared and disabled; for an existing file in wizard mode the
        /// name box is also disabled because Browse fills it, and for a new file the location is
        /// prefilled with the default folder. For the server kind the login defaults to "sa" and
        /// the location is cleared.
        /// </summary>
        private void cmbRodzaj_SelectedIndexChanged(object sender, EventArgs e)
            {
            CmbItmStr rodzaj = (CmbItmStr)cmbRodzaj.SelectedItem;
            if (rodzaj.Value == "sdf") 
                {
                labBazaLokalizacja.Text = "Lokalizacja";
                txtBazaLogin.Text = "";
                txtBazaLokalizacja.Text = "";
                txtBazaLogin.Enabled = false;
                if (rbOtworz.Checked)
                    {
                    if (nazwa_polaczenia.Length == 0)
                        txtBazaNazwa.Enabled = false;
                    labBazaNazwa.Text = "Nazwa bazy";
                    txtBazaHaslo2.Visible = false;
                    }
                else
                    {
                    txtBazaNazwa.Enabled = true;
                    labBazaNazwa.Text = "Nazwa nowej bazy, np. Firma ABC";
                    txtBazaHaslo2.Visible = true;
                    string folder_bazy = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) 
                        + "\\" + System.Windows.Forms.Application.ProductName;
                    txtBazaLokalizacja.Text = folder_bazy;
                    }
                labBazaHaslo.Text = "Hasło bazy";
                }
            else
                {
                txtBazaLogin.Text = "sa";
                txtBazaLokalizacja.Text = "";
                txtBazaNazwa.Enabled = true;
                if (rbOtworz.Checked)
                    {
                    labBazaNazwa.Text = "Nazwa bazy";
                    }
                else
                    {
                    labBazaNazwa.Text = "Nazwa nowej bazy, np. Firma ABC";
                    }
                labBazaLokalizacja.Text = "Lokalizacja(nazwa_instancji,nr_portu), 1433 - standardowy port";
                txtBazaLogin.Enabled = true;
                txtBazaHaslo2.Visible = false;
                labBazaHaslo.Text = "Hasło użytkownika";
                }
            // Keeps the confirmation label's visibility matching its text box, whichever branch
            // ran.
            labBazaHaslo2.Visible = txtBazaHaslo2.Visible;
            }

        /// <summary>
        /// Sets the header title for each page; in edit mode it returns at once because Load hid
        /// the header and arranged the fields itself.
        /// </summary>
        private void tblKreator_SelectedIndexChanged(object sender, EventArgs e)
            {
            if (nazwa_polaczenia.Length > 0)
                {
                return;
                }
            if (tblKreator.SelectedTab == tabStart)
               {
               labTytul.Text = "Wybierz co chcesz zrobić";
               }
            else if (tblKreator.SelectedTab == tabDane)
                {
                labTytul.Text = "Parametry połączenia z bazą danych";
                // The test button is shown only for an existing database, and the password
                // confirmation only when creating an "sdf" database.
                if (rbNowa.Checked)
                    {
                    butTestuj.Visible = false;
                    CmbItmStr rodzaj = (CmbItmStr)cmbRodzaj.SelectedItem;
                    if (rodzaj.Value == "sdf")
                        {
                        labBazaHaslo2.Visible = true;
                        txtBazaHaslo2.Visible = true;
                        }
                    else
                        {
                        labBazaHaslo2.Visible = false;
                        txtBazaHaslo2.Visible = false;
                        }
                    }
                else
                    {
                    butTestuj.Visible = true;
                    labBazaHaslo2.Visible = false;
                    txtBazaHaslo2.Visible = false;
                    }
                }
            else if (tblKreator.SelectedTab == tabGeneruj)
                {
                    labTytul.Text = "Kreator jest gotowy do utworzenia nowej bazy";
                }
            else if (tblKreator.SelectedTab == tabKoniec)
                {
                labTytul.Text = "Generowanie nowej bazy...";
                }
            }

        /// <summary>
        /// Only success is reported here; when the test returns false this method shows nothing.
        /// </summary>
        private void butTestuj_Click(object sender, EventArgs e)
            {
            CmbItmStr rodzaj = (CmbItmStr)cmbRodzaj.SelectedItem;
            if (FunBaza.TestujPolaczenie(rodzaj.Value, txtBazaLokalizacja.Text, txtBazaNazwa.Text, txtBazaLogin.Text, txtBazaHaslo.Text))
                MessageBox.Show(this, "Połącznie z bazą danych: " + txtBazaNazwa.Text + " zostało poprawnie skonfigurowane.",
                    "Połącznie z bazą", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        /// <summary>
        /// Metoda tworzy nową bazę danych
        /// </summary>
        private Boolean UtworzBaze(ProgressBar pbar, out string opis_blad)
            {
            // The error text starts empty, so a false result with no text tells butDalej_Click to
            // leave the page unchanged.
            opis_blad = "";
            CmbItmStr rodzaj = (CmbItmStr)cmbRodzaj.SelectedItem;
            if (rodzaj.Value == "sdf") 
                {
                // The check is case-insensitive and matches ".SDF" anywhere in the name, e.g.
                // "Firma" becomes "Firma.sdf" while "Firma.SDF" is left as typed. The field itself
                // is updated, so later steps see the extended name.
                if (txtBazaNazwa.Text.ToUpper().IndexOf(".SDF") < 0)
                    txtBazaNazwa.Text = txtBazaNazwa.Text + ".sdf";
                // With no location, the user is offered the default folder; answering No returns
                // false with an empty error, while a failure to create the folder returns its
                // message.
                if (txtBazaLokalizacja.Text.Length == 0)
                    {
                    string folder_bazy = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\" + System.Windows.Forms.Application.ProductName;
                    DialogResult result = MessageBox.Show(this, "Nie podano folderu, w którym ma zostać utworzona baza danych. Zostanie zastosowany domyślny folder baz: " + folder_bazy + ". Zastosować domyślny folder baz?", "Nowa baza", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                        {
                        if (!Directory.Exists(folder_bazy))
                            {
                            try
                                {
                                Directory.CreateDirectory(folder_bazy);
                                }
                            catch (Exception err)
                                {
                                opis_blad = "Błąd tworzenia folderu: " + folder_bazy + ", " + err.Message;
                                return false;
                                }
                            }
                        txtBazaLokalizacja.Text = folder_bazy;
                        }
                    else
                        return false;
                    }
                }
            else
                {
                // The server kind needs a location; the message is shown here and the error text
                // stays empty.
                if (txtBazaLokalizacja.Text.Length == 0)
                    {
                    MessageBox.Show(this, "Nie podano nazwy serwera oraz portu przez który program będzie się łączył z bazą danych. Podaj nazwę serwera oraz port w postaci: nazwa_serwera, nr_portu, np.: server1,49172 lub 203.0.113.141,52800 i spróbuj ponownie?", "Nowa baza", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                    }
                }
            // Creation and progress reporting are handed to FunBaza.BazaUtworz, which also
            // supplies the error text.
            return FunBaza.BazaUtworz(rodzaj.Value, txtBazaLokalizacja.Text, txtBazaNazwa.Text, txtBazaLogin.Text, txtBazaHaslo.Text, pbar, out opis_blad);
            }

        #endregion

        /// <summary>
        /// Re-reads the stored settings for this connection, compacts the database and refreshes
        /// the size field; if the settings cannot be read, nothing happens.
        /// </summary>
        private void butKompaktuj_Click(object sender, EventArgs e)
            {
            string rodzaj = "";
            string serwer = "";
            string nazwa = "";
            string login = "";
            string haslo = "";
            if (FunReg.BaseKeyReadLogin(nazwa_polaczenia, ref rodzaj, ref serwer, ref nazwa, ref login, ref haslo))
                {
                FunBaza.BazaKompaktuj(rodzaj, serwer, nazwa, login, haslo);
                txtKonRozmiar.Text = FunBaza.BazaRozmiar(nazwa_polaczenia);
                }
            }

        private void tabDane_Click(object sender, EventArgs e)
            {

            }

        private void txtBazaLokalizacja_TextChanged(object sender, EventArgs e)
            {

            }

        private void labBazaNazwa_Click(object sender, EventArgs e)
            {

            }

        private void txtBazaNazwa_TextChanged(object sender, EventArgs e)
            {

            }

        private void labBazaLogin_Click(object sender, EventArgs e)
            {

            }

        private void labBazaLokalizacja_Click(object sender, EventArgs e)
            {

            }
        }
    }
