namespace Norvedex
{
    partial class karZADOK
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle stylKwota = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle stylKwota2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle stylKwota3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle stylKwota4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle stylData = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle stylData2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolFiltr = new System.Windows.Forms.ToolStrip();
            this.butLeft = new System.Windows.Forms.ToolStripButton();
            this.toolSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.butKarNowy = new System.Windows.Forms.ToolStripButton();
            this.butKarEdycja = new System.Windows.Forms.ToolStripButton();
            this.butKarPodglad = new System.Windows.Forms.ToolStripButton();
            this.butKarUsun = new System.Windows.Forms.ToolStripButton();
            this.butKarWydruk = new System.Windows.Forms.ToolStripButton();
            this.toolSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolrejestr = new System.Windows.Forms.ToolStripComboBox();
            this.cmbfiltr = new System.Windows.Forms.ToolStripComboBox();
            this.cmbznak = new System.Windows.Forms.ToolStripDropDownButton();
            this.cmbznakRowna = new System.Windows.Forms.ToolStripMenuItem();
            this.cmbznakPodobna = new System.Windows.Forms.ToolStripMenuItem();
            this.txtfiltr = new System.Windows.Forms.ToolStripTextBox();
            this.cmbplatnosc = new System.Windows.Forms.ToolStripComboBox();
            this.butFiltr = new System.Windows.Forms.ToolStripButton();
            this.butKarZamknij = new System.Windows.Forms.ToolStripButton();
            this.splitKar = new System.Windows.Forms.SplitContainer();
            this.gridKar = new System.Windows.Forms.DataGridView();
            this.mnuKar = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuKarNowy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuKarSuma = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuKarDrukuj = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuKarSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuKarKopiujDok = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuKarWklej = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuKarSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuKarAktualizuj = new System.Windows.Forms.ToolStripMenuItem();
            this.tblDokument = new System.Windows.Forms.TabControl();
            this.tabDokument = new System.Windows.Forms.TabPage();
            this.tblSekcje = new System.Windows.Forms.TabControl();
            this.tabPozycje = new System.Windows.Forms.TabPage();
            this.gridPozycje = new System.Windows.Forms.DataGridView();
            this.colPozLp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPozKonto = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colPozWartosc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPozIlosc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPozCena = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPozUwagi = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPola = new System.Windows.Forms.TabPage();
            this.gridPola = new System.Windows.Forms.DataGridView();
            this.colParLp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colParNazwa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colParWartosc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colParLista = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colParWymagane = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colParTyp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPlatnosci = new System.Windows.Forms.TabPage();
            this.gridPlat = new System.Windows.Forms.DataGridView();
            this.colPlatID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPlatTermin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPlatBrutto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPlatVAT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPlatRachunek = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPlatData = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPlatPbnID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPlatMPP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panPlatPrzyciski = new System.Windows.Forms.Panel();
            this.butZlecenieDodaj = new System.Windows.Forms.Button();
            this.butWplateDodaj = new System.Windows.Forms.Button();
            this.butPrzelewDodaj = new System.Windows.Forms.Button();
            this.butZlecenieUsun = new System.Windows.Forms.Button();
            this.tabObieg = new System.Windows.Forms.TabPage();
            this.panUwagi = new System.Windows.Forms.Panel();
            this.lbldok_uwagi = new System.Windows.Forms.Label();
            this.txtdok_uwagi = new System.Windows.Forms.TextBox();
            this.panDostawca = new System.Windows.Forms.Panel();
            this.lbldostawca = new System.Windows.Forms.Label();
            this.cmbdostawca = new System.Windows.Forms.ComboBox();
            this.lblpracownik = new System.Windows.Forms.Label();
            this.cmbpracownik = new System.Windows.Forms.ComboBox();
            this.panPlatnosc = new System.Windows.Forms.Panel();
            this.lblforma = new System.Windows.Forms.Label();
            this.cmbforma = new System.Windows.Forms.ComboBox();
            this.lblplat_termin = new System.Windows.Forms.Label();
            this.txtplat_termin = new Norvedex.DataPustaPicker();
            this.panKwoty = new System.Windows.Forms.Panel();
            this.lbldok_netto = new System.Windows.Forms.Label();
            this.txtdok_netto = new Norvedex.DecimalTextBox();
            this.lbldok_vat = new System.Windows.Forms.Label();
            this.txtdok_vat = new Norvedex.DecimalTextBox();
            this.lbldok_brutto = new System.Windows.Forms.Label();
            this.txtdok_brutto = new Norvedex.DecimalTextBox();
            this.txtwal_id = new System.Windows.Forms.TextBox();
            this.lbldok_koszty = new System.Windows.Forms.Label();
            this.txtdok_koszty = new Norvedex.DecimalTextBox();
            this.lbldok_nieujete = new System.Windows.Forms.Label();
            this.txtdok_nieujete = new Norvedex.DecimalTextBox();
            this.panNazwa = new System.Windows.Forms.Panel();
            this.lblkon_nip = new System.Windows.Forms.Label();
            this.txtkon_nip = new System.Windows.Forms.TextBox();
            this.butkon_wpisz = new System.Windows.Forms.Button();
            this.butDokKontrahent = new System.Windows.Forms.Button();
            this.lblkon_id = new System.Windows.Forms.Label();
            this.txtkon_id = new System.Windows.Forms.TextBox();
            this.lblkon_nazwa = new System.Windows.Forms.Label();
            this.txtkon_nazwa = new System.Windows.Forms.TextBox();
            this.lblkon_adres = new System.Windows.Forms.Label();
            this.txtkon_kodpocz = new System.Windows.Forms.TextBox();
            this.txtkon_miejscowosc = new System.Windows.Forms.TextBox();
            this.lblkon_ulica = new System.Windows.Forms.Label();
            this.txtkon_ulica = new System.Windows.Forms.TextBox();
            this.lblkon_rachunek = new System.Windows.Forms.Label();
            this.txtkon_rachunek = new System.Windows.Forms.TextBox();
            this.cbsplit_payment = new System.Windows.Forms.CheckBox();
            this.panRejestr = new System.Windows.Forms.Panel();
            this.lblrejestr = new System.Windows.Forms.Label();
            this.cmbrejestr = new System.Windows.Forms.ComboBox();
            this.lblrej_numer = new System.Windows.Forms.Label();
            this.txtrej_numer = new System.Windows.Forms.TextBox();
            this.lbldokument = new System.Windows.Forms.Label();
            this.cmbdokument = new System.Windows.Forms.ComboBox();
            this.lblrej_data = new System.Windows.Forms.Label();
            this.txtrej_data = new System.Windows.Forms.DateTimePicker();
            this.lbldok_numer = new System.Windows.Forms.Label();
            this.txtdok_numer = new System.Windows.Forms.TextBox();
            this.lbldok_data = new System.Windows.Forms.Label();
            this.txtdok_data = new System.Windows.Forms.DateTimePicker();
            this.lbldok_dotyczy = new System.Windows.Forms.Label();
            this.cmbdok_dotyczy = new System.Windows.Forms.ComboBox();
            this.tabPliki = new System.Windows.Forms.TabPage();
            this.splitZalaczniki = new System.Windows.Forms.SplitContainer();
            this.lstPliki = new System.Windows.Forms.ListView();
            this.menuPliki = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuPlikiUsun = new System.Windows.Forms.ToolStripMenuItem();
            this.panZalPrzyciski = new System.Windows.Forms.Panel();
            this.butzaldodaj = new System.Windows.Forms.Button();
            this.butzalusun = new System.Windows.Forms.Button();
            this.butzalzapisz = new System.Windows.Forms.Button();
            this.butzalwyslij = new System.Windows.Forms.Button();
            this.pboxPodglad = new System.Windows.Forms.PictureBox();
            this.menuObraz = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuObrazOtworz = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObrazZapisz = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObrazWyslij = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObrazWyslijPdf = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObrazSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuObrazDrukuj = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObrazSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuObrazPowCenter = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObrazPowNormal = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObrazPowZoom = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObrazPowStrech = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObrazSep3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuObrazWlasciwosci = new System.Windows.Forms.ToolStripMenuItem();
            this.panSkan = new System.Windows.Forms.Panel();
            this.lblSkanNazwa = new System.Windows.Forms.Label();
            this.txtSkanNazwa = new System.Windows.Forms.TextBox();
            this.butSkanuj = new System.Windows.Forms.Button();
            this.panDokPrzyciski = new System.Windows.Forms.Panel();
            this.butZapisz = new System.Windows.Forms.Button();
            this.butDokZastosuj = new System.Windows.Forms.Button();
            this.butDokAnuluj = new System.Windows.Forms.Button();
            this.butDokZamknij = new System.Windows.Forms.Button();
            this.cbNieZamykaj = new System.Windows.Forms.CheckBox();
            this.toolFiltr.SuspendLayout();
            this.splitKar.Panel1.SuspendLayout();
            this.splitKar.Panel2.SuspendLayout();
            this.splitKar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridKar)).BeginInit();
            this.mnuKar.SuspendLayout();
            this.tblDokument.SuspendLayout();
            this.tabDokument.SuspendLayout();
            this.tblSekcje.SuspendLayout();
            this.tabPozycje.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPozycje)).BeginInit();
            this.tabPola.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPola)).BeginInit();
            this.tabPlatnosci.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPlat)).BeginInit();
            this.panPlatPrzyciski.SuspendLayout();
            this.panUwagi.SuspendLayout();
            this.panDostawca.SuspendLayout();
            this.panPlatnosc.SuspendLayout();
            this.panKwoty.SuspendLayout();
            this.panNazwa.SuspendLayout();
            this.panRejestr.SuspendLayout();
            this.tabPliki.SuspendLayout();
            this.splitZalaczniki.Panel1.SuspendLayout();
            this.splitZalaczniki.Panel2.SuspendLayout();
            this.splitZalaczniki.SuspendLayout();
            this.menuPliki.SuspendLayout();
            this.panZalPrzyciski.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pboxPodglad)).BeginInit();
            this.menuObraz.SuspendLayout();
            this.panSkan.SuspendLayout();
            this.panDokPrzyciski.SuspendLayout();
            this.SuspendLayout();
            //
            // toolFiltr
            //
            this.toolFiltr.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolFiltr.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.butLeft,
            this.toolSep1,
            this.butKarNowy,
            this.butKarEdycja,
            this.butKarPodglad,
            this.butKarUsun,
            this.butKarWydruk,
            this.toolSep2,
            this.toolrejestr,
            this.cmbfiltr,
            this.cmbznak,
            this.txtfiltr,
            this.butFiltr,
            this.cmbplatnosc,
            this.butKarZamknij});
            this.toolFiltr.Location = new System.Drawing.Point(0, 0);
            this.toolFiltr.Name = "toolFiltr";
            this.toolFiltr.Size = new System.Drawing.Size(1000, 25);
            this.toolFiltr.TabIndex = 0;
            //
            // butLeft
            //
            this.butLeft.Image = global::Norvedex.Properties.Resources.zwin;
            this.butLeft.Name = "butLeft";
            this.butLeft.Size = new System.Drawing.Size(23, 22);
            this.butLeft.Text = "«";
            this.butLeft.ToolTipText = "Zwiń / rozwiń menu";
            this.butLeft.Click += new System.EventHandler(this.butLeft_Click);
            //
            // toolSep1
            //
            this.toolSep1.Name = "toolSep1";
            //
            // butKarNowy
            //
            this.butKarNowy.Image = global::Norvedex.Properties.Resources.dodaj;
            this.butKarNowy.Name = "butKarNowy";
            this.butKarNowy.Text = "Nowy";
            this.butKarNowy.ToolTipText = "Nowy dokument";
            this.butKarNowy.Click += new System.EventHandler(this.butKarNowy_Click);
            //
            // butKarEdycja
            //
            this.butKarEdycja.Enabled = false;
            this.butKarEdycja.Image = global::Norvedex.Properties.Resources.edycja;
            this.butKarEdycja.Name = "butKarEdycja";
            this.butKarEdycja.Text = "Edycja";
            this.butKarEdycja.ToolTipText = "Edycja lub podgląd wskazanego dokumentu";
            this.butKarEdycja.Click += new System.EventHandler(this.butKarEdycja_Click);
            //
            // butKarPodglad
            //
            this.butKarPodglad.Image = global::Norvedex.Properties.Resources.podglad;
            this.butKarPodglad.Name = "butKarPodglad";
            this.butKarPodglad.Text = "Podgląd";
            this.butKarPodglad.Visible = false;
            this.butKarPodglad.Click += new System.EventHandler(this.butKarPodglad_Click);
            //
            // butKarUsun
            //
            this.butKarUsun.Enabled = false;
            this.butKarUsun.Image = global::Norvedex.Properties.Resources.usun;
            this.butKarUsun.Name = "butKarUsun";
            this.butKarUsun.Text = "Usuń";
            this.butKarUsun.ToolTipText = "Usuń wskazany dokument (tylko ostatni w rejestrze)";
            this.butKarUsun.Click += new System.EventHandler(this.butKarUsun_Click);
            //
            // butKarWydruk
            //
            this.butKarWydruk.Image = global::Norvedex.Properties.Resources.drukuj;
            this.butKarWydruk.Name = "butKarWydruk";
            this.butKarWydruk.Text = "Drukuj";
            this.butKarWydruk.Click += new System.EventHandler(this.butKarWydruk_Click);
            //
            // toolSep2
            //
            this.toolSep2.Name = "toolSep2";
            //
            // toolrejestr
            //
            this.toolrejestr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolrejestr.Name = "toolrejestr";
            this.toolrejestr.Size = new System.Drawing.Size(180, 25);
            this.toolrejestr.ToolTipText = "Rejestr dokumentów";
            this.toolrejestr.SelectedIndexChanged += new System.EventHandler(this.toolrejestr_SelectedIndexChanged);
            //
            // cmbfiltr
            //
            this.cmbfiltr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbfiltr.Name = "cmbfiltr";
            this.cmbfiltr.Size = new System.Drawing.Size(150, 25);
            this.cmbfiltr.ToolTipText = "Kolumna filtra lub zapisany filtr";
            //
            // cmbznak
            //
            this.cmbznak.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.cmbznak.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmbznakRowna,
            this.cmbznakPodobna});
            this.cmbznak.Name = "cmbznak";
            this.cmbznak.Size = new System.Drawing.Size(29, 22);
            this.cmbznak.Text = "=";
            this.cmbznak.ToolTipText = "= zaczyna się od, ~ zawiera";
            this.cmbznak.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cmbznak_DropDownItemClicked);
            //
            // cmbznakRowna
            //
            this.cmbznakRowna.Name = "cmbznakRowna";
            this.cmbznakRowna.Text = "=";
            //
            // cmbznakPodobna
            //
            this.cmbznakPodobna.Name = "cmbznakPodobna";
            this.cmbznakPodobna.Text = "~";
            //
            // txtfiltr
            //
            this.txtfiltr.Name = "txtfiltr";
            this.txtfiltr.Size = new System.Drawing.Size(140, 25);
            this.txtfiltr.TextBox.MinimumSize = new System.Drawing.Size(140, 0);
            this.txtfiltr.ToolTipText = "Wartość filtra, Enter - zastosuj";
            this.txtfiltr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtfiltr_KeyDown);
            //
            // butFiltr
            //
            this.butFiltr.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.butFiltr.Name = "butFiltr";
            this.butFiltr.Text = "Filtry...";
            this.butFiltr.ToolTipText = "Definiuj, zapisz i zastosuj filtr kartoteki";
            this.butFiltr.Click += new System.EventHandler(this.butFiltr_Click);
            //
            // cmbplatnosc
            //
            this.cmbplatnosc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbplatnosc.Name = "cmbplatnosc";
            this.cmbplatnosc.Size = new System.Drawing.Size(110, 25);
            this.cmbplatnosc.ToolTipText = "Stan płatności";
            this.cmbplatnosc.SelectedIndexChanged += new System.EventHandler(this.cmbplatnosc_SelectedIndexChanged);
            //
            // butKarZamknij
            //
            this.butKarZamknij.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.butKarZamknij.Image = global::Norvedex.Properties.Resources.zamknij;
            this.butKarZamknij.Name = "butKarZamknij";
            this.butKarZamknij.Text = "Zamknij";
            this.butKarZamknij.Click += new System.EventHandler(this.butKarZamknij_Click);
            //
            // splitKar
            //
            this.splitKar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitKar.Location = new System.Drawing.Point(0, 25);
            this.splitKar.Name = "splitKar";
            this.splitKar.Panel1.Controls.Add(this.gridKar);
            this.splitKar.Panel2.Controls.Add(this.tblDokument);
            this.splitKar.Panel2.Controls.Add(this.panDokPrzyciski);
            this.splitKar.Size = new System.Drawing.Size(1000, 675);
            this.splitKar.SplitterDistance = 435;
            this.splitKar.TabIndex = 1;
            //
            // gridKar
            //
            this.gridKar.AllowUserToAddRows = false;
            this.gridKar.AllowUserToDeleteRows = false;
            this.gridKar.AllowUserToResizeRows = false;
            this.gridKar.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridKar.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridKar.ContextMenuStrip = this.mnuKar;
            this.gridKar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridKar.Location = new System.Drawing.Point(0, 0);
            this.gridKar.Name = "gridKar";
            this.gridKar.ReadOnly = true;
            this.gridKar.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridKar.Size = new System.Drawing.Size(435, 675);
            this.gridKar.TabIndex = 0;
            this.gridKar.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridKar_RowEnter);
            //
            // mnuKar
            //
            this.mnuKar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuKarNowy,
            this.mnuKarSuma,
            this.mnuKarDrukuj,
            this.mnuKarSep1,
            this.mnuKarKopiujDok,
            this.mnuKarWklej,
            this.mnuKarSep2,
            this.mnuKarAktualizuj});
            this.mnuKar.Name = "mnuKar";
            //
            // mnuKarNowy
            //
            this.mnuKarNowy.Image = global::Norvedex.Properties.Resources.dodaj;
            this.mnuKarNowy.Name = "mnuKarNowy";
            this.mnuKarNowy.Text = "Nowy dokument";
            this.mnuKarNowy.Click += new System.EventHandler(this.mnuKarNowy_Click);
            //
            // mnuKarSuma
            //
            this.mnuKarSuma.Image = global::Norvedex.Properties.Resources.suma;
            this.mnuKarSuma.Name = "mnuKarSuma";
            this.mnuKarSuma.Text = "Pokaż sumy";
            this.mnuKarSuma.Click += new System.EventHandler(this.mnuKarSuma_Click);
            //
            // mnuKarDrukuj
            //
            this.mnuKarDrukuj.Image = global::Norvedex.Properties.Resources.drukuj;
            this.mnuKarDrukuj.Name = "mnuKarDrukuj";
            this.mnuKarDrukuj.Text = "Drukuj kartotekę";
            this.mnuKarDrukuj.Click += new System.EventHandler(this.mnuKarDrukuj_Click);
            //
            // mnuKarSep1
            //
            this.mnuKarSep1.Name = "mnuKarSep1";
            //
            // mnuKarKopiujDok
            //
            this.mnuKarKopiujDok.Image = global::Norvedex.Properties.Resources.kopiuj;
            this.mnuKarKopiujDok.Name = "mnuKarKopiujDok";
            this.mnuKarKopiujDok.Text = "Kopiuj dokument";
            this.mnuKarKopiujDok.Click += new System.EventHandler(this.mnuKarKopiujDok_Click);
            //
            // mnuKarWklej
            //
            this.mnuKarWklej.Image = global::Norvedex.Properties.Resources.wklej;
            this.mnuKarWklej.Name = "mnuKarWklej";
            this.mnuKarWklej.Text = "Wklej dokument";
            this.mnuKarWklej.Click += new System.EventHandler(this.mnuKarWklej_Click);
            //
            // mnuKarSep2
            //
            this.mnuKarSep2.Name = "mnuKarSep2";
            //
            // mnuKarAktualizuj
            //
            this.mnuKarAktualizuj.Image = global::Norvedex.Properties.Resources.odswiez;
            this.mnuKarAktualizuj.Name = "mnuKarAktualizuj";
            this.mnuKarAktualizuj.Text = "Aktualizuj dane kontrahentów ze słownika";
            this.mnuKarAktualizuj.Click += new System.EventHandler(this.mnuKarAktualizuj_Click);
            //
            // tblDokument
            //
            this.tblDokument.Controls.Add(this.tabDokument);
            this.tblDokument.Controls.Add(this.tabPliki);
            this.tblDokument.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblDokument.Location = new System.Drawing.Point(0, 0);
            this.tblDokument.Name = "tblDokument";
            this.tblDokument.SelectedIndex = 0;
            this.tblDokument.Size = new System.Drawing.Size(561, 639);
            this.tblDokument.TabIndex = 0;
            this.tblDokument.Tag = "nowy";
            //
            // tabDokument
            //
            this.tabDokument.AutoScroll = true;
            this.tabDokument.Controls.Add(this.tblSekcje);
            this.tabDokument.Controls.Add(this.panUwagi);
            this.tabDokument.Controls.Add(this.panDostawca);
            this.tabDokument.Controls.Add(this.panPlatnosc);
            this.tabDokument.Controls.Add(this.panKwoty);
            this.tabDokument.Controls.Add(this.panNazwa);
            this.tabDokument.Controls.Add(this.panRejestr);
            this.tabDokument.Name = "tabDokument";
            this.tabDokument.Padding = new System.Windows.Forms.Padding(3);
            this.tabDokument.Text = "Nowy dokument";
            this.tabDokument.UseVisualStyleBackColor = true;
            //
            // tblSekcje
            //
            this.tblSekcje.Controls.Add(this.tabPozycje);
            this.tblSekcje.Controls.Add(this.tabPola);
            this.tblSekcje.Controls.Add(this.tabPlatnosci);
            this.tblSekcje.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblSekcje.MinimumSize = new System.Drawing.Size(0, 150);
            this.tblSekcje.Name = "tblSekcje";
            this.tblSekcje.SelectedIndex = 0;
            this.tblSekcje.TabIndex = 6;
            //
            // tabPozycje
            //
            this.tabPozycje.Controls.Add(this.gridPozycje);
            this.tabPozycje.Name = "tabPozycje";
            this.tabPozycje.Text = "Pozycje kosztowe";
            this.tabPozycje.UseVisualStyleBackColor = true;
            //
            // gridPozycje
            //
            this.gridPozycje.AllowUserToResizeRows = false;
            this.gridPozycje.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridPozycje.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridPozycje.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colPozLp,
            this.colPozKonto,
            this.colPozWartosc,
            this.colPozIlosc,
            this.colPozCena,
            this.colPozUwagi});
            this.gridPozycje.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPozycje.Name = "gridPozycje";
            this.gridPozycje.RowHeadersWidth = 25;
            this.gridPozycje.TabIndex = 0;
            this.gridPozycje.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridPozycje_CellValueChanged);
            this.gridPozycje.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gridPozycje_CellFormatting);
            this.gridPozycje.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridPozycje_CellValidated);
            this.gridPozycje.CurrentCellDirtyStateChanged += new System.EventHandler(this.gridPozycje_CurrentCellDirtyStateChanged);
            // Mono nie zgłasza CurrentCellDirtyStateChanged: zmianę wartości wpisanej przez użytkownika zgłasza CellValueChanged
            this.gridPozycje.CellValueChanged += (s, e) => { if (this.gridPozycje.IsCurrentCellInEditMode) this.gridPozycje_CurrentCellDirtyStateChanged(s, e); };
            this.gridPozycje.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.gridPozycje_DataError);
            //
            // colPozLp
            //
            this.colPozLp.HeaderText = "Lp";
            this.colPozLp.Name = "colPozLp";
            this.colPozLp.ReadOnly = true;
            this.colPozLp.Width = 35;
            //
            // colPozKonto
            //
            this.colPozKonto.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.colPozKonto.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.colPozKonto.HeaderText = "Konto kosztów";
            this.colPozKonto.MaxDropDownItems = 16;
            this.colPozKonto.Name = "colPozKonto";
            this.colPozKonto.Width = 220;
            //
            // colPozWartosc
            //
            stylKwota.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            stylKwota.Format = "N2";
            this.colPozWartosc.DefaultCellStyle = stylKwota;
            this.colPozWartosc.HeaderText = "Wartość";
            this.colPozWartosc.Name = "colPozWartosc";
            this.colPozWartosc.Width = 90;
            //
            // colPozIlosc
            //
            stylKwota2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colPozIlosc.DefaultCellStyle = stylKwota2;
            this.colPozIlosc.HeaderText = "Ilość";
            this.colPozIlosc.Name = "colPozIlosc";
            this.colPozIlosc.Width = 60;
            //
            // colPozCena
            //
            stylKwota3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            stylKwota3.Format = "N2";
            this.colPozCena.DefaultCellStyle = stylKwota3;
            this.colPozCena.HeaderText = "Cena";
            this.colPozCena.Name = "colPozCena";
            this.colPozCena.Width = 80;
            //
            // colPozUwagi
            //
            this.colPozUwagi.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colPozUwagi.HeaderText = "Uwagi";
            this.colPozUwagi.MaxInputLength = 250;
            this.colPozUwagi.Name = "colPozUwagi";
            //
            // tabPola
            //
            this.tabPola.Controls.Add(this.gridPola);
            this.tabPola.Name = "tabPola";
            this.tabPola.Text = "Pola dodatkowe";
            this.tabPola.UseVisualStyleBackColor = true;
            //
            // gridPola
            //
            this.gridPola.AllowUserToAddRows = false;
            this.gridPola.AllowUserToDeleteRows = false;
            this.gridPola.AllowUserToResizeRows = false;
            this.gridPola.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridPola.ColumnHeadersVisible = false;
            this.gridPola.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colParLp,
            this.colParNazwa,
            this.colParWartosc,
            this.colParLista,
            this.colParWymagane,
            this.colParTyp});
            this.gridPola.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPola.Name = "gridPola";
            this.gridPola.RowHeadersVisible = false;
            this.gridPola.TabIndex = 0;
            this.gridPola.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.gridPola_DataError);
            //
            // colParLp
            //
            this.colParLp.HeaderText = "Lp";
            this.colParLp.Name = "colParLp";
            this.colParLp.ReadOnly = true;
            this.colParLp.Width = 30;
            //
            // colParNazwa
            //
            this.colParNazwa.HeaderText = "Nazwa pola";
            this.colParNazwa.Name = "colParNazwa";
            this.colParNazwa.ReadOnly = true;
            this.colParNazwa.Width = 180;
            //
            // colParWartosc
            //
            this.colParWartosc.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colParWartosc.HeaderText = "Wartość";
            this.colParWartosc.Name = "colParWartosc";
            //
            // colParLista
            //
            this.colParLista.HeaderText = "Lista";
            this.colParLista.Name = "colParLista";
            this.colParLista.Visible = false;
            //
            // colParWymagane
            //
            this.colParWymagane.HeaderText = "Wymagane";
            this.colParWymagane.Name = "colParWymagane";
            this.colParWymagane.Visible = false;
            //
            // colParTyp
            //
            this.colParTyp.HeaderText = "Typ";
            this.colParTyp.Name = "colParTyp";
            this.colParTyp.Visible = false;
            //
            // tabPlatnosci
            //
            this.tabPlatnosci.Controls.Add(this.gridPlat);
            this.tabPlatnosci.Controls.Add(this.panPlatPrzyciski);
            this.tabPlatnosci.Name = "tabPlatnosci";
            this.tabPlatnosci.Text = "Płatności";
            this.tabPlatnosci.UseVisualStyleBackColor = true;
            //
            // gridPlat
            //
            this.gridPlat.AllowUserToAddRows = false;
            this.gridPlat.AllowUserToDeleteRows = false;
            this.gridPlat.AllowUserToResizeRows = false;
            this.gridPlat.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridPlat.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridPlat.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colPlatID,
            this.colPlatTermin,
            this.colPlatBrutto,
            this.colPlatVAT,
            this.colPlatRachunek,
            this.colPlatData,
            this.colPlatPbnID,
            this.colPlatMPP});
            this.gridPlat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPlat.Name = "gridPlat";
            this.gridPlat.RowHeadersWidth = 25;
            this.gridPlat.TabIndex = 1;
            this.gridPlat.CurrentCellDirtyStateChanged += new System.EventHandler(this.gridPlat_CurrentCellDirtyStateChanged);
            // Mono nie zgłasza CurrentCellDirtyStateChanged: zmianę wartości wpisanej przez użytkownika zgłasza CellValueChanged
            this.gridPlat.CellValueChanged += (s, e) => { if (this.gridPlat.IsCurrentCellInEditMode) this.gridPlat_CurrentCellDirtyStateChanged(s, e); };
            //
            // colPlatID
            //
            this.colPlatID.HeaderText = "Id";
            this.colPlatID.Name = "colPlatID";
            this.colPlatID.ReadOnly = true;
            this.colPlatID.Visible = false;
            //
            // colPlatTermin
            //
            stylData.Format = "d";
            this.colPlatTermin.DefaultCellStyle = stylData;
            this.colPlatTermin.HeaderText = "Termin";
            this.colPlatTermin.Name = "colPlatTermin";
            this.colPlatTermin.Width = 80;
            //
            // colPlatBrutto
            //
            stylKwota4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            stylKwota4.Format = "N2";
            this.colPlatBrutto.DefaultCellStyle = stylKwota4;
            this.colPlatBrutto.HeaderText = "Kwota";
            this.colPlatBrutto.Name = "colPlatBrutto";
            this.colPlatBrutto.Width = 90;
            //
            // colPlatVAT
            //
            this.colPlatVAT.DefaultCellStyle = stylKwota4;
            this.colPlatVAT.HeaderText = "VAT (MPP)";
            this.colPlatVAT.Name = "colPlatVAT";
            this.colPlatVAT.Width = 80;
            //
            // colPlatRachunek
            //
            this.colPlatRachunek.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colPlatRachunek.HeaderText = "Rachunek / forma";
            this.colPlatRachunek.Name = "colPlatRachunek";
            this.colPlatRachunek.ReadOnly = true;
            //
            // colPlatData
            //
            stylData2.Format = "d";
            this.colPlatData.DefaultCellStyle = stylData2;
            this.colPlatData.HeaderText = "Data zapłaty";
            this.colPlatData.Name = "colPlatData";
            this.colPlatData.Width = 80;
            //
            // colPlatPbnID
            //
            this.colPlatPbnID.HeaderText = "Plik bankowy";
            this.colPlatPbnID.Name = "colPlatPbnID";
            this.colPlatPbnID.ReadOnly = true;
            this.colPlatPbnID.Width = 60;
            //
            // colPlatMPP
            //
            this.colPlatMPP.HeaderText = "MPP";
            this.colPlatMPP.Name = "colPlatMPP";
            this.colPlatMPP.ReadOnly = true;
            this.colPlatMPP.Width = 40;
            //
            // panPlatPrzyciski
            //
            this.panPlatPrzyciski.Controls.Add(this.butZlecenieDodaj);
            this.panPlatPrzyciski.Controls.Add(this.butWplateDodaj);
            this.panPlatPrzyciski.Controls.Add(this.butPrzelewDodaj);
            this.panPlatPrzyciski.Controls.Add(this.butZlecenieUsun);
            this.panPlatPrzyciski.Dock = System.Windows.Forms.DockStyle.Top;
            this.panPlatPrzyciski.Name = "panPlatPrzyciski";
            this.panPlatPrzyciski.Size = new System.Drawing.Size(540, 30);
            //
            // butZlecenieDodaj
            //
            this.butZlecenieDodaj.Location = new System.Drawing.Point(3, 3);
            this.butZlecenieDodaj.Name = "butZlecenieDodaj";
            this.butZlecenieDodaj.Size = new System.Drawing.Size(100, 24);
            this.butZlecenieDodaj.TabIndex = 0;
            this.butZlecenieDodaj.Text = "Zlecenie";
            this.butZlecenieDodaj.Click += new System.EventHandler(this.butZlecenieDodaj_Click);
            //
            // butWplateDodaj
            //
            this.butWplateDodaj.Location = new System.Drawing.Point(106, 3);
            this.butWplateDodaj.Name = "butWplateDodaj";
            this.butWplateDodaj.Size = new System.Drawing.Size(100, 24);
            this.butWplateDodaj.TabIndex = 1;
            this.butWplateDodaj.Text = "Gotówka";
            this.butWplateDodaj.Click += new System.EventHandler(this.butWplateDodaj_Click);
            //
            // butPrzelewDodaj
            //
            this.butPrzelewDodaj.Location = new System.Drawing.Point(209, 3);
            this.butPrzelewDodaj.Name = "butPrzelewDodaj";
            this.butPrzelewDodaj.Size = new System.Drawing.Size(100, 24);
            this.butPrzelewDodaj.TabIndex = 2;
            this.butPrzelewDodaj.Text = "Przelew";
            this.butPrzelewDodaj.Click += new System.EventHandler(this.butPrzelewDodaj_Click);
            //
            // butZlecenieUsun
            //
            this.butZlecenieUsun.Location = new System.Drawing.Point(312, 3);
            this.butZlecenieUsun.Name = "butZlecenieUsun";
            this.butZlecenieUsun.Size = new System.Drawing.Size(100, 24);
            this.butZlecenieUsun.TabIndex = 3;
            this.butZlecenieUsun.Text = "Usuń";
            this.butZlecenieUsun.Click += new System.EventHandler(this.butZlecenieUsun_Click);
            //
            // tabObieg
            //
            this.tabObieg.Name = "tabObieg";
            this.tabObieg.Text = "Obieg";
            this.tabObieg.UseVisualStyleBackColor = true;
            this.tabObieg.Resize += new System.EventHandler(this.tabObieg_Resize);
            //
            // panUwagi
            //
            this.panUwagi.Controls.Add(this.lbldok_uwagi);
            this.panUwagi.Controls.Add(this.txtdok_uwagi);
            this.panUwagi.Dock = System.Windows.Forms.DockStyle.Top;
            this.panUwagi.Name = "panUwagi";
            this.panUwagi.Size = new System.Drawing.Size(540, 48);
            //
            // lbldok_uwagi
            //
            this.lbldok_uwagi.Location = new System.Drawing.Point(3, 5);
            this.lbldok_uwagi.Name = "lbldok_uwagi";
            this.lbldok_uwagi.Size = new System.Drawing.Size(84, 17);
            this.lbldok_uwagi.Text = "Uwagi";
            //
            // txtdok_uwagi
            //
            this.txtdok_uwagi.Location = new System.Drawing.Point(90, 3);
            this.txtdok_uwagi.MaxLength = 512;
            this.txtdok_uwagi.Multiline = true;
            this.txtdok_uwagi.Name = "txtdok_uwagi";
            this.txtdok_uwagi.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtdok_uwagi.Size = new System.Drawing.Size(430, 42);
            this.txtdok_uwagi.TabIndex = 0;
            //
            // panDostawca
            //
            this.panDostawca.Controls.Add(this.lbldostawca);
            this.panDostawca.Controls.Add(this.cmbdostawca);
            this.panDostawca.Controls.Add(this.lblpracownik);
            this.panDostawca.Controls.Add(this.cmbpracownik);
            this.panDostawca.Dock = System.Windows.Forms.DockStyle.Top;
            this.panDostawca.Name = "panDostawca";
            this.panDostawca.Size = new System.Drawing.Size(540, 54);
            //
            // lbldostawca
            //
            this.lbldostawca.Location = new System.Drawing.Point(3, 6);
            this.lbldostawca.Name = "lbldostawca";
            this.lbldostawca.Size = new System.Drawing.Size(84, 17);
            this.lbldostawca.Text = "Dostawca";
            //
            // cmbdostawca
            //
            this.cmbdostawca.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbdostawca.Location = new System.Drawing.Point(90, 3);
            this.cmbdostawca.Name = "cmbdostawca";
            this.cmbdostawca.Size = new System.Drawing.Size(430, 21);
            this.cmbdostawca.TabIndex = 0;
            //
            // lblpracownik
            //
            this.lblpracownik.Location = new System.Drawing.Point(3, 32);
            this.lblpracownik.Name = "lblpracownik";
            this.lblpracownik.Size = new System.Drawing.Size(84, 17);
            this.lblpracownik.Text = "Odbiorca";
            //
            // cmbpracownik
            //
            this.cmbpracownik.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbpracownik.Location = new System.Drawing.Point(90, 29);
            this.cmbpracownik.Name = "cmbpracownik";
            this.cmbpracownik.Size = new System.Drawing.Size(430, 21);
            this.cmbpracownik.TabIndex = 1;
            //
            // panPlatnosc
            //
            this.panPlatnosc.Controls.Add(this.lblforma);
            this.panPlatnosc.Controls.Add(this.cmbforma);
            this.panPlatnosc.Controls.Add(this.lblplat_termin);
            this.panPlatnosc.Controls.Add(this.txtplat_termin);
            this.panPlatnosc.Dock = System.Windows.Forms.DockStyle.Top;
            this.panPlatnosc.Name = "panPlatnosc";
            this.panPlatnosc.Size = new System.Drawing.Size(540, 28);
            //
            // lblforma
            //
            this.lblforma.Location = new System.Drawing.Point(3, 6);
            this.lblforma.Name = "lblforma";
            this.lblforma.Size = new System.Drawing.Size(84, 17);
            this.lblforma.Text = "Forma płatności";
            //
            // cmbforma
            //
            this.cmbforma.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbforma.Location = new System.Drawing.Point(90, 3);
            this.cmbforma.Name = "cmbforma";
            this.cmbforma.Size = new System.Drawing.Size(200, 21);
            this.cmbforma.TabIndex = 0;
            this.cmbforma.SelectedIndexChanged += new System.EventHandler(this.cmbforma_SelectedIndexChanged);
            //
            // lblplat_termin
            //
            this.lblplat_termin.Location = new System.Drawing.Point(295, 6);
            this.lblplat_termin.Name = "lblplat_termin";
            this.lblplat_termin.Size = new System.Drawing.Size(100, 17);
            this.lblplat_termin.Text = "Termin płatności";
            //
            // txtplat_termin
            //
            this.txtplat_termin.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtplat_termin.Location = new System.Drawing.Point(390, 3);
            this.txtplat_termin.Name = "txtplat_termin";
            this.txtplat_termin.Size = new System.Drawing.Size(130, 20);
            this.txtplat_termin.TabIndex = 1;
            //
            // panKwoty
            //
            this.panKwoty.Controls.Add(this.lbldok_netto);
            this.panKwoty.Controls.Add(this.txtdok_netto);
            this.panKwoty.Controls.Add(this.lbldok_vat);
            this.panKwoty.Controls.Add(this.txtdok_vat);
            this.panKwoty.Controls.Add(this.lbldok_brutto);
            this.panKwoty.Controls.Add(this.txtdok_brutto);
            this.panKwoty.Controls.Add(this.txtwal_id);
            this.panKwoty.Controls.Add(this.lbldok_koszty);
            this.panKwoty.Controls.Add(this.txtdok_koszty);
            this.panKwoty.Controls.Add(this.lbldok_nieujete);
            this.panKwoty.Controls.Add(this.txtdok_nieujete);
            this.panKwoty.Dock = System.Windows.Forms.DockStyle.Top;
            this.panKwoty.Name = "panKwoty";
            this.panKwoty.Size = new System.Drawing.Size(540, 54);
            //
            // lbldok_netto
            //
            this.lbldok_netto.Location = new System.Drawing.Point(3, 6);
            this.lbldok_netto.Name = "lbldok_netto";
            this.lbldok_netto.Size = new System.Drawing.Size(84, 17);
            this.lbldok_netto.Text = "Netto";
            //
            // txtdok_netto
            //
            this.txtdok_netto.Location = new System.Drawing.Point(90, 3);
            this.txtdok_netto.Name = "txtdok_netto";
            this.txtdok_netto.Size = new System.Drawing.Size(100, 20);
            this.txtdok_netto.TabIndex = 0;
            this.txtdok_netto.TextChanged += new System.EventHandler(this.txtdok_netto_TextChanged);
            //
            // lbldok_vat
            //
            this.lbldok_vat.Location = new System.Drawing.Point(200, 6);
            this.lbldok_vat.Name = "lbldok_vat";
            this.lbldok_vat.Size = new System.Drawing.Size(35, 17);
            this.lbldok_vat.Text = "VAT";
            //
            // txtdok_vat
            //
            this.txtdok_vat.Location = new System.Drawing.Point(237, 3);
            this.txtdok_vat.Name = "txtdok_vat";
            this.txtdok_vat.Size = new System.Drawing.Size(90, 20);
            this.txtdok_vat.TabIndex = 1;
            this.txtdok_vat.TextChanged += new System.EventHandler(this.txtdok_vat_TextChanged);
            //
            // lbldok_brutto
            //
            this.lbldok_brutto.Location = new System.Drawing.Point(335, 6);
            this.lbldok_brutto.Name = "lbldok_brutto";
            this.lbldok_brutto.Size = new System.Drawing.Size(45, 17);
            this.lbldok_brutto.Text = "Brutto";
            //
            // txtdok_brutto
            //
            this.txtdok_brutto.Location = new System.Drawing.Point(382, 3);
            this.txtdok_brutto.Name = "txtdok_brutto";
            this.txtdok_brutto.Size = new System.Drawing.Size(100, 20);
            this.txtdok_brutto.TabIndex = 2;
            this.txtdok_brutto.TextChanged += new System.EventHandler(this.txtdok_brutto_TextChanged);
            //
            // txtwal_id
            //
            this.txtwal_id.Location = new System.Drawing.Point(484, 3);
            this.txtwal_id.Name = "txtwal_id";
            this.txtwal_id.ReadOnly = true;
            this.txtwal_id.Size = new System.Drawing.Size(36, 20);
            this.txtwal_id.TabIndex = 3;
            this.txtwal_id.TabStop = false;
            //
            // lbldok_koszty
            //
            this.lbldok_koszty.Location = new System.Drawing.Point(3, 32);
            this.lbldok_koszty.Name = "lbldok_koszty";
            this.lbldok_koszty.Size = new System.Drawing.Size(84, 17);
            this.lbldok_koszty.Text = "Koszty";
            //
            // txtdok_koszty
            //
            this.txtdok_koszty.Location = new System.Drawing.Point(90, 29);
            this.txtdok_koszty.Name = "txtdok_koszty";
            this.txtdok_koszty.ReadOnly = true;
            this.txtdok_koszty.Size = new System.Drawing.Size(100, 20);
            this.txtdok_koszty.TabIndex = 4;
            this.txtdok_koszty.TabStop = false;
            //
            // lbldok_nieujete
            //
            this.lbldok_nieujete.Location = new System.Drawing.Point(200, 32);
            this.lbldok_nieujete.Name = "lbldok_nieujete";
            this.lbldok_nieujete.Size = new System.Drawing.Size(80, 17);
            this.lbldok_nieujete.Text = "Nieujęte";
            //
            // txtdok_nieujete
            //
            this.txtdok_nieujete.Location = new System.Drawing.Point(282, 29);
            this.txtdok_nieujete.Name = "txtdok_nieujete";
            this.txtdok_nieujete.ReadOnly = true;
            this.txtdok_nieujete.Size = new System.Drawing.Size(100, 20);
            this.txtdok_nieujete.TabIndex = 5;
            this.txtdok_nieujete.TabStop = false;
            //
            // panNazwa
            //
            this.panNazwa.Controls.Add(this.lblkon_nip);
            this.panNazwa.Controls.Add(this.txtkon_nip);
            this.panNazwa.Controls.Add(this.butkon_wpisz);
            this.panNazwa.Controls.Add(this.butDokKontrahent);
            this.panNazwa.Controls.Add(this.lblkon_id);
            this.panNazwa.Controls.Add(this.txtkon_id);
            this.panNazwa.Controls.Add(this.lblkon_nazwa);
            this.panNazwa.Controls.Add(this.txtkon_nazwa);
            this.panNazwa.Controls.Add(this.lblkon_adres);
            this.panNazwa.Controls.Add(this.txtkon_kodpocz);
            this.panNazwa.Controls.Add(this.txtkon_miejscowosc);
            this.panNazwa.Controls.Add(this.lblkon_ulica);
            this.panNazwa.Controls.Add(this.txtkon_ulica);
            this.panNazwa.Controls.Add(this.lblkon_rachunek);
            this.panNazwa.Controls.Add(this.txtkon_rachunek);
            this.panNazwa.Controls.Add(this.cbsplit_payment);
            this.panNazwa.Dock = System.Windows.Forms.DockStyle.Top;
            this.panNazwa.Name = "panNazwa";
            this.panNazwa.Size = new System.Drawing.Size(540, 134);
            //
            // lblkon_nip
            //
            this.lblkon_nip.Location = new System.Drawing.Point(3, 6);
            this.lblkon_nip.Name = "lblkon_nip";
            this.lblkon_nip.Size = new System.Drawing.Size(84, 17);
            this.lblkon_nip.Text = "NIP kontrah.";
            //
            // txtkon_nip
            //
            this.txtkon_nip.Location = new System.Drawing.Point(90, 3);
            this.txtkon_nip.MaxLength = 20;
            this.txtkon_nip.Name = "txtkon_nip";
            this.txtkon_nip.Size = new System.Drawing.Size(130, 20);
            this.txtkon_nip.TabIndex = 0;
            this.txtkon_nip.Leave += new System.EventHandler(this.txtkon_nip_Leave);
            //
            // butkon_wpisz
            //
            this.butkon_wpisz.Location = new System.Drawing.Point(225, 2);
            this.butkon_wpisz.Name = "butkon_wpisz";
            this.butkon_wpisz.Size = new System.Drawing.Size(80, 22);
            this.butkon_wpisz.TabIndex = 1;
            this.butkon_wpisz.Text = "Wybierz...";
            this.butkon_wpisz.Click += new System.EventHandler(this.butWpiszKon_Click);
            //
            // butDokKontrahent
            //
            this.butDokKontrahent.Location = new System.Drawing.Point(308, 2);
            this.butDokKontrahent.Name = "butDokKontrahent";
            this.butDokKontrahent.Size = new System.Drawing.Size(90, 22);
            this.butDokKontrahent.TabIndex = 2;
            this.butDokKontrahent.Text = "Kontrahenci";
            this.butDokKontrahent.Click += new System.EventHandler(this.butDokKontrahent_Click);
            //
            // lblkon_id
            //
            this.lblkon_id.Location = new System.Drawing.Point(392, 6);
            this.lblkon_id.Name = "lblkon_id";
            this.lblkon_id.Size = new System.Drawing.Size(60, 17);
            this.lblkon_id.Text = "Nr słown.";
            //
            // txtkon_id
            //
            this.txtkon_id.Location = new System.Drawing.Point(452, 3);
            this.txtkon_id.Name = "txtkon_id";
            this.txtkon_id.ReadOnly = true;
            this.txtkon_id.Size = new System.Drawing.Size(68, 20);
            this.txtkon_id.TabIndex = 3;
            this.txtkon_id.TabStop = false;
            //
            // lblkon_nazwa
            //
            this.lblkon_nazwa.Location = new System.Drawing.Point(3, 32);
            this.lblkon_nazwa.Name = "lblkon_nazwa";
            this.lblkon_nazwa.Size = new System.Drawing.Size(84, 17);
            this.lblkon_nazwa.Text = "Kontrahent";
            //
            // txtkon_nazwa
            //
            this.txtkon_nazwa.Location = new System.Drawing.Point(90, 29);
            this.txtkon_nazwa.MaxLength = 250;
            this.txtkon_nazwa.Name = "txtkon_nazwa";
            this.txtkon_nazwa.Size = new System.Drawing.Size(430, 20);
            this.txtkon_nazwa.TabIndex = 4;
            this.txtkon_nazwa.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtkon_nazwa_KeyDown);
            this.txtkon_nazwa.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtkon_nazwa_KeyPress);
            //
            // lblkon_adres
            //
            this.lblkon_adres.Location = new System.Drawing.Point(3, 58);
            this.lblkon_adres.Name = "lblkon_adres";
            this.lblkon_adres.Size = new System.Drawing.Size(84, 17);
            this.lblkon_adres.Text = "Kod, miejsc.";
            //
            // txtkon_kodpocz
            //
            this.txtkon_kodpocz.Location = new System.Drawing.Point(90, 55);
            this.txtkon_kodpocz.MaxLength = 10;
            this.txtkon_kodpocz.Name = "txtkon_kodpocz";
            this.txtkon_kodpocz.Size = new System.Drawing.Size(70, 20);
            this.txtkon_kodpocz.TabIndex = 5;
            //
            // txtkon_miejscowosc
            //
            this.txtkon_miejscowosc.Location = new System.Drawing.Point(165, 55);
            this.txtkon_miejscowosc.MaxLength = 100;
            this.txtkon_miejscowosc.Name = "txtkon_miejscowosc";
            this.txtkon_miejscowosc.Size = new System.Drawing.Size(355, 20);
            this.txtkon_miejscowosc.TabIndex = 6;
            //
            // lblkon_ulica
            //
            this.lblkon_ulica.Location = new System.Drawing.Point(3, 84);
            this.lblkon_ulica.Name = "lblkon_ulica";
            this.lblkon_ulica.Size = new System.Drawing.Size(84, 17);
            this.lblkon_ulica.Text = "Ulica";
            //
            // txtkon_ulica
            //
            this.txtkon_ulica.Location = new System.Drawing.Point(90, 81);
            this.txtkon_ulica.MaxLength = 100;
            this.txtkon_ulica.Name = "txtkon_ulica";
            this.txtkon_ulica.Size = new System.Drawing.Size(430, 20);
            this.txtkon_ulica.TabIndex = 7;
            //
            // lblkon_rachunek
            //
            this.lblkon_rachunek.Location = new System.Drawing.Point(3, 110);
            this.lblkon_rachunek.Name = "lblkon_rachunek";
            this.lblkon_rachunek.Size = new System.Drawing.Size(84, 17);
            this.lblkon_rachunek.Text = "Rachunek";
            //
            // txtkon_rachunek
            //
            this.txtkon_rachunek.Location = new System.Drawing.Point(90, 107);
            this.txtkon_rachunek.MaxLength = 50;
            this.txtkon_rachunek.Name = "txtkon_rachunek";
            this.txtkon_rachunek.Size = new System.Drawing.Size(340, 20);
            this.txtkon_rachunek.TabIndex = 8;
            this.txtkon_rachunek.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtkon_rachunek_KeyDown);
            //
            // cbsplit_payment
            //
            this.cbsplit_payment.AutoSize = true;
            this.cbsplit_payment.Location = new System.Drawing.Point(440, 109);
            this.cbsplit_payment.Name = "cbsplit_payment";
            this.cbsplit_payment.TabIndex = 9;
            this.cbsplit_payment.Text = "MPP";
            this.cbsplit_payment.UseVisualStyleBackColor = true;
            //
            // panRejestr
            //
            this.panRejestr.Controls.Add(this.lblrejestr);
            this.panRejestr.Controls.Add(this.cmbrejestr);
            this.panRejestr.Controls.Add(this.lblrej_numer);
            this.panRejestr.Controls.Add(this.txtrej_numer);
            this.panRejestr.Controls.Add(this.lbldokument);
            this.panRejestr.Controls.Add(this.cmbdokument);
            this.panRejestr.Controls.Add(this.lblrej_data);
            this.panRejestr.Controls.Add(this.txtrej_data);
            this.panRejestr.Controls.Add(this.lbldok_numer);
            this.panRejestr.Controls.Add(this.txtdok_numer);
            this.panRejestr.Controls.Add(this.lbldok_data);
            this.panRejestr.Controls.Add(this.txtdok_data);
            this.panRejestr.Controls.Add(this.lbldok_dotyczy);
            this.panRejestr.Controls.Add(this.cmbdok_dotyczy);
            this.panRejestr.Dock = System.Windows.Forms.DockStyle.Top;
            this.panRejestr.Name = "panRejestr";
            this.panRejestr.Size = new System.Drawing.Size(540, 108);
            //
            // lblrejestr
            //
            this.lblrejestr.Location = new System.Drawing.Point(3, 6);
            this.lblrejestr.Name = "lblrejestr";
            this.lblrejestr.Size = new System.Drawing.Size(84, 17);
            this.lblrejestr.Text = "Rejestr";
            //
            // cmbrejestr
            //
            this.cmbrejestr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbrejestr.Location = new System.Drawing.Point(90, 3);
            this.cmbrejestr.Name = "cmbrejestr";
            this.cmbrejestr.Size = new System.Drawing.Size(250, 21);
            this.cmbrejestr.TabIndex = 0;
            this.cmbrejestr.SelectedIndexChanged += new System.EventHandler(this.cmbrejestr_SelectedIndexChanged);
            //
            // lblrej_numer
            //
            this.lblrej_numer.Location = new System.Drawing.Point(345, 6);
            this.lblrej_numer.Name = "lblrej_numer";
            this.lblrej_numer.Size = new System.Drawing.Size(75, 17);
            this.lblrej_numer.Text = "Lp. rejestru";
            //
            // txtrej_numer
            //
            this.txtrej_numer.Location = new System.Drawing.Point(420, 3);
            this.txtrej_numer.MaxLength = 50;
            this.txtrej_numer.Name = "txtrej_numer";
            this.txtrej_numer.Size = new System.Drawing.Size(100, 20);
            this.txtrej_numer.TabIndex = 1;
            //
            // lbldokument
            //
            this.lbldokument.Location = new System.Drawing.Point(3, 32);
            this.lbldokument.Name = "lbldokument";
            this.lbldokument.Size = new System.Drawing.Size(84, 17);
            this.lbldokument.Text = "Dokument";
            //
            // cmbdokument
            //
            this.cmbdokument.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbdokument.Location = new System.Drawing.Point(90, 29);
            this.cmbdokument.Name = "cmbdokument";
            this.cmbdokument.Size = new System.Drawing.Size(250, 21);
            this.cmbdokument.TabIndex = 2;
            this.cmbdokument.SelectedIndexChanged += new System.EventHandler(this.cmbdokument_SelectedIndexChanged);
            //
            // lblrej_data
            //
            this.lblrej_data.Location = new System.Drawing.Point(345, 32);
            this.lblrej_data.Name = "lblrej_data";
            this.lblrej_data.Size = new System.Drawing.Size(75, 17);
            this.lblrej_data.Text = "Data rejestr.";
            //
            // txtrej_data
            //
            this.txtrej_data.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtrej_data.Location = new System.Drawing.Point(420, 29);
            this.txtrej_data.Name = "txtrej_data";
            this.txtrej_data.Size = new System.Drawing.Size(100, 20);
            this.txtrej_data.TabIndex = 3;
            //
            // lbldok_numer
            //
            this.lbldok_numer.Location = new System.Drawing.Point(3, 58);
            this.lbldok_numer.Name = "lbldok_numer";
            this.lbldok_numer.Size = new System.Drawing.Size(84, 17);
            this.lbldok_numer.Text = "Nr dokumentu";
            //
            // txtdok_numer
            //
            this.txtdok_numer.Location = new System.Drawing.Point(90, 55);
            this.txtdok_numer.MaxLength = 50;
            this.txtdok_numer.Name = "txtdok_numer";
            this.txtdok_numer.Size = new System.Drawing.Size(250, 20);
            this.txtdok_numer.TabIndex = 4;
            //
            // lbldok_data
            //
            this.lbldok_data.Location = new System.Drawing.Point(345, 58);
            this.lbldok_data.Name = "lbldok_data";
            this.lbldok_data.Size = new System.Drawing.Size(75, 17);
            this.lbldok_data.Text = "Data wystaw.";
            //
            // txtdok_data
            //
            this.txtdok_data.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtdok_data.Location = new System.Drawing.Point(420, 55);
            this.txtdok_data.Name = "txtdok_data";
            this.txtdok_data.Size = new System.Drawing.Size(100, 20);
            this.txtdok_data.TabIndex = 5;
            this.txtdok_data.ValueChanged += new System.EventHandler(this.txtdok_data_ValueChanged);
            //
            // lbldok_dotyczy
            //
            this.lbldok_dotyczy.Location = new System.Drawing.Point(3, 84);
            this.lbldok_dotyczy.Name = "lbldok_dotyczy";
            this.lbldok_dotyczy.Size = new System.Drawing.Size(84, 17);
            this.lbldok_dotyczy.Text = "Dotyczy";
            //
            // cmbdok_dotyczy
            //
            this.cmbdok_dotyczy.Location = new System.Drawing.Point(90, 81);
            this.cmbdok_dotyczy.MaxLength = 250;
            this.cmbdok_dotyczy.Name = "cmbdok_dotyczy";
            this.cmbdok_dotyczy.Size = new System.Drawing.Size(430, 21);
            this.cmbdok_dotyczy.TabIndex = 6;
            //
            // tabPliki
            //
            this.tabPliki.Controls.Add(this.splitZalaczniki);
            this.tabPliki.Name = "tabPliki";
            this.tabPliki.Padding = new System.Windows.Forms.Padding(3);
            this.tabPliki.Text = "Załączniki, skany [0] ";
            this.tabPliki.UseVisualStyleBackColor = true;
            //
            // splitZalaczniki
            //
            this.splitZalaczniki.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitZalaczniki.Name = "splitZalaczniki";
            this.splitZalaczniki.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitZalaczniki.Panel1.Controls.Add(this.lstPliki);
            this.splitZalaczniki.Panel1.Controls.Add(this.panZalPrzyciski);
            this.splitZalaczniki.Panel2.Controls.Add(this.pboxPodglad);
            this.splitZalaczniki.Panel2.Controls.Add(this.panSkan);
            this.splitZalaczniki.Size = new System.Drawing.Size(547, 600);
            this.splitZalaczniki.SplitterDistance = 200;
            //
            // lstPliki
            //
            this.lstPliki.ContextMenuStrip = this.menuPliki;
            this.lstPliki.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstPliki.HideSelection = false;
            this.lstPliki.Name = "lstPliki";
            this.lstPliki.TabIndex = 1;
            this.lstPliki.UseCompatibleStateImageBehavior = false;
            this.lstPliki.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lstPliki_ItemSelectionChanged);
            this.lstPliki.SelectedIndexChanged += new System.EventHandler(this.lstPliki_SelectedIndexChanged);
            //
            // menuPliki
            //
            this.menuPliki.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuPlikiUsun});
            this.menuPliki.Items.Add("Wklej plik", null, this.menuPlikiWklejPlik_Click);
            this.menuPliki.Items.Add("Wklej łącze", null, this.menuPlikiWklejLacze_Click);
            this.menuPliki.Name = "menuPliki";
            //
            // menuPlikiUsun
            //
            this.menuPlikiUsun.Image = global::Norvedex.Properties.Resources.usun;
            this.menuPlikiUsun.Name = "menuPlikiUsun";
            this.menuPlikiUsun.Text = "Usuń załącznik";
            this.menuPlikiUsun.Click += new System.EventHandler(this.menuPlikiUsun_Click);
            //
            // panZalPrzyciski
            //
            this.panZalPrzyciski.Controls.Add(this.butzaldodaj);
            this.panZalPrzyciski.Controls.Add(this.butzalusun);
            this.panZalPrzyciski.Controls.Add(this.butzalzapisz);
            this.panZalPrzyciski.Controls.Add(this.butzalwyslij);
            this.panZalPrzyciski.Dock = System.Windows.Forms.DockStyle.Top;
            this.panZalPrzyciski.Name = "panZalPrzyciski";
            this.panZalPrzyciski.Size = new System.Drawing.Size(547, 30);
            //
            // butzaldodaj
            //
            this.butzaldodaj.Location = new System.Drawing.Point(3, 3);
            this.butzaldodaj.Name = "butzaldodaj";
            this.butzaldodaj.Size = new System.Drawing.Size(90, 24);
            this.butzaldodaj.TabIndex = 0;
            this.butzaldodaj.Text = "Dodaj plik";
            this.butzaldodaj.Click += new System.EventHandler(this.butzaldodaj_Click);
            //
            // butzalusun
            //
            this.butzalusun.Enabled = false;
            this.butzalusun.Location = new System.Drawing.Point(96, 3);
            this.butzalusun.Name = "butzalusun";
            this.butzalusun.Size = new System.Drawing.Size(90, 24);
            this.butzalusun.TabIndex = 1;
            this.butzalusun.Text = "Usuń";
            this.butzalusun.Click += new System.EventHandler(this.butzalusun_Click);
            //
            // butzalzapisz
            //
            this.butzalzapisz.Enabled = false;
            this.butzalzapisz.Location = new System.Drawing.Point(189, 3);
            this.butzalzapisz.Name = "butzalzapisz";
            this.butzalzapisz.Size = new System.Drawing.Size(90, 24);
            this.butzalzapisz.TabIndex = 2;
            this.butzalzapisz.Text = "Zapisz jako";
            this.butzalzapisz.Click += new System.EventHandler(this.butzalzapisz_Click);
            //
            // butzalwyslij
            //
            this.butzalwyslij.Enabled = false;
            this.butzalwyslij.Location = new System.Drawing.Point(282, 3);
            this.butzalwyslij.Name = "butzalwyslij";
            this.butzalwyslij.Size = new System.Drawing.Size(90, 24);
            this.butzalwyslij.TabIndex = 3;
            this.butzalwyslij.Text = "Wyślij";
            this.butzalwyslij.Click += new System.EventHandler(this.butzalwyslij_Click);
            //
            // pboxPodglad
            //
            this.pboxPodglad.BackColor = System.Drawing.SystemColors.ControlDark;
            this.pboxPodglad.ContextMenuStrip = this.menuObraz;
            this.pboxPodglad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pboxPodglad.Name = "pboxPodglad";
            this.pboxPodglad.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pboxPodglad.TabStop = false;
            this.pboxPodglad.Tag = "";
            //
            // menuObraz
            //
            this.menuObraz.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuObrazOtworz,
            this.menuObrazZapisz,
            this.menuObrazWyslij,
            this.menuObrazWyslijPdf,
            this.menuObrazSep1,
            this.menuObrazDrukuj,
            this.menuObrazSep2,
            this.menuObrazPowCenter,
            this.menuObrazPowNormal,
            this.menuObrazPowZoom,
            this.menuObrazPowStrech,
            this.menuObrazSep3,
            this.menuObrazWlasciwosci});
            this.menuObraz.Name = "menuObraz";
            this.menuObraz.Opening += new System.ComponentModel.CancelEventHandler(this.menuObraz_Opening);
            //
            // menuObrazOtworz
            //
            this.menuObrazOtworz.Image = global::Norvedex.Properties.Resources.otworz;
            this.menuObrazOtworz.Name = "menuObrazOtworz";
            this.menuObrazOtworz.Text = "Otwórz";
            this.menuObrazOtworz.Click += new System.EventHandler(this.menuObrazOtworz_Click);
            //
            // menuObrazZapisz
            //
            this.menuObrazZapisz.Name = "menuObrazZapisz";
            this.menuObrazZapisz.Text = "Zapisz jako...";
            this.menuObrazZapisz.Click += new System.EventHandler(this.menuObrazZapisz_Click);
            //
            // menuObrazWyslij
            //
            this.menuObrazWyslij.Name = "menuObrazWyslij";
            this.menuObrazWyslij.Text = "Wyślij pocztą";
            this.menuObrazWyslij.Click += new System.EventHandler(this.menuObrazWyslij_Click);
            //
            // menuObrazWyslijPdf
            //
            this.menuObrazWyslijPdf.Name = "menuObrazWyslijPdf";
            this.menuObrazWyslijPdf.Text = "Wyślij pocztą jako PDF";
            this.menuObrazWyslijPdf.Click += new System.EventHandler(this.menuObrazWyslijPdf_Click);
            //
            // menuObrazSep1
            //
            this.menuObrazSep1.Name = "menuObrazSep1";
            //
            // menuObrazDrukuj
            //
            this.menuObrazDrukuj.Image = global::Norvedex.Properties.Resources.drukuj;
            this.menuObrazDrukuj.Name = "menuObrazDrukuj";
            this.menuObrazDrukuj.Text = "Drukuj";
            this.menuObrazDrukuj.Click += new System.EventHandler(this.menuObrazDrukuj_Click);
            //
            // menuObrazSep2
            //
            this.menuObrazSep2.Name = "menuObrazSep2";
            //
            // menuObrazPowCenter
            //
            this.menuObrazPowCenter.Name = "menuObrazPowCenter";
            this.menuObrazPowCenter.Text = "Wyśrodkuj";
            this.menuObrazPowCenter.Click += new System.EventHandler(this.menuObrazPowCenter_Click);
            //
            // menuObrazPowNormal
            //
            this.menuObrazPowNormal.Name = "menuObrazPowNormal";
            this.menuObrazPowNormal.Text = "Rozmiar rzeczywisty";
            this.menuObrazPowNormal.Click += new System.EventHandler(this.menuObrazPowNormal_Click);
            //
            // menuObrazPowZoom
            //
            this.menuObrazPowZoom.Name = "menuObrazPowZoom";
            this.menuObrazPowZoom.Text = "Dopasuj z zachowaniem proporcji";
            this.menuObrazPowZoom.Click += new System.EventHandler(this.menuObrazPowZoom_Click);
            //
            // menuObrazPowStrech
            //
            this.menuObrazPowStrech.Name = "menuObrazPowStrech";
            this.menuObrazPowStrech.Text = "Rozciągnij";
            this.menuObrazPowStrech.Click += new System.EventHandler(this.menuObrazPowStrech_Click);
            //
            // menuObrazSep3
            //
            this.menuObrazSep3.Name = "menuObrazSep3";
            //
            // menuObrazWlasciwosci
            //
            this.menuObrazWlasciwosci.Name = "menuObrazWlasciwosci";
            this.menuObrazWlasciwosci.Text = "Właściwości pliku";
            this.menuObrazWlasciwosci.Click += new System.EventHandler(this.menuObrazWlasciwosci_Click);
            //
            // panSkan
            //
            this.panSkan.Controls.Add(this.lblSkanNazwa);
            this.panSkan.Controls.Add(this.txtSkanNazwa);
            this.panSkan.Controls.Add(this.butSkanuj);
            this.panSkan.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panSkan.Name = "panSkan";
            this.panSkan.Size = new System.Drawing.Size(547, 30);
            //
            // lblSkanNazwa
            //
            this.lblSkanNazwa.Location = new System.Drawing.Point(3, 8);
            this.lblSkanNazwa.Name = "lblSkanNazwa";
            this.lblSkanNazwa.Size = new System.Drawing.Size(50, 17);
            this.lblSkanNazwa.Text = "Nazwa";
            //
            // txtSkanNazwa
            //
            this.txtSkanNazwa.Location = new System.Drawing.Point(55, 5);
            this.txtSkanNazwa.Name = "txtSkanNazwa";
            this.txtSkanNazwa.Size = new System.Drawing.Size(300, 20);
            this.txtSkanNazwa.TabIndex = 0;
            //
            // butSkanuj
            //
            this.butSkanuj.Location = new System.Drawing.Point(362, 3);
            this.butSkanuj.Name = "butSkanuj";
            this.butSkanuj.Size = new System.Drawing.Size(90, 24);
            this.butSkanuj.TabIndex = 1;
            this.butSkanuj.Text = "Skanuj";
            this.butSkanuj.Click += new System.EventHandler(this.butSkanuj_Click);
            //
            // panDokPrzyciski
            //
            this.panDokPrzyciski.Controls.Add(this.butZapisz);
            this.panDokPrzyciski.Controls.Add(this.butDokZastosuj);
            this.panDokPrzyciski.Controls.Add(this.butDokAnuluj);
            this.panDokPrzyciski.Controls.Add(this.butDokZamknij);
            this.panDokPrzyciski.Controls.Add(this.cbNieZamykaj);
            this.panDokPrzyciski.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panDokPrzyciski.Name = "panDokPrzyciski";
            this.panDokPrzyciski.Size = new System.Drawing.Size(561, 36);
            //
            // butZapisz
            //
            this.butZapisz.Location = new System.Drawing.Point(6, 6);
            this.butZapisz.Name = "butZapisz";
            this.butZapisz.Size = new System.Drawing.Size(85, 25);
            this.butZapisz.TabIndex = 0;
            this.butZapisz.Text = "Zapisz";
            this.butZapisz.Click += new System.EventHandler(this.butDokZapisz_Click);
            //
            // butDokZastosuj
            //
            this.butDokZastosuj.Location = new System.Drawing.Point(95, 6);
            this.butDokZastosuj.Name = "butDokZastosuj";
            this.butDokZastosuj.Size = new System.Drawing.Size(85, 25);
            this.butDokZastosuj.TabIndex = 1;
            this.butDokZastosuj.Text = "Zastosuj";
            this.butDokZastosuj.Click += new System.EventHandler(this.butDokZastosuj_Click);
            //
            // butDokAnuluj
            //
            this.butDokAnuluj.Location = new System.Drawing.Point(184, 6);
            this.butDokAnuluj.Name = "butDokAnuluj";
            this.butDokAnuluj.Size = new System.Drawing.Size(85, 25);
            this.butDokAnuluj.TabIndex = 2;
            this.butDokAnuluj.Text = "Anuluj";
            this.butDokAnuluj.Click += new System.EventHandler(this.butDokAnuluj_Click);
            //
            // butDokZamknij
            //
            this.butDokZamknij.Location = new System.Drawing.Point(273, 6);
            this.butDokZamknij.Name = "butDokZamknij";
            this.butDokZamknij.Size = new System.Drawing.Size(85, 25);
            this.butDokZamknij.TabIndex = 3;
            this.butDokZamknij.Text = "Zamknij";
            this.butDokZamknij.Click += new System.EventHandler(this.butDokZamknij_Click);
            //
            // cbNieZamykaj
            //
            this.cbNieZamykaj.AutoSize = true;
            this.cbNieZamykaj.Location = new System.Drawing.Point(368, 10);
            this.cbNieZamykaj.Name = "cbNieZamykaj";
            this.cbNieZamykaj.TabIndex = 4;
            this.cbNieZamykaj.Text = "Nowy po zapisie";
            this.cbNieZamykaj.UseVisualStyleBackColor = true;
            //
            // karZADOK
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.splitKar);
            this.Controls.Add(this.toolFiltr);
            this.Name = "karZADOK";
            this.Text = "Kartoteka dokumentów";
            this.Activated += new System.EventHandler(this.karZADOK_Activated);
            this.Load += new System.EventHandler(this.karZADOK_Load);
            this.Shown += new System.EventHandler(this.karZADOK_Shown);
            this.toolFiltr.ResumeLayout(false);
            this.toolFiltr.PerformLayout();
            this.splitKar.Panel1.ResumeLayout(false);
            this.splitKar.Panel2.ResumeLayout(false);
            this.splitKar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridKar)).EndInit();
            this.mnuKar.ResumeLayout(false);
            this.tblDokument.ResumeLayout(false);
            this.tabDokument.ResumeLayout(false);
            this.tblSekcje.ResumeLayout(false);
            this.tabPozycje.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridPozycje)).EndInit();
            this.tabPola.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridPola)).EndInit();
            this.tabPlatnosci.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridPlat)).EndInit();
            this.panPlatPrzyciski.ResumeLayout(false);
            this.panUwagi.ResumeLayout(false);
            this.panUwagi.PerformLayout();
            this.panDostawca.ResumeLayout(false);
            this.panPlatnosc.ResumeLayout(false);
            this.panKwoty.ResumeLayout(false);
            this.panKwoty.PerformLayout();
            this.panNazwa.ResumeLayout(false);
            this.panNazwa.PerformLayout();
            this.panRejestr.ResumeLayout(false);
            this.panRejestr.PerformLayout();
            this.tabPliki.ResumeLayout(false);
            this.splitZalaczniki.Panel1.ResumeLayout(false);
            this.splitZalaczniki.Panel2.ResumeLayout(false);
            this.splitZalaczniki.ResumeLayout(false);
            this.menuPliki.ResumeLayout(false);
            this.panZalPrzyciski.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pboxPodglad)).EndInit();
            this.menuObraz.ResumeLayout(false);
            this.panSkan.ResumeLayout(false);
            this.panSkan.PerformLayout();
            this.panDokPrzyciski.ResumeLayout(false);
            this.panDokPrzyciski.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolFiltr;
        private System.Windows.Forms.ToolStripButton butLeft;
        private System.Windows.Forms.ToolStripSeparator toolSep1;
        private System.Windows.Forms.ToolStripButton butKarNowy;
        private System.Windows.Forms.ToolStripButton butKarEdycja;
        private System.Windows.Forms.ToolStripButton butKarPodglad;
        private System.Windows.Forms.ToolStripButton butKarUsun;
        private System.Windows.Forms.ToolStripButton butKarWydruk;
        private System.Windows.Forms.ToolStripSeparator toolSep2;
        private System.Windows.Forms.ToolStripComboBox toolrejestr;
        private System.Windows.Forms.ToolStripComboBox cmbfiltr;
        private System.Windows.Forms.ToolStripDropDownButton cmbznak;
        private System.Windows.Forms.ToolStripMenuItem cmbznakRowna;
        private System.Windows.Forms.ToolStripMenuItem cmbznakPodobna;
        private System.Windows.Forms.ToolStripTextBox txtfiltr;
        private System.Windows.Forms.ToolStripComboBox cmbplatnosc;
        private System.Windows.Forms.ToolStripButton butFiltr;
        private System.Windows.Forms.ToolStripButton butKarZamknij;
        private System.Windows.Forms.SplitContainer splitKar;
        private System.Windows.Forms.DataGridView gridKar;
        private System.Windows.Forms.ContextMenuStrip mnuKar;
        private System.Windows.Forms.ToolStripMenuItem mnuKarNowy;
        private System.Windows.Forms.ToolStripMenuItem mnuKarSuma;
        private System.Windows.Forms.ToolStripMenuItem mnuKarDrukuj;
        private System.Windows.Forms.ToolStripSeparator mnuKarSep1;
        private System.Windows.Forms.ToolStripMenuItem mnuKarKopiujDok;
        private System.Windows.Forms.ToolStripMenuItem mnuKarWklej;
        private System.Windows.Forms.ToolStripSeparator mnuKarSep2;
        private System.Windows.Forms.ToolStripMenuItem mnuKarAktualizuj;
        private System.Windows.Forms.TabControl tblDokument;
        private System.Windows.Forms.TabPage tabDokument;
        private System.Windows.Forms.TabControl tblSekcje;
        private System.Windows.Forms.TabPage tabPozycje;
        private System.Windows.Forms.DataGridView gridPozycje;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPozLp;
        private System.Windows.Forms.DataGridViewComboBoxColumn colPozKonto;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPozWartosc;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPozIlosc;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPozCena;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPozUwagi;
        private System.Windows.Forms.TabPage tabPola;
        private System.Windows.Forms.DataGridView gridPola;
        private System.Windows.Forms.DataGridViewTextBoxColumn colParLp;
        private System.Windows.Forms.DataGridViewTextBoxColumn colParNazwa;
        private System.Windows.Forms.DataGridViewTextBoxColumn colParWartosc;
        private System.Windows.Forms.DataGridViewTextBoxColumn colParLista;
        private System.Windows.Forms.DataGridViewTextBoxColumn colParWymagane;
        private System.Windows.Forms.DataGridViewTextBoxColumn colParTyp;
        private System.Windows.Forms.TabPage tabPlatnosci;
        private System.Windows.Forms.DataGridView gridPlat;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPlatID;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPlatTermin;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPlatBrutto;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPlatVAT;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPlatRachunek;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPlatData;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPlatPbnID;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPlatMPP;
        private System.Windows.Forms.Panel panPlatPrzyciski;
        private System.Windows.Forms.Button butZlecenieDodaj;
        private System.Windows.Forms.Button butWplateDodaj;
        private System.Windows.Forms.Button butPrzelewDodaj;
        private System.Windows.Forms.Button butZlecenieUsun;
        private System.Windows.Forms.TabPage tabObieg;
        private System.Windows.Forms.Panel panUwagi;
        private System.Windows.Forms.Label lbldok_uwagi;
        private System.Windows.Forms.TextBox txtdok_uwagi;
        private System.Windows.Forms.Panel panDostawca;
        private System.Windows.Forms.Label lbldostawca;
        private System.Windows.Forms.ComboBox cmbdostawca;
        private System.Windows.Forms.Label lblpracownik;
        private System.Windows.Forms.ComboBox cmbpracownik;
        private System.Windows.Forms.Panel panPlatnosc;
        private System.Windows.Forms.Label lblforma;
        private System.Windows.Forms.ComboBox cmbforma;
        private System.Windows.Forms.Label lblplat_termin;
        private Norvedex.DataPustaPicker txtplat_termin;
        private System.Windows.Forms.Panel panKwoty;
        private System.Windows.Forms.Label lbldok_netto;
        private Norvedex.DecimalTextBox txtdok_netto;
        private System.Windows.Forms.Label lbldok_vat;
        private Norvedex.DecimalTextBox txtdok_vat;
        private System.Windows.Forms.Label lbldok_brutto;
        private Norvedex.DecimalTextBox txtdok_brutto;
        private System.Windows.Forms.TextBox txtwal_id;
        private System.Windows.Forms.Label lbldok_koszty;
        private Norvedex.DecimalTextBox txtdok_koszty;
        private System.Windows.Forms.Label lbldok_nieujete;
        private Norvedex.DecimalTextBox txtdok_nieujete;
        private System.Windows.Forms.Panel panNazwa;
        private System.Windows.Forms.Label lblkon_nip;
        private System.Windows.Forms.TextBox txtkon_nip;
        private System.Windows.Forms.Button butkon_wpisz;
        private System.Windows.Forms.Button butDokKontrahent;
        private System.Windows.Forms.Label lblkon_id;
        private System.Windows.Forms.TextBox txtkon_id;
        private System.Windows.Forms.Label lblkon_nazwa;
        private System.Windows.Forms.TextBox txtkon_nazwa;
        private System.Windows.Forms.Label lblkon_adres;
        private System.Windows.Forms.TextBox txtkon_kodpocz;
        private System.Windows.Forms.TextBox txtkon_miejscowosc;
        private System.Windows.Forms.Label lblkon_ulica;
        private System.Windows.Forms.TextBox txtkon_ulica;
        private System.Windows.Forms.Label lblkon_rachunek;
        private System.Windows.Forms.TextBox txtkon_rachunek;
        private System.Windows.Forms.CheckBox cbsplit_payment;
        private System.Windows.Forms.Panel panRejestr;
        private System.Windows.Forms.Label lblrejestr;
        private System.Windows.Forms.ComboBox cmbrejestr;
        private System.Windows.Forms.Label lblrej_numer;
        private System.Windows.Forms.TextBox txtrej_numer;
        private System.Windows.Forms.Label lbldokument;
        private System.Windows.Forms.ComboBox cmbdokument;
        private System.Windows.Forms.Label lblrej_data;
        private System.Windows.Forms.DateTimePicker txtrej_data;
        private System.Windows.Forms.Label lbldok_numer;
        private System.Windows.Forms.TextBox txtdok_numer;
        private System.Windows.Forms.Label lbldok_data;
        private System.Windows.Forms.DateTimePicker txtdok_data;
        private System.Windows.Forms.Label lbldok_dotyczy;
        private System.Windows.Forms.ComboBox cmbdok_dotyczy;
        private System.Windows.Forms.TabPage tabPliki;
        private System.Windows.Forms.SplitContainer splitZalaczniki;
        private System.Windows.Forms.ListView lstPliki;
        private System.Windows.Forms.ContextMenuStrip menuPliki;
        private System.Windows.Forms.ToolStripMenuItem menuPlikiUsun;
        private System.Windows.Forms.Panel panZalPrzyciski;
        private System.Windows.Forms.Button butzaldodaj;
        private System.Windows.Forms.Button butzalusun;
        private System.Windows.Forms.Button butzalzapisz;
        private System.Windows.Forms.Button butzalwyslij;
        private System.Windows.Forms.PictureBox pboxPodglad;
        private System.Windows.Forms.ContextMenuStrip menuObraz;
        private System.Windows.Forms.ToolStripMenuItem menuObrazOtworz;
        private System.Windows.Forms.ToolStripMenuItem menuObrazZapisz;
        private System.Windows.Forms.ToolStripMenuItem menuObrazWyslij;
        private System.Windows.Forms.ToolStripMenuItem menuObrazWyslijPdf;
        private System.Windows.Forms.ToolStripSeparator menuObrazSep1;
        private System.Windows.Forms.ToolStripMenuItem menuObrazDrukuj;
        private System.Windows.Forms.ToolStripSeparator menuObrazSep2;
        private System.Windows.Forms.ToolStripMenuItem menuObrazPowCenter;
        private System.Windows.Forms.ToolStripMenuItem menuObrazPowNormal;
        private System.Windows.Forms.ToolStripMenuItem menuObrazPowZoom;
        private System.Windows.Forms.ToolStripMenuItem menuObrazPowStrech;
        private System.Windows.Forms.ToolStripSeparator menuObrazSep3;
        private System.Windows.Forms.ToolStripMenuItem menuObrazWlasciwosci;
        private System.Windows.Forms.Panel panSkan;
        private System.Windows.Forms.Label lblSkanNazwa;
        private System.Windows.Forms.TextBox txtSkanNazwa;
        private System.Windows.Forms.Button butSkanuj;
        private System.Windows.Forms.Panel panDokPrzyciski;
        private System.Windows.Forms.Button butZapisz;
        private System.Windows.Forms.Button butDokZastosuj;
        private System.Windows.Forms.Button butDokAnuluj;
        private System.Windows.Forms.Button butDokZamknij;
        private System.Windows.Forms.CheckBox cbNieZamykaj;
    }
}
