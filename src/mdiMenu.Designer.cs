namespace Norvedex
{
    partial class mdiMenu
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
            this.menuGlowne = new System.Windows.Forms.MenuStrip();
            this.toolGlowny = new System.Windows.Forms.ToolStrip();
            this.statusGlowny = new System.Windows.Forms.StatusStrip();
            this.statBaza = new System.Windows.Forms.ToolStripStatusLabel();
            this.statUser = new System.Windows.Forms.ToolStripStatusLabel();
            this.statTekst = new System.Windows.Forms.ToolStripStatusLabel();
            this.statWersja = new System.Windows.Forms.ToolStripStatusLabel();
            this.treeMenu = new System.Windows.Forms.TreeView();
            this.imgMenu = new System.Windows.Forms.ImageList(this.components);
            this.splitMenu = new System.Windows.Forms.Splitter();
            this.pan_wczytaj = new System.Windows.Forms.Panel();
            this.pan_panel = new System.Windows.Forms.Panel();
            this.labOkres = new System.Windows.Forms.ToolStripLabel();
            this.cmbOkres = new System.Windows.Forms.ToolStripComboBox();
            this.statusGlowny.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuGlowne
            // 
            this.menuGlowne.Location = new System.Drawing.Point(0, 0);
            this.menuGlowne.Name = "menuGlowne";
            this.menuGlowne.Size = new System.Drawing.Size(1000, 24);
            this.menuGlowne.TabIndex = 0;
            // 
            // toolGlowny
            // 
            this.toolGlowny.Location = new System.Drawing.Point(0, 24);
            this.toolGlowny.Name = "toolGlowny";
            this.toolGlowny.Size = new System.Drawing.Size(1000, 25);
            this.toolGlowny.TabIndex = 1;
            // 
            // labOkres
            // 
            this.labOkres.Name = "labOkres";
            this.labOkres.Text = "Okres:";
            // 
            // cmbOkres
            // 
            this.cmbOkres.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOkres.Name = "cmbOkres";
            this.cmbOkres.Size = new System.Drawing.Size(160, 25);
            this.cmbOkres.ToolTipText = "Okres obliczeniowy kosztów";
            this.cmbOkres.SelectedIndexChanged += new System.EventHandler(this.cmbOkres_SelectedIndexChanged);
            // 
            // statusGlowny
            // 
            this.statusGlowny.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statBaza,
            this.statUser,
            this.statTekst,
            this.statWersja});
            this.statusGlowny.Location = new System.Drawing.Point(0, 678);
            this.statusGlowny.Name = "statusGlowny";
            this.statusGlowny.Size = new System.Drawing.Size(1000, 22);
            this.statusGlowny.TabIndex = 2;
            // 
            // statBaza
            // 
            this.statBaza.Image = global::Norvedex.Properties.Resources.baza;
            this.statBaza.Name = "statBaza";
            this.statBaza.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.statBaza.ToolTipText = "Baza danych";
            // 
            // statUser
            // 
            this.statUser.Image = global::Norvedex.Properties.Resources.uzytkownik;
            this.statUser.Name = "statUser";
            this.statUser.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.statUser.ToolTipText = "Zalogowany użytkownik";
            // 
            // statTekst
            // 
            this.statTekst.Name = "statTekst";
            this.statTekst.Spring = true;
            this.statTekst.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // statWersja
            // 
            this.statWersja.Name = "statWersja";
            this.statWersja.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            // 
            // imgMenu
            // 
            this.imgMenu.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imgMenu.ImageSize = new System.Drawing.Size(16, 16);
            this.imgMenu.Images.Add(global::Norvedex.Properties.Resources.rozwin);
            this.imgMenu.Images.Add(global::Norvedex.Properties.Resources.suma);
            this.imgMenu.Images.Add(global::Norvedex.Properties.Resources.widok);
            this.imgMenu.Images.Add(global::Norvedex.Properties.Resources.edycja);
            // 
            // treeMenu
            // 
            this.treeMenu.Dock = System.Windows.Forms.DockStyle.Left;
            this.treeMenu.HideSelection = false;
            this.treeMenu.ImageIndex = 2;
            this.treeMenu.ImageList = this.imgMenu;
            this.treeMenu.Location = new System.Drawing.Point(0, 49);
            this.treeMenu.Name = "treeMenu";
            this.treeMenu.SelectedImageIndex = 2;
            this.treeMenu.Size = new System.Drawing.Size(190, 629);
            this.treeMenu.TabIndex = 3;
            this.treeMenu.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeMenu_AfterSelect);
            // 
            // splitMenu
            // 
            this.splitMenu.Location = new System.Drawing.Point(190, 49);
            this.splitMenu.Name = "splitMenu";
            this.splitMenu.Size = new System.Drawing.Size(4, 629);
            this.splitMenu.TabIndex = 4;
            this.splitMenu.TabStop = false;
            // 
            // pan_wczytaj
            // 
            this.pan_wczytaj.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.pan_wczytaj.Name = "pan_wczytaj";
            this.pan_wczytaj.Size = new System.Drawing.Size(600, 629);
            this.pan_wczytaj.TabIndex = 5;
            this.pan_wczytaj.Visible = false;
            this.pan_wczytaj.VisibleChanged += new System.EventHandler(this.panel_VisibleChanged);
            // 
            // pan_panel
            // 
            this.pan_panel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.pan_panel.Name = "pan_panel";
            this.pan_panel.Size = new System.Drawing.Size(400, 629);
            this.pan_panel.TabIndex = 6;
            this.pan_panel.Visible = false;
            this.pan_panel.VisibleChanged += new System.EventHandler(this.panel_VisibleChanged);
            // 
            // mdiMenu
            // 
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.pan_wczytaj);
            this.Controls.Add(this.pan_panel);
            this.Controls.Add(this.splitMenu);
            this.Controls.Add(this.treeMenu);
            this.Controls.Add(this.statusGlowny);
            this.Controls.Add(this.toolGlowny);
            this.Controls.Add(this.menuGlowne);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuGlowne;
            this.Name = "mdiMenu";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Kontroler";
            this.Load += new System.EventHandler(this.mdiMenu_Load);
            this.Shown += new System.EventHandler(this.mdiMenu_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.mdiMenu_FormClosing);
            this.statusGlowny.ResumeLayout(false);
            this.statusGlowny.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuGlowne;
        private System.Windows.Forms.ToolStrip toolGlowny;
        private System.Windows.Forms.StatusStrip statusGlowny;
        private System.Windows.Forms.ToolStripStatusLabel statBaza;
        private System.Windows.Forms.ToolStripStatusLabel statUser;
        private System.Windows.Forms.ToolStripStatusLabel statTekst;
        private System.Windows.Forms.ToolStripStatusLabel statWersja;
        private System.Windows.Forms.TreeView treeMenu;
        private System.Windows.Forms.ImageList imgMenu;
        private System.Windows.Forms.Splitter splitMenu;
        private System.Windows.Forms.Panel pan_wczytaj;
        private System.Windows.Forms.Panel pan_panel;
        private System.Windows.Forms.ToolStripLabel labOkres;
        private System.Windows.Forms.ToolStripComboBox cmbOkres;
    }
}
