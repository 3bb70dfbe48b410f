/*
 * Edits a tree of cost accounts kept in zak_konta, with one limit per calculation period kept in
 * zak_konta_limity. Each tree node carries its record key in ToolTipText: the root is sym_rej +
 * "0", a saved account is sym_rej followed by its konto_id, and a node added but not yet saved is
 * plain "0". Selecting a node runs KontoOdczyt, which fills the account fields and then the limit
 * grid. Leaving an edited node goes through KontoZapisz(true), which asks whether to save. Every
 * successful write rebuilds the tree with StrukturaOdczyt, and blok_zapis keeps the selection
 * changes made in code from raising that prompt again. Drag and drop changes an account's parent,
 * and copy and paste duplicates accounts or whole branches.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

using Microsoft.Win32;

using System.Data;
using System.Data.OleDb;
using System.Data.SqlServerCe;
using System.Data.SqlClient;

using System.Drawing;
using System.Windows.Forms.VisualStyles;
using System.Drawing.Printing;
using System.Management;


namespace Norvedex
{
    public class dlgKoszty : System.Windows.Forms.Form
    {
        /// <summary>
        /// Container for the designer components; Dispose releases it only when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TreeView treeMenu;
        private System.Windows.Forms.Button butDodajKonto;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button butDodajSubKonto;
        private System.Windows.Forms.Button butUsun;
        private System.Windows.Forms.Label labnazwa;
        private System.Windows.Forms.Label labsymbol;
        private System.Windows.Forms.TextBox txtsymbol;
        private System.Windows.Forms.TextBox txtnazwa;
        private System.Windows.Forms.Label labidrej;
        private System.Windows.Forms.TextBox txtidrej;
        private System.Windows.Forms.Button butAnuluj;
        private System.Windows.Forms.Button butZapisz;
        private System.Windows.Forms.ContextMenuStrip menuTree;
        private System.Windows.Forms.ToolStripMenuItem mnuDodajKonto;
        private System.Windows.Forms.ToolStripMenuItem mnuDodajSubKonto;
        private System.Windows.Forms.ToolStripSeparator mnuSep1;
        private System.Windows.Forms.ToolStripMenuItem mnuUsun;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem mnuKopiuj;
        private System.Windows.Forms.ToolStripMenuItem mnuWklej;
        private System.Windows.Forms.GroupBox grpKonto;
        private System.Windows.Forms.CheckBox cbwynikowe;
        private System.Windows.Forms.GroupBox grpLimit;
        private System.Windows.Forms.DataGridView gridLimit;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.GroupBox grpopis;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button butOdswiez;
        private System.Windows.Forms.Button butParBazy;
        private System.Windows.Forms.ToolStripMenuItem mnuWklejGalaz;
        private System.Windows.Forms.DataGridViewTextBoxColumn colID;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNazwa;
        private System.Windows.Forms.DataGridViewTextBoxColumn colWartosc;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnuRozwin;
        private System.Windows.Forms.ToolStripMenuItem mnuZwin;
        private System.Windows.Forms.CheckBox cblimstaly;
        /// <summary>
        /// While true, treeMenu_BeforeSelect skips the save prompt. It is set around every
        /// selection change made in code: the rebuild, adding a node and the right-click menu.
        /// </summary>
        private bool blok_zapis = false;
        /// <summary>
        /// The node remembered by Kopiuj. A paste reads its ToolTipText and its child nodes as they
        /// are when the paste runs, not as they were when it was copied.
        /// </summary>
        private System.Windows.Forms.TreeNode kopia_node = null;
        /// <summary>
        /// Set after writes and grid edits. When the form closes, this flag decides whether the
        /// owner's menu tree is rebuilt.
        /// </summary>
        private bool zmiana = false;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgKoszty));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.treeMenu = new System.Windows.Forms.TreeView();
            this.butDodajKonto = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.butDodajSubKonto = new System.Windows.Forms.Button();
            this.butUsun = new System.Windows.Forms.Button();
            this.labnazwa = new System.Windows.Forms.Label();
            this.labsymbol = new System.Windows.Forms.Label();
            this.txtsymbol = new System.Windows.Forms.TextBox();
            this.txtnazwa = new System.Windows.Forms.TextBox();
            this.labidrej = new System.Windows.Forms.Label();
            this.txtidrej = new System.Windows.Forms.TextBox();
            this.butAnuluj = new System.Windows.Forms.Button();
            this.butZapisz = new System.Windows.Forms.Button();
            this.menuTree = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.grpKonto = new System.Windows.Forms.GroupBox();
            this.cbwynikowe = new System.Windows.Forms.CheckBox();
            this.grpLimit = new System.Windows.Forms.GroupBox();
            this.gridLimit = new System.Windows.Forms.DataGridView();
            this.grpopis = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.butOdswiez = new System.Windows.Forms.Button();
            this.butParBazy = new System.Windows.Forms.Button();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuDodajKonto = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDodajSubKonto = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUsun = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuKopiuj = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWklej = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWklejGalaz = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRozwin = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuZwin = new System.Windows.Forms.ToolStripMenuItem();
            this.cblimstaly = new System.Windows.Forms.CheckBox();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNazwa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colWartosc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.menuTree.SuspendLayout();
            this.grpKonto.SuspendLayout();
            this.grpLimit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridLimit)).BeginInit();
            this.grpopis.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeMenu
            // 
            this.treeMenu.AllowDrop = true;
            this.treeMenu.HideSelection = false;
            this.treeMenu.Location = new System.Drawing.Point(15, 25);
            this.treeMenu.Name = "treeMenu";
            this.treeMenu.Size = new System.Drawing.Size(402, 482);
            this.treeMenu.TabIndex = 0;
            this.treeMenu.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeMenu_DragDrop);
            this.treeMenu.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeMenu_AfterSelect);
            this.treeMenu.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeMenu_DragEnter);
            this.treeMenu.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeMenu_NodeMouseClick);
            this.treeMenu.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeMenu_BeforeSelect);
            this.treeMenu.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeMenu_ItemDrag);
            this.treeMenu.DragOver += new System.Windows.Forms.DragEventHandler(this.treeMenu_DragOver);
            // 
            // butDodajKonto
            // 
            this.butDodajKonto.Location = new System.Drawing.Point(15, 523);
            this.butDodajKonto.Name = "butDodajKonto";
            this.butDodajKonto.Size = new System.Drawing.Size(75, 23);
            this.butDodajKonto.TabIndex = 3;
            this.butDodajKonto.Text = "Dodaj &konto";
            this.butDodajKonto.UseVisualStyleBackColor = true;
            this.butDodajKonto.Click += new System.EventHandler(this.butDodajKonto_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(207, 13);
            this.label1.TabIndex = 110;
            this.label1.Text = "Struktura kosztów (Symbol - Nazwa konta)";
            // 
            // butDodajSubKonto
            // 
            this.butDodajSubKonto.Location = new System.Drawing.Point(96, 523);
            this.butDodajSubKonto.Name = "butDodajSubKonto";
            this.butDodajSubKonto.Size = new System.Drawing.Size(96, 23);
            this.butDodajSubKonto.TabIndex = 4;
            this.butDodajSubKonto.Text = "Dodaj &subkonto";
            this.butDodajSubKonto.UseVisualStyleBackColor = true;
            this.butDodajSubKonto.Click += new System.EventHandler(this.butDodajSubKonto_Click);
            // 
            // butUsun
            // 
            this.butUsun.Location = new System.Drawing.Point(198, 523);
            this.butUsun.Name = "butUsun";
            this.butUsun.Size = new System.Drawing.Size(50, 23);
            this.butUsun.TabIndex = 5;
            this.butUsun.Text = "&Usuń";
            this.butUsun.UseVisualStyleBackColor = true;
            this.butUsun.Click += new System.EventHandler(this.butUsun_Click);
            // 
            // labnazwa
            // 
            this.labnazwa.AutoSize = true;
            this.labnazwa.Location = new System.Drawing.Point(28, 48);
            this.labnazwa.Name = "labnazwa";
            this.labnazwa.Size = new System.Drawing.Size(70, 13);
            this.labnazwa.TabIndex = 4;
            this.labnazwa.Text = "Nazwa konta";
            // 
            // labsymbol
            // 
            this.labsymbol.AutoSize = true;
            this.labsymbol.Location = new System.Drawing.Point(54, 22);
            this.labsymbol.Name = "labsymbol";
            this.labsymbol.Size = new System.Drawing.Size(44, 13);
            this.labsymbol.TabIndex = 0;
            this.labsymbol.Text = "Symbol:";
            // 
            // txtsymbol
            // 
            this.txtsymbol.Location = new System.Drawing.Point(104, 19);
            this.txtsymbol.MaxLength = 5;
            this.txtsymbol.Name = "txtsymbol";
            this.txtsymbol.Size = new System.Drawing.Size(82, 20);
            this.txtsymbol.TabIndex = 1;
            this.txtsymbol.TextChanged += new System.EventHandler(this.txtsymbol_TextChanged);
            // 
            // txtnazwa
            // 
            this.txtnazwa.Location = new System.Drawing.Point(104, 45);
            this.txtnazwa.MaxLength = 30;
            this.txtnazwa.Name = "txtnazwa";
            this.txtnazwa.Size = new System.Drawing.Size(195, 20);
            this.txtnazwa.TabIndex = 5;
            this.txtnazwa.TextChanged += new System.EventHandler(this.txtnazwa_TextChanged);
            // 
            // labidrej
            // 
            this.labidrej.AutoSize = true;
            this.labidrej.Location = new System.Drawing.Point(237, 22);
            this.labidrej.Name = "labidrej";
            this.labidrej.Size = new System.Drawing.Size(18, 13);
            this.labidrej.TabIndex = 2;
            this.labidrej.Text = "Nr";
            // 
            // txtidrej
            // 
            this.txtidrej.Enabled = false;
            this.txtidrej.Location = new System.Drawing.Point(261, 19);
            this.txtidrej.Name = "txtidrej";
            this.txtidrej.Size = new System.Drawing.Size(38, 20);
            this.txtidrej.TabIndex = 3;
            // 
            // butAnuluj
            // 
            this.butAnuluj.Location = new System.Drawing.Point(679, 523);
            this.butAnuluj.Name = "butAnuluj";
            this.butAnuluj.Size = new System.Drawing.Size(75, 23);
            this.butAnuluj.TabIndex = 7;
            this.butAnuluj.Text = "&Anuluj";
            this.butAnuluj.UseVisualStyleBackColor = true;
            this.butAnuluj.Click += new System.EventHandler(this.butAnuluj_Click);
            // 
            // butZapisz
            // 
            this.butZapisz.Location = new System.Drawing.Point(598, 523);
            this.butZapisz.Name = "butZapisz";
            this.butZapisz.Size = new System.Drawing.Size(75, 23);
            this.butZapisz.TabIndex = 6;
            this.butZapisz.Text = "&Zapisz";
            this.butZapisz.UseVisualStyleBackColor = true;
            this.butZapisz.Click += new System.EventHandler(this.butZapisz_Click);
            // 
            // menuTree
            // 
            this.menuTree.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.menuTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDodajKonto,
            this.mnuDodajSubKonto,
            this.mnuSep1,
            this.mnuUsun,
            this.toolStripMenuItem2,
            this.mnuKopiuj,
            this.mnuWklej,
            this.mnuWklejGalaz,
            this.toolStripMenuItem1,
            this.mnuRozwin,
            this.mnuZwin});
            this.menuTree.Name = "ContextMenuTree";
            this.menuTree.Size = new System.Drawing.Size(178, 198);
            this.menuTree.Opening += new System.ComponentModel.CancelEventHandler(this.menuTree_Opening);
            // 
            // mnuSep1
            // 
            this.mnuSep1.Name = "mnuSep1";
            this.mnuSep1.Size = new System.Drawing.Size(174, 6);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(174, 6);
            // 
            // grpKonto
            // 
            this.grpKonto.Controls.Add(this.txtsymbol);
            this.grpKonto.Controls.Add(this.labsymbol);
            this.grpKonto.Controls.Add(this.labnazwa);
            this.grpKonto.Controls.Add(this.txtnazwa);
            this.grpKonto.Controls.Add(this.txtidrej);
            this.grpKonto.Controls.Add(this.labidrej);
            this.grpKonto.Location = new System.Drawing.Point(435, 25);
            this.grpKonto.Name = "grpKonto";
            this.grpKonto.Size = new System.Drawing.Size(319, 82);
            this.grpKonto.TabIndex = 1;
            this.grpKonto.TabStop = false;
            this.grpKonto.Text = "Konto kosztów";
            // 
            // cbwynikowe
            // 
            this.cbwynikowe.AutoSize = true;
            this.cbwynikowe.Location = new System.Drawing.Point(21, 24);
            this.cbwynikowe.Name = "cbwynikowe";
            this.cbwynikowe.Size = new System.Drawing.Size(104, 17);
            this.cbwynikowe.TabIndex = 1;
            this.cbwynikowe.Text = "Konto wynikowe";
            this.cbwynikowe.UseVisualStyleBackColor = true;
            this.cbwynikowe.CheckedChanged += new System.EventHandler(this.cbwynikowe_CheckedChanged);
            // 
            // grpLimit
            // 
            this.grpLimit.Controls.Add(this.cblimstaly);
            this.grpLimit.Controls.Add(this.gridLimit);
            this.grpLimit.Controls.Add(this.cbwynikowe);
            this.grpLimit.Location = new System.Drawing.Point(435, 113);
            this.grpLimit.Name = "grpLimit";
            this.grpLimit.Size = new System.Drawing.Size(319, 394);
            this.grpLimit.TabIndex = 2;
            this.grpLimit.TabStop = false;
            this.grpLimit.Text = "Limity kosztów";
            // 
            // gridLimit
            // 
            this.gridLimit.AllowUserToAddRows = false;
            this.gridLimit.AllowUserToDeleteRows = false;
            this.gridLimit.AllowUserToOrderColumns = true;
            this.gridLimit.AllowUserToResizeColumns = false;
            this.gridLimit.BackgroundColor = System.Drawing.SystemColors.Control;
            this.gridLimit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridLimit.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridLimit.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colID,
            this.colNazwa,
            this.colWartosc});
            this.gridLimit.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.gridLimit.Location = new System.Drawing.Point(21, 47);
            this.gridLimit.Name = "gridLimit";
            this.gridLimit.RowHeadersWidth = 24;
            this.gridLimit.Size = new System.Drawing.Size(278, 330);
            this.gridLimit.TabIndex = 3;
            this.gridLimit.CurrentCellDirtyStateChanged += new System.EventHandler(this.grdLimit_CurrentCellDirtyStateChanged);
            // Mono nie zgłasza CurrentCellDirtyStateChanged: zmianę wartości wpisanej przez użytkownika zgłasza CellValueChanged
            this.gridLimit.CellValueChanged += (s, e) => { if (this.gridLimit.IsCurrentCellInEditMode) this.grdLimit_CurrentCellDirtyStateChanged(s, e); };
            // 
            // grpopis
            // 
            this.grpopis.Controls.Add(this.label9);
            this.grpopis.Controls.Add(this.label6);
            this.grpopis.Controls.Add(this.label3);
            this.grpopis.Location = new System.Drawing.Point(435, 552);
            this.grpopis.Name = "grpopis";
            this.grpopis.Size = new System.Drawing.Size(319, 482);
            this.grpopis.TabIndex = 118;
            this.grpopis.TabStop = false;
            this.grpopis.Text = "Uwagi";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(24, 291);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(183, 156);
            this.label9.TabIndex = 7;
            this.label9.Text = resources.GetString("label9.Text");
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label6.Location = new System.Drawing.Point(12, 264);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(160, 13);
            this.label6.TabIndex = 4;
            this.label6.Text = "Przykład struktury kosztów";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(308, 195);
            this.label3.TabIndex = 1;
            this.label3.Text = resources.GetString("label3.Text");
            // 
            // butOdswiez
            // 
            this.butOdswiez.Location = new System.Drawing.Point(435, 523);
            this.butOdswiez.Name = "butOdswiez";
            this.butOdswiez.Size = new System.Drawing.Size(75, 23);
            this.butOdswiez.TabIndex = 119;
            this.butOdswiez.Text = "Odśwież";
            this.butOdswiez.UseVisualStyleBackColor = true;
            this.butOdswiez.Click += new System.EventHandler(this.butOdswiez_Click);
            // 
            // butParBazy
            // 
            this.butParBazy.Location = new System.Drawing.Point(302, 523);
            this.butParBazy.Name = "butParBazy";
            this.butParBazy.Size = new System.Drawing.Size(115, 23);
            this.butParBazy.TabIndex = 120;
            this.butParBazy.Text = "Parametry struktury";
            this.butParBazy.UseVisualStyleBackColor = true;
            this.butParBazy.Click += new System.EventHandler(this.butParBazy_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(174, 6);
            // 
            // mnuDodajKonto
            // 
            this.mnuDodajKonto.Image = global::Norvedex.Properties.Resources.dodaj;
            this.mnuDodajKonto.Name = "mnuDodajKonto";
            this.mnuDodajKonto.Size = new System.Drawing.Size(177, 22);
            this.mnuDodajKonto.Text = "Dodaj konto";
            this.mnuDodajKonto.Click += new System.EventHandler(this.mnuDodajKonto_Click);
            // 
            // mnuDodajSubKonto
            // 
            this.mnuDodajSubKonto.Image = global::Norvedex.Properties.Resources.dodaj;
            this.mnuDodajSubKonto.Name = "mnuDodajSubKonto";
            this.mnuDodajSubKonto.Size = new System.Drawing.Size(177, 22);
            this.mnuDodajSubKonto.Text = "Dodaj subkonto";
            this.mnuDodajSubKonto.Click += new System.EventHandler(this.mnuDodajSubKonto_Click);
            // 
            // mnuUsun
            // 
            this.mnuUsun.Image = global::Norvedex.Properties.Resources.usun;
            this.mnuUsun.Name = "mnuUsun";
            this.mnuUsun.Size = new System.Drawing.Size(177, 22);
            this.mnuUsun.Text = "Usuń";
            this.mnuUsun.Click += new System.EventHandler(this.mnuUsun_Click);
            // 
            // mnuKopiuj
            // 
            this.mnuKopiuj.Image = global::Norvedex.Properties.Resources.kopiuj;
            this.mnuKopiuj.Name = "mnuKopiuj";
            this.mnuKopiuj.Size = new System.Drawing.Size(177, 22);
            this.mnuKopiuj.Text = "Kopiuj";
            this.mnuKopiuj.Click += new System.EventHandler(this.mnuKopiuj_Click);
            // 
            // mnuWklej
            // 
            this.mnuWklej.Image = global::Norvedex.Properties.Resources.wklej;
            this.mnuWklej.Name = "mnuWklej";
            this.mnuWklej.Size = new System.Drawing.Size(177, 22);
            this.mnuWklej.Text = "Wklej konto";
            this.mnuWklej.Click += new System.EventHandler(this.mnuWklej_Click);
            // 
            // mnuWklejGalaz
            // 
            this.mnuWklejGalaz.Image = global::Norvedex.Properties.Resources.wklej;
            this.mnuWklejGalaz.Name = "mnuWklejGalaz";
            this.mnuWklejGalaz.Size = new System.Drawing.Size(177, 22);
            this.mnuWklejGalaz.Text = "Wklej gałąź";
            this.mnuWklejGalaz.Click += new System.EventHandler(this.mnuWklejGalaz_Click);
            // 
            // mnuRozwin
            // 
            this.mnuRozwin.Image = global::Norvedex.Properties.Resources.rozwin;
            this.mnuRozwin.Name = "mnuRozwin";
            this.mnuRozwin.Size = new System.Drawing.Size(177, 22);
            this.mnuRozwin.Text = "Rozwiń węzeł";
            this.mnuRozwin.Click += new System.EventHandler(this.mnuRozwin_Click);
            // 
            // mnuZwin
            // 
            this.mnuZwin.Image = global::Norvedex.Properties.Resources.zwin;
            this.mnuZwin.Name = "mnuZwin";
            this.mnuZwin.Size = new System.Drawing.Size(177, 22);
            this.mnuZwin.Text = "Zwiń węzeł";
            this.mnuZwin.Click += new System.EventHandler(this.mnuZwin_Click);
            // 
            // cblimstaly
            // 
            this.cblimstaly.AutoSize = true;
            this.cblimstaly.Enabled = false;
            this.cblimstaly.Location = new System.Drawing.Point(226, 24);
            this.cblimstaly.Name = "cblimstaly";
            this.cblimstaly.Size = new System.Drawing.Size(73, 17);
            this.cblimstaly.TabIndex = 4;
            this.cblimstaly.Text = "Limit stały";
            this.cblimstaly.UseVisualStyleBackColor = true;
            this.cblimstaly.CheckedChanged += new System.EventHandler(this.cblimstaly_CheckedChanged);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "ID";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Visible = false;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewTextBoxColumn2.HeaderText = "Okres obliczeniowy";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn3
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.Format = "N2";
            this.dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewTextBoxColumn3.HeaderText = "Limit, budżet";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            // 
            // colID
            // 
            this.colID.HeaderText = "ID";
            this.colID.Name = "colID";
            this.colID.Visible = false;
            // 
            // colNazwa
            // 
            this.colNazwa.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.colNazwa.DefaultCellStyle = dataGridViewCellStyle3;
            this.colNazwa.HeaderText = "Okres obliczeniowy";
            this.colNazwa.Name = "colNazwa";
            this.colNazwa.ReadOnly = true;
            // 
            // colWartosc
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.Format = "N2";
            dataGridViewCellStyle4.NullValue = null;
            this.colWartosc.DefaultCellStyle = dataGridViewCellStyle4;
            this.colWartosc.HeaderText = "Limit kosztów";
            this.colWartosc.Name = "colWartosc";
            // 
            // dlgKoszty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(770, 564);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.butParBazy);
            this.Controls.Add(this.grpKonto);
            this.Controls.Add(this.butOdswiez);
            this.Controls.Add(this.treeMenu);
            this.Controls.Add(this.butAnuluj);
            this.Controls.Add(this.grpopis);
            this.Controls.Add(this.butZapisz);
            this.Controls.Add(this.butUsun);
            this.Controls.Add(this.butDodajKonto);
            this.Controls.Add(this.grpLimit);
            this.Controls.Add(this.butDodajSubKonto);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgKoszty";
            this.ShowInTaskbar = false;
            this.Text = "Konta kosztów";
            this.Load += new System.EventHandler(this.dlgStrukKosz_Load);
            this.Shown += new System.EventHandler(this.dlgStrukKosz_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.dlgStrukKosz_FormClosing);
            this.menuTree.ResumeLayout(false);
            this.grpKonto.ResumeLayout(false);
            this.grpKonto.PerformLayout();
            this.grpLimit.ResumeLayout(false);
            this.grpLimit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridLimit)).EndInit();
            this.grpopis.ResumeLayout(false);
            this.grpopis.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Prefix of every saved node's tag. The Substring(3) calls elsewhere rely on it being
        /// three characters long: "kos42" gives konto_id 42.
        /// </summary>
        private string sym_rej = "kos";
        /// <summary>
        /// Text of the root node. It is read again after the parameters dialog returns OK.
        /// </summary>
        private string naz_rej = ParBaza.KosztyTytulNazwa;
        /// <summary>
        /// Tag of the node being dragged, captured in ItemDrag. DragOver uses it to refuse drops
        /// onto that node's own descendants, and DragDrop takes the moved id from it.
        /// </summary>
        private string treeMenu_DragSourceTag = "";
        /// <summary>
        /// Tag of the dragged node's parent. Dropping the node back onto that parent is refused in
        /// DragOver.
        /// </summary>
        private string treeMenu_DragParentTag = "";

        public dlgKoszty()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the tree before the grid has any period rows; those rows are added only in the
        /// Shown handler.
        /// </summary>
        private void dlgStrukKosz_Load(object sender, System.EventArgs e)
        {
            butZapisz.Enabled = false;
            // The designer places the notes panel at 552, below the 564-pixel client height.
            // Moving it to 25 puts it in the spot grpKonto occupies, so the two panels alternate
            // as KontoOdczyt toggles their visibility.
            grpopis.Top = 25;
            gridLimit.Columns["colWartosc"].HeaderText = ParBaza.KosztyTytulLimit;
            // With an empty tag, the selection is taken from the current SelectedNode. On first
            // load there is none, so the rebuild falls back to the root and the notes panel shows.
            StrukturaOdczyt("");
        }

        private void dlgStrukKosz_Shown(object sender, System.EventArgs e)
        {
            // The period rows are loaded once here, into a grid that is still empty. The account
            // selected during Load is the root, so it needs no limit values.
            GridLimitOdczyt();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Appends one row per calculation period, ordered by name descending, with the hidden
        /// colID holding okres_id and an empty value cell. It does not clear the grid first, so any
        /// caller other than the first one must clear it beforehand.
        /// </summary>
        private void GridLimitOdczyt()
        {
            string zapytanie = "SELECT okres_id, nazwa FROM slo_okresy_obliczeniowe ORDER BY nazwa DESC";
            OleDbDataReader reader = FunBaza.ExecuteReader(zapytanie);
            // A null reader adds no rows, and the grid stays empty.
            if (reader != null)
            {
                while (reader.Read())
                {
                    int rowixd = gridLimit.Rows.Add();
                    gridLimit.Rows[rowixd].Cells["colID"].Value = reader["okres_id"];
                    gridLimit.Rows[rowixd].Cells["colNazwa"].Value = reader["nazwa"];
                    gridLimit.Rows[rowixd].Cells["colWartosc"].Value = null;
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Rebuilds the period rows from scratch, then reloads the selected account so its limit
        /// values fill the new rows.
        /// </summary>
        public void GridLimitRefresh()
        {
            gridLimit.Rows.Clear();
            GridLimitOdczyt();
            KontoOdczyt();
        }

        /// <summary>
        /// Rebuilds the whole tree from the database while keeping the scroll position and the
        /// selection. A non-empty node_tag names the node to select, such as "kos17" after a save;
        /// an empty tag keeps whichever node is selected now, matched by its ToolTipText.
        /// </summary>
        private void StrukturaOdczyt(string node_tag)
        {
            // Clearing and refilling the nodes changes the selection, and this flag stops each of
            // those changes from running the save prompt.
            blok_zapis = true;
            // Freezes painting of the tree until it is released with IntPtr.Zero at the end of the
            // method.
            FunSys.LockWindowUpdate(treeMenu.Handle);
            
            string topnode_tag = "";
            // Remembers the first visible node so that scrolling can be restored after the
            // rebuild. When a target tag is given the key comes from Tag, otherwise from
            // ToolTipText, and the key is later looked up in the rebuilt tree.
            if (treeMenu.TopNode != null)
            {
                if (treeMenu.TopNode.Tag != null)
                {
                    if (node_tag.Length > 0)
                        topnode_tag = treeMenu.TopNode.Tag.ToString();
                    else
                        topnode_tag = treeMenu.TopNode.ToolTipText;
                }
                else
                    topnode_tag = treeMenu.TopNode.ToolTipText;
            }
            
            string selnode_tag = "";
            if (node_tag.Length > 0)
                selnode_tag = node_tag;
            else if (treeMenu.SelectedNode != null)
                selnode_tag = treeMenu.SelectedNode.ToolTipText;

            // A snapshot of the current tree, taken before Clear destroys it, and passed to the
            // builder along with the tag to select.
            List<string> wytrwal = new List<string>();
            FunSys.TreeViewToList(treeMenu, ref wytrwal);

            treeMenu.Nodes.Clear();
            treeMenu.BeginUpdate();
           
            // The root's tag sym_rej + "0" is how KontoOdczyt, ItemDrag and butUsun recognise the
            // root. Its id part "0" is also the parent_id used for top-level accounts.
            TreeNode root_node = new TreeNode();
            root_node.Name = naz_rej;
            root_node.Text = naz_rej;
            root_node.ToolTipText = sym_rej + "0";
            root_node.ImageIndex = 5;
            root_node.SelectedImageIndex = 5;
            treeMenu.Nodes.Add(root_node);

            FunProg.TreeMenuStrukturaKosz(treeMenu, sym_rej, true, root_node, selnode_tag, "wszystkie", true, wytrwal, 0);
            // If the builder selected nothing, the root is selected. That fires AfterSelect, which
            // shows the notes panel.
            if (treeMenu.SelectedNode == null)
            {
                blok_zapis = true;
                treeMenu.SelectedNode = root_node;
                blok_zapis = false;
            }
            
            // Restores the scroll position only when the saved key is found among the new nodes.
            if (topnode_tag.Length > 0)
            {

                TreeNode new_node = FunSys.TreeViewZnajdzNodeNode(treeMenu.Nodes[0], topnode_tag);
                if (new_node != null)
                    treeMenu.TopNode = new_node;
            }

            treeMenu.EndUpdate();
            // A freshly loaded tree has no unsaved edits.
            butZapisz.Enabled = false;
            FunSys.LockWindowUpdate(IntPtr.Zero);
            blok_zapis = false;
        }

        private void mnuDodajKonto_Click(object sender, EventArgs e)
        {
            butDodajKonto_Click(sender, e);
        }

        /// <summary>
        /// Adds a sibling of the selected account, or a top-level account when the root is
        /// selected. The current account is saved first without a prompt, and if that save fails
        /// (for example, an empty name) no node is added. Because the save rebuilds the tree,
        /// SelectedNode here is the rebuilt node.
        /// </summary>
        private void butDodajKonto_Click(object sender, System.EventArgs e)
        {
            if (KontoZapisz(false))
            {
                blok_zapis = true;
                treeMenu.BeginUpdate();
                TreeNode newnode = new TreeNode();
                TreeNode parnode = null;
                if (treeMenu.SelectedNode.Level == 0)
                    parnode = treeMenu.SelectedNode;
                else
                    parnode = treeMenu.SelectedNode.Parent;
                // The new node lives only in the tree. Its tag "0" makes KontoZapisz INSERT it on
                // the next save, and its gray text marks it as unsaved.
                newnode = parnode.Nodes.Add("(nazwa konta)");
                newnode.ToolTipText = "0";
                newnode.ForeColor = System.Drawing.Color.Gray;
                newnode.ImageIndex = 0;
                newnode.SelectedImageIndex = 0;
                // Expands the node that was selected before the selection moves to the new node.
                treeMenu.SelectedNode.Expand();
                treeMenu.SelectedNode = newnode;
                // Clears the panel, then fills in placeholder values. The TextChanged events this
                // raises enable Save; butZapisz is also enabled explicitly at the end. KontoZapisz
                // treats an unsaved node that still has the "(nazwa konta)" name as untouched and
                // drops it silently.
                KontoClear();
                txtsymbol.Text = "00";
                txtnazwa.Text = "(nazwa konta)";
                txtsymbol.Focus();
                treeMenu.EndUpdate();
                blok_zapis = false;
                butZapisz.Enabled = true;
            }
        }

        private void mnuDodajSubKonto_Click(object sender, EventArgs e)
        {
            butDodajSubKonto_Click(sender, e);
        }

        /// <summary>
        /// Adds a child under the selected node, or under the root if nothing is selected. Apart
        /// from its image and its position, the new node is prepared the same way as in
        /// butDodajKonto_Click.
        /// </summary>
        private void butDodajSubKonto_Click(object sender, System.EventArgs e)
        {
            if (treeMenu.SelectedNode == null)
                treeMenu.SelectedNode = treeMenu.Nodes[0];
            if (KontoZapisz(false))
            {
                blok_zapis = true;
                treeMenu.BeginUpdate();
                TreeNode newnode = new TreeNode();
                newnode = treeMenu.SelectedNode.Nodes.Add("(nazwa konta)");
                if(treeMenu.SelectedNode.Parent != null)
                    treeMenu.SelectedNode.Parent.Expand();
                newnode.ToolTipText = "0";
                newnode.ImageIndex = 4;
                newnode.SelectedImageIndex = 4;
                treeMenu.SelectedNode = newnode;
                KontoClear();
                txtsymbol.Text = "00";
                txtnazwa.Text = "(nazwa konta)";
                txtsymbol.Focus();
                treeMenu.EndUpdate();
                blok_zapis = false;
                butZapisz.Enabled = true;
            }
        }

        /// <summary>
        /// Empties the account fields and every limit cell. Unchecking cbwynikowe, when it was
        /// checked, raises its handler, which enables the grid again and disables cblimstaly.
        /// </summary>
        private void KontoClear()
        {
            txtidrej.Clear();
            txtsymbol.Clear();
            txtnazwa.Clear();
            cbwynikowe.Checked = false;
            foreach (DataGridViewRow row in gridLimit.Rows)
            {
                row.Cells["colWartosc"].Value = null;
            }
        }

        /// <summary>
        /// A right click does not select a node by itself. Here the pending edit is handled first;
        /// only if KontoZapisz allows it is the clicked node selected and the menu shown.
        /// blok_zapis stops that selection from prompting a second time.
        /// </summary>
        private void treeMenu_NodeMouseClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                blok_zapis = true;
                if (KontoZapisz(true))
                {
                    treeMenu.SelectedNode = e.Node;
                    menuTree.Show(treeMenu, e.Location);
                }
                blok_zapis = false;
            }
        }

        /// <summary>
        /// Moves orphaned accounts, whose parent_id points to a konto_id that no longer exists, to
        /// parent 0 so that they appear directly under the root. The tree is then rebuilt with the
        /// current selection kept.
        /// </summary>
        private void butOdswiez_Click(object sender, EventArgs e)
        {
            string zapytanie = "UPDATE zak_konta SET parent_id = 0 WHERE parent_id > 0 And parent_id NOT IN (SELECT konto_id FROM zak_konta) ";
            FunBaza.ExecuteNonQuery(zapytanie);
            StrukturaOdczyt("");
        }

        private void treeMenu_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            KontoOdczyt();
        }

        /// <summary>
        /// Chooses the panel by tag. The root shows the notes. An unsaved "0" node shows the
        /// account panels with whatever the fields already hold. Any other tag has its id cut out
        /// after the three-character prefix ("kos17" gives 17), and its record and limits are
        /// loaded.
        /// </summary>
        private void KontoOdczyt()
        {
            if (treeMenu.SelectedNode != null)
            {
                if (treeMenu.SelectedNode.ToolTipText == sym_rej + "0")
                {
                    grpopis.Visible = true;
                    grpKonto.Visible = false;
                    grpLimit.Visible = false;
                }
                else if (treeMenu.SelectedNode.ToolTipText == "0")
                {
                    grpopis.Visible = false;
                    grpKonto.Visible = true;
                    grpLimit.Visible = true;
                }
                else if (treeMenu.SelectedNode.ToolTipText != "0")
                {
                    grpopis.Visible = false;
                    grpKonto.Visible = true;
                    grpLimit.Visible = true;
                    int konto_id = Convert.ToInt32(treeMenu.SelectedNode.ToolTipText.Substring(3));
                    string zapytanie = "SELECT * FROM zak_konta WHERE konto_id = " + konto_id.ToString();
                    using (OleDbDataReader reader = FunBaza.ExecuteReader(zapytanie))
                    {
                        if (reader != null)
                        {
                            if (reader.Read())
                            {
                                txtidrej.Text = reader["konto_id"].ToString();
                                txtnazwa.Text = reader["nazwa"].ToString();
                                txtsymbol.Text = reader["symbol"].ToString();
                                // Setting cbwynikowe may raise its handler, which enables Save
                                // and, when the box is checked, already runs LimityOdczyt once.
                                cbwynikowe.Checked = FunBaza.ToBoolean(reader["wynikowe"]);
                            }
                            reader.Close();
                        }
                    }
                    LimityOdczyt();
                }
            }
            // Filling the fields raised TextChanged and CheckedChanged, which enabled Save.
            // Turning it off here marks the freshly loaded data as unchanged.
            butZapisz.Enabled = false;
        }

        /// <summary>
        /// Fills the limit cell of every period row for the account in txtidrej, using one query
        /// per row. A positive stored limit is shown with two decimals. A negative result is
        /// treated as no stored limit: a result account then shows the value computed by
        /// FunProg.TreeMenuObliczWynikowe, and any other account shows an empty cell. A stored zero
        /// is shown as zero.
        /// </summary>
        private void LimityOdczyt()
        {
            if (txtidrej.Text.Length > 0)
            {
                int konto_id = Convert.ToInt32(txtidrej.Text);
                string zapytanie;
                // For a result account the fixed-limit box is reset first, so it ends up checked
                // only if at least one period has a positive stored limit.
                if (cbwynikowe.Checked)
                    cblimstaly.Checked = false;
                foreach (DataGridViewRow row in gridLimit.Rows)
                {
                    zapytanie = "SELECT " + "limit" + " FROM zak_konta_limity WHERE konto_id = @konto_id And okres_id = @okres_id ";
                    zapytanie = zapytanie.Replace("@konto_id", txtidrej.Text);
                    zapytanie = zapytanie.Replace("@okres_id", row.Cells["colID"].Value.ToString());
                    decimal limit = FunBaza.ExecuteSelectDecimal(zapytanie, -1, -1);
                    if (limit > 0)
                    {
                        row.Cells["colWartosc"].Value = limit.ToString("N2");
                        if (cbwynikowe.Checked)
                            cblimstaly.Checked = true;
                    }
                    else if (limit < 0)
                    {
                        if (cbwynikowe.Checked)
                        {
                            string wart_wynik = FunProg.TreeMenuObliczWynikowe(konto_id, (int)row.Cells["colID"].Value).ToString("N2");
                            if (wart_wynik.Length > 0)
                                row.Cells["colWartosc"].Value = wart_wynik;
                            else
                                row.Cells["colWartosc"].Value = null;
                        }
                        else
                            row.Cells["colWartosc"].Value = null;
                    }
                    else
                        row.Cells["colWartosc"].Value = limit.ToString("N2");
                }
            }
        }

        /// <summary>
        /// An explicit save that skips the prompt. Save is disabled again only when the write
        /// succeeds.
        /// </summary>
        private void butZapisz_Click(object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (KontoZapisz(false))
            {
                zmiana = true;
                butZapisz.Enabled = false;
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Requires the form to be owned by an mdiMenu; the cast fails for any other owner. The
        /// owner's menu tree is then rebuilt with an empty argument.
        /// </summary>
        private void OdswiezMDI()
        {
            mdiMenu mdiform = (mdiMenu) Owner;
            mdiform.TreeMenuPopulate("");
        }

        /// <summary>
        /// Writes the selected account and its limits. Returning true lets the caller go on (leave
        /// the node, add a node, close the form), and false makes it stay. The root, or no
        /// selection, has nothing to save. With komunikat true it acts only when Save is enabled.
        /// An untouched placeholder node is dropped. Answering No drops an unsaved node or reloads
        /// a saved one. Cancel keeps the user on the node, and Yes falls through to the write. With
        /// komunikat false it writes without asking.
        /// </summary>
        private bool KontoZapisz(bool komunikat)
        {
            if (treeMenu.SelectedNode == null)
                return true;
            if (treeMenu.SelectedNode.Parent == null) // to jest wezel glowny
                return true;

            bool ponow_odczyt = false;
            if (komunikat)
            {
                if (butZapisz.Enabled)
                {
                    if (treeMenu.SelectedNode.ToolTipText == "0" & txtnazwa.Text == "(nazwa konta)")
                    {
                        treeMenu.SelectedNode.Remove();
                        return false;
                    }

                    DialogResult result = MessageBox.Show(this, "Dane zostały zmienione. Zapisać zmiany?", "Zapis danych", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (result == DialogResult.No)
                    {
                        if (treeMenu.SelectedNode.ToolTipText == "0")
                        {
                            treeMenu.SelectedNode.Remove();
                            return false;
                        }
                        KontoOdczyt();
                        return true;
                    }
                    else if (result == DialogResult.Cancel)
                        return false;
                    else
                        ponow_odczyt = true;
                }
                else
                    return true;
            }

            string zapytanie;
            string node_tag = "";
            int rekord_id = 0;

            if (txtnazwa.TextLength == 0)
            {
                MessageBox.Show(this, "Wprowadź nazwę konta i spróbuj ponownie.", "Brak danych", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtnazwa.Focus();
                return false;
            }

            // The parent's id comes from the parent's tag, so a child of the root gets parent_id
            // 0.
            int par_id = Convert.ToInt32(treeMenu.SelectedNode.Parent.ToolTipText.Substring(3));
            // An unsaved node is inserted. The @nowe_id placeholder is left in the text for
            // FunBaza.ExecuteInsertAutoId, which also receives the max(konto_id) query. Its
            // result, prefixed with sym_rej, becomes the tag the node is reselected by. Text
            // values pass through FunSys.SqlText before they are put between quotes.
            if (treeMenu.SelectedNode.ToolTipText == "0")
            {
                zapytanie = "INSERT INTO zak_konta (konto_id, nazwa, symbol, parent_id, wynikowe) VALUES (@nowe_id, '@nazwa', '@symbol', @parent_id, @wynikowe)";
                zapytanie = zapytanie.Replace("@nazwa", FunSys.SqlText(txtnazwa.Text));
                zapytanie = zapytanie.Replace("@symbol", FunSys.SqlText(txtsymbol.Text));
                zapytanie = zapytanie.Replace("@parent_id", par_id.ToString());
                zapytanie = zapytanie.Replace("@wynikowe", cbwynikowe.Checked ? "1" : "0");
                node_tag = sym_rej + FunBaza.ExecuteInsertAutoId(zapytanie, "SELECT max(konto_id) FROM zak_konta ");
            }
            else
            {
                // A saved node is updated by its id. parent_id is not part of this UPDATE; an
                // account changes its parent only through treeMenu_DragDrop.
                rekord_id = Convert.ToInt32(treeMenu.SelectedNode.ToolTipText.Substring(3));
                zapytanie = "UPDATE zak_konta SET nazwa = '@nazwa', symbol = '@symbol', wynikowe = @wynikowe WHERE konto_id = " + rekord_id.ToString();
                zapytanie = zapytanie.Replace("@nazwa", FunSys.SqlText(txtnazwa.Text));
                zapytanie = zapytanie.Replace("@symbol", FunSys.SqlText(txtsymbol.Text));
                zapytanie = zapytanie.Replace("@parent_id", par_id.ToString());
                zapytanie = zapytanie.Replace("@wynikowe", cbwynikowe.Checked ? "1" : "0");
                if (FunBaza.ExecuteNonQuery(zapytanie))
                    node_tag = sym_rej + rekord_id.ToString();
            }
            // jezeli utworzenie rekordu (update lub insert) sie powiodlo, to "node_tag" bedzie zawierac wpis typu >>kos1234<<

            if(node_tag.Length > 0 && FunBaza.ExecuteNonQuery("DELETE FROM zak_konta_limity WHERE konto_id = " + node_tag.Substring(3)))
            {
                if (gridLimit.Enabled)
                {
                    decimal wartosc;
                    foreach (DataGridViewRow row in gridLimit.Rows)
                    {
                        if (row.Cells["colWartosc"].Value != null)
                        {
                            if (decimal.TryParse(row.Cells["colWartosc"].Value.ToString(), out wartosc) && wartosc > 0)
                            {
                                zapytanie = "INSERT INTO zak_konta_limity (konto_id, okres_id, limit) VALUES (@konto_id, @okres_id, @limit)";
                                zapytanie = zapytanie.Replace("@konto_id", node_tag.ToString().Substring(3));
                                zapytanie = zapytanie.Replace("@okres_id", row.Cells["colID"].Value.ToString());
                                // The value is written in its current-culture form with commas
                                // turned into dots. For example, a cell holding 1250,5 is inserted
                                // as 1250.5.
                                zapytanie = zapytanie.Replace("@limit", wartosc.ToString().Replace(",", "."));
                                FunBaza.ExecuteNonQuery(zapytanie);
                            }
                        }
                    }
                }
            }

            zmiana = true;

            if (node_tag.Length > 0)
            {
                // ponow_odczyt is set only on the prompt path, where komunikat is true, so this
                // condition holds in every case. A successful save therefore always rebuilds the
                // tree and selects the saved node by its tag.
                if (!ponow_odczyt | komunikat)
                    StrukturaOdczyt(node_tag);
                return true;
            }
            // A failed INSERT or UPDATE leaves node_tag empty, so the caller stays on the node.
            return false;
        }

        private void mnuUsun_Click(object sender, EventArgs e)
        {
            butUsun_Click(sender, e);
        }

        /// <summary>
        /// An unsaved "0" node is simply removed from the tree. The root is skipped because its id
        /// part is "0". An account that still has child nodes is refused. Otherwise, after a
        /// confirmation that defaults to No, its limit rows are deleted first, then its record, and
        /// the node is removed only when both deletes succeed.
        /// </summary>
        private void butUsun_Click(object sender, System.EventArgs e)
        {
            if (treeMenu.SelectedNode != null)
            {
                if (treeMenu.SelectedNode.ToolTipText == "0")
                    treeMenu.SelectedNode.Remove();
                else if (treeMenu.SelectedNode.ToolTipText.Substring(3) != "0")
                {
                    if (treeMenu.SelectedNode.Nodes.Count > 0)
                    {
                        MessageBox.Show(this, "Grupa kont nie może zostać usunięta. " +
                            "W grupie: " + treeMenu.SelectedNode.Text + " istnieją zdefiniowane subkonta. " + 
                            "Przesuń subkonta do innych kont lub usuń je i spróbuj ponownie.", "Błąd usuwania konta", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    if (MessageBox.Show(this, "Konto: >" + treeMenu.SelectedNode.Text + "< zostanie usunięte z bazy danych. Usunąć konto?",
                        "Grupa rejestrów", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        int konto_id = Convert.ToInt32(treeMenu.SelectedNode.ToolTipText.Substring(3));
                        string zapytanie = "DELETE FROM zak_konta_limity WHERE konto_id = " + konto_id.ToString();
                        if (FunBaza.ExecuteNonQuery(zapytanie))
                        {
                            zapytanie = "DELETE FROM zak_konta WHERE konto_id = " + konto_id.ToString();
                            if (FunBaza.ExecuteNonQuery(zapytanie))
                            {
                                treeMenu.SelectedNode.Remove();
                                return;
                            }
                        }
                    }
                    zmiana = true;
                }
            }
        }

        /// <summary>
        /// These handlers also fire when KontoOdczyt fills the fields, which is why that method
        /// disables Save again at its end.
        /// </summary>
        private void txtsymbol_TextChanged(object sender, System.EventArgs e)
        {
            butZapisz.Enabled = true;
        }

        private void txtnazwa_TextChanged(object sender, System.EventArgs e)
        {
            butZapisz.Enabled = true;
        }

        /// <summary>
        /// Checking the box marks the account as a result account. Its grid is then locked unless a
        /// fixed limit is set, cblimstaly becomes usable, and the limits are reloaded to show the
        /// computed values. Unchecking it clears the fixed-limit flag, which unlocks the grid
        /// again.
        /// </summary>
        private void cbwynikowe_CheckedChanged(object sender, EventArgs e)
        {
            butZapisz.Enabled = true;
            GridLimitEnable(!cbwynikowe.Checked);
            cblimstaly.Enabled = cbwynikowe.Checked;
            if (cbwynikowe.Checked)
                LimityOdczyt();
            else
                cblimstaly.Checked = false;
        }

        private void cblimstaly_CheckedChanged(object sender, EventArgs e)
        {
            butZapisz.Enabled = true;
            // The grid is editable for any account that is not a result account, and for a result
            // account only when it has a fixed limit. For example, a result account with the box
            // unchecked gives false, and the grid is locked.
            GridLimitEnable(cblimstaly.Checked || !cbwynikowe.Checked);
        }

        /// <summary>
        /// Clears the current cell so that no cell stays in edit mode while the grid's enabled
        /// state changes. The value column's background switches between the window color and the
        /// button-face color to show whether the grid is editable.
        /// </summary>
        private void GridLimitEnable(bool par_enable)
        {
            gridLimit.CurrentCell = null;
            gridLimit.Enabled = par_enable;
            if (par_enable)
                gridLimit.Columns["colWartosc"].DefaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
            else
                gridLimit.Columns["colWartosc"].DefaultCellStyle.BackColor = System.Drawing.SystemColors.ButtonFace;
        }

        /// <summary>
        /// Raised directly by the grid, or through the CellValueChanged lambda while a cell is
        /// being edited. Any grid edit marks the form as changed and enables Save.
        /// </summary>
        private void grdLimit_CurrentCellDirtyStateChanged(object sender, System.EventArgs e)
        {
            zmiana = true;
            butZapisz.Enabled = true;
        }

        /// <summary>
        /// Goes through the save prompt, and the form closes only when KontoZapisz returns true.
        /// </summary>
        private void butAnuluj_Click(object sender, System.EventArgs e)
        {
            if(KontoZapisz(true))
                Close();
        }

        private void treeMenu_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            // Selections made in code while blok_zapis is set must not trigger the prompt.
            if (blok_zapis)
                return;
            // zapis po pytaniu odczytuje drzewo na nowo: wybrany zostaje zapisany węzeł, nie węzeł spoza nowego drzewa
            if (!KontoZapisz(true) || e.Node.TreeView == null)
                e.Cancel = true;
        }

        private void cbUkryj_CheckedChanged(object sender, System.EventArgs e)
        {
            butZapisz.Enabled = true;
        }

        private void dlgStrukKosz_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Hides the form and repaints both windows before OdswiezMDI rebuilds the owner's menu
            // tree. This requires Owner to be set.
            if (zmiana)
            {
                this.Hide();
                this.Update();
                Owner.Update();
                OdswiezMDI();
            }
        }

        // Przesuwanie wezlow na drzewie (drag & drop)
        private void treeMenu_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Always offers Move on entry; DragOver then refines the effect as the pointer moves.
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Selects the dragged node first, which runs the usual save prompt. The root, and any node
        /// without a tag, cannot be dragged. The drag state fields are filled before DoDragDrop
        /// starts.
        /// </summary>
        private void treeMenu_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
        {
            TreeNode dragnode = (TreeNode)e.Item;
            treeMenu.SelectedNode = dragnode;

            if (dragnode != null && dragnode.ToolTipText.Length > 0 && dragnode.ToolTipText != sym_rej+"0")
            {
                treeMenu_DragSourceTag = dragnode.ToolTipText;
                treeMenu_DragParentTag = "";
                if (dragnode.Parent != null)
                    treeMenu_DragParentTag = dragnode.Parent.ToolTipText;
                treeMenu.DoDragDrop(e.Item, DragDropEffects.Move);
            }
        }

        /// <summary>
        /// Refuses a drop onto any descendant of the dragged node, found by walking up from the
        /// target through its ancestors, and onto the dragged node's current parent. An allowed
        /// target is selected as a highlight, and that also loads its data into the panels. A
        /// refused target, or empty space, clears the selection.
        /// </summary>
        private void treeMenu_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;

            if (e.Data.GetData(typeof(TreeNode)) != null)
            {
                System.Drawing.Point p = new System.Drawing.Point(e.X, e.Y);
                p = treeMenu.PointToClient(p);
                TreeNode target = treeMenu.GetNodeAt(p);

                if (target != null)
                {
                    bool dragdrop_ok = false;
                    TreeNode parentnode = target.Parent;
                    if (parentnode != null)
                    {
                        if (parentnode.ToolTipText == treeMenu_DragSourceTag)
                            dragdrop_ok = true;
                        while (parentnode.Parent != null)
                        {
                            if (parentnode.ToolTipText == treeMenu_DragSourceTag)
                                dragdrop_ok = true;
                            parentnode = parentnode.Parent;
                        }
                    }

                    if (target.ToolTipText == treeMenu_DragParentTag)
                        dragdrop_ok = true; // przeszczepienie galezi na ten sam node

                    if (dragdrop_ok)
                    {
                        e.Effect = DragDropEffects.None;
                        treeMenu.SelectedNode = null;
                    }
                    else
                    {
                        e.Effect = DragDropEffects.Move;
                        treeMenu.SelectedNode = target;
                    }
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                    treeMenu.SelectedNode = null;
                }
            }
        }

        /// <summary>
        /// Changes the dragged account's parent in the database and then rebuilds the tree with the
        /// moved node selected. testowanie records how far the drop got, and FunError.ErrorHandler
        /// receives it if anything throws.
        /// </summary>
        private void treeMenu_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (e.Effect == DragDropEffects.Move)
            {
                string testowanie = "0";
                try
                {
                    System.Drawing.Point p = new System.Drawing.Point(e.X, e.Y);
                    p = treeMenu.PointToClient(p);
                    TreeNode target = treeMenu.GetNodeAt(p);
                    TreeNode source = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");
                    testowanie = "1";

                    // A beep signals that the dropped item differs from the node captured in
                    // ItemDrag; the move still uses the captured tag.
                    if (source.ToolTipText != treeMenu_DragSourceTag)
                        System.Media.SystemSounds.Beep.Play();

                    testowanie = "2";

                    int zrodlo_id = Convert.ToInt32(treeMenu_DragSourceTag.Substring(sym_rej.Length));
                    if (zrodlo_id > 0)
                    {
                        // Dropping onto the root gives a cel_id of 0, which makes the account
                        // top-level. Dropping a node onto itself is ignored because the two ids
                        // are equal.
                        int cel_id = Convert.ToInt32(target.ToolTipText.Substring(sym_rej.Length));
                        if (cel_id >= 0 & zrodlo_id != cel_id)
                        {
                            testowanie = "3";
                            string zapytanie = "UPDATE zak_konta SET parent_id = " + cel_id.ToString() + " WHERE konto_id = " + zrodlo_id.ToString();
                            if (FunBaza.ExecuteNonQuery(zapytanie))
                            {
                                Cursor.Current = Cursors.WaitCursor;
                                testowanie = "4";
                                StrukturaOdczyt(treeMenu_DragSourceTag);
                                testowanie = "5";
                                zmiana = true;
                                Cursor.Current = Cursors.Default;
                            }
                        }
                    }
                }
                catch (Exception error)
                {
                    FunError.ErrorHandler(error, "Błąd przenoszenia węzła", testowanie);
                }
            }
        }

        /// <summary>
        /// Opens the structure-parameters dialog. On OK, the root title and the limit column header
        /// are read again from ParBaza and the tree is rebuilt.
        /// </summary>
        private void butParBazy_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            using (dlgParBaza childForm = new dlgParBaza("koszty", null))
            {
                childForm.ShowDialog(Owner); // aby poprawnie dzialal pasek postepu musi byc Owner a nie this
                if (childForm.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    naz_rej = ParBaza.KosztyTytulNazwa;
                    gridLimit.Columns["colWartosc"].HeaderText = ParBaza.KosztyTytulLimit;
                    StrukturaOdczyt("");
                }
            }
            Cursor.Current = Cursors.Default;
        }

        private void mnuKopiuj_Click(object sender, EventArgs e)
        {
            // Only the node reference is stored; nothing is written until a paste.
            kopia_node = treeMenu.SelectedNode;
        }

        /// <summary>
        /// Paste is enabled once a node has been copied. Branch paste additionally requires the
        /// copied node to have children at the moment the menu opens.
        /// </summary>
        private void menuTree_Opening(object sender, CancelEventArgs e)
        {
            mnuWklej.Enabled = (kopia_node != null);
            mnuWklejGalaz.Enabled = mnuWklej.Enabled;
            if (kopia_node != null)
                mnuWklejGalaz.Enabled = kopia_node.Nodes.Count > 0;
        }

        private void mnuWklej_Click(object sender, EventArgs e)
        {
            WklejKonto(false);
        }

        private void mnuWklejGalaz_Click(object sender, EventArgs e)
        {
            WklejKonto(true);
        }

        /// <summary>
        /// Inserts a copy of the copied account as a child of the selected node. The copy gets the
        /// next id after the current maximum: if the largest konto_id is 57, the copy gets 58. A
        /// copied root (id 0) is ignored. Only the zak_konta columns are copied, not the limits.
        /// The tree is then rebuilt with the new copy selected.
        /// </summary>
        private void WklejKonto(bool wklej_galaz)
        {
            TreeNode sel_node = treeMenu.SelectedNode;
            if (sel_node == null)
                return;
            int konto_id = Convert.ToInt32(kopia_node.ToolTipText.Substring(sym_rej.Length));
            if (konto_id > 0)
            {
                int do_id = Convert.ToInt32(sel_node.ToolTipText.Substring(sym_rej.Length));
                int new_id = FunBaza.ExecuteSelectInt("SELECT max(konto_id) FROM zak_konta ", 0, 0);
                new_id++;
                string zapytanie = "INSERT INTO zak_konta (konto_id, nazwa, symbol, parent_id, wynikowe, ukryj) SELECT @nowe_id, nazwa, symbol, @parent_id, wynikowe, ukryj FROM zak_konta WHERE konto_id = " + konto_id.ToString();
                zapytanie = zapytanie.Replace("@nowe_id", new_id.ToString());
                zapytanie = zapytanie.Replace("@parent_id", do_id.ToString());
                if (FunBaza.ExecuteNonQuery(zapytanie))
                {
                    // For a branch paste, each child node of the copied node is copied recursively
                    // under the new id.
                    if (wklej_galaz & kopia_node.Nodes.Count > 0)
                    {
                        foreach (TreeNode zrodlo_node in kopia_node.Nodes)
                        {
                            KopiujSubNode(zrodlo_node, new_id);
                        }
                    }
                    StrukturaOdczyt(sym_rej + new_id.ToString());
                }
            }
        }

        /// <summary>
        /// Copies one account under do_id, then its child nodes under the copy, depth first,
        /// reading the next maximum id before each insert. For example, copying B (11) with child C
        /// (12) into parent 58 when the maximum is 58 gives B as 59 and C as 60 under 59. The
        /// children come from the tree nodes, not from the database.
        /// </summary>
        private void KopiujSubNode(TreeNode z_node, int do_id)
        {
            int konto_id = Convert.ToInt32(z_node.ToolTipText.Substring(sym_rej.Length));
            int new_id = FunBaza.ExecuteSelectInt("SELECT max(konto_id) FROM zak_konta ", 0, 0);
            new_id++;
            string zapytanie = "INSERT INTO zak_konta (konto_id, nazwa, symbol, parent_id, wynikowe, ukryj) SELECT @nowe_id, nazwa, symbol, @parent_id, wynikowe, ukryj FROM zak_konta WHERE konto_id = " + konto_id.ToString();
            zapytanie = zapytanie.Replace("@nowe_id", new_id.ToString());
            zapytanie = zapytanie.Replace("@parent_id", do_id.ToString());
            if (FunBaza.ExecuteNonQuery(zapytanie))
            {
                foreach (TreeNode zrodlo_node in z_node.Nodes)
                {
                    KopiujSubNode(zrodlo_node, new_id);
                }
            }
        }

        private void mnuRozwin_Click(object sender, EventArgs e)
        {
            // Expands the selected node and its whole subtree.
            if (treeMenu.SelectedNode != null)
                treeMenu.SelectedNode.ExpandAll();
        }

        private void mnuZwin_Click(object sender, EventArgs e)
        {
            // Collapses the selected node itself.
            if (treeMenu.SelectedNode != null)
                treeMenu.SelectedNode.Collapse();
        }
    }
}
