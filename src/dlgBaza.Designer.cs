namespace Norvedex
    {
    partial class dlgBaza
        {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
            {
            if (disposing && (components != null))
                {
                components.Dispose();
                }
            base.Dispose(disposing);
            }

        #region Windows Form Designer generated code

        private void InitializeComponent()
            {
            this.panDol = new System.Windows.Forms.Panel();
            this.butAnuluj = new System.Windows.Forms.Button();
            this.butWstecz = new System.Windows.Forms.Button();
            this.butDalej = new System.Windows.Forms.Button();
            this.panGora = new System.Windows.Forms.Panel();
            this.labTytul = new System.Windows.Forms.Label();
            this.tblKreator = new PanelTabControl();
            this.tabStart = new System.Windows.Forms.TabPage();
            this.rbOtworz = new System.Windows.Forms.RadioButton();
            this.rbNowa = new System.Windows.Forms.RadioButton();
            this.tabDane = new System.Windows.Forms.TabPage();
            this.labBazaHaslo2 = new System.Windows.Forms.Label();
            this.txtBazaHaslo2 = new System.Windows.Forms.TextBox();
            this.butTestuj = new System.Windows.Forms.Button();
            this.txtPolaczenie = new System.Windows.Forms.TextBox();
            this.labPolaczenie = new System.Windows.Forms.Label();
            this.labBazaHaslo = new System.Windows.Forms.Label();
            this.txtBazaLogin = new System.Windows.Forms.TextBox();
            this.txtBazaHaslo = new System.Windows.Forms.TextBox();
            this.txtBazaLokalizacja = new System.Windows.Forms.TextBox();
            this.txtBazaNazwa = new System.Windows.Forms.TextBox();
            this.labBazaLogin = new System.Windows.Forms.Label();
            this.cmbRodzaj = new System.Windows.Forms.ComboBox();
            this.labRodzaj = new System.Windows.Forms.Label();
            this.butPrzegladaj = new System.Windows.Forms.Button();
            this.labBazaNazwa = new System.Windows.Forms.Label();
            this.labBazaLokalizacja = new System.Windows.Forms.Label();
            this.tabGeneruj = new System.Windows.Forms.TabPage();
            this.prgBar = new System.Windows.Forms.ProgressBar();
            this.txtParam = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tabKoniec = new System.Windows.Forms.TabPage();
            this.txtKoniec = new System.Windows.Forms.TextBox();
            this.tabKonserwacja = new System.Windows.Forms.TabPage();
            this.txtKonRodzaj = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.butKompaktuj = new System.Windows.Forms.Button();
            this.txtKonRozmiar = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtKonWersja = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtKonNazwa = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtKonLokalizacja = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panDol.SuspendLayout();
            this.panGora.SuspendLayout();
            this.tblKreator.SuspendLayout();
            this.tabStart.SuspendLayout();
            this.tabDane.SuspendLayout();
            this.tabGeneruj.SuspendLayout();
            this.tabKoniec.SuspendLayout();
            this.tabKonserwacja.SuspendLayout();
            this.SuspendLayout();
            // 
            // panDol
            // 
            this.panDol.Controls.Add(this.butAnuluj);
            this.panDol.Controls.Add(this.butWstecz);
            this.panDol.Controls.Add(this.butDalej);
            this.panDol.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panDol.Location = new System.Drawing.Point(0, 286);
            this.panDol.Name = "panDol";
            this.panDol.Size = new System.Drawing.Size(466, 52);
            this.panDol.TabIndex = 8;
            // 
            // butAnuluj
            // 
            this.butAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butAnuluj.Location = new System.Drawing.Point(374, 17);
            this.butAnuluj.Name = "butAnuluj";
            this.butAnuluj.Size = new System.Drawing.Size(75, 23);
            this.butAnuluj.TabIndex = 3;
            this.butAnuluj.Text = "Anuluj";
            this.butAnuluj.UseVisualStyleBackColor = true;
            this.butAnuluj.Click += new System.EventHandler(this.butAnuluj_Click);
            // 
            // butWstecz
            // 
            this.butWstecz.Location = new System.Drawing.Point(196, 17);
            this.butWstecz.Name = "butWstecz";
            this.butWstecz.Size = new System.Drawing.Size(75, 23);
            this.butWstecz.TabIndex = 1;
            this.butWstecz.Text = "< Wstecz";
            this.butWstecz.UseVisualStyleBackColor = true;
            this.butWstecz.Click += new System.EventHandler(this.butWstecz_Click);
            // 
            // butDalej
            // 
            this.butDalej.Location = new System.Drawing.Point(277, 17);
            this.butDalej.Name = "butDalej";
            this.butDalej.Size = new System.Drawing.Size(75, 23);
            this.butDalej.TabIndex = 2;
            this.butDalej.Text = "Dalej >";
            this.butDalej.UseVisualStyleBackColor = true;
            this.butDalej.Click += new System.EventHandler(this.butDalej_Click);
            // 
            // panGora
            // 
            this.panGora.Controls.Add(this.labTytul);
            this.panGora.Dock = System.Windows.Forms.DockStyle.Top;
            this.panGora.Location = new System.Drawing.Point(0, 0);
            this.panGora.Name = "panGora";
            this.panGora.Size = new System.Drawing.Size(466, 52);
            this.panGora.TabIndex = 9;
            // 
            // labTytul
            // 
            this.labTytul.AutoSize = true;
            this.labTytul.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labTytul.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labTytul.Location = new System.Drawing.Point(35, 18);
            this.labTytul.Name = "labTytul";
            this.labTytul.Size = new System.Drawing.Size(210, 20);
            this.labTytul.TabIndex = 1;
            this.labTytul.Text = "Wybierz co chcesz zrobić";
            // 
            // tblKreator
            // 
            this.tblKreator.Controls.Add(this.tabStart);
            this.tblKreator.Controls.Add(this.tabDane);
            this.tblKreator.Controls.Add(this.tabGeneruj);
            this.tblKreator.Controls.Add(this.tabKoniec);
            this.tblKreator.Controls.Add(this.tabKonserwacja);
            this.tblKreator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblKreator.Location = new System.Drawing.Point(0, 52);
            this.tblKreator.Name = "tblKreator";
            this.tblKreator.SelectedIndex = 0;
            this.tblKreator.Size = new System.Drawing.Size(466, 286);
            this.tblKreator.TabIndex = 7;
            this.tblKreator.SelectedIndexChanged += new System.EventHandler(this.tblKreator_SelectedIndexChanged);
            // 
            // tabStart
            // 
            this.tabStart.Controls.Add(this.rbOtworz);
            this.tabStart.Controls.Add(this.rbNowa);
            this.tabStart.Location = new System.Drawing.Point(4, 22);
            this.tabStart.Name = "tabStart";
            this.tabStart.Padding = new System.Windows.Forms.Padding(3);
            this.tabStart.Size = new System.Drawing.Size(458, 260);
            this.tabStart.TabIndex = 0;
            this.tabStart.Text = "Start";
            this.tabStart.UseVisualStyleBackColor = true;
            // 
            // rbOtworz
            // 
            this.rbOtworz.AutoSize = true;
            this.rbOtworz.Location = new System.Drawing.Point(54, 62);
            this.rbOtworz.Name = "rbOtworz";
            this.rbOtworz.Size = new System.Drawing.Size(176, 17);
            this.rbOtworz.TabIndex = 2;
            this.rbOtworz.Text = "Dodać łącze do istniejącej bazy";
            this.rbOtworz.UseVisualStyleBackColor = true;
            // 
            // rbNowa
            // 
            this.rbNowa.AutoSize = true;
            this.rbNowa.Checked = true;
            this.rbNowa.Location = new System.Drawing.Point(54, 27);
            this.rbNowa.Name = "rbNowa";
            this.rbNowa.Size = new System.Drawing.Size(162, 17);
            this.rbNowa.TabIndex = 1;
            this.rbNowa.TabStop = true;
            this.rbNowa.Text = "Utworzyć nową bazę danych";
            this.rbNowa.UseVisualStyleBackColor = true;
            // 
            // tabDane
            // 
            this.tabDane.Controls.Add(this.labBazaHaslo2);
            this.tabDane.Controls.Add(this.txtBazaHaslo2);
            this.tabDane.Controls.Add(this.butTestuj);
            this.tabDane.Controls.Add(this.txtPolaczenie);
            this.tabDane.Controls.Add(this.labPolaczenie);
            this.tabDane.Controls.Add(this.labBazaHaslo);
            this.tabDane.Controls.Add(this.txtBazaLogin);
            this.tabDane.Controls.Add(this.txtBazaHaslo);
            this.tabDane.Controls.Add(this.txtBazaLokalizacja);
            this.tabDane.Controls.Add(this.txtBazaNazwa);
            this.tabDane.Controls.Add(this.labBazaLogin);
            this.tabDane.Controls.Add(this.cmbRodzaj);
            this.tabDane.Controls.Add(this.labRodzaj);
            this.tabDane.Controls.Add(this.butPrzegladaj);
            this.tabDane.Controls.Add(this.labBazaNazwa);
            this.tabDane.Controls.Add(this.labBazaLokalizacja);
            this.tabDane.Location = new System.Drawing.Point(4, 22);
            this.tabDane.Name = "tabDane";
            this.tabDane.Padding = new System.Windows.Forms.Padding(3);
            this.tabDane.Size = new System.Drawing.Size(458, 260);
            this.tabDane.TabIndex = 1;
            this.tabDane.Text = "Dane bazy";
            this.tabDane.UseVisualStyleBackColor = true;
            this.tabDane.Click += new System.EventHandler(this.tabDane_Click);
            // 
            // labBazaHaslo2
            // 
            this.labBazaHaslo2.AutoSize = true;
            this.labBazaHaslo2.Location = new System.Drawing.Point(189, 178);
            this.labBazaHaslo2.Name = "labBazaHaslo2";
            this.labBazaHaslo2.Size = new System.Drawing.Size(75, 13);
            this.labBazaHaslo2.TabIndex = 24;
            this.labBazaHaslo2.Text = "Powtórz hasło";
            // 
            // txtBazaHaslo2
            // 
            this.txtBazaHaslo2.Location = new System.Drawing.Point(192, 192);
            this.txtBazaHaslo2.Name = "txtBazaHaslo2";
            this.txtBazaHaslo2.PasswordChar = '*';
            this.txtBazaHaslo2.Size = new System.Drawing.Size(127, 20);
            this.txtBazaHaslo2.TabIndex = 25;
            // 
            // butTestuj
            // 
            this.butTestuj.Location = new System.Drawing.Point(253, 109);
            this.butTestuj.Name = "butTestuj";
            this.butTestuj.Size = new System.Drawing.Size(110, 23);
            this.butTestuj.TabIndex = 23;
            this.butTestuj.Text = "Testuj połączenie";
            this.butTestuj.UseVisualStyleBackColor = true;
            this.butTestuj.Click += new System.EventHandler(this.butTestuj_Click);
            // 
            // txtPolaczenie
            // 
            this.txtPolaczenie.Location = new System.Drawing.Point(270, 25);
            this.txtPolaczenie.Name = "txtPolaczenie";
            this.txtPolaczenie.Size = new System.Drawing.Size(182, 20);
            this.txtPolaczenie.TabIndex = 6;
            this.txtPolaczenie.Visible = false;
            // 
            // labPolaczenie
            // 
            this.labPolaczenie.AutoSize = true;
            this.labPolaczenie.Location = new System.Drawing.Point(267, 9);
            this.labPolaczenie.Name = "labPolaczenie";
            this.labPolaczenie.Size = new System.Drawing.Size(96, 13);
            this.labPolaczenie.TabIndex = 5;
            this.labPolaczenie.Text = "Nazwa połączenia";
            this.labPolaczenie.Visible = false;
            // 
            // labBazaHaslo
            // 
            this.labBazaHaslo.AutoSize = true;
            this.labBazaHaslo.Location = new System.Drawing.Point(56, 178);
            this.labBazaHaslo.Name = "labBazaHaslo";
            this.labBazaHaslo.Size = new System.Drawing.Size(36, 13);
            this.labBazaHaslo.TabIndex = 21;
            this.labBazaHaslo.Text = "Hasło";
            // 
            // txtBazaLogin
            // 
            this.txtBazaLogin.Location = new System.Drawing.Point(59, 152);
            this.txtBazaLogin.Name = "txtBazaLogin";
            this.txtBazaLogin.Size = new System.Drawing.Size(127, 20);
            this.txtBazaLogin.TabIndex = 20;
            // 
            // txtBazaHaslo
            // 
            this.txtBazaHaslo.Location = new System.Drawing.Point(59, 192);
            this.txtBazaHaslo.Name = "txtBazaHaslo";
            this.txtBazaHaslo.PasswordChar = '*';
            this.txtBazaHaslo.Size = new System.Drawing.Size(127, 20);
            this.txtBazaHaslo.TabIndex = 22;
            // 
            // txtBazaLokalizacja
            // 
            this.txtBazaLokalizacja.Location = new System.Drawing.Point(59, 69);
            this.txtBazaLokalizacja.Name = "txtBazaLokalizacja";
            this.txtBazaLokalizacja.Size = new System.Drawing.Size(305, 20);
            this.txtBazaLokalizacja.TabIndex = 10;
            this.txtBazaLokalizacja.TextChanged += new System.EventHandler(this.txtBazaLokalizacja_TextChanged);
            // 
            // txtBazaNazwa
            // 
            this.txtBazaNazwa.Location = new System.Drawing.Point(59, 111);
            this.txtBazaNazwa.Name = "txtBazaNazwa";
            this.txtBazaNazwa.Size = new System.Drawing.Size(188, 20);
            this.txtBazaNazwa.TabIndex = 13;
            this.txtBazaNazwa.TextChanged += new System.EventHandler(this.txtBazaNazwa_TextChanged);
            // 
            // labBazaLogin
            // 
            this.labBazaLogin.AutoSize = true;
            this.labBazaLogin.Location = new System.Drawing.Point(56, 137);
            this.labBazaLogin.Name = "labBazaLogin";
            this.labBazaLogin.Size = new System.Drawing.Size(33, 13);
            this.labBazaLogin.TabIndex = 19;
            this.labBazaLogin.Text = "Login";
            this.labBazaLogin.Click += new System.EventHandler(this.labBazaLogin_Click);
            // 
            // cmbRodzaj
            // 
            this.cmbRodzaj.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRodzaj.FormattingEnabled = true;
            this.cmbRodzaj.Location = new System.Drawing.Point(59, 25);
            this.cmbRodzaj.Name = "cmbRodzaj";
            this.cmbRodzaj.Size = new System.Drawing.Size(202, 21);
            this.cmbRodzaj.TabIndex = 8;
            this.cmbRodzaj.SelectedIndexChanged += new System.EventHandler(this.cmbRodzaj_SelectedIndexChanged);
            // 
            // labRodzaj
            // 
            this.labRodzaj.AutoSize = true;
            this.labRodzaj.Location = new System.Drawing.Point(56, 9);
            this.labRodzaj.Name = "labRodzaj";
            this.labRodzaj.Size = new System.Drawing.Size(65, 13);
            this.labRodzaj.TabIndex = 7;
            this.labRodzaj.Text = "Rodzaj bazy";
            // 
            // butPrzegladaj
            // 
            this.butPrzegladaj.Location = new System.Drawing.Point(370, 67);
            this.butPrzegladaj.Name = "butPrzegladaj";
            this.butPrzegladaj.Size = new System.Drawing.Size(74, 23);
            this.butPrzegladaj.TabIndex = 11;
            this.butPrzegladaj.Text = "Przeglądaj...";
            this.butPrzegladaj.UseVisualStyleBackColor = true;
            this.butPrzegladaj.Click += new System.EventHandler(this.butPrzegladaj_Click);
            // 
            // labBazaNazwa
            // 
            this.labBazaNazwa.AutoSize = true;
            this.labBazaNazwa.Location = new System.Drawing.Point(56, 95);
            this.labBazaNazwa.Name = "labBazaNazwa";
            this.labBazaNazwa.Size = new System.Drawing.Size(65, 13);
            this.labBazaNazwa.TabIndex = 12;
            this.labBazaNazwa.Text = "Nazwa bazy";
            this.labBazaNazwa.Click += new System.EventHandler(this.labBazaNazwa_Click);
            // 
            // labBazaLokalizacja
            // 
            this.labBazaLokalizacja.AutoSize = true;
            this.labBazaLokalizacja.Location = new System.Drawing.Point(56, 53);
            this.labBazaLokalizacja.Name = "labBazaLokalizacja";
            this.labBazaLokalizacja.Size = new System.Drawing.Size(60, 13);
            this.labBazaLokalizacja.TabIndex = 9;
            this.labBazaLokalizacja.Text = "Lokalizacja";
            this.labBazaLokalizacja.Click += new System.EventHandler(this.labBazaLokalizacja_Click);
            // 
            // tabGeneruj
            // 
            this.tabGeneruj.Controls.Add(this.prgBar);
            this.tabGeneruj.Controls.Add(this.txtParam);
            this.tabGeneruj.Controls.Add(this.label7);
            this.tabGeneruj.Location = new System.Drawing.Point(4, 22);
            this.tabGeneruj.Name = "tabGeneruj";
            this.tabGeneruj.Padding = new System.Windows.Forms.Padding(3);
            this.tabGeneruj.Size = new System.Drawing.Size(458, 260);
            this.tabGeneruj.TabIndex = 3;
            this.tabGeneruj.Text = "Parametry";
            this.tabGeneruj.UseVisualStyleBackColor = true;
            // 
            // prgBar
            // 
            this.prgBar.Location = new System.Drawing.Point(59, 210);
            this.prgBar.Name = "prgBar";
            this.prgBar.Size = new System.Drawing.Size(333, 10);
            this.prgBar.TabIndex = 25;
            // 
            // txtParam
            // 
            this.txtParam.Location = new System.Drawing.Point(59, 33);
            this.txtParam.Multiline = true;
            this.txtParam.Name = "txtParam";
            this.txtParam.ReadOnly = true;
            this.txtParam.Size = new System.Drawing.Size(333, 162);
            this.txtParam.TabIndex = 21;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(56, 17);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(97, 13);
            this.label7.TabIndex = 20;
            this.label7.Text = "Sprawdź parametry";
            // 
            // tabKoniec
            // 
            this.tabKoniec.Controls.Add(this.txtKoniec);
            this.tabKoniec.Location = new System.Drawing.Point(4, 22);
            this.tabKoniec.Name = "tabKoniec";
            this.tabKoniec.Padding = new System.Windows.Forms.Padding(3);
            this.tabKoniec.Size = new System.Drawing.Size(458, 260);
            this.tabKoniec.TabIndex = 4;
            this.tabKoniec.Text = "Koniec";
            this.tabKoniec.UseVisualStyleBackColor = true;
            // 
            // txtKoniec
            // 
            this.txtKoniec.Location = new System.Drawing.Point(59, 22);
            this.txtKoniec.Multiline = true;
            this.txtKoniec.Name = "txtKoniec";
            this.txtKoniec.ReadOnly = true;
            this.txtKoniec.Size = new System.Drawing.Size(333, 175);
            this.txtKoniec.TabIndex = 23;
            // 
            // tabKonserwacja
            // 
            this.tabKonserwacja.Controls.Add(this.txtKonRodzaj);
            this.tabKonserwacja.Controls.Add(this.label5);
            this.tabKonserwacja.Controls.Add(this.butKompaktuj);
            this.tabKonserwacja.Controls.Add(this.txtKonRozmiar);
            this.tabKonserwacja.Controls.Add(this.label4);
            this.tabKonserwacja.Controls.Add(this.txtKonWersja);
            this.tabKonserwacja.Controls.Add(this.label3);
            this.tabKonserwacja.Controls.Add(this.txtKonNazwa);
            this.tabKonserwacja.Controls.Add(this.label2);
            this.tabKonserwacja.Controls.Add(this.txtKonLokalizacja);
            this.tabKonserwacja.Controls.Add(this.label1);
            this.tabKonserwacja.Location = new System.Drawing.Point(4, 22);
            this.tabKonserwacja.Name = "tabKonserwacja";
            this.tabKonserwacja.Padding = new System.Windows.Forms.Padding(3);
            this.tabKonserwacja.Size = new System.Drawing.Size(458, 260);
            this.tabKonserwacja.TabIndex = 5;
            this.tabKonserwacja.Text = "Konserwacja";
            this.tabKonserwacja.UseVisualStyleBackColor = true;
            // 
            // txtKonRodzaj
            // 
            this.txtKonRodzaj.Location = new System.Drawing.Point(59, 95);
            this.txtKonRodzaj.Name = "txtKonRodzaj";
            this.txtKonRodzaj.ReadOnly = true;
            this.txtKonRodzaj.Size = new System.Drawing.Size(208, 20);
            this.txtKonRodzaj.TabIndex = 16;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(56, 78);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 13);
            this.label5.TabIndex = 21;
            this.label5.Text = "Rodzaj bazy";
            // 
            // butKompaktuj
            // 
            this.butKompaktuj.Location = new System.Drawing.Point(192, 220);
            this.butKompaktuj.Name = "butKompaktuj";
            this.butKompaktuj.Size = new System.Drawing.Size(75, 23);
            this.butKompaktuj.TabIndex = 20;
            this.butKompaktuj.Text = "Kompaktuj";
            this.butKompaktuj.UseVisualStyleBackColor = true;
            this.butKompaktuj.Click += new System.EventHandler(this.butKompaktuj_Click);
            // 
            // txtKonRozmiar
            // 
            this.txtKonRozmiar.Location = new System.Drawing.Point(59, 222);
            this.txtKonRozmiar.Name = "txtKonRozmiar";
            this.txtKonRozmiar.ReadOnly = true;
            this.txtKonRozmiar.Size = new System.Drawing.Size(127, 20);
            this.txtKonRozmiar.TabIndex = 19;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(56, 206);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(70, 13);
            this.label4.TabIndex = 18;
            this.label4.Text = "Rozmiar bazy";
            // 
            // txtKonWersja
            // 
            this.txtKonWersja.Location = new System.Drawing.Point(59, 177);
            this.txtKonWersja.Name = "txtKonWersja";
            this.txtKonWersja.ReadOnly = true;
            this.txtKonWersja.Size = new System.Drawing.Size(208, 20);
            this.txtKonWersja.TabIndex = 18;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(56, 161);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 13);
            this.label3.TabIndex = 16;
            this.label3.Text = "Wersja bazy";
            // 
            // txtKonNazwa
            // 
            this.txtKonNazwa.Location = new System.Drawing.Point(59, 51);
            this.txtKonNazwa.Name = "txtKonNazwa";
            this.txtKonNazwa.ReadOnly = true;
            this.txtKonNazwa.Size = new System.Drawing.Size(208, 20);
            this.txtKonNazwa.TabIndex = 15;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(56, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 13);
            this.label2.TabIndex = 14;
            this.label2.Text = "Nazwa bazy";
            // 
            // txtKonLokalizacja
            // 
            this.txtKonLokalizacja.Location = new System.Drawing.Point(59, 138);
            this.txtKonLokalizacja.Name = "txtKonLokalizacja";
            this.txtKonLokalizacja.ReadOnly = true;
            this.txtKonLokalizacja.Size = new System.Drawing.Size(386, 20);
            this.txtKonLokalizacja.TabIndex = 17;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(56, 122);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Lokalizacja";
            // 
            // dlgBaza
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.butAnuluj;
            this.ClientSize = new System.Drawing.Size(466, 338);
            this.Controls.Add(this.panDol);
            this.Controls.Add(this.tblKreator);
            this.Controls.Add(this.panGora);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgBaza";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Kreator połączeń z bazami danych";
            this.Load += new System.EventHandler(this.dlgBaza_Load);
            this.panDol.ResumeLayout(false);
            this.panGora.ResumeLayout(false);
            this.panGora.PerformLayout();
            this.tblKreator.ResumeLayout(false);
            this.tabStart.ResumeLayout(false);
            this.tabStart.PerformLayout();
            this.tabDane.ResumeLayout(false);
            this.tabDane.PerformLayout();
            this.tabGeneruj.ResumeLayout(false);
            this.tabGeneruj.PerformLayout();
            this.tabKoniec.ResumeLayout(false);
            this.tabKoniec.PerformLayout();
            this.tabKonserwacja.ResumeLayout(false);
            this.tabKonserwacja.PerformLayout();
            this.ResumeLayout(false);

            }

        #endregion

        private System.Windows.Forms.Panel panDol;
        private System.Windows.Forms.Button butAnuluj;
        private System.Windows.Forms.Button butWstecz;
        private System.Windows.Forms.Button butDalej;
        private System.Windows.Forms.TabPage tabKoniec;
        private System.Windows.Forms.TextBox txtKoniec;
        private System.Windows.Forms.TabPage tabGeneruj;
        private System.Windows.Forms.TextBox txtParam;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TabPage tabDane;
        private System.Windows.Forms.Label labBazaHaslo;
        private System.Windows.Forms.TextBox txtBazaLogin;
        private System.Windows.Forms.TextBox txtBazaHaslo;
        private System.Windows.Forms.TextBox txtBazaLokalizacja;
        private System.Windows.Forms.TextBox txtBazaNazwa;
        private System.Windows.Forms.Label labBazaLogin;
        private System.Windows.Forms.ComboBox cmbRodzaj;
        private System.Windows.Forms.Label labRodzaj;
        private System.Windows.Forms.Button butPrzegladaj;
        private System.Windows.Forms.Label labBazaNazwa;
        private System.Windows.Forms.Label labBazaLokalizacja;
        private System.Windows.Forms.TabPage tabStart;
        private System.Windows.Forms.RadioButton rbOtworz;
        private System.Windows.Forms.RadioButton rbNowa;
        private PanelTabControl tblKreator;
        private System.Windows.Forms.Panel panGora;
        private System.Windows.Forms.Label labTytul;
        private System.Windows.Forms.TextBox txtPolaczenie;
        private System.Windows.Forms.Label labPolaczenie;
        private System.Windows.Forms.Button butTestuj;
        private System.Windows.Forms.ProgressBar prgBar;
        private System.Windows.Forms.Label labBazaHaslo2;
        private System.Windows.Forms.TextBox txtBazaHaslo2;
        private System.Windows.Forms.TabPage tabKonserwacja;
        private System.Windows.Forms.TextBox txtKonLokalizacja;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button butKompaktuj;
        private System.Windows.Forms.TextBox txtKonRozmiar;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtKonWersja;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtKonNazwa;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtKonRodzaj;
        }
    }
