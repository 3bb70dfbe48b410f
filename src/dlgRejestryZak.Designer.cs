namespace Norvedex
{
    partial class dlgRejestryZak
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgRejestryZak));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.butAnuluj = new System.Windows.Forms.Button();
            this.butUsun = new System.Windows.Forms.Button();
            this.butZapisz = new System.Windows.Forms.Button();
            this.butDodajRejestr = new System.Windows.Forms.Button();
            this.tblRejestr = new System.Windows.Forms.TabControl();
            this.tabRejestr = new System.Windows.Forms.TabPage();
            this.cbdataedycja = new System.Windows.Forms.CheckBox();
            this.cbAutoNumer = new System.Windows.Forms.CheckBox();
            this.groupZerowanie = new System.Windows.Forms.GroupBox();
            this.rbzerdzien = new System.Windows.Forms.RadioButton();
            this.rbzernigdy = new System.Windows.Forms.RadioButton();
            this.rbzerrok = new System.Windows.Forms.RadioButton();
            this.rbzermies = new System.Windows.Forms.RadioButton();
            this.groupPrzylkady = new System.Windows.Forms.GroupBox();
            this.txtnumery = new System.Windows.Forms.TextBox();
            this.groupSkladniki = new System.Windows.Forms.GroupBox();
            this.labsklad6 = new System.Windows.Forms.Label();
            this.cmbsklad6 = new System.Windows.Forms.ComboBox();
            this.labsepar = new System.Windows.Forms.Label();
            this.labsklad5 = new System.Windows.Forms.Label();
            this.labsklad4 = new System.Windows.Forms.Label();
            this.labsklad3 = new System.Windows.Forms.Label();
            this.labsklad2 = new System.Windows.Forms.Label();
            this.labsklad1 = new System.Windows.Forms.Label();
            this.cmbsepar = new System.Windows.Forms.ComboBox();
            this.cmbsklad5 = new System.Windows.Forms.ComboBox();
            this.cmbsklad4 = new System.Windows.Forms.ComboBox();
            this.cmbsklad3 = new System.Windows.Forms.ComboBox();
            this.cmbsklad2 = new System.Windows.Forms.ComboBox();
            this.cmbsklad1 = new System.Windows.Forms.ComboBox();
            this.cbnumedycja = new System.Windows.Forms.CheckBox();
            this.tabDokument = new System.Windows.Forms.TabPage();
            this.cbkosuwa = new System.Windows.Forms.CheckBox();
            this.cbkoscen = new System.Windows.Forms.CheckBox();
            this.cbkosilo = new System.Windows.Forms.CheckBox();
            this.gridPola = new System.Windows.Forms.DataGridView();
            this.colPolaLp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPolaNazwa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPolaTyp = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colPolaWartosc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPolaWymagany = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.cbdosodb = new System.Windows.Forms.CheckBox();
            this.cbkonslo = new System.Windows.Forms.CheckBox();
            this.cbblokada = new System.Windows.Forms.CheckBox();
            this.txtsymbol = new System.Windows.Forms.TextBox();
            this.labsymbol = new System.Windows.Forms.Label();
            this.txtnazwa = new System.Windows.Forms.TextBox();
            this.labnazwa = new System.Windows.Forms.Label();
            this.txtidrej = new System.Windows.Forms.TextBox();
            this.labidrej = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.butDodajGrupe = new System.Windows.Forms.Button();
            this.treeMenu = new System.Windows.Forms.TreeView();
            this.grpopis = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.menuTree = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuNowyRejestr = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNowyDokument = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuNowaGrupa = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuUsun = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuKopiuj = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWklej = new System.Windows.Forms.ToolStripMenuItem();
            this.butDodajDokument = new System.Windows.Forms.Button();
            this.txttytul = new System.Windows.Forms.TextBox();
            this.butPolaDol = new System.Windows.Forms.Button();
            this.butPolaGora = new System.Windows.Forms.Button();
            this.butPolaUsun = new System.Windows.Forms.Button();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labrodzaj = new System.Windows.Forms.Label();
            this.tblRejestr.SuspendLayout();
            this.tabRejestr.SuspendLayout();
            this.groupZerowanie.SuspendLayout();
            this.groupPrzylkady.SuspendLayout();
            this.groupSkladniki.SuspendLayout();
            this.tabDokument.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPola)).BeginInit();
            this.grpopis.SuspendLayout();
            this.menuTree.SuspendLayout();
            this.SuspendLayout();
            // 
            // butAnuluj
            // 
            this.butAnuluj.Location = new System.Drawing.Point(783, 432);
            this.butAnuluj.Name = "butAnuluj";
            this.butAnuluj.Size = new System.Drawing.Size(75, 23);
            this.butAnuluj.TabIndex = 104;
            this.butAnuluj.Text = "&Anuluj";
            this.butAnuluj.UseVisualStyleBackColor = true;
            this.butAnuluj.Click += new System.EventHandler(this.butAnuluj_Click);
            // 
            // butUsun
            // 
            this.butUsun.Location = new System.Drawing.Point(280, 432);
            this.butUsun.Name = "butUsun";
            this.butUsun.Size = new System.Drawing.Size(50, 23);
            this.butUsun.TabIndex = 102;
            this.butUsun.Text = "&Usuń";
            this.butUsun.UseVisualStyleBackColor = true;
            this.butUsun.Click += new System.EventHandler(this.butUsun_Click);
            // 
            // butZapisz
            // 
            this.butZapisz.Location = new System.Drawing.Point(702, 432);
            this.butZapisz.Name = "butZapisz";
            this.butZapisz.Size = new System.Drawing.Size(75, 23);
            this.butZapisz.TabIndex = 103;
            this.butZapisz.Text = "&Zapisz";
            this.butZapisz.UseVisualStyleBackColor = true;
            this.butZapisz.Click += new System.EventHandler(this.butZapisz_Click);
            // 
            // butDodajRejestr
            // 
            this.butDodajRejestr.Location = new System.Drawing.Point(93, 432);
            this.butDodajRejestr.Name = "butDodajRejestr";
            this.butDodajRejestr.Size = new System.Drawing.Size(79, 23);
            this.butDodajRejestr.TabIndex = 100;
            this.butDodajRejestr.Text = "Dodaj &rejestr";
            this.butDodajRejestr.UseVisualStyleBackColor = true;
            this.butDodajRejestr.Click += new System.EventHandler(this.butDodajRejestr_Click);
            // 
            // tblRejestr
            // 
            this.tblRejestr.Controls.Add(this.tabRejestr);
            this.tblRejestr.Controls.Add(this.tabDokument);
            this.tblRejestr.ItemSize = new System.Drawing.Size(103, 22);
            this.tblRejestr.Location = new System.Drawing.Point(343, 83);
            this.tblRejestr.Name = "tblRejestr";
            this.tblRejestr.SelectedIndex = 0;
            this.tblRejestr.Size = new System.Drawing.Size(515, 341);
            this.tblRejestr.TabIndex = 3;
            // 
            // tabRejestr
            // 
            this.tabRejestr.Controls.Add(this.cbdataedycja);
            this.tabRejestr.Controls.Add(this.cbAutoNumer);
            this.tabRejestr.Controls.Add(this.groupZerowanie);
            this.tabRejestr.Controls.Add(this.groupPrzylkady);
            this.tabRejestr.Controls.Add(this.groupSkladniki);
            this.tabRejestr.Controls.Add(this.cbnumedycja);
            this.tabRejestr.Location = new System.Drawing.Point(4, 26);
            this.tabRejestr.Name = "tabRejestr";
            this.tabRejestr.Padding = new System.Windows.Forms.Padding(3);
            this.tabRejestr.Size = new System.Drawing.Size(507, 311);
            this.tabRejestr.TabIndex = 1;
            this.tabRejestr.Text = "Liczba porządkowa rejestru";
            this.tabRejestr.UseVisualStyleBackColor = true;
            // 
            // cbdataedycja
            // 
            this.cbdataedycja.AutoSize = true;
            this.cbdataedycja.Location = new System.Drawing.Point(298, 256);
            this.cbdataedycja.Name = "cbdataedycja";
            this.cbdataedycja.Size = new System.Drawing.Size(179, 17);
            this.cbdataedycja.TabIndex = 16;
            this.cbdataedycja.Text = "Zezwól na edycję daty rejestracji";
            this.cbdataedycja.UseVisualStyleBackColor = true;
            this.cbdataedycja.CheckedChanged += new System.EventHandler(this.cbdataedycja_CheckedChanged);
            // 
            // cbAutoNumer
            // 
            this.cbAutoNumer.AutoSize = true;
            this.cbAutoNumer.Location = new System.Drawing.Point(12, 279);
            this.cbAutoNumer.Name = "cbAutoNumer";
            this.cbAutoNumer.Size = new System.Drawing.Size(254, 17);
            this.cbAutoNumer.TabIndex = 17;
            this.cbAutoNumer.Text = "Numer dokumentu = Liczna porządkowa rejestru";
            this.cbAutoNumer.UseVisualStyleBackColor = true;
            this.cbAutoNumer.CheckedChanged += new System.EventHandler(this.cbAutoNumer_CheckedChanged);
            // 
            // groupZerowanie
            // 
            this.groupZerowanie.Controls.Add(this.rbzerdzien);
            this.groupZerowanie.Controls.Add(this.rbzernigdy);
            this.groupZerowanie.Controls.Add(this.rbzerrok);
            this.groupZerowanie.Controls.Add(this.rbzermies);
            this.groupZerowanie.Location = new System.Drawing.Point(207, 162);
            this.groupZerowanie.Name = "groupZerowanie";
            this.groupZerowanie.Size = new System.Drawing.Size(280, 84);
            this.groupZerowanie.TabIndex = 14;
            this.groupZerowanie.TabStop = false;
            this.groupZerowanie.Text = "Zerowanie liczby porządkowej";
            // 
            // rbzerdzien
            // 
            this.rbzerdzien.AutoSize = true;
            this.rbzerdzien.Location = new System.Drawing.Point(176, 28);
            this.rbzerdzien.Name = "rbzerdzien";
            this.rbzerdzien.Size = new System.Drawing.Size(89, 17);
            this.rbzerdzien.TabIndex = 22;
            this.rbzerdzien.TabStop = true;
            this.rbzerdzien.Text = "każdego dnia";
            this.rbzerdzien.UseVisualStyleBackColor = true;
            this.rbzerdzien.CheckedChanged += new System.EventHandler(this.rbzerdzien_CheckedChanged);
            // 
            // rbzernigdy
            // 
            this.rbzernigdy.AutoSize = true;
            this.rbzernigdy.Location = new System.Drawing.Point(176, 48);
            this.rbzernigdy.Name = "rbzernigdy";
            this.rbzernigdy.Size = new System.Drawing.Size(52, 17);
            this.rbzernigdy.TabIndex = 23;
            this.rbzernigdy.TabStop = true;
            this.rbzernigdy.Text = "Nigdy";
            this.rbzernigdy.UseVisualStyleBackColor = true;
            this.rbzernigdy.CheckedChanged += new System.EventHandler(this.rbzernigdy_CheckedChanged);
            // 
            // rbzerrok
            // 
            this.rbzerrok.AutoSize = true;
            this.rbzerrok.Location = new System.Drawing.Point(15, 48);
            this.rbzerrok.Name = "rbzerrok";
            this.rbzerrok.Size = new System.Drawing.Size(140, 17);
            this.rbzerrok.TabIndex = 21;
            this.rbzerrok.TabStop = true;
            this.rbzerrok.Text = "1 stycznia każdego roku";
            this.rbzerrok.UseVisualStyleBackColor = true;
            this.rbzerrok.CheckedChanged += new System.EventHandler(this.rbzerrok_CheckedChanged);
            // 
            // rbzermies
            // 
            this.rbzermies.AutoSize = true;
            this.rbzermies.Location = new System.Drawing.Point(15, 28);
            this.rbzermies.Name = "rbzermies";
            this.rbzermies.Size = new System.Drawing.Size(134, 17);
            this.rbzermies.TabIndex = 20;
            this.rbzermies.TabStop = true;
            this.rbzermies.Text = "1-go każdego miesiąca";
            this.rbzermies.UseVisualStyleBackColor = true;
            this.rbzermies.CheckedChanged += new System.EventHandler(this.rbzermies_CheckedChanged);
            // 
            // groupPrzylkady
            // 
            this.groupPrzylkady.Controls.Add(this.txtnumery);
            this.groupPrzylkady.Location = new System.Drawing.Point(207, 10);
            this.groupPrzylkady.Name = "groupPrzylkady";
            this.groupPrzylkady.Size = new System.Drawing.Size(281, 146);
            this.groupPrzylkady.TabIndex = 13;
            this.groupPrzylkady.TabStop = false;
            this.groupPrzylkady.Text = "Przykłady numerów";
            // 
            // txtnumery
            // 
            this.txtnumery.Location = new System.Drawing.Point(15, 29);
            this.txtnumery.Multiline = true;
            this.txtnumery.Name = "txtnumery";
            this.txtnumery.ReadOnly = true;
            this.txtnumery.Size = new System.Drawing.Size(255, 102);
            this.txtnumery.TabIndex = 0;
            // 
            // groupSkladniki
            // 
            this.groupSkladniki.Controls.Add(this.labsklad6);
            this.groupSkladniki.Controls.Add(this.cmbsklad6);
            this.groupSkladniki.Controls.Add(this.labsepar);
            this.groupSkladniki.Controls.Add(this.labsklad5);
            this.groupSkladniki.Controls.Add(this.labsklad4);
            this.groupSkladniki.Controls.Add(this.labsklad3);
            this.groupSkladniki.Controls.Add(this.labsklad2);
            this.groupSkladniki.Controls.Add(this.labsklad1);
            this.groupSkladniki.Controls.Add(this.cmbsepar);
            this.groupSkladniki.Controls.Add(this.cmbsklad5);
            this.groupSkladniki.Controls.Add(this.cmbsklad4);
            this.groupSkladniki.Controls.Add(this.cmbsklad3);
            this.groupSkladniki.Controls.Add(this.cmbsklad2);
            this.groupSkladniki.Controls.Add(this.cmbsklad1);
            this.groupSkladniki.Location = new System.Drawing.Point(12, 10);
            this.groupSkladniki.Name = "groupSkladniki";
            this.groupSkladniki.Size = new System.Drawing.Size(179, 236);
            this.groupSkladniki.TabIndex = 12;
            this.groupSkladniki.TabStop = false;
            this.groupSkladniki.Text = "Składniki liczby porządkowej";
            // 
            // labsklad6
            // 
            this.labsklad6.AutoSize = true;
            this.labsklad6.Location = new System.Drawing.Point(13, 167);
            this.labsklad6.Name = "labsklad6";
            this.labsklad6.Size = new System.Drawing.Size(59, 13);
            this.labsklad6.TabIndex = 21;
            this.labsklad6.Text = "Składnik 6";
            // 
            // cmbsklad6
            // 
            this.cmbsklad6.FormattingEnabled = true;
            this.cmbsklad6.Items.AddRange(new object[] {
            "Numer",
            "Numer[n]",
            "Dzień[2]",
            "Miesiąc[2]",
            "Rok[2]",
            "Rok[4]",
            "Dokument",
            "Komórka",
            "Pracownik",
            "Rejestr"});
            this.cmbsklad6.Location = new System.Drawing.Point(78, 164);
            this.cmbsklad6.Name = "cmbsklad6";
            this.cmbsklad6.Size = new System.Drawing.Size(79, 21);
            this.cmbsklad6.TabIndex = 13;
            this.cmbsklad6.TextChanged += new System.EventHandler(this.cmbsklad6_TextChanged);
            // 
            // labsepar
            // 
            this.labsepar.AutoSize = true;
            this.labsepar.Location = new System.Drawing.Point(13, 195);
            this.labsepar.Name = "labsepar";
            this.labsepar.Size = new System.Drawing.Size(53, 13);
            this.labsepar.TabIndex = 19;
            this.labsepar.Text = "Separator";
            // 
            // labsklad5
            // 
            this.labsklad5.AutoSize = true;
            this.labsklad5.Location = new System.Drawing.Point(13, 140);
            this.labsklad5.Name = "labsklad5";
            this.labsklad5.Size = new System.Drawing.Size(59, 13);
            this.labsklad5.TabIndex = 18;
            this.labsklad5.Text = "Składnik 5";
            // 
            // labsklad4
            // 
            this.labsklad4.AutoSize = true;
            this.labsklad4.Location = new System.Drawing.Point(13, 113);
            this.labsklad4.Name = "labsklad4";
            this.labsklad4.Size = new System.Drawing.Size(59, 13);
            this.labsklad4.TabIndex = 17;
            this.labsklad4.Text = "Składnik 4";
            // 
            // labsklad3
            // 
            this.labsklad3.AutoSize = true;
            this.labsklad3.Location = new System.Drawing.Point(13, 86);
            this.labsklad3.Name = "labsklad3";
            this.labsklad3.Size = new System.Drawing.Size(59, 13);
            this.labsklad3.TabIndex = 16;
            this.labsklad3.Text = "Składnik 3";
            // 
            // labsklad2
            // 
            this.labsklad2.AutoSize = true;
            this.labsklad2.Location = new System.Drawing.Point(13, 59);
            this.labsklad2.Name = "labsklad2";
            this.labsklad2.Size = new System.Drawing.Size(59, 13);
            this.labsklad2.TabIndex = 15;
            this.labsklad2.Text = "Składnik 2";
            // 
            // labsklad1
            // 
            this.labsklad1.AutoSize = true;
            this.labsklad1.Location = new System.Drawing.Point(13, 32);
            this.labsklad1.Name = "labsklad1";
            this.labsklad1.Size = new System.Drawing.Size(59, 13);
            this.labsklad1.TabIndex = 14;
            this.labsklad1.Text = "Składnik 1";
            // 
            // cmbsepar
            // 
            this.cmbsepar.FormattingEnabled = true;
            this.cmbsepar.Items.AddRange(new object[] {
            "/",
            "-",
            "|"});
            this.cmbsepar.Location = new System.Drawing.Point(78, 192);
            this.cmbsepar.MaxLength = 1;
            this.cmbsepar.Name = "cmbsepar";
            this.cmbsepar.Size = new System.Drawing.Size(79, 21);
            this.cmbsepar.TabIndex = 14;
            this.cmbsepar.TextChanged += new System.EventHandler(this.cmbsepar_TextChanged);
            // 
            // cmbsklad5
            // 
            this.cmbsklad5.FormattingEnabled = true;
            this.cmbsklad5.Items.AddRange(new object[] {
            "Numer",
            "Numer[n]",
            "Dzień[2]",
            "Miesiąc[2]",
            "Rok[2]",
            "Rok[4]",
            "Dokument",
            "Komórka",
            "Pracownik",
            "Rejestr"});
            this.cmbsklad5.Location = new System.Drawing.Point(78, 137);
            this.cmbsklad5.Name = "cmbsklad5";
            this.cmbsklad5.Size = new System.Drawing.Size(79, 21);
            this.cmbsklad5.TabIndex = 12;
            this.cmbsklad5.TextChanged += new System.EventHandler(this.cmbsklad5_TextChanged);
            // 
            // cmbsklad4
            // 
            this.cmbsklad4.FormattingEnabled = true;
            this.cmbsklad4.Items.AddRange(new object[] {
            "Numer",
            "Numer[n]",
            "Dzień[2]",
            "Miesiąc[2]",
            "Rok[2]",
            "Rok[4]",
            "Dokument",
            "Komórka",
            "Pracownik",
            "Rejestr"});
            this.cmbsklad4.Location = new System.Drawing.Point(78, 110);
            this.cmbsklad4.Name = "cmbsklad4";
            this.cmbsklad4.Size = new System.Drawing.Size(79, 21);
            this.cmbsklad4.TabIndex = 11;
            this.cmbsklad4.TextChanged += new System.EventHandler(this.cmbsklad4_TextChanged);
            // 
            // cmbsklad3
            // 
            this.cmbsklad3.FormattingEnabled = true;
            this.cmbsklad3.Items.AddRange(new object[] {
            "Numer",
            "Numer[n]",
            "Dzień[2]",
            "Miesiąc[2]",
            "Rok[2]",
            "Rok[4]",
            "Dokument",
            "Komórka",
            "Pracownik",
            "Rejestr"});
            this.cmbsklad3.Location = new System.Drawing.Point(78, 83);
            this.cmbsklad3.Name = "cmbsklad3";
            this.cmbsklad3.Size = new System.Drawing.Size(79, 21);
            this.cmbsklad3.TabIndex = 10;
            this.cmbsklad3.SelectedIndexChanged += new System.EventHandler(this.cmbsklad3_SelectedIndexChanged);
            this.cmbsklad3.TextChanged += new System.EventHandler(this.cmbsklad3_TextChanged);
            // 
            // cmbsklad2
            // 
            this.cmbsklad2.FormattingEnabled = true;
            this.cmbsklad2.Items.AddRange(new object[] {
            "Numer",
            "Numer[n]",
            "Dzień[2]",
            "Miesiąc[2]",
            "Rok[2]",
            "Rok[4]",
            "Dokument",
            "Komórka",
            "Pracownik",
            "Rejestr"});
            this.cmbsklad2.Location = new System.Drawing.Point(78, 56);
            this.cmbsklad2.Name = "cmbsklad2";
            this.cmbsklad2.Size = new System.Drawing.Size(79, 21);
            this.cmbsklad2.TabIndex = 9;
            this.cmbsklad2.TextChanged += new System.EventHandler(this.cmbsklad2_TextChanged);
            // 
            // cmbsklad1
            // 
            this.cmbsklad1.FormattingEnabled = true;
            this.cmbsklad1.Items.AddRange(new object[] {
            "Numer",
            "Numer[n]",
            "Dzień[2]",
            "Miesiąc[2]",
            "Rok[2]",
            "Rok[4]",
            "Dokument",
            "Komórka",
            "Pracownik",
            "Rejestr"});
            this.cmbsklad1.Location = new System.Drawing.Point(78, 29);
            this.cmbsklad1.Name = "cmbsklad1";
            this.cmbsklad1.Size = new System.Drawing.Size(79, 21);
            this.cmbsklad1.TabIndex = 8;
            this.cmbsklad1.TextChanged += new System.EventHandler(this.cmbsklad1_TextChanged);
            // 
            // cbnumedycja
            // 
            this.cbnumedycja.AutoSize = true;
            this.cbnumedycja.Location = new System.Drawing.Point(12, 256);
            this.cbnumedycja.Name = "cbnumedycja";
            this.cbnumedycja.Size = new System.Drawing.Size(267, 17);
            this.cbnumedycja.TabIndex = 15;
            this.cbnumedycja.Text = "Zezwól na edycję liczby porządkowej (niezalecane)";
            this.cbnumedycja.UseVisualStyleBackColor = true;
            this.cbnumedycja.CheckedChanged += new System.EventHandler(this.cbnumedycja_CheckedChanged);
            // 
            // tabDokument
            // 
            this.tabDokument.Controls.Add(this.cbkosuwa);
            this.tabDokument.Controls.Add(this.cbkoscen);
            this.tabDokument.Controls.Add(this.cbkosilo);
            this.tabDokument.Controls.Add(this.gridPola);
            this.tabDokument.Controls.Add(this.cbdosodb);
            this.tabDokument.Controls.Add(this.cbkonslo);
            this.tabDokument.Location = new System.Drawing.Point(4, 26);
            this.tabDokument.Name = "tabDokument";
            this.tabDokument.Padding = new System.Windows.Forms.Padding(3);
            this.tabDokument.Size = new System.Drawing.Size(507, 311);
            this.tabDokument.TabIndex = 2;
            this.tabDokument.Text = "Parametry dokumentu";
            this.tabDokument.UseVisualStyleBackColor = true;
            // 
            // cbkosuwa
            // 
            this.cbkosuwa.AutoSize = true;
            this.cbkosuwa.Location = new System.Drawing.Point(29, 58);
            this.cbkosuwa.Name = "cbkosuwa";
            this.cbkosuwa.Size = new System.Drawing.Size(219, 17);
            this.cbkosuwa.TabIndex = 43;
            this.cbkosuwa.Text = "Rejestruj uwagi do zakupionych towarów";
            this.cbkosuwa.UseVisualStyleBackColor = true;
            this.cbkosuwa.CheckedChanged += new System.EventHandler(this.cbkosuwa_CheckedChanged);
            // 
            // cbkoscen
            // 
            this.cbkoscen.AutoSize = true;
            this.cbkoscen.Location = new System.Drawing.Point(29, 35);
            this.cbkoscen.Name = "cbkoscen";
            this.cbkoscen.Size = new System.Drawing.Size(200, 17);
            this.cbkoscen.TabIndex = 42;
            this.cbkoscen.Text = "Rejestruj cenę zakupionych towarów";
            this.cbkoscen.UseVisualStyleBackColor = true;
            this.cbkoscen.CheckedChanged += new System.EventHandler(this.cbpwplaty_CheckedChanged);
            // 
            // cbkosilo
            // 
            this.cbkosilo.AutoSize = true;
            this.cbkosilo.Location = new System.Drawing.Point(29, 12);
            this.cbkosilo.Name = "cbkosilo";
            this.cbkosilo.Size = new System.Drawing.Size(197, 17);
            this.cbkosilo.TabIndex = 41;
            this.cbkosilo.Text = "Rejestruj ilość zakupionych towarów";
            this.cbkosilo.UseVisualStyleBackColor = true;
            this.cbkosilo.CheckedChanged += new System.EventHandler(this.cbpterpla_CheckedChanged);
            // 
            // gridPola
            // 
            this.gridPola.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.gridPola.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridPola.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colPolaLp,
            this.colPolaNazwa,
            this.colPolaTyp,
            this.colPolaWartosc,
            this.colPolaWymagany});
            this.gridPola.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gridPola.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.gridPola.Location = new System.Drawing.Point(3, 110);
            this.gridPola.MultiSelect = false;
            this.gridPola.Name = "gridPola";
            this.gridPola.RowHeadersWidth = 25;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            this.gridPola.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridPola.Size = new System.Drawing.Size(501, 198);
            this.gridPola.TabIndex = 39;
            this.gridPola.CurrentCellDirtyStateChanged += new System.EventHandler(this.gridPola_CurrentCellDirtyStateChanged);
            // Mono nie zgłasza CurrentCellDirtyStateChanged: zmianę wartości wpisanej przez użytkownika zgłasza CellValueChanged
            this.gridPola.CellValueChanged += (s, e) => { if (this.gridPola.IsCurrentCellInEditMode) this.gridPola_CurrentCellDirtyStateChanged(s, e); };
            this.gridPola.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.gridPola_RowsRemoved);
            // 
            // colPolaLp
            // 
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colPolaLp.DefaultCellStyle = dataGridViewCellStyle2;
            this.colPolaLp.HeaderText = "Lp.";
            this.colPolaLp.Name = "colPolaLp";
            this.colPolaLp.ReadOnly = true;
            this.colPolaLp.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colPolaLp.Width = 25;
            // 
            // colPolaNazwa
            // 
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colPolaNazwa.DefaultCellStyle = dataGridViewCellStyle3;
            this.colPolaNazwa.HeaderText = "Nazwa parametru opisowego";
            this.colPolaNazwa.MaxInputLength = 250;
            this.colPolaNazwa.Name = "colPolaNazwa";
            this.colPolaNazwa.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colPolaNazwa.Width = 170;
            // 
            // colPolaTyp
            // 
            this.colPolaTyp.HeaderText = "Typ danych";
            this.colPolaTyp.Items.AddRange(new object[] {
            "Tekst 30",
            "Tekst 100",
            "Tekst 255",
            "Lista",
            "Data",
            "Liczba",
            "Waluta",
            "Tak/Nie"});
            this.colPolaTyp.MaxDropDownItems = 12;
            this.colPolaTyp.Name = "colPolaTyp";
            this.colPolaTyp.Width = 80;
            // 
            // colPolaWartosc
            // 
            this.colPolaWartosc.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colPolaWartosc.HeaderText = "Wartość początkowa, elementy listy";
            this.colPolaWartosc.MaxInputLength = 500;
            this.colPolaWartosc.Name = "colPolaWartosc";
            this.colPolaWartosc.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colPolaWymagany
            // 
            this.colPolaWymagany.HeaderText = "Wymagany";
            this.colPolaWymagany.Name = "colPolaWymagany";
            this.colPolaWymagany.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colPolaWymagany.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.colPolaWymagany.Width = 34;
            // 
            // cbdosodb
            // 
            this.cbdosodb.AutoSize = true;
            this.cbdosodb.Location = new System.Drawing.Point(269, 12);
            this.cbdosodb.Name = "cbdosodb";
            this.cbdosodb.Size = new System.Drawing.Size(221, 17);
            this.cbdosodb.TabIndex = 45;
            this.cbdosodb.Text = "Rejestruj dostawcę i odbiorcę dokumentu";
            this.cbdosodb.UseVisualStyleBackColor = true;
            this.cbdosodb.CheckedChanged += new System.EventHandler(this.cbpdosodb_CheckedChanged);
            // 
            // cbkonslo
            // 
            this.cbkonslo.AutoSize = true;
            this.cbkonslo.Location = new System.Drawing.Point(29, 81);
            this.cbkonslo.Name = "cbkonslo";
            this.cbkonslo.Size = new System.Drawing.Size(261, 17);
            this.cbkonslo.TabIndex = 44;
            this.cbkonslo.Text = "Wymagaj wprowadzenia kontrahenta ze słownika";
            this.cbkonslo.UseVisualStyleBackColor = true;
            this.cbkonslo.CheckedChanged += new System.EventHandler(this.cbpwymkon_CheckedChanged);
            // 
            // cbblokada
            // 
            this.cbblokada.AutoSize = true;
            this.cbblokada.Location = new System.Drawing.Point(342, 56);
            this.cbblokada.Name = "cbblokada";
            this.cbblokada.Size = new System.Drawing.Size(216, 17);
            this.cbblokada.TabIndex = 26;
            this.cbblokada.Text = "Blokuj wprowadzanie danych do rejestru";
            this.cbblokada.UseVisualStyleBackColor = true;
            this.cbblokada.CheckedChanged += new System.EventHandler(this.cbblokada_CheckedChanged);
            // 
            // txtsymbol
            // 
            this.txtsymbol.Location = new System.Drawing.Point(544, 30);
            this.txtsymbol.MaxLength = 5;
            this.txtsymbol.Name = "txtsymbol";
            this.txtsymbol.Size = new System.Drawing.Size(50, 20);
            this.txtsymbol.TabIndex = 2;
            this.txtsymbol.TextChanged += new System.EventHandler(this.txtsymbol_TextChanged);
            // 
            // labsymbol
            // 
            this.labsymbol.AutoSize = true;
            this.labsymbol.Location = new System.Drawing.Point(541, 14);
            this.labsymbol.Name = "labsymbol";
            this.labsymbol.Size = new System.Drawing.Size(41, 13);
            this.labsymbol.TabIndex = 20;
            this.labsymbol.Text = "Symbol";
            // 
            // txtnazwa
            // 
            this.txtnazwa.Location = new System.Drawing.Point(343, 30);
            this.txtnazwa.MaxLength = 30;
            this.txtnazwa.Name = "txtnazwa";
            this.txtnazwa.Size = new System.Drawing.Size(195, 20);
            this.txtnazwa.TabIndex = 1;
            this.txtnazwa.TextChanged += new System.EventHandler(this.txtnazwa_TextChanged);
            this.txtnazwa.Leave += new System.EventHandler(this.txtnazwa_Leave);
            // 
            // labnazwa
            // 
            this.labnazwa.AutoSize = true;
            this.labnazwa.Location = new System.Drawing.Point(340, 14);
            this.labnazwa.Name = "labnazwa";
            this.labnazwa.Size = new System.Drawing.Size(77, 13);
            this.labnazwa.TabIndex = 18;
            this.labnazwa.Text = "Nazwa rejestru";
            // 
            // txtidrej
            // 
            this.txtidrej.Enabled = false;
            this.txtidrej.Location = new System.Drawing.Point(808, 30);
            this.txtidrej.Name = "txtidrej";
            this.txtidrej.Size = new System.Drawing.Size(46, 20);
            this.txtidrej.TabIndex = 25;
            // 
            // labidrej
            // 
            this.labidrej.AutoSize = true;
            this.labidrej.Location = new System.Drawing.Point(805, 14);
            this.labidrej.Name = "labidrej";
            this.labidrej.Size = new System.Drawing.Size(18, 13);
            this.labidrej.TabIndex = 24;
            this.labidrej.Text = "Nr";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(224, 13);
            this.label1.TabIndex = 27;
            this.label1.Text = "Drzewo rejestrów ( grupa / rejestr / dokument)";
            // 
            // butDodajGrupe
            // 
            this.butDodajGrupe.Location = new System.Drawing.Point(12, 432);
            this.butDodajGrupe.Name = "butDodajGrupe";
            this.butDodajGrupe.Size = new System.Drawing.Size(75, 23);
            this.butDodajGrupe.TabIndex = 101;
            this.butDodajGrupe.Text = "Dodaj &grupę";
            this.butDodajGrupe.UseVisualStyleBackColor = true;
            this.butDodajGrupe.Click += new System.EventHandler(this.butDodajGrupe_Click);
            // 
            // treeMenu
            // 
            this.treeMenu.AllowDrop = true;
            this.treeMenu.HideSelection = false;
            this.treeMenu.Location = new System.Drawing.Point(12, 30);
            this.treeMenu.Name = "treeMenu";
            this.treeMenu.Size = new System.Drawing.Size(318, 394);
            this.treeMenu.TabIndex = 0;
            this.treeMenu.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeMenu_DragDrop);
            this.treeMenu.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeMenu_AfterSelect);
            this.treeMenu.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeMenu_DragEnter);
            this.treeMenu.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeMenu_NodeMouseClick);
            this.treeMenu.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeMenu_BeforeSelect);
            this.treeMenu.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeMenu_ItemDrag);
            this.treeMenu.DragOver += new System.Windows.Forms.DragEventHandler(this.treeMenu_DragOver);
            // 
            // grpopis
            // 
            this.grpopis.Controls.Add(this.label5);
            this.grpopis.Controls.Add(this.label12);
            this.grpopis.Controls.Add(this.label11);
            this.grpopis.Controls.Add(this.label10);
            this.grpopis.Controls.Add(this.label9);
            this.grpopis.Controls.Add(this.label8);
            this.grpopis.Controls.Add(this.label6);
            this.grpopis.Controls.Add(this.label3);
            this.grpopis.Controls.Add(this.label2);
            this.grpopis.Controls.Add(this.label4);
            this.grpopis.Location = new System.Drawing.Point(342, 461);
            this.grpopis.Name = "grpopis";
            this.grpopis.Size = new System.Drawing.Size(516, 400);
            this.grpopis.TabIndex = 106;
            this.grpopis.TabStop = false;
            this.grpopis.Text = "Uwagi";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(14, 65);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(464, 13);
            this.label5.TabIndex = 14;
            this.label5.Text = "3. Pod pojęciem 'dokumenty' rozumiane są dokumenty zakupu, dokumenty ewidencji kosztów itp.";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(14, 134);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(477, 39);
            this.label12.TabIndex = 13;
            this.label12.Text = resources.GetString("label12.Text");
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(14, 102);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(481, 26);
            this.label11.TabIndex = 12;
            this.label11.Text = "5. Parametry opisowe pozwalają rejestrować w sposób sparametryzowany dodatkowe\r\n    informacje o dokumencie. Można zdefiniować parametry tekstowe, liczbowe oraz wybierane z listy.";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(17, 378);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(251, 13);
            this.label10.TabIndex = 8;
            this.label10.Text = "gdzie: (g) - grupa rejestrów, (r) - rejestr, (d) dokument";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(14, 212);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(145, 104);
            this.label9.TabIndex = 7;
            this.label9.Text = resources.GetString("label9.Text");
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(296, 194);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(163, 182);
            this.label8.TabIndex = 6;
            this.label8.Text = resources.GetString("label8.Text");
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label6.Location = new System.Drawing.Point(14, 186);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(165, 13);
            this.label6.TabIndex = 4;
            this.label6.Text = "Przykłady struktur rejestrów";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(416, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "1. Rejestry mogą być zorganizowane w grupy lub występować bez przypisania do grup.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 83);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(439, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "4. Aby zmienić przypisanie elementu do grupy należy stosować technikę Przeciągnij i upuść.";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 35);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(485, 26);
            this.label4.TabIndex = 2;
            this.label4.Text = "2. Każdy rejestr posiada własny ciąg numeracji oraz określoną walutę. W rejestrze można zdefiniować\r\n   dowolną liczbę dokumentów.";
            // 
            // menuTree
            // 
            this.menuTree.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.menuTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNowyRejestr,
            this.mnuNowyDokument,
            this.mnuSep1,
            this.mnuNowaGrupa,
            this.toolStripMenuItem1,
            this.mnuUsun,
            this.toolStripMenuItem2,
            this.mnuKopiuj,
            this.mnuWklej});
            this.menuTree.Name = "ContextMenuTree";
            this.menuTree.Size = new System.Drawing.Size(219, 154);
            this.menuTree.Opening += new System.ComponentModel.CancelEventHandler(this.menuTree_Opening);
            // 
            // mnuNowyRejestr
            // 
            this.mnuNowyRejestr.Image = global::Norvedex.Properties.Resources.dodaj;
            this.mnuNowyRejestr.Name = "mnuNowyRejestr";
            this.mnuNowyRejestr.Size = new System.Drawing.Size(218, 22);
            this.mnuNowyRejestr.Text = "Dodaj rejestr";
            this.mnuNowyRejestr.Click += new System.EventHandler(this.mnuNowy_Click);
            // 
            // mnuNowyDokument
            // 
            this.mnuNowyDokument.Image = global::Norvedex.Properties.Resources.dodaj;
            this.mnuNowyDokument.Name = "mnuNowyDokument";
            this.mnuNowyDokument.Size = new System.Drawing.Size(218, 22);
            this.mnuNowyDokument.Text = "Dodaj dokument";
            this.mnuNowyDokument.Click += new System.EventHandler(this.mnuNowyDokument_Click);
            // 
            // mnuSep1
            // 
            this.mnuSep1.Name = "mnuSep1";
            this.mnuSep1.Size = new System.Drawing.Size(215, 6);
            // 
            // mnuNowaGrupa
            // 
            this.mnuNowaGrupa.Image = global::Norvedex.Properties.Resources.widok;
            this.mnuNowaGrupa.Name = "mnuNowaGrupa";
            this.mnuNowaGrupa.Size = new System.Drawing.Size(218, 22);
            this.mnuNowaGrupa.Text = "Dodaj grupę rejestrów";
            this.mnuNowaGrupa.Click += new System.EventHandler(this.mnuGrupa_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(215, 6);
            // 
            // mnuUsun
            // 
            this.mnuUsun.Image = global::Norvedex.Properties.Resources.usun;
            this.mnuUsun.Name = "mnuUsun";
            this.mnuUsun.Size = new System.Drawing.Size(218, 22);
            this.mnuUsun.Text = "Usuń";
            this.mnuUsun.Click += new System.EventHandler(this.mnuUsun_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(215, 6);
            // 
            // mnuKopiuj
            // 
            this.mnuKopiuj.Image = global::Norvedex.Properties.Resources.kopiuj;
            this.mnuKopiuj.Name = "mnuKopiuj";
            this.mnuKopiuj.Size = new System.Drawing.Size(218, 22);
            this.mnuKopiuj.Text = "Kopiuj";
            this.mnuKopiuj.Click += new System.EventHandler(this.mnuKopiuj_Click);
            // 
            // mnuWklej
            // 
            this.mnuWklej.Image = global::Norvedex.Properties.Resources.wklej;
            this.mnuWklej.Name = "mnuWklej";
            this.mnuWklej.Size = new System.Drawing.Size(218, 22);
            this.mnuWklej.Text = "Wklej";
            this.mnuWklej.Click += new System.EventHandler(this.mnuWklej_Click);
            // 
            // butDodajDokument
            // 
            this.butDodajDokument.Location = new System.Drawing.Point(178, 432);
            this.butDodajDokument.Name = "butDodajDokument";
            this.butDodajDokument.Size = new System.Drawing.Size(96, 23);
            this.butDodajDokument.TabIndex = 107;
            this.butDodajDokument.Text = "Dodaj &dokument";
            this.butDodajDokument.UseVisualStyleBackColor = true;
            this.butDodajDokument.Click += new System.EventHandler(this.butDodajDokument_Click);
            // 
            // txttytul
            // 
            this.txttytul.Location = new System.Drawing.Point(600, 30);
            this.txttytul.MaxLength = 50;
            this.txttytul.Name = "txttytul";
            this.txttytul.Size = new System.Drawing.Size(201, 20);
            this.txttytul.TabIndex = 108;
            this.txttytul.TextChanged += new System.EventHandler(this.txttytul_TextChanged);
            // 
            // butPolaDol
            // 
            this.butPolaDol.Font = new System.Drawing.Font("Wingdings", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.butPolaDol.Location = new System.Drawing.Point(376, 432);
            this.butPolaDol.Name = "butPolaDol";
            this.butPolaDol.Size = new System.Drawing.Size(28, 23);
            this.butPolaDol.TabIndex = 111;
            this.butPolaDol.Text = "â";
            this.butPolaDol.UseVisualStyleBackColor = true;
            this.butPolaDol.Click += new System.EventHandler(this.butPolaDol_Click);
            // 
            // butPolaGora
            // 
            this.butPolaGora.Font = new System.Drawing.Font("Wingdings", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.butPolaGora.Location = new System.Drawing.Point(343, 432);
            this.butPolaGora.Name = "butPolaGora";
            this.butPolaGora.Size = new System.Drawing.Size(28, 23);
            this.butPolaGora.TabIndex = 110;
            this.butPolaGora.Text = "á";
            this.butPolaGora.UseVisualStyleBackColor = true;
            this.butPolaGora.Click += new System.EventHandler(this.butPolaGora_Click);
            // 
            // butPolaUsun
            // 
            this.butPolaUsun.Location = new System.Drawing.Point(410, 432);
            this.butPolaUsun.Name = "butPolaUsun";
            this.butPolaUsun.Size = new System.Drawing.Size(28, 23);
            this.butPolaUsun.TabIndex = 112;
            this.butPolaUsun.Text = "X";
            this.butPolaUsun.UseVisualStyleBackColor = true;
            this.butPolaUsun.Click += new System.EventHandler(this.butPolaUsun_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewTextBoxColumn1.HeaderText = "Lp.";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn1.Width = 25;
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewTextBoxColumn2.HeaderText = "Nazwa parametru opisowego";
            this.dataGridViewTextBoxColumn2.MaxInputLength = 250;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn2.Width = 170;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn3.HeaderText = "Wartość początkowa, elementy listy";
            this.dataGridViewTextBoxColumn3.MaxInputLength = 500;
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.HeaderText = "Wymagany";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.Width = 34;
            // 
            // labrodzaj
            // 
            this.labrodzaj.AutoSize = true;
            this.labrodzaj.Location = new System.Drawing.Point(597, 14);
            this.labrodzaj.Name = "labrodzaj";
            this.labrodzaj.Size = new System.Drawing.Size(88, 13);
            this.labrodzaj.TabIndex = 113;
            this.labrodzaj.Text = "Tytuł dokumentu";
            // 
            // dlgRejestryZak
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(870, 471);
            this.Controls.Add(this.labrodzaj);
            this.Controls.Add(this.butPolaUsun);
            this.Controls.Add(this.butPolaDol);
            this.Controls.Add(this.butPolaGora);
            this.Controls.Add(this.butDodajDokument);
            this.Controls.Add(this.txttytul);
            this.Controls.Add(this.treeMenu);
            this.Controls.Add(this.butDodajGrupe);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.butAnuluj);
            this.Controls.Add(this.grpopis);
            this.Controls.Add(this.butZapisz);
            this.Controls.Add(this.tblRejestr);
            this.Controls.Add(this.butDodajRejestr);
            this.Controls.Add(this.butUsun);
            this.Controls.Add(this.cbblokada);
            this.Controls.Add(this.labnazwa);
            this.Controls.Add(this.labsymbol);
            this.Controls.Add(this.txtsymbol);
            this.Controls.Add(this.txtnazwa);
            this.Controls.Add(this.labidrej);
            this.Controls.Add(this.txtidrej);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgRejestryZak";
            this.ShowInTaskbar = false;
            this.Text = "Rejestry dokumentów";
            this.Load += new System.EventHandler(this.dlgKorRejestry_Load);
            this.tblRejestr.ResumeLayout(false);
            this.tabRejestr.ResumeLayout(false);
            this.tabRejestr.PerformLayout();
            this.groupZerowanie.ResumeLayout(false);
            this.groupZerowanie.PerformLayout();
            this.groupPrzylkady.ResumeLayout(false);
            this.groupPrzylkady.PerformLayout();
            this.groupSkladniki.ResumeLayout(false);
            this.groupSkladniki.PerformLayout();
            this.tabDokument.ResumeLayout(false);
            this.tabDokument.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPola)).EndInit();
            this.grpopis.ResumeLayout(false);
            this.grpopis.PerformLayout();
            this.menuTree.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button butAnuluj;
        private System.Windows.Forms.Button butUsun;
        private System.Windows.Forms.Button butZapisz;
        private System.Windows.Forms.Button butDodajRejestr;
        private System.Windows.Forms.TextBox txtsymbol;
        private System.Windows.Forms.Label labsymbol;
        private System.Windows.Forms.TextBox txtnazwa;
        private System.Windows.Forms.Label labnazwa;
        private System.Windows.Forms.TextBox txtidrej;
        private System.Windows.Forms.Label labidrej;
        private System.Windows.Forms.CheckBox cbblokada;
        private System.Windows.Forms.TabControl tblRejestr;
        private System.Windows.Forms.TabPage tabRejestr;
        private System.Windows.Forms.CheckBox cbAutoNumer;
        private System.Windows.Forms.GroupBox groupZerowanie;
        private System.Windows.Forms.RadioButton rbzerdzien;
        private System.Windows.Forms.RadioButton rbzernigdy;
        private System.Windows.Forms.RadioButton rbzerrok;
        private System.Windows.Forms.RadioButton rbzermies;
        private System.Windows.Forms.GroupBox groupPrzylkady;
        private System.Windows.Forms.TextBox txtnumery;
        private System.Windows.Forms.GroupBox groupSkladniki;
        private System.Windows.Forms.Label labsklad6;
        private System.Windows.Forms.ComboBox cmbsklad6;
        private System.Windows.Forms.Label labsepar;
        private System.Windows.Forms.Label labsklad5;
        private System.Windows.Forms.Label labsklad4;
        private System.Windows.Forms.Label labsklad3;
        private System.Windows.Forms.Label labsklad2;
        private System.Windows.Forms.Label labsklad1;
        private System.Windows.Forms.ComboBox cmbsepar;
        private System.Windows.Forms.ComboBox cmbsklad5;
        private System.Windows.Forms.ComboBox cmbsklad4;
        private System.Windows.Forms.ComboBox cmbsklad3;
        private System.Windows.Forms.ComboBox cmbsklad2;
        private System.Windows.Forms.ComboBox cmbsklad1;
        private System.Windows.Forms.CheckBox cbnumedycja;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button butDodajGrupe;
        private System.Windows.Forms.TreeView treeMenu;
        private System.Windows.Forms.GroupBox grpopis;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ContextMenuStrip menuTree;
        private System.Windows.Forms.ToolStripMenuItem mnuNowyRejestr;
        private System.Windows.Forms.ToolStripMenuItem mnuNowaGrupa;
        private System.Windows.Forms.ToolStripMenuItem mnuUsun;
        private System.Windows.Forms.ToolStripSeparator mnuSep1;
        private System.Windows.Forms.Button butDodajDokument;
        private System.Windows.Forms.TabPage tabDokument;
        private System.Windows.Forms.DataGridView gridPola;
        private System.Windows.Forms.CheckBox cbdosodb;
        private System.Windows.Forms.CheckBox cbkonslo;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.ToolStripMenuItem mnuNowyDokument;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.TextBox txttytul;
        private System.Windows.Forms.Button butPolaDol;
        private System.Windows.Forms.Button butPolaGora;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.Button butPolaUsun;
        private System.Windows.Forms.CheckBox cbdataedycja;
        private System.Windows.Forms.CheckBox cbkosilo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPolaLp;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPolaNazwa;
        private System.Windows.Forms.DataGridViewComboBoxColumn colPolaTyp;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPolaWartosc;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colPolaWymagany;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem mnuKopiuj;
        private System.Windows.Forms.ToolStripMenuItem mnuWklej;
        private System.Windows.Forms.CheckBox cbkoscen;
        private System.Windows.Forms.Label labrodzaj;
        private System.Windows.Forms.CheckBox cbkosuwa;
    }
}
