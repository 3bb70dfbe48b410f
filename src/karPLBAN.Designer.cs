namespace Norvedex
{
    partial class karPLBAN
    {
        private System.ComponentModel.IContainer components = null;

        private ParamPBank ParDok;
        private ParametryFiltra akt_filtr;
        private System.Windows.Forms.Form akt_parent;
        private int akt_rachid;
        private int start_id;
        private System.Windows.Forms.Panel pan_wczytaj;
        private System.Windows.Forms.Panel pan_panel;
        private bool upr_edycja;
        private bool blok_podglad;
        private bool mod_zrodla;
        private bool zmieniono_dane;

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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle styleKwota = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle styleVAT = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolFiltr = new System.Windows.Forms.ToolStrip();
            this.butLeft = new System.Windows.Forms.ToolStripButton();
            this.butnowy = new System.Windows.Forms.ToolStripButton();
            this.butedycja = new System.Windows.Forms.ToolStripButton();
            this.butusun = new System.Windows.Forms.ToolStripButton();
            this.toolSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolrachunek = new System.Windows.Forms.ToolStripComboBox();
            this.cmbmiesiac = new System.Windows.Forms.ToolStripComboBox();
            this.labFiltr = new System.Windows.Forms.ToolStripLabel();
            this.cmbfiltr = new System.Windows.Forms.ToolStripComboBox();
            this.cmbznak = new System.Windows.Forms.ToolStripDropDownButton();
            this.zmbznakrowna = new System.Windows.Forms.ToolStripMenuItem();
            this.cmbznakpodobna = new System.Windows.Forms.ToolStripMenuItem();
            this.txtfiltr = new System.Windows.Forms.ToolStripTextBox();
            this.butzastosuj = new System.Windows.Forms.ToolStripButton();
            this.butzamknij = new System.Windows.Forms.ToolStripButton();
            this.butdrukuj = new System.Windows.Forms.ToolStripButton();
            this.splitKartoteka = new System.Windows.Forms.SplitContainer();
            this.gridPLINAD = new System.Windows.Forms.DataGridView();
            this.tblDokument = new System.Windows.Forms.TabControl();
            this.tabDokOgolne = new System.Windows.Forms.TabPage();
            this.labidnad = new System.Windows.Forms.Label();
            this.txtidnad = new System.Windows.Forms.TextBox();
            this.labrachunek = new System.Windows.Forms.Label();
            this.cmbrachunek = new System.Windows.Forms.ComboBox();
            this.labnumer = new System.Windows.Forms.Label();
            this.txtnumer = new System.Windows.Forms.TextBox();
            this.labdata = new System.Windows.Forms.Label();
            this.txtdata = new System.Windows.Forms.DateTimePicker();
            this.toolBanFiltr = new System.Windows.Forms.ToolStrip();
            this.labbanfiltr = new System.Windows.Forms.ToolStripLabel();
            this.cmbbanfiltr = new System.Windows.Forms.ToolStripComboBox();
            this.txtbanfiltr = new System.Windows.Forms.ToolStripTextBox();
            this.butbanzastosuj = new System.Windows.Forms.ToolStripButton();
            this.gridBan = new System.Windows.Forms.DataGridView();
            this.colBanDodaj = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colBanWplID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBanZakID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBanRejID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBanRejSymbol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBanRejNumer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBanRejData = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBanDok = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBanDokNumer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBanDotyczy = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBanSplitPayment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBanKontrahent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBanNIP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBanRachunek = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBanKonMiasto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBanKonAdres = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBanBrutto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBanVAT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBanTermin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mnuPrzesylki = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuZazZaznacz = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuZazUsun = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuZazSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuZazPokaz = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuZazSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuPrzesWyglad = new System.Windows.Forms.ToolStripMenuItem();
            this.labrazem = new System.Windows.Forms.Label();
            this.txtrazem = new Norvedex.DecimalTextBox();
            this.txtwaluta = new System.Windows.Forms.TextBox();
            this.labplik = new System.Windows.Forms.Label();
            this.lstplik = new System.Windows.Forms.ListView();
            this.mnuPlik = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuPlikUtworz = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPlikSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuPlikOtworz = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPlikOtworzZ = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPlikZapisz = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPlikSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuPlikUsun = new System.Windows.Forms.ToolStripMenuItem();
            this.labuwagi = new System.Windows.Forms.Label();
            this.txtuwagi = new System.Windows.Forms.TextBox();
            this.butUtworz = new System.Windows.Forms.Button();
            this.butZapisz = new System.Windows.Forms.Button();
            this.butAnuluj = new System.Windows.Forms.Button();
            this.tabDokZalaczniki = new System.Windows.Forms.TabPage();
            this.splitZalaczniki = new System.Windows.Forms.SplitContainer();
            this.lstPliki = new System.Windows.Forms.ListView();
            this.colPlikNazwa = new System.Windows.Forms.ColumnHeader();
            this.colPlikUser = new System.Windows.Forms.ColumnHeader();
            this.colPlikRozmiar = new System.Windows.Forms.ColumnHeader();
            this.colPlikData = new System.Windows.Forms.ColumnHeader();
            this.menuPliki = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuPlikiOtworz = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPlikiOtworzZ = new System.Windows.Forms.ToolStripMenuItem();
            this.menuZrodloSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuPlikiWyslij = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPlikiZapisz = new System.Windows.Forms.ToolStripMenuItem();
            this.menuZrodloSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuPlikiNazwa = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPlikiUsun = new System.Windows.Forms.ToolStripMenuItem();
            this.menuZrodloSep3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuPlikiWidok = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPlikiWidokDuze = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPlikiWidokMale = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPlikiWidokLista = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPlikiWidokSzczegoly = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPlikiOdswiez = new System.Windows.Forms.ToolStripMenuItem();
            this.menuZrodloSep5 = new System.Windows.Forms.ToolStripSeparator();
            this.menuPlikiDodajPlik = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPlikiWklejPlik = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPlikiWklejLacze = new System.Windows.Forms.ToolStripMenuItem();
            this.menuZrodloSep6 = new System.Windows.Forms.ToolStripSeparator();
            this.menuPlikiZapamietaj = new System.Windows.Forms.ToolStripMenuItem();
            this.pboxPodglad = new System.Windows.Forms.PictureBox();
            this.menuObraz = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuObrazOtworz = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObrazZapisz = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObrazWyslij = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObrazWyslijPdf = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObrazDrukuj = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObrazSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuObrazPow = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObrazPowCenter = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObrazPowNormal = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObrazPowStrech = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObrazPowZoom = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObrazSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuObrazParametry = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObrazWlasciwosci = new System.Windows.Forms.ToolStripMenuItem();
            this.menuObrazZapamietaj = new System.Windows.Forms.ToolStripMenuItem();
            this.panSkan = new System.Windows.Forms.Panel();
            this.butSkanuj = new System.Windows.Forms.Button();
            this.labSkanNazwa = new System.Windows.Forms.Label();
            this.txtSkanNazwa = new System.Windows.Forms.TextBox();
            this.butSkanDodaj = new System.Windows.Forms.Button();
            this.butDokZamknij = new System.Windows.Forms.Button();
            this.mnuSlownik = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuSloWpisz = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSloSep0 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSloNowy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSloEdycja = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSloUsun = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSloSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSloDrukuj = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSloKopiuj = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSloKopiujAdres = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSloKopiujSep = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSloKopiujWiersz = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSloKopiujAll = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSloSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSloOdswiez = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSloZapamietaj = new System.Windows.Forms.ToolStripMenuItem();
            this.toolFiltr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitKartoteka)).BeginInit();
            this.splitKartoteka.Panel1.SuspendLayout();
            this.splitKartoteka.Panel2.SuspendLayout();
            this.splitKartoteka.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPLINAD)).BeginInit();
            this.tblDokument.SuspendLayout();
            this.tabDokOgolne.SuspendLayout();
            this.toolBanFiltr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridBan)).BeginInit();
            this.mnuPrzesylki.SuspendLayout();
            this.mnuPlik.SuspendLayout();
            this.tabDokZalaczniki.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitZalaczniki)).BeginInit();
            this.splitZalaczniki.Panel1.SuspendLayout();
            this.splitZalaczniki.Panel2.SuspendLayout();
            this.splitZalaczniki.SuspendLayout();
            this.menuPliki.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pboxPodglad)).BeginInit();
            this.menuObraz.SuspendLayout();
            this.panSkan.SuspendLayout();
            this.mnuSlownik.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolFiltr
            // 
            this.toolFiltr.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolFiltr.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.butLeft,
            this.butnowy,
            this.butedycja,
            this.butusun,
            this.toolSep1,
            this.toolrachunek,
            this.cmbmiesiac,
            this.labFiltr,
            this.cmbfiltr,
            this.cmbznak,
            this.txtfiltr,
            this.butzastosuj,
            this.butzamknij,
            this.butdrukuj});
            this.toolFiltr.Location = new System.Drawing.Point(0, 0);
            this.toolFiltr.Name = "toolFiltr";
            this.toolFiltr.Padding = new System.Windows.Forms.Padding(0, 2, 1, 3);
            this.toolFiltr.ShowItemToolTips = false;
            this.toolFiltr.Size = new System.Drawing.Size(984, 29);
            this.toolFiltr.TabIndex = 0;
            this.toolFiltr.Text = "toolFiltr";
            // 
            // butLeft
            // 
            this.butLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butLeft.Image = global::Norvedex.Properties.Resources.zwin;
            this.butLeft.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butLeft.Name = "butLeft";
            this.butLeft.Size = new System.Drawing.Size(23, 21);
            this.butLeft.Text = "Zwiń menu";
            this.butLeft.Click += new System.EventHandler(this.butLeft_Click);
            // 
            // butnowy
            // 
            this.butnowy.Image = global::Norvedex.Properties.Resources.dodaj;
            this.butnowy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butnowy.Name = "butnowy";
            this.butnowy.Size = new System.Drawing.Size(56, 21);
            this.butnowy.Text = "Nowy";
            this.butnowy.Click += new System.EventHandler(this.butnowy_Click);
            // 
            // butedycja
            // 
            this.butedycja.Image = global::Norvedex.Properties.Resources.edycja;
            this.butedycja.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butedycja.Name = "butedycja";
            this.butedycja.Size = new System.Drawing.Size(61, 21);
            this.butedycja.Text = "Otwórz";
            this.butedycja.Click += new System.EventHandler(this.butedycja_Click);
            // 
            // butusun
            // 
            this.butusun.Image = global::Norvedex.Properties.Resources.usun;
            this.butusun.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butusun.Name = "butusun";
            this.butusun.Size = new System.Drawing.Size(54, 21);
            this.butusun.Text = "Usuń";
            this.butusun.Click += new System.EventHandler(this.butusun_Click);
            // 
            // toolSep1
            // 
            this.toolSep1.Name = "toolSep1";
            this.toolSep1.Size = new System.Drawing.Size(6, 24);
            // 
            // toolrachunek
            // 
            this.toolrachunek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolrachunek.MaxDropDownItems = 24;
            this.toolrachunek.Name = "toolrachunek";
            this.toolrachunek.Size = new System.Drawing.Size(180, 24);
            this.toolrachunek.ToolTipText = "Rachunek bankowy";
            this.toolrachunek.SelectedIndexChanged += new System.EventHandler(this.toolrachunek_SelectedIndexChanged);
            // 
            // cmbmiesiac
            // 
            this.cmbmiesiac.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbmiesiac.MaxDropDownItems = 24;
            this.cmbmiesiac.Name = "cmbmiesiac";
            this.cmbmiesiac.Size = new System.Drawing.Size(90, 24);
            this.cmbmiesiac.SelectedIndexChanged += new System.EventHandler(this.cmbmiesiac_SelectedIndexChanged);
            // 
            // labFiltr
            // 
            this.labFiltr.Name = "labFiltr";
            this.labFiltr.Size = new System.Drawing.Size(39, 21);
            this.labFiltr.Text = " Filtr:";
            // 
            // cmbfiltr
            // 
            this.cmbfiltr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbfiltr.MaxDropDownItems = 24;
            this.cmbfiltr.Name = "cmbfiltr";
            this.cmbfiltr.Size = new System.Drawing.Size(150, 24);
            this.cmbfiltr.SelectedIndexChanged += new System.EventHandler(this.cmbfiltr_SelectedIndexChanged);
            // 
            // cmbznak
            // 
            this.cmbznak.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.cmbznak.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zmbznakrowna,
            this.cmbznakpodobna});
            this.cmbznak.Name = "cmbznak";
            this.cmbznak.ShowDropDownArrow = false;
            this.cmbznak.Size = new System.Drawing.Size(21, 21);
            this.cmbznak.Text = "~";
            this.cmbznak.ToolTipText = "Rodzaj porównania";
            // 
            // zmbznakrowna
            // 
            this.zmbznakrowna.Name = "zmbznakrowna";
            this.zmbznakrowna.Size = new System.Drawing.Size(204, 22);
            this.zmbznakrowna.Text = "=  - równa od lewej";
            this.zmbznakrowna.Click += new System.EventHandler(this.zmbznakrowna_Click);
            // 
            // cmbznakpodobna
            // 
            this.cmbznakpodobna.Name = "cmbznakpodobna";
            this.cmbznakpodobna.Size = new System.Drawing.Size(204, 22);
            this.cmbznakpodobna.Text = "~ - zawiera wyraz";
            this.cmbznakpodobna.Click += new System.EventHandler(this.cmbznakpodobna_Click);
            // 
            // txtfiltr
            // 
            this.txtfiltr.Name = "txtfiltr";
            this.txtfiltr.Size = new System.Drawing.Size(120, 24);
            this.txtfiltr.TextBox.MinimumSize = new System.Drawing.Size(120, 0);
            this.txtfiltr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtfiltr_KeyDown);
            // 
            // butzastosuj
            // 
            this.butzastosuj.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.butzastosuj.Name = "butzastosuj";
            this.butzastosuj.Size = new System.Drawing.Size(60, 21);
            this.butzastosuj.Text = "Zastosuj";
            this.butzastosuj.Click += new System.EventHandler(this.butzastosuj_Click);
            // 
            // butzamknij
            // 
            this.butzamknij.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.butzamknij.Image = global::Norvedex.Properties.Resources.zamknij;
            this.butzamknij.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butzamknij.Name = "butzamknij";
            this.butzamknij.Size = new System.Drawing.Size(73, 21);
            this.butzamknij.Text = "Zamknij";
            this.butzamknij.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.butzamknij.Click += new System.EventHandler(this.butzamknij_Click);
            // 
            // butdrukuj
            // 
            this.butdrukuj.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.butdrukuj.Image = global::Norvedex.Properties.Resources.drukuj;
            this.butdrukuj.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butdrukuj.Name = "butdrukuj";
            this.butdrukuj.Size = new System.Drawing.Size(65, 21);
            this.butdrukuj.Text = "Drukuj";
            this.butdrukuj.Click += new System.EventHandler(this.butdrukuj_Click);
            // 
            // splitKartoteka
            // 
            this.splitKartoteka.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitKartoteka.Location = new System.Drawing.Point(0, 29);
            this.splitKartoteka.Name = "splitKartoteka";
            // 
            // splitKartoteka.Panel1
            // 
            this.splitKartoteka.Panel1.Controls.Add(this.gridPLINAD);
            // 
            // splitKartoteka.Panel2
            // 
            this.splitKartoteka.Panel2.Controls.Add(this.tblDokument);
            this.splitKartoteka.Size = new System.Drawing.Size(984, 532);
            this.splitKartoteka.SplitterDistance = 420;
            this.splitKartoteka.TabIndex = 1;
            this.splitKartoteka.Resize += new System.EventHandler(this.splitSlownik_Resize);
            // 
            // gridPLINAD
            // 
            this.gridPLINAD.AllowUserToAddRows = false;
            this.gridPLINAD.AllowUserToDeleteRows = false;
            this.gridPLINAD.AllowUserToOrderColumns = true;
            this.gridPLINAD.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridPLINAD.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridPLINAD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPLINAD.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.gridPLINAD.Location = new System.Drawing.Point(0, 0);
            this.gridPLINAD.Name = "gridPLINAD";
            this.gridPLINAD.ReadOnly = true;
            this.gridPLINAD.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridPLINAD.Size = new System.Drawing.Size(420, 532);
            this.gridPLINAD.TabIndex = 0;
            this.gridPLINAD.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridPLINAD_CellDoubleClick);
            this.gridPLINAD.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridPLINAD_CellMouseDown);
            this.gridPLINAD.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridPLINAD_ColumnHeaderMouseClick);
            this.gridPLINAD.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridPLINAD_RowEnter);
            this.gridPLINAD.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridPLINAD_KeyDown);
            // 
            // tblDokument
            // 
            this.tblDokument.Controls.Add(this.tabDokOgolne);
            this.tblDokument.Controls.Add(this.tabDokZalaczniki);
            this.tblDokument.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblDokument.Location = new System.Drawing.Point(0, 0);
            this.tblDokument.Name = "tblDokument";
            this.tblDokument.SelectedIndex = 0;
            this.tblDokument.Size = new System.Drawing.Size(560, 532);
            this.tblDokument.TabIndex = 0;
            this.tblDokument.SelectedIndexChanged += new System.EventHandler(this.tblDokument_SelectedIndexChanged);
            this.tblDokument.SizeChanged += new System.EventHandler(this.tabDokument_SizeChanged);
            // 
            // tabDokOgolne
            // 
            this.tabDokOgolne.Controls.Add(this.labidnad);
            this.tabDokOgolne.Controls.Add(this.txtidnad);
            this.tabDokOgolne.Controls.Add(this.labrachunek);
            this.tabDokOgolne.Controls.Add(this.cmbrachunek);
            this.tabDokOgolne.Controls.Add(this.labnumer);
            this.tabDokOgolne.Controls.Add(this.txtnumer);
            this.tabDokOgolne.Controls.Add(this.labdata);
            this.tabDokOgolne.Controls.Add(this.txtdata);
            this.tabDokOgolne.Controls.Add(this.toolBanFiltr);
            this.tabDokOgolne.Controls.Add(this.gridBan);
            this.tabDokOgolne.Controls.Add(this.labrazem);
            this.tabDokOgolne.Controls.Add(this.txtrazem);
            this.tabDokOgolne.Controls.Add(this.txtwaluta);
            this.tabDokOgolne.Controls.Add(this.labplik);
            this.tabDokOgolne.Controls.Add(this.lstplik);
            this.tabDokOgolne.Controls.Add(this.labuwagi);
            this.tabDokOgolne.Controls.Add(this.txtuwagi);
            this.tabDokOgolne.Controls.Add(this.butUtworz);
            this.tabDokOgolne.Controls.Add(this.butZapisz);
            this.tabDokOgolne.Controls.Add(this.butAnuluj);
            this.tabDokOgolne.Location = new System.Drawing.Point(4, 22);
            this.tabDokOgolne.Name = "tabDokOgolne";
            this.tabDokOgolne.Size = new System.Drawing.Size(552, 506);
            this.tabDokOgolne.TabIndex = 0;
            this.tabDokOgolne.Text = "Dane pliku";
            this.tabDokOgolne.UseVisualStyleBackColor = true;
            this.tabDokOgolne.Resize += new System.EventHandler(this.tabDokOgolne_Resize);
            // 
            // labidnad
            // 
            this.labidnad.AutoSize = true;
            this.labidnad.Location = new System.Drawing.Point(8, 6);
            this.labidnad.Name = "labidnad";
            this.labidnad.Size = new System.Drawing.Size(45, 13);
            this.labidnad.Text = "Lp. pliku";
            // 
            // txtidnad
            // 
            this.txtidnad.Location = new System.Drawing.Point(8, 22);
            this.txtidnad.Name = "txtidnad";
            this.txtidnad.ReadOnly = true;
            this.txtidnad.Size = new System.Drawing.Size(70, 20);
            this.txtidnad.TabIndex = 0;
            this.txtidnad.TabStop = false;
            // 
            // labrachunek
            // 
            this.labrachunek.AutoSize = true;
            this.labrachunek.Location = new System.Drawing.Point(84, 6);
            this.labrachunek.Name = "labrachunek";
            this.labrachunek.Size = new System.Drawing.Size(90, 13);
            this.labrachunek.Text = "Rachunek bankowy";
            // 
            // cmbrachunek
            // 
            this.cmbrachunek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbrachunek.Location = new System.Drawing.Point(84, 22);
            this.cmbrachunek.Name = "cmbrachunek";
            this.cmbrachunek.Size = new System.Drawing.Size(210, 21);
            this.cmbrachunek.TabIndex = 1;
            this.cmbrachunek.SelectedIndexChanged += new System.EventHandler(this.cmbrachunek_SelectedIndexChanged);
            // 
            // labnumer
            // 
            this.labnumer.AutoSize = true;
            this.labnumer.Location = new System.Drawing.Point(300, 6);
            this.labnumer.Name = "labnumer";
            this.labnumer.Size = new System.Drawing.Size(60, 13);
            this.labnumer.Text = "Numer pliku";
            // 
            // txtnumer
            // 
            this.txtnumer.Location = new System.Drawing.Point(300, 22);
            this.txtnumer.MaxLength = 50;
            this.txtnumer.Name = "txtnumer";
            this.txtnumer.Size = new System.Drawing.Size(120, 20);
            this.txtnumer.TabIndex = 2;
            // 
            // labdata
            // 
            this.labdata.AutoSize = true;
            this.labdata.Location = new System.Drawing.Point(426, 6);
            this.labdata.Name = "labdata";
            this.labdata.Size = new System.Drawing.Size(50, 13);
            this.labdata.Text = "Data pliku";
            // 
            // txtdata
            // 
            this.txtdata.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtdata.Location = new System.Drawing.Point(426, 22);
            this.txtdata.Name = "txtdata";
            this.txtdata.Size = new System.Drawing.Size(102, 20);
            this.txtdata.TabIndex = 3;
            this.txtdata.ValueChanged += new System.EventHandler(this.txtdata_ValueChanged);
            // 
            // toolBanFiltr
            // 
            this.toolBanFiltr.Dock = System.Windows.Forms.DockStyle.None;
            this.toolBanFiltr.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolBanFiltr.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.labbanfiltr,
            this.cmbbanfiltr,
            this.txtbanfiltr,
            this.butbanzastosuj});
            this.toolBanFiltr.Location = new System.Drawing.Point(8, 48);
            this.toolBanFiltr.Name = "toolBanFiltr";
            this.toolBanFiltr.Size = new System.Drawing.Size(420, 25);
            this.toolBanFiltr.TabIndex = 4;
            this.toolBanFiltr.Text = "toolBanFiltr";
            // 
            // labbanfiltr
            // 
            this.labbanfiltr.Name = "labbanfiltr";
            this.labbanfiltr.Size = new System.Drawing.Size(48, 22);
            this.labbanfiltr.Text = "Szukaj:";
            // 
            // cmbbanfiltr
            // 
            this.cmbbanfiltr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbbanfiltr.Name = "cmbbanfiltr";
            this.cmbbanfiltr.Size = new System.Drawing.Size(140, 25);
            // 
            // txtbanfiltr
            // 
            this.txtbanfiltr.Name = "txtbanfiltr";
            this.txtbanfiltr.Size = new System.Drawing.Size(140, 25);
            this.txtbanfiltr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtbanfiltr_KeyDown);
            // 
            // butbanzastosuj
            // 
            this.butbanzastosuj.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.butbanzastosuj.Name = "butbanzastosuj";
            this.butbanzastosuj.Size = new System.Drawing.Size(60, 22);
            this.butbanzastosuj.Text = "Zastosuj";
            this.butbanzastosuj.Click += new System.EventHandler(this.butbanzastosuj_Click);
            // 
            // gridBan
            // 
            this.gridBan.AllowUserToAddRows = false;
            this.gridBan.AllowUserToDeleteRows = false;
            this.gridBan.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridBan.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colBanDodaj,
            this.colBanWplID,
            this.colBanZakID,
            this.colBanRejID,
            this.colBanRejSymbol,
            this.colBanRejNumer,
            this.colBanRejData,
            this.colBanDok,
            this.colBanDokNumer,
            this.colBanDotyczy,
            this.colBanSplitPayment,
            this.colBanKontrahent,
            this.colBanNIP,
            this.colBanRachunek,
            this.colBanKonMiasto,
            this.colBanKonAdres,
            this.colBanBrutto,
            this.colBanVAT,
            this.colBanTermin});
            this.gridBan.ContextMenuStrip = this.mnuPrzesylki;
            this.gridBan.Location = new System.Drawing.Point(8, 76);
            this.gridBan.Name = "gridBan";
            this.gridBan.RowHeadersWidth = 25;
            this.gridBan.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridBan.Size = new System.Drawing.Size(520, 250);
            this.gridBan.TabIndex = 5;
            this.gridBan.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridBan_CellDoubleClick);
            this.gridBan.CurrentCellDirtyStateChanged += new System.EventHandler(this.gridBan_CurrentCellDirtyStateChanged);
            // Mono nie zgłasza CurrentCellDirtyStateChanged: kliknięcie pola wyboru (już przełączonego) zgłasza CellContentClick
            this.gridBan.CellContentClick += (s, e) => this.gridBan_CurrentCellDirtyStateChanged(s, e);
            this.gridBan.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.gridPrzes_EditingControlShowing);
            // 
            // colBanDodaj
            // 
            this.colBanDodaj.HeaderText = "Dodaj";
            this.colBanDodaj.Name = "colBanDodaj";
            this.colBanDodaj.Width = 40;
            // 
            // colBanWplID
            // 
            this.colBanWplID.HeaderText = "Id wpłaty";
            this.colBanWplID.Name = "colBanWplID";
            this.colBanWplID.ReadOnly = true;
            this.colBanWplID.Visible = false;
            // 
            // colBanZakID
            // 
            this.colBanZakID.HeaderText = "Id dokumentu";
            this.colBanZakID.Name = "colBanZakID";
            this.colBanZakID.ReadOnly = true;
            this.colBanZakID.Visible = false;
            // 
            // colBanRejID
            // 
            this.colBanRejID.HeaderText = "Id rejestru";
            this.colBanRejID.Name = "colBanRejID";
            this.colBanRejID.ReadOnly = true;
            this.colBanRejID.Visible = false;
            // 
            // colBanRejSymbol
            // 
            this.colBanRejSymbol.HeaderText = "Rejestr";
            this.colBanRejSymbol.Name = "colBanRejSymbol";
            this.colBanRejSymbol.ReadOnly = true;
            this.colBanRejSymbol.Width = 60;
            // 
            // colBanRejNumer
            // 
            this.colBanRejNumer.HeaderText = "Lp. rejestru";
            this.colBanRejNumer.Name = "colBanRejNumer";
            this.colBanRejNumer.ReadOnly = true;
            this.colBanRejNumer.Width = 60;
            // 
            // colBanRejData
            // 
            this.colBanRejData.HeaderText = "Data rejestracji";
            this.colBanRejData.Name = "colBanRejData";
            this.colBanRejData.ReadOnly = true;
            this.colBanRejData.Width = 75;
            // 
            // colBanDok
            // 
            this.colBanDok.HeaderText = "Dokument";
            this.colBanDok.Name = "colBanDok";
            this.colBanDok.ReadOnly = true;
            this.colBanDok.Width = 60;
            // 
            // colBanDokNumer
            // 
            this.colBanDokNumer.HeaderText = "Numer dokumentu";
            this.colBanDokNumer.Name = "colBanDokNumer";
            this.colBanDokNumer.ReadOnly = true;
            // 
            // colBanDotyczy
            // 
            this.colBanDotyczy.HeaderText = "Dotyczy";
            this.colBanDotyczy.Name = "colBanDotyczy";
            this.colBanDotyczy.ReadOnly = true;
            // 
            // colBanSplitPayment
            // 
            this.colBanSplitPayment.HeaderText = "MPP";
            this.colBanSplitPayment.Name = "colBanSplitPayment";
            this.colBanSplitPayment.ReadOnly = true;
            this.colBanSplitPayment.Width = 40;
            // 
            // colBanKontrahent
            // 
            this.colBanKontrahent.HeaderText = "Nazwa kontrahenta";
            this.colBanKontrahent.Name = "colBanKontrahent";
            this.colBanKontrahent.ReadOnly = true;
            this.colBanKontrahent.Width = 150;
            // 
            // colBanNIP
            // 
            this.colBanNIP.HeaderText = "NIP";
            this.colBanNIP.Name = "colBanNIP";
            this.colBanNIP.ReadOnly = true;
            this.colBanNIP.Width = 85;
            // 
            // colBanRachunek
            // 
            this.colBanRachunek.HeaderText = "Rachunek bankowy";
            this.colBanRachunek.Name = "colBanRachunek";
            this.colBanRachunek.ReadOnly = true;
            this.colBanRachunek.Width = 180;
            // 
            // colBanKonMiasto
            // 
            this.colBanKonMiasto.HeaderText = "Kod, miejscowość";
            this.colBanKonMiasto.Name = "colBanKonMiasto";
            this.colBanKonMiasto.ReadOnly = true;
            // 
            // colBanKonAdres
            // 
            this.colBanKonAdres.HeaderText = "Ulica, nr domu";
            this.colBanKonAdres.Name = "colBanKonAdres";
            this.colBanKonAdres.ReadOnly = true;
            // 
            // colBanBrutto
            // 
            styleKwota.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            styleKwota.Format = "N2";
            this.colBanBrutto.DefaultCellStyle = styleKwota;
            this.colBanBrutto.HeaderText = "Kwota";
            this.colBanBrutto.Name = "colBanBrutto";
            this.colBanBrutto.ReadOnly = true;
            this.colBanBrutto.Width = 80;
            // 
            // colBanVAT
            // 
            styleVAT.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            styleVAT.Format = "N2";
            this.colBanVAT.DefaultCellStyle = styleVAT;
            this.colBanVAT.HeaderText = "Kwota VAT";
            this.colBanVAT.Name = "colBanVAT";
            this.colBanVAT.ReadOnly = true;
            this.colBanVAT.Width = 70;
            // 
            // colBanTermin
            // 
            this.colBanTermin.HeaderText = "Termin płatności";
            this.colBanTermin.Name = "colBanTermin";
            this.colBanTermin.ReadOnly = true;
            this.colBanTermin.Width = 75;
            // 
            // mnuPrzesylki
            // 
            this.mnuPrzesylki.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuZazZaznacz,
            this.mnuZazUsun,
            this.mnuZazSep1,
            this.mnuZazPokaz,
            this.mnuZazSep2,
            this.mnuPrzesWyglad});
            this.mnuPrzesylki.Name = "mnuPrzesylki";
            this.mnuPrzesylki.Size = new System.Drawing.Size(230, 104);
            this.mnuPrzesylki.Opening += new System.ComponentModel.CancelEventHandler(this.mnuPrzesylki_Opening);
            // 
            // mnuZazZaznacz
            // 
            this.mnuZazZaznacz.Name = "mnuZazZaznacz";
            this.mnuZazZaznacz.Size = new System.Drawing.Size(229, 22);
            this.mnuZazZaznacz.Text = "Dodaj wybrane do pliku";
            this.mnuZazZaznacz.Click += new System.EventHandler(this.mnuZazZaznacz_Click);
            // 
            // mnuZazUsun
            // 
            this.mnuZazUsun.Name = "mnuZazUsun";
            this.mnuZazUsun.Size = new System.Drawing.Size(229, 22);
            this.mnuZazUsun.Text = "Usuń wybrane z pliku";
            this.mnuZazUsun.Click += new System.EventHandler(this.mnuZazUsun_Click);
            // 
            // mnuZazSep1
            // 
            this.mnuZazSep1.Name = "mnuZazSep1";
            this.mnuZazSep1.Size = new System.Drawing.Size(226, 6);
            // 
            // mnuZazPokaz
            // 
            this.mnuZazPokaz.Image = global::Norvedex.Properties.Resources.podglad;
            this.mnuZazPokaz.Name = "mnuZazPokaz";
            this.mnuZazPokaz.Size = new System.Drawing.Size(229, 22);
            this.mnuZazPokaz.Text = "Pokaż dokument";
            this.mnuZazPokaz.DropDownOpening += new System.EventHandler(this.mnuZazPokaz_DropDownOpening);
            this.mnuZazPokaz.Click += new System.EventHandler(this.mnuZazPokaz_Click);
            // 
            // mnuZazSep2
            // 
            this.mnuZazSep2.Name = "mnuZazSep2";
            this.mnuZazSep2.Size = new System.Drawing.Size(226, 6);
            // 
            // mnuPrzesWyglad
            // 
            this.mnuPrzesWyglad.Image = global::Norvedex.Properties.Resources.zapisz_wyglad;
            this.mnuPrzesWyglad.Name = "mnuPrzesWyglad";
            this.mnuPrzesWyglad.Size = new System.Drawing.Size(229, 22);
            this.mnuPrzesWyglad.Text = "Zapamiętaj wygląd tabeli...";
            this.mnuPrzesWyglad.Click += new System.EventHandler(this.mnuPrzesWyglad_Click);
            // 
            // labrazem
            // 
            this.labrazem.AutoSize = true;
            this.labrazem.Location = new System.Drawing.Point(318, 339);
            this.labrazem.Name = "labrazem";
            this.labrazem.Size = new System.Drawing.Size(41, 13);
            this.labrazem.Text = "Razem:";
            // 
            // txtrazem
            // 
            this.txtrazem.Location = new System.Drawing.Point(362, 336);
            this.txtrazem.Name = "txtrazem";
            this.txtrazem.ReadOnly = true;
            this.txtrazem.Size = new System.Drawing.Size(110, 20);
            this.txtrazem.TabIndex = 6;
            this.txtrazem.TabStop = false;
            this.txtrazem.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtwaluta
            // 
            this.txtwaluta.Location = new System.Drawing.Point(476, 336);
            this.txtwaluta.Name = "txtwaluta";
            this.txtwaluta.ReadOnly = true;
            this.txtwaluta.Size = new System.Drawing.Size(52, 20);
            this.txtwaluta.TabIndex = 7;
            this.txtwaluta.TabStop = false;
            // 
            // labplik
            // 
            this.labplik.AutoSize = true;
            this.labplik.Location = new System.Drawing.Point(8, 359);
            this.labplik.Name = "labplik";
            this.labplik.Size = new System.Drawing.Size(70, 13);
            this.labplik.Text = "Plik bankowy:";
            // 
            // lstplik
            // 
            this.lstplik.ContextMenuStrip = this.mnuPlik;
            this.lstplik.HideSelection = false;
            this.lstplik.Location = new System.Drawing.Point(8, 374);
            this.lstplik.MultiSelect = false;
            this.lstplik.Name = "lstplik";
            this.lstplik.Size = new System.Drawing.Size(262, 60);
            this.lstplik.TabIndex = 8;
            this.lstplik.UseCompatibleStateImageBehavior = false;
            this.lstplik.View = System.Windows.Forms.View.SmallIcon;
            this.lstplik.DoubleClick += new System.EventHandler(this.lstplik_DoubleClick);
            // 
            // mnuPlik
            // 
            this.mnuPlik.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPlikUtworz,
            this.mnuPlikSep1,
            this.mnuPlikOtworz,
            this.mnuPlikOtworzZ,
            this.mnuPlikZapisz,
            this.mnuPlikSep2,
            this.mnuPlikUsun});
            this.mnuPlik.Name = "mnuPlik";
            this.mnuPlik.Size = new System.Drawing.Size(200, 126);
            this.mnuPlik.Opening += new System.ComponentModel.CancelEventHandler(this.mnuPlik_Opening);
            // 
            // mnuPlikUtworz
            // 
            this.mnuPlikUtworz.Image = global::Norvedex.Properties.Resources.dodaj;
            this.mnuPlikUtworz.Name = "mnuPlikUtworz";
            this.mnuPlikUtworz.Size = new System.Drawing.Size(199, 22);
            this.mnuPlikUtworz.Text = "Utwórz plik bankowy";
            this.mnuPlikUtworz.Click += new System.EventHandler(this.mnuPlikUtworz_Click);
            // 
            // mnuPlikSep1
            // 
            this.mnuPlikSep1.Name = "mnuPlikSep1";
            this.mnuPlikSep1.Size = new System.Drawing.Size(196, 6);
            // 
            // mnuPlikOtworz
            // 
            this.mnuPlikOtworz.Image = global::Norvedex.Properties.Resources.otworz;
            this.mnuPlikOtworz.Name = "mnuPlikOtworz";
            this.mnuPlikOtworz.Size = new System.Drawing.Size(199, 22);
            this.mnuPlikOtworz.Text = "Otwórz";
            this.mnuPlikOtworz.Click += new System.EventHandler(this.mnuPlikOtworz_Click);
            // 
            // mnuPlikOtworzZ
            // 
            this.mnuPlikOtworzZ.Name = "mnuPlikOtworzZ";
            this.mnuPlikOtworzZ.Size = new System.Drawing.Size(199, 22);
            this.mnuPlikOtworzZ.Text = "Otwórz za pomocą...";
            this.mnuPlikOtworzZ.Click += new System.EventHandler(this.mnuPlikOtworzZ_Click);
            // 
            // mnuPlikZapisz
            // 
            this.mnuPlikZapisz.Name = "mnuPlikZapisz";
            this.mnuPlikZapisz.Size = new System.Drawing.Size(199, 22);
            this.mnuPlikZapisz.Text = "Zapisz jako...";
            this.mnuPlikZapisz.Click += new System.EventHandler(this.mnuPlikZapisz_Click);
            // 
            // mnuPlikSep2
            // 
            this.mnuPlikSep2.Name = "mnuPlikSep2";
            this.mnuPlikSep2.Size = new System.Drawing.Size(196, 6);
            // 
            // mnuPlikUsun
            // 
            this.mnuPlikUsun.Image = global::Norvedex.Properties.Resources.usun;
            this.mnuPlikUsun.Name = "mnuPlikUsun";
            this.mnuPlikUsun.Size = new System.Drawing.Size(199, 22);
            this.mnuPlikUsun.Text = "Usuń plik";
            this.mnuPlikUsun.Click += new System.EventHandler(this.mnuPlikUsun_Click);
            // 
            // labuwagi
            // 
            this.labuwagi.AutoSize = true;
            this.labuwagi.Location = new System.Drawing.Point(277, 359);
            this.labuwagi.Name = "labuwagi";
            this.labuwagi.Size = new System.Drawing.Size(90, 13);
            this.labuwagi.Text = "Opis pliku, uwagi:";
            // 
            // txtuwagi
            // 
            this.txtuwagi.Location = new System.Drawing.Point(280, 374);
            this.txtuwagi.MaxLength = 250;
            this.txtuwagi.Multiline = true;
            this.txtuwagi.Name = "txtuwagi";
            this.txtuwagi.Size = new System.Drawing.Size(248, 60);
            this.txtuwagi.TabIndex = 9;
            // 
            // butUtworz
            // 
            this.butUtworz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butUtworz.Location = new System.Drawing.Point(8, 472);
            this.butUtworz.Name = "butUtworz";
            this.butUtworz.Size = new System.Drawing.Size(130, 25);
            this.butUtworz.TabIndex = 10;
            this.butUtworz.Text = "Utwórz plik bankowy";
            this.butUtworz.UseVisualStyleBackColor = true;
            this.butUtworz.Click += new System.EventHandler(this.butUtworz_Click);
            // 
            // butZapisz
            // 
            this.butZapisz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butZapisz.Location = new System.Drawing.Point(370, 472);
            this.butZapisz.Name = "butZapisz";
            this.butZapisz.Size = new System.Drawing.Size(75, 25);
            this.butZapisz.TabIndex = 11;
            this.butZapisz.Text = "Zapisz";
            this.butZapisz.UseVisualStyleBackColor = true;
            this.butZapisz.Click += new System.EventHandler(this.butZapisz_Click);
            // 
            // butAnuluj
            // 
            this.butAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butAnuluj.Location = new System.Drawing.Point(453, 472);
            this.butAnuluj.Name = "butAnuluj";
            this.butAnuluj.Size = new System.Drawing.Size(75, 25);
            this.butAnuluj.TabIndex = 12;
            this.butAnuluj.Text = "Anuluj";
            this.butAnuluj.UseVisualStyleBackColor = true;
            this.butAnuluj.Click += new System.EventHandler(this.butAnuluj_Click);
            // 
            // tabDokZalaczniki
            // 
            this.tabDokZalaczniki.Controls.Add(this.splitZalaczniki);
            this.tabDokZalaczniki.Location = new System.Drawing.Point(4, 22);
            this.tabDokZalaczniki.Name = "tabDokZalaczniki";
            this.tabDokZalaczniki.Size = new System.Drawing.Size(552, 506);
            this.tabDokZalaczniki.TabIndex = 1;
            this.tabDokZalaczniki.Text = "Załączniki, skany";
            this.tabDokZalaczniki.UseVisualStyleBackColor = true;
            // 
            // splitZalaczniki
            // 
            this.splitZalaczniki.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitZalaczniki.Location = new System.Drawing.Point(0, 0);
            this.splitZalaczniki.Name = "splitZalaczniki";
            this.splitZalaczniki.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitZalaczniki.Panel1
            // 
            this.splitZalaczniki.Panel1.Controls.Add(this.lstPliki);
            // 
            // splitZalaczniki.Panel2
            // 
            this.splitZalaczniki.Panel2.Controls.Add(this.pboxPodglad);
            this.splitZalaczniki.Panel2.Controls.Add(this.panSkan);
            this.splitZalaczniki.Size = new System.Drawing.Size(552, 506);
            this.splitZalaczniki.SplitterDistance = 150;
            this.splitZalaczniki.TabIndex = 0;
            // 
            // lstPliki
            // 
            this.lstPliki.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colPlikNazwa,
            this.colPlikUser,
            this.colPlikRozmiar,
            this.colPlikData});
            this.lstPliki.ContextMenuStrip = this.menuPliki;
            this.lstPliki.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstPliki.HideSelection = false;
            this.lstPliki.LabelEdit = true;
            this.lstPliki.Location = new System.Drawing.Point(0, 0);
            this.lstPliki.Name = "lstPliki";
            this.lstPliki.Size = new System.Drawing.Size(552, 150);
            this.lstPliki.TabIndex = 0;
            this.lstPliki.UseCompatibleStateImageBehavior = false;
            this.lstPliki.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.lstPliki_AfterLabelEdit);
            this.lstPliki.SelectedIndexChanged += new System.EventHandler(this.lstPliki_SelectedIndexChanged);
            this.lstPliki.DoubleClick += new System.EventHandler(this.lstPliki_DoubleClick);
            this.lstPliki.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstPliki_KeyDown);
            // 
            // colPlikNazwa
            // 
            this.colPlikNazwa.Text = "Nazwa";
            this.colPlikNazwa.Width = 200;
            // 
            // colPlikUser
            // 
            this.colPlikUser.Text = "Dodał";
            this.colPlikUser.Width = 70;
            // 
            // colPlikRozmiar
            // 
            this.colPlikRozmiar.Text = "Rozmiar";
            this.colPlikRozmiar.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colPlikRozmiar.Width = 70;
            // 
            // colPlikData
            // 
            this.colPlikData.Text = "Data";
            this.colPlikData.Width = 80;
            // 
            // menuPliki
            // 
            this.menuPliki.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuPlikiOtworz,
            this.menuPlikiOtworzZ,
            this.menuZrodloSep1,
            this.menuPlikiWyslij,
            this.menuPlikiZapisz,
            this.menuZrodloSep2,
            this.menuPlikiNazwa,
            this.menuPlikiUsun,
            this.menuZrodloSep3,
            this.menuPlikiWidok,
            this.menuPlikiOdswiez,
            this.menuZrodloSep5,
            this.menuPlikiDodajPlik,
            this.menuPlikiWklejPlik,
            this.menuPlikiWklejLacze,
            this.menuZrodloSep6,
            this.menuPlikiZapamietaj});
            this.menuPliki.Name = "menuPliki";
            this.menuPliki.Size = new System.Drawing.Size(230, 270);
            this.menuPliki.Opening += new System.ComponentModel.CancelEventHandler(this.menuPliki_Opening);
            // 
            // menuPlikiOtworz
            // 
            this.menuPlikiOtworz.Image = global::Norvedex.Properties.Resources.otworz;
            this.menuPlikiOtworz.Name = "menuPlikiOtworz";
            this.menuPlikiOtworz.Size = new System.Drawing.Size(229, 22);
            this.menuPlikiOtworz.Text = "Otwórz";
            this.menuPlikiOtworz.Click += new System.EventHandler(this.menuPlikiOtworz_Click);
            // 
            // menuPlikiOtworzZ
            // 
            this.menuPlikiOtworzZ.Name = "menuPlikiOtworzZ";
            this.menuPlikiOtworzZ.Size = new System.Drawing.Size(229, 22);
            this.menuPlikiOtworzZ.Text = "Otwórz za pomocą...";
            this.menuPlikiOtworzZ.Click += new System.EventHandler(this.menuPlikiOtworzZ_Click);
            // 
            // menuZrodloSep1
            // 
            this.menuZrodloSep1.Name = "menuZrodloSep1";
            this.menuZrodloSep1.Size = new System.Drawing.Size(226, 6);
            // 
            // menuPlikiWyslij
            // 
            this.menuPlikiWyslij.Name = "menuPlikiWyslij";
            this.menuPlikiWyslij.Size = new System.Drawing.Size(229, 22);
            this.menuPlikiWyslij.Text = "Wyślij e-mailem...";
            this.menuPlikiWyslij.Click += new System.EventHandler(this.menuPlikiWyslij_Click);
            // 
            // menuPlikiZapisz
            // 
            this.menuPlikiZapisz.Name = "menuPlikiZapisz";
            this.menuPlikiZapisz.Size = new System.Drawing.Size(229, 22);
            this.menuPlikiZapisz.Text = "Zapisz jako...";
            this.menuPlikiZapisz.Click += new System.EventHandler(this.menuPlikiZapisz_Click);
            // 
            // menuZrodloSep2
            // 
            this.menuZrodloSep2.Name = "menuZrodloSep2";
            this.menuZrodloSep2.Size = new System.Drawing.Size(226, 6);
            // 
            // menuPlikiNazwa
            // 
            this.menuPlikiNazwa.Name = "menuPlikiNazwa";
            this.menuPlikiNazwa.Size = new System.Drawing.Size(229, 22);
            this.menuPlikiNazwa.Text = "Zmień nazwę";
            this.menuPlikiNazwa.Click += new System.EventHandler(this.menuPlikiNazwa_Click);
            // 
            // menuPlikiUsun
            // 
            this.menuPlikiUsun.Image = global::Norvedex.Properties.Resources.usun;
            this.menuPlikiUsun.Name = "menuPlikiUsun";
            this.menuPlikiUsun.Size = new System.Drawing.Size(229, 22);
            this.menuPlikiUsun.Text = "Usuń";
            this.menuPlikiUsun.Click += new System.EventHandler(this.menuPlikiUsun_Click);
            // 
            // menuZrodloSep3
            // 
            this.menuZrodloSep3.Name = "menuZrodloSep3";
            this.menuZrodloSep3.Size = new System.Drawing.Size(226, 6);
            // 
            // menuPlikiWidok
            // 
            this.menuPlikiWidok.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuPlikiWidokDuze,
            this.menuPlikiWidokMale,
            this.menuPlikiWidokLista,
            this.menuPlikiWidokSzczegoly});
            this.menuPlikiWidok.Image = global::Norvedex.Properties.Resources.widok;
            this.menuPlikiWidok.Name = "menuPlikiWidok";
            this.menuPlikiWidok.Size = new System.Drawing.Size(229, 22);
            this.menuPlikiWidok.Text = "Widok";
            // 
            // menuPlikiWidokDuze
            // 
            this.menuPlikiWidokDuze.Name = "menuPlikiWidokDuze";
            this.menuPlikiWidokDuze.Size = new System.Drawing.Size(150, 22);
            this.menuPlikiWidokDuze.Text = "Duże ikony";
            this.menuPlikiWidokDuze.Click += new System.EventHandler(this.menuPlikiWidokDuze_Click);
            // 
            // menuPlikiWidokMale
            // 
            this.menuPlikiWidokMale.Name = "menuPlikiWidokMale";
            this.menuPlikiWidokMale.Size = new System.Drawing.Size(150, 22);
            this.menuPlikiWidokMale.Text = "Małe ikony";
            this.menuPlikiWidokMale.Click += new System.EventHandler(this.menuPlikiWidokMale_Click);
            // 
            // menuPlikiWidokLista
            // 
            this.menuPlikiWidokLista.Name = "menuPlikiWidokLista";
            this.menuPlikiWidokLista.Size = new System.Drawing.Size(150, 22);
            this.menuPlikiWidokLista.Text = "Lista";
            this.menuPlikiWidokLista.Click += new System.EventHandler(this.menuPlikiWidokLista_Click);
            // 
            // menuPlikiWidokSzczegoly
            // 
            this.menuPlikiWidokSzczegoly.Name = "menuPlikiWidokSzczegoly";
            this.menuPlikiWidokSzczegoly.Size = new System.Drawing.Size(150, 22);
            this.menuPlikiWidokSzczegoly.Text = "Szczegóły";
            this.menuPlikiWidokSzczegoly.Click += new System.EventHandler(this.menuPlikiWidokSzczegoly_Click);
            // 
            // menuPlikiOdswiez
            // 
            this.menuPlikiOdswiez.Image = global::Norvedex.Properties.Resources.odswiez;
            this.menuPlikiOdswiez.Name = "menuPlikiOdswiez";
            this.menuPlikiOdswiez.Size = new System.Drawing.Size(229, 22);
            this.menuPlikiOdswiez.Text = "Odśwież";
            this.menuPlikiOdswiez.Click += new System.EventHandler(this.menuPlikiOdswiez_Click);
            // 
            // menuZrodloSep5
            // 
            this.menuZrodloSep5.Name = "menuZrodloSep5";
            this.menuZrodloSep5.Size = new System.Drawing.Size(226, 6);
            // 
            // menuPlikiDodajPlik
            // 
            this.menuPlikiDodajPlik.Image = global::Norvedex.Properties.Resources.dodaj;
            this.menuPlikiDodajPlik.Name = "menuPlikiDodajPlik";
            this.menuPlikiDodajPlik.Size = new System.Drawing.Size(229, 22);
            this.menuPlikiDodajPlik.Text = "Dodaj plik...";
            this.menuPlikiDodajPlik.Click += new System.EventHandler(this.menuPlikiDodajPlik_Click);
            // 
            // menuPlikiWklejPlik
            // 
            this.menuPlikiWklejPlik.Image = global::Norvedex.Properties.Resources.wklej;
            this.menuPlikiWklejPlik.Name = "menuPlikiWklejPlik";
            this.menuPlikiWklejPlik.Size = new System.Drawing.Size(229, 22);
            this.menuPlikiWklejPlik.Text = "Wklej plik";
            this.menuPlikiWklejPlik.Click += new System.EventHandler(this.menuPlikiWklejPlik_Click);
            // 
            // menuPlikiWklejLacze
            // 
            this.menuPlikiWklejLacze.Name = "menuPlikiWklejLacze";
            this.menuPlikiWklejLacze.Size = new System.Drawing.Size(229, 22);
            this.menuPlikiWklejLacze.Text = "Wklej łącze";
            this.menuPlikiWklejLacze.Click += new System.EventHandler(this.menuPlikiWklejLacze_Click);
            // 
            // menuZrodloSep6
            // 
            this.menuZrodloSep6.Name = "menuZrodloSep6";
            this.menuZrodloSep6.Size = new System.Drawing.Size(226, 6);
            // 
            // menuPlikiZapamietaj
            // 
            this.menuPlikiZapamietaj.Image = global::Norvedex.Properties.Resources.zapisz_wyglad;
            this.menuPlikiZapamietaj.Name = "menuPlikiZapamietaj";
            this.menuPlikiZapamietaj.Size = new System.Drawing.Size(229, 22);
            this.menuPlikiZapamietaj.Text = "Zapamiętaj wygląd";
            this.menuPlikiZapamietaj.Click += new System.EventHandler(this.menuPlikiZapamietaj_Click);
            // 
            // pboxPodglad
            // 
            this.pboxPodglad.BackColor = System.Drawing.SystemColors.Window;
            this.pboxPodglad.ContextMenuStrip = this.menuObraz;
            this.pboxPodglad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pboxPodglad.Location = new System.Drawing.Point(0, 0);
            this.pboxPodglad.Name = "pboxPodglad";
            this.pboxPodglad.Size = new System.Drawing.Size(552, 320);
            this.pboxPodglad.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pboxPodglad.TabIndex = 0;
            this.pboxPodglad.TabStop = false;
            this.pboxPodglad.Tag = "";
            this.pboxPodglad.DoubleClick += new System.EventHandler(this.pboxPodglad_DoubleClick);
            // 
            // menuObraz
            // 
            this.menuObraz.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuObrazOtworz,
            this.menuObrazZapisz,
            this.menuObrazWyslij,
            this.menuObrazWyslijPdf,
            this.menuObrazDrukuj,
            this.menuObrazSep1,
            this.menuObrazPow,
            this.menuObrazSep2,
            this.menuObrazParametry,
            this.menuObrazWlasciwosci,
            this.menuObrazZapamietaj});
            this.menuObraz.Name = "menuObraz";
            this.menuObraz.Size = new System.Drawing.Size(230, 214);
            this.menuObraz.Opening += new System.ComponentModel.CancelEventHandler(this.menuObraz_Opening);
            // 
            // menuObrazOtworz
            // 
            this.menuObrazOtworz.Image = global::Norvedex.Properties.Resources.otworz;
            this.menuObrazOtworz.Name = "menuObrazOtworz";
            this.menuObrazOtworz.Size = new System.Drawing.Size(229, 22);
            this.menuObrazOtworz.Text = "Otwórz";
            this.menuObrazOtworz.Click += new System.EventHandler(this.menuObrazOtworz_Click);
            // 
            // menuObrazZapisz
            // 
            this.menuObrazZapisz.Name = "menuObrazZapisz";
            this.menuObrazZapisz.Size = new System.Drawing.Size(229, 22);
            this.menuObrazZapisz.Text = "Zapisz jako...";
            this.menuObrazZapisz.Click += new System.EventHandler(this.menuObrazZapisz_Click);
            // 
            // menuObrazWyslij
            // 
            this.menuObrazWyslij.Name = "menuObrazWyslij";
            this.menuObrazWyslij.Size = new System.Drawing.Size(229, 22);
            this.menuObrazWyslij.Text = "Wyślij e-mailem...";
            this.menuObrazWyslij.Click += new System.EventHandler(this.menuObrazWyslij_Click);
            // 
            // menuObrazWyslijPdf
            // 
            this.menuObrazWyslijPdf.Name = "menuObrazWyslijPdf";
            this.menuObrazWyslijPdf.Size = new System.Drawing.Size(229, 22);
            this.menuObrazWyslijPdf.Text = "Wyślij e-mailem jako PDF...";
            this.menuObrazWyslijPdf.Click += new System.EventHandler(this.menuObrazWyslijPdf_Click);
            // 
            // menuObrazDrukuj
            // 
            this.menuObrazDrukuj.Image = global::Norvedex.Properties.Resources.drukuj;
            this.menuObrazDrukuj.Name = "menuObrazDrukuj";
            this.menuObrazDrukuj.Size = new System.Drawing.Size(229, 22);
            this.menuObrazDrukuj.Text = "Drukuj...";
            this.menuObrazDrukuj.Click += new System.EventHandler(this.menuObrazDrukuj_Click);
            // 
            // menuObrazSep1
            // 
            this.menuObrazSep1.Name = "menuObrazSep1";
            this.menuObrazSep1.Size = new System.Drawing.Size(226, 6);
            // 
            // menuObrazPow
            // 
            this.menuObrazPow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuObrazPowCenter,
            this.menuObrazPowNormal,
            this.menuObrazPowStrech,
            this.menuObrazPowZoom});
            this.menuObrazPow.Image = global::Norvedex.Properties.Resources.podglad;
            this.menuObrazPow.Name = "menuObrazPow";
            this.menuObrazPow.Size = new System.Drawing.Size(229, 22);
            this.menuObrazPow.Text = "Powiększenie";
            // 
            // menuObrazPowCenter
            // 
            this.menuObrazPowCenter.Name = "menuObrazPowCenter";
            this.menuObrazPowCenter.Size = new System.Drawing.Size(180, 22);
            this.menuObrazPowCenter.Text = "Wyśrodkuj";
            this.menuObrazPowCenter.Click += new System.EventHandler(this.menuObrazPowCenter_Click);
            // 
            // menuObrazPowNormal
            // 
            this.menuObrazPowNormal.Name = "menuObrazPowNormal";
            this.menuObrazPowNormal.Size = new System.Drawing.Size(180, 22);
            this.menuObrazPowNormal.Text = "Rozmiar rzeczywisty";
            this.menuObrazPowNormal.Click += new System.EventHandler(this.menuObrazPowNormal_Click);
            // 
            // menuObrazPowStrech
            // 
            this.menuObrazPowStrech.Name = "menuObrazPowStrech";
            this.menuObrazPowStrech.Size = new System.Drawing.Size(180, 22);
            this.menuObrazPowStrech.Text = "Rozciągnij";
            this.menuObrazPowStrech.Click += new System.EventHandler(this.menuObrazPowStrech_Click);
            // 
            // menuObrazPowZoom
            // 
            this.menuObrazPowZoom.Name = "menuObrazPowZoom";
            this.menuObrazPowZoom.Size = new System.Drawing.Size(180, 22);
            this.menuObrazPowZoom.Text = "Dopasuj do okna";
            this.menuObrazPowZoom.Click += new System.EventHandler(this.menuObrazPowZoom_Click);
            // 
            // menuObrazSep2
            // 
            this.menuObrazSep2.Name = "menuObrazSep2";
            this.menuObrazSep2.Size = new System.Drawing.Size(226, 6);
            // 
            // menuObrazParametry
            // 
            this.menuObrazParametry.Image = global::Norvedex.Properties.Resources.parprog;
            this.menuObrazParametry.Name = "menuObrazParametry";
            this.menuObrazParametry.Size = new System.Drawing.Size(229, 22);
            this.menuObrazParametry.Text = "Ustawienia skanera...";
            this.menuObrazParametry.Click += new System.EventHandler(this.menuObrazParametry_Click);
            // 
            // menuObrazWlasciwosci
            // 
            this.menuObrazWlasciwosci.Name = "menuObrazWlasciwosci";
            this.menuObrazWlasciwosci.Size = new System.Drawing.Size(229, 22);
            this.menuObrazWlasciwosci.Text = "Właściwości pliku";
            this.menuObrazWlasciwosci.Click += new System.EventHandler(this.menuObrazWlasciwosci_Click);
            // 
            // menuObrazZapamietaj
            // 
            this.menuObrazZapamietaj.Image = global::Norvedex.Properties.Resources.zapisz_wyglad;
            this.menuObrazZapamietaj.Name = "menuObrazZapamietaj";
            this.menuObrazZapamietaj.Size = new System.Drawing.Size(229, 22);
            this.menuObrazZapamietaj.Text = "Zapamiętaj wygląd";
            this.menuObrazZapamietaj.Click += new System.EventHandler(this.menuObrazZapamietaj_Click);
            // 
            // panSkan
            // 
            this.panSkan.Controls.Add(this.butSkanuj);
            this.panSkan.Controls.Add(this.labSkanNazwa);
            this.panSkan.Controls.Add(this.txtSkanNazwa);
            this.panSkan.Controls.Add(this.butSkanDodaj);
            this.panSkan.Controls.Add(this.butDokZamknij);
            this.panSkan.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panSkan.Location = new System.Drawing.Point(0, 320);
            this.panSkan.Name = "panSkan";
            this.panSkan.Size = new System.Drawing.Size(552, 32);
            this.panSkan.TabIndex = 1;
            // 
            // butSkanuj
            // 
            this.butSkanuj.Location = new System.Drawing.Point(4, 4);
            this.butSkanuj.Name = "butSkanuj";
            this.butSkanuj.Size = new System.Drawing.Size(75, 24);
            this.butSkanuj.TabIndex = 0;
            this.butSkanuj.Text = "Skanuj";
            this.butSkanuj.UseVisualStyleBackColor = true;
            this.butSkanuj.Click += new System.EventHandler(this.butSkanuj_Click);
            // 
            // labSkanNazwa
            // 
            this.labSkanNazwa.AutoSize = true;
            this.labSkanNazwa.Location = new System.Drawing.Point(86, 9);
            this.labSkanNazwa.Name = "labSkanNazwa";
            this.labSkanNazwa.Size = new System.Drawing.Size(43, 13);
            this.labSkanNazwa.Text = "Nazwa:";
            // 
            // txtSkanNazwa
            // 
            this.txtSkanNazwa.Location = new System.Drawing.Point(132, 6);
            this.txtSkanNazwa.Name = "txtSkanNazwa";
            this.txtSkanNazwa.Size = new System.Drawing.Size(180, 20);
            this.txtSkanNazwa.TabIndex = 1;
            // 
            // butSkanDodaj
            // 
            this.butSkanDodaj.Enabled = false;
            this.butSkanDodaj.Location = new System.Drawing.Point(318, 4);
            this.butSkanDodaj.Name = "butSkanDodaj";
            this.butSkanDodaj.Size = new System.Drawing.Size(75, 24);
            this.butSkanDodaj.TabIndex = 2;
            this.butSkanDodaj.Text = "Dodaj";
            this.butSkanDodaj.UseVisualStyleBackColor = true;
            this.butSkanDodaj.Click += new System.EventHandler(this.butSkanDodaj_Click);
            // 
            // butDokZamknij
            // 
            this.butDokZamknij.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butDokZamknij.Location = new System.Drawing.Point(473, 4);
            this.butDokZamknij.Name = "butDokZamknij";
            this.butDokZamknij.Size = new System.Drawing.Size(75, 24);
            this.butDokZamknij.TabIndex = 3;
            this.butDokZamknij.Text = "Zamknij";
            this.butDokZamknij.UseVisualStyleBackColor = true;
            this.butDokZamknij.Click += new System.EventHandler(this.butDokZamknij_Click);
            // 
            // mnuSlownik
            // 
            this.mnuSlownik.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSloWpisz,
            this.mnuSloSep0,
            this.mnuSloNowy,
            this.mnuSloEdycja,
            this.mnuSloUsun,
            this.mnuSloSep1,
            this.mnuSloDrukuj,
            this.mnuSloKopiuj,
            this.mnuSloSep2,
            this.mnuSloOdswiez,
            this.mnuSloZapamietaj});
            this.mnuSlownik.Name = "mnuSlownik";
            this.mnuSlownik.Size = new System.Drawing.Size(230, 214);
            this.mnuSlownik.Opening += new System.ComponentModel.CancelEventHandler(this.menuSWKON_Opening);
            // 
            // mnuSloWpisz
            // 
            this.mnuSloWpisz.Name = "mnuSloWpisz";
            this.mnuSloWpisz.Size = new System.Drawing.Size(229, 22);
            this.mnuSloWpisz.Text = "Wpisz do dokumentu";
            this.mnuSloWpisz.Click += new System.EventHandler(this.mnuSloWpisz_Click);
            // 
            // mnuSloSep0
            // 
            this.mnuSloSep0.Name = "mnuSloSep0";
            this.mnuSloSep0.Size = new System.Drawing.Size(226, 6);
            // 
            // mnuSloNowy
            // 
            this.mnuSloNowy.Image = global::Norvedex.Properties.Resources.dodaj;
            this.mnuSloNowy.Name = "mnuSloNowy";
            this.mnuSloNowy.Size = new System.Drawing.Size(229, 22);
            this.mnuSloNowy.Text = "Nowy plik bankowy";
            this.mnuSloNowy.Click += new System.EventHandler(this.mnuKarNowy_Click);
            // 
            // mnuSloEdycja
            // 
            this.mnuSloEdycja.Image = global::Norvedex.Properties.Resources.edycja;
            this.mnuSloEdycja.Name = "mnuSloEdycja";
            this.mnuSloEdycja.Size = new System.Drawing.Size(229, 22);
            this.mnuSloEdycja.Text = "Otwórz";
            this.mnuSloEdycja.Click += new System.EventHandler(this.mnuKarEdycja_Click);
            // 
            // mnuSloUsun
            // 
            this.mnuSloUsun.Image = global::Norvedex.Properties.Resources.usun;
            this.mnuSloUsun.Name = "mnuSloUsun";
            this.mnuSloUsun.Size = new System.Drawing.Size(229, 22);
            this.mnuSloUsun.Text = "Usuń";
            this.mnuSloUsun.Click += new System.EventHandler(this.mnuKarUsun_Click);
            // 
            // mnuSloSep1
            // 
            this.mnuSloSep1.Name = "mnuSloSep1";
            this.mnuSloSep1.Size = new System.Drawing.Size(226, 6);
            // 
            // mnuSloDrukuj
            // 
            this.mnuSloDrukuj.Image = global::Norvedex.Properties.Resources.drukuj;
            this.mnuSloDrukuj.Name = "mnuSloDrukuj";
            this.mnuSloDrukuj.Size = new System.Drawing.Size(229, 22);
            this.mnuSloDrukuj.Text = "Drukuj, wyślij...";
            this.mnuSloDrukuj.Click += new System.EventHandler(this.mnuSloDrukuj_Click);
            // 
            // mnuSloKopiuj
            // 
            this.mnuSloKopiuj.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSloKopiujWiersz,
            this.mnuSloKopiujAll});
            this.mnuSloKopiuj.Image = global::Norvedex.Properties.Resources.kopiuj;
            this.mnuSloKopiuj.Name = "mnuSloKopiuj";
            this.mnuSloKopiuj.Size = new System.Drawing.Size(229, 22);
            this.mnuSloKopiuj.Text = "Kopiuj";
            // 
            // mnuSloKopiujAdres
            // 
            this.mnuSloKopiujAdres.Name = "mnuSloKopiujAdres";
            this.mnuSloKopiujAdres.Size = new System.Drawing.Size(200, 22);
            this.mnuSloKopiujAdres.Text = "Nazwa, adres";
            this.mnuSloKopiujAdres.Click += new System.EventHandler(this.mnuSloKopiujAdres_Click);
            // 
            // mnuSloKopiujSep
            // 
            this.mnuSloKopiujSep.Name = "mnuSloKopiujSep";
            this.mnuSloKopiujSep.Size = new System.Drawing.Size(197, 6);
            // 
            // mnuSloKopiujWiersz
            // 
            this.mnuSloKopiujWiersz.Name = "mnuSloKopiujWiersz";
            this.mnuSloKopiujWiersz.Size = new System.Drawing.Size(200, 22);
            this.mnuSloKopiujWiersz.Text = "Zaznaczone wiersze";
            this.mnuSloKopiujWiersz.Click += new System.EventHandler(this.mnuSloKopiujWiersz_Click);
            // 
            // mnuSloKopiujAll
            // 
            this.mnuSloKopiujAll.Name = "mnuSloKopiujAll";
            this.mnuSloKopiujAll.Size = new System.Drawing.Size(200, 22);
            this.mnuSloKopiujAll.Text = "Wszystkie wiersze";
            this.mnuSloKopiujAll.Click += new System.EventHandler(this.mnuSloKopiujAll_Click);
            // 
            // mnuSloSep2
            // 
            this.mnuSloSep2.Name = "mnuSloSep2";
            this.mnuSloSep2.Size = new System.Drawing.Size(226, 6);
            // 
            // mnuSloOdswiez
            // 
            this.mnuSloOdswiez.Image = global::Norvedex.Properties.Resources.odswiez;
            this.mnuSloOdswiez.Name = "mnuSloOdswiez";
            this.mnuSloOdswiez.Size = new System.Drawing.Size(229, 22);
            this.mnuSloOdswiez.Text = "Odśwież";
            this.mnuSloOdswiez.Click += new System.EventHandler(this.mnuKarOdswierz_Click);
            // 
            // mnuSloZapamietaj
            // 
            this.mnuSloZapamietaj.Image = global::Norvedex.Properties.Resources.zapisz_wyglad;
            this.mnuSloZapamietaj.Name = "mnuSloZapamietaj";
            this.mnuSloZapamietaj.Size = new System.Drawing.Size(229, 22);
            this.mnuSloZapamietaj.Text = "Zapamiętaj wygląd tabeli...";
            this.mnuSloZapamietaj.Click += new System.EventHandler(this.mnuKarZapamietaj_Click);
            // 
            // karPLBAN
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 561);
            this.ControlBox = false;
            this.Controls.Add(this.splitKartoteka);
            this.Controls.Add(this.toolFiltr);
            this.Name = "karPLBAN";
            this.ShowInTaskbar = false;
            this.Text = "Pliki bankowe";
            this.Activated += new System.EventHandler(this.karPLBAN_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.karPLINAD_FormClosing);
            this.Load += new System.EventHandler(this.karPLINAD_Load);
            this.Shown += new System.EventHandler(this.karPLINAD_Shown);
            this.toolFiltr.ResumeLayout(false);
            this.toolFiltr.PerformLayout();
            this.splitKartoteka.Panel1.ResumeLayout(false);
            this.splitKartoteka.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitKartoteka)).EndInit();
            this.splitKartoteka.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridPLINAD)).EndInit();
            this.tblDokument.ResumeLayout(false);
            this.tabDokOgolne.ResumeLayout(false);
            this.tabDokOgolne.PerformLayout();
            this.toolBanFiltr.ResumeLayout(false);
            this.toolBanFiltr.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridBan)).EndInit();
            this.mnuPrzesylki.ResumeLayout(false);
            this.mnuPlik.ResumeLayout(false);
            this.tabDokZalaczniki.ResumeLayout(false);
            this.splitZalaczniki.Panel1.ResumeLayout(false);
            this.splitZalaczniki.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitZalaczniki)).EndInit();
            this.splitZalaczniki.ResumeLayout(false);
            this.menuPliki.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pboxPodglad)).EndInit();
            this.menuObraz.ResumeLayout(false);
            this.panSkan.ResumeLayout(false);
            this.panSkan.PerformLayout();
            this.mnuSlownik.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip toolFiltr;
        private System.Windows.Forms.ToolStripButton butLeft;
        private System.Windows.Forms.ToolStripButton butnowy;
        private System.Windows.Forms.ToolStripButton butedycja;
        private System.Windows.Forms.ToolStripButton butusun;
        private System.Windows.Forms.ToolStripSeparator toolSep1;
        private System.Windows.Forms.ToolStripComboBox toolrachunek;
        private System.Windows.Forms.ToolStripComboBox cmbmiesiac;
        private System.Windows.Forms.ToolStripLabel labFiltr;
        private System.Windows.Forms.ToolStripComboBox cmbfiltr;
        private System.Windows.Forms.ToolStripDropDownButton cmbznak;
        private System.Windows.Forms.ToolStripMenuItem zmbznakrowna;
        private System.Windows.Forms.ToolStripMenuItem cmbznakpodobna;
        private System.Windows.Forms.ToolStripTextBox txtfiltr;
        private System.Windows.Forms.ToolStripButton butzastosuj;
        private System.Windows.Forms.ToolStripButton butzamknij;
        private System.Windows.Forms.ToolStripButton butdrukuj;
        private System.Windows.Forms.SplitContainer splitKartoteka;
        private System.Windows.Forms.DataGridView gridPLINAD;
        private System.Windows.Forms.TabControl tblDokument;
        private System.Windows.Forms.TabPage tabDokOgolne;
        private System.Windows.Forms.Label labidnad;
        private System.Windows.Forms.Label labrachunek;
        private System.Windows.Forms.ComboBox cmbrachunek;
        private System.Windows.Forms.Label labnumer;
        private System.Windows.Forms.TextBox txtnumer;
        private System.Windows.Forms.Label labdata;
        private System.Windows.Forms.ToolStrip toolBanFiltr;
        private System.Windows.Forms.ToolStripLabel labbanfiltr;
        private System.Windows.Forms.ToolStripComboBox cmbbanfiltr;
        private System.Windows.Forms.ToolStripTextBox txtbanfiltr;
        private System.Windows.Forms.ToolStripButton butbanzastosuj;
        private System.Windows.Forms.DataGridView gridBan;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBanWplID;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBanZakID;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBanRejID;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBanRejSymbol;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBanRejNumer;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBanRejData;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBanTermin;
        private System.Windows.Forms.ContextMenuStrip mnuPrzesylki;
        private System.Windows.Forms.ToolStripMenuItem mnuZazZaznacz;
        private System.Windows.Forms.ToolStripMenuItem mnuZazUsun;
        private System.Windows.Forms.ToolStripSeparator mnuZazSep1;
        private System.Windows.Forms.ToolStripMenuItem mnuZazPokaz;
        private System.Windows.Forms.ToolStripSeparator mnuZazSep2;
        private System.Windows.Forms.ToolStripMenuItem mnuPrzesWyglad;
        private System.Windows.Forms.Label labrazem;
        private Norvedex.DecimalTextBox txtrazem;
        private System.Windows.Forms.TextBox txtwaluta;
        private System.Windows.Forms.Label labplik;
        private System.Windows.Forms.ListView lstplik;
        private System.Windows.Forms.ContextMenuStrip mnuPlik;
        private System.Windows.Forms.ToolStripMenuItem mnuPlikUtworz;
        private System.Windows.Forms.ToolStripSeparator mnuPlikSep1;
        private System.Windows.Forms.ToolStripMenuItem mnuPlikOtworz;
        private System.Windows.Forms.ToolStripMenuItem mnuPlikOtworzZ;
        private System.Windows.Forms.ToolStripMenuItem mnuPlikZapisz;
        private System.Windows.Forms.ToolStripSeparator mnuPlikSep2;
        private System.Windows.Forms.ToolStripMenuItem mnuPlikUsun;
        private System.Windows.Forms.Label labuwagi;
        private System.Windows.Forms.TextBox txtuwagi;
        private System.Windows.Forms.Button butUtworz;
        private System.Windows.Forms.Button butZapisz;
        private System.Windows.Forms.Button butAnuluj;
        private System.Windows.Forms.TabPage tabDokZalaczniki;
        private System.Windows.Forms.SplitContainer splitZalaczniki;
        private System.Windows.Forms.ListView lstPliki;
        private System.Windows.Forms.ColumnHeader colPlikNazwa;
        private System.Windows.Forms.ColumnHeader colPlikUser;
        private System.Windows.Forms.ColumnHeader colPlikRozmiar;
        private System.Windows.Forms.ColumnHeader colPlikData;
        private System.Windows.Forms.ContextMenuStrip menuPliki;
        private System.Windows.Forms.ToolStripMenuItem menuPlikiOtworz;
        private System.Windows.Forms.ToolStripMenuItem menuPlikiOtworzZ;
        private System.Windows.Forms.ToolStripSeparator menuZrodloSep1;
        private System.Windows.Forms.ToolStripMenuItem menuPlikiWyslij;
        private System.Windows.Forms.ToolStripMenuItem menuPlikiZapisz;
        private System.Windows.Forms.ToolStripSeparator menuZrodloSep2;
        private System.Windows.Forms.ToolStripMenuItem menuPlikiNazwa;
        private System.Windows.Forms.ToolStripMenuItem menuPlikiUsun;
        private System.Windows.Forms.ToolStripSeparator menuZrodloSep3;
        private System.Windows.Forms.ToolStripMenuItem menuPlikiWidok;
        private System.Windows.Forms.ToolStripMenuItem menuPlikiWidokDuze;
        private System.Windows.Forms.ToolStripMenuItem menuPlikiWidokMale;
        private System.Windows.Forms.ToolStripMenuItem menuPlikiWidokLista;
        private System.Windows.Forms.ToolStripMenuItem menuPlikiWidokSzczegoly;
        private System.Windows.Forms.ToolStripMenuItem menuPlikiOdswiez;
        private System.Windows.Forms.ToolStripSeparator menuZrodloSep5;
        private System.Windows.Forms.ToolStripMenuItem menuPlikiDodajPlik;
        private System.Windows.Forms.ToolStripMenuItem menuPlikiWklejPlik;
        private System.Windows.Forms.ToolStripMenuItem menuPlikiWklejLacze;
        private System.Windows.Forms.ToolStripSeparator menuZrodloSep6;
        private System.Windows.Forms.ToolStripMenuItem menuPlikiZapamietaj;
        private System.Windows.Forms.PictureBox pboxPodglad;
        private System.Windows.Forms.ContextMenuStrip menuObraz;
        private System.Windows.Forms.ToolStripMenuItem menuObrazOtworz;
        private System.Windows.Forms.ToolStripMenuItem menuObrazZapisz;
        private System.Windows.Forms.ToolStripMenuItem menuObrazWyslij;
        private System.Windows.Forms.ToolStripMenuItem menuObrazWyslijPdf;
        private System.Windows.Forms.ToolStripMenuItem menuObrazDrukuj;
        private System.Windows.Forms.ToolStripSeparator menuObrazSep1;
        private System.Windows.Forms.ToolStripMenuItem menuObrazPow;
        private System.Windows.Forms.ToolStripMenuItem menuObrazPowCenter;
        private System.Windows.Forms.ToolStripMenuItem menuObrazPowNormal;
        private System.Windows.Forms.ToolStripMenuItem menuObrazPowStrech;
        private System.Windows.Forms.ToolStripMenuItem menuObrazPowZoom;
        private System.Windows.Forms.ToolStripSeparator menuObrazSep2;
        private System.Windows.Forms.ToolStripMenuItem menuObrazParametry;
        private System.Windows.Forms.ToolStripMenuItem menuObrazWlasciwosci;
        private System.Windows.Forms.ToolStripMenuItem menuObrazZapamietaj;
        private System.Windows.Forms.Panel panSkan;
        private System.Windows.Forms.Button butSkanuj;
        private System.Windows.Forms.Label labSkanNazwa;
        private System.Windows.Forms.TextBox txtSkanNazwa;
        private System.Windows.Forms.Button butSkanDodaj;
        private System.Windows.Forms.Button butDokZamknij;
        private System.Windows.Forms.ContextMenuStrip mnuSlownik;
        private System.Windows.Forms.ToolStripMenuItem mnuSloWpisz;
        private System.Windows.Forms.ToolStripSeparator mnuSloSep0;
        private System.Windows.Forms.ToolStripMenuItem mnuSloNowy;
        private System.Windows.Forms.ToolStripMenuItem mnuSloEdycja;
        private System.Windows.Forms.ToolStripMenuItem mnuSloUsun;
        private System.Windows.Forms.ToolStripSeparator mnuSloSep1;
        private System.Windows.Forms.ToolStripMenuItem mnuSloDrukuj;
        private System.Windows.Forms.ToolStripMenuItem mnuSloKopiuj;
        private System.Windows.Forms.ToolStripMenuItem mnuSloKopiujAdres;
        private System.Windows.Forms.ToolStripSeparator mnuSloKopiujSep;
        private System.Windows.Forms.ToolStripMenuItem mnuSloKopiujWiersz;
        private System.Windows.Forms.ToolStripMenuItem mnuSloKopiujAll;
        private System.Windows.Forms.ToolStripSeparator mnuSloSep2;
        private System.Windows.Forms.ToolStripMenuItem mnuSloOdswiez;
        private System.Windows.Forms.ToolStripMenuItem mnuSloZapamietaj;
    }
}
