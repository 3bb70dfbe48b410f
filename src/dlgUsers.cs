/*
 * Edits the user accounts and user groups of one database in a dialog. A tree on the left lists
 * groups and users, and the fields on the right show the selected node: its name, symbol, login,
 * password and three access lists (registers, other users' documents, bank files). Each tree
 * node's ToolTipText holds a kind code at positions 3–5 ("par", "grp" or "rej") followed by the
 * database id. That tag decides what is shown, saved, deleted or dragged. Moving the selection
 * first runs UserZapisz through BeforeSelect, so pending edits are saved or discarded, or the move
 * is cancelled; AfterSelect then reloads the fields. Access lists are stored as comma-separated
 * strings in db_users_dostep, one row per user and list name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Threading;
using System.Drawing.Drawing2D;
using System.Media;

namespace Norvedex
{
	/// <summary>
	/// The register symbol given to the constructor prefixes the register and document table names
	/// that this dialog queries and checks.
	/// </summary>
	public class dlgUsers : System.Windows.Forms.Form
	{
		
		/// <summary>
		/// Owns the two context menus created with it in InitializeComponent, so they are released
		/// through Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// par_symrej is kept in symb_rej and later joined with "_rejestry" and "_dokumenty" to
		/// form table names.
		/// </summary>
		public dlgUsers(string par_symrej)
		{
			//Ten wiersz wymagany jest przez Projektanta formularzy systemu Windows.
			InitializeComponent();
			
			// zapamietaj symbol rejestru do ktorego sa przypisani uzytkownicy
			symb_rej = par_symrej;
		}
		
		
		#region "Dispose"
		
		//Formularz przesłania metodę Dispose w celu wyczyszczenia listy składników.
		protected override void Dispose(bool disposing)
		{
			// Designer-created components are released only on an explicit dispose, not when
			// called from a finalizer.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#endregion
		
		/// <summary>
		/// Text and Name of the tree's root node, which UsersOdczyt recreates on every rebuild.
		/// </summary>
		string naz_rej = "Użytkownicy bazy danych";
		/// <summary>
		/// Raised while code itself fills or reselects controls. Change handlers then leave the
		/// Zapisz button alone, and BeforeSelect skips the save prompt.
		/// </summary>
		bool blok_zapis = false;
		/// <summary>
		/// Set by any edit of either password box and cleared after each load. When it is set,
		/// UserZapisz checks that both boxes match and writes a newly encoded password.
		/// </summary>
		bool zmiana_hasla = false;
		/// <summary>
		/// Bold version of the form font, created in Load and used for the root and for new group
		/// nodes.
		/// </summary>
		System.Drawing.Font boldfont;
		/// <summary>
		/// Tag of the user node being dragged, recorded in ItemDrag and read in DragDrop to get the
		/// user id.
		/// </summary>
		string treeMenu_DragSourceTag = "";
		/// <summary>
		/// Tag of the dragged user's current parent; DragOver uses it to refuse a drop back onto
		/// the same group.
		/// </summary>
		string treeMenu_DragParentTag = "";
		
		/// <summary>
		/// Register symbol from the constructor; empty until then.
		/// </summary>
		string symb_rej = "";
		/// <summary>
		/// Tree icons in the order added in Load: index 0 is a group, 1 is a user, 2 is the root.
		/// </summary>
		System.Windows.Forms.ImageList lista16 = new System.Windows.Forms.ImageList();
		
		#region "Form designer"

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
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button butDodajGrupe;
		private System.Windows.Forms.TreeView treeMenu;
		private System.Windows.Forms.GroupBox grpopis;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.ContextMenuStrip menuTree;
		private System.Windows.Forms.ToolStripMenuItem mnuNowy;
		private System.Windows.Forms.ToolStripMenuItem mnuGrupa;
		private System.Windows.Forms.ToolStripMenuItem mnuUsun;
		private System.Windows.Forms.CheckBox cbadmin;
		private System.Windows.Forms.CheckBox cbblokada;
		private System.Windows.Forms.GroupBox grplogin;
		private System.Windows.Forms.TextBox txthaslo2;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox txthaslo;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox txtlogin;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TabPage tabUzytkownicy;
		private System.Windows.Forms.ListView lstUzytkownicy;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.CheckBox cbUzytWszyscy;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.TabPage tabRejestry;
		private System.Windows.Forms.ListView lstRejestry;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.CheckBox cbRejWszystkie;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.TabControl tblUprawnienia;
        private System.Windows.Forms.ToolStripSeparator mnuSep1;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.CheckBox cbRejEdycja;
        private System.Windows.Forms.ContextMenuStrip menuRej;
        private System.Windows.Forms.ToolStripMenuItem mnuRejEdycja;
        private System.Windows.Forms.ToolStripMenuItem mnuRejPodglad;
        private System.Windows.Forms.ToolStripMenuItem mnuRejBrak;
        private System.Windows.Forms.TabPage tabRachunki;
        private System.Windows.Forms.CheckBox cbRachEdycja;
        private System.Windows.Forms.ListView lstRachunki;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.CheckBox cbRachWszyscy;
        private System.Windows.Forms.Label label10;
		
		/// <summary>
		/// Builds and lays out the controls and wires their events. The "all" and "all edit" check
		/// boxes react to MouseUp rather than CheckedChanged, so setting their Checked from code,
		/// as the load and ItemChecked handlers do, never re-ticks every list item. lstRachunki
		/// shares menuRej with lstRejestry, so the menu handlers branch on the selected tab.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgUsers));
			this.butAnuluj = new System.Windows.Forms.Button();
			this.butUsun = new System.Windows.Forms.Button();
			this.butZapisz = new System.Windows.Forms.Button();
			this.butDodajRejestr = new System.Windows.Forms.Button();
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
			this.label12 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.menuTree = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuNowy = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuGrupa = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSep1 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuUsun = new System.Windows.Forms.ToolStripMenuItem();
			this.cbadmin = new System.Windows.Forms.CheckBox();
			this.cbblokada = new System.Windows.Forms.CheckBox();
			this.grplogin = new System.Windows.Forms.GroupBox();
			this.txthaslo2 = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.txthaslo = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.txtlogin = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.tabUzytkownicy = new System.Windows.Forms.TabPage();
			this.lstUzytkownicy = new System.Windows.Forms.ListView();
			this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.cbUzytWszyscy = new System.Windows.Forms.CheckBox();
			this.label19 = new System.Windows.Forms.Label();
			this.tabRejestry = new System.Windows.Forms.TabPage();
            this.cbRejEdycja = new System.Windows.Forms.CheckBox();
            this.lstRejestry = new System.Windows.Forms.ListView();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.menuRej = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuRejEdycja = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRejPodglad = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRejBrak = new System.Windows.Forms.ToolStripMenuItem();
            this.cbRejWszystkie = new System.Windows.Forms.CheckBox();
			this.label18 = new System.Windows.Forms.Label();
			this.tblUprawnienia = new System.Windows.Forms.TabControl();
            this.tabRachunki = new System.Windows.Forms.TabPage();
            this.cbRachEdycja = new System.Windows.Forms.CheckBox();
            this.lstRachunki = new System.Windows.Forms.ListView();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.cbRachWszyscy = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.grpopis.SuspendLayout();
            this.menuTree.SuspendLayout();
            this.grplogin.SuspendLayout();
            this.tabUzytkownicy.SuspendLayout();
            this.tabRejestry.SuspendLayout();
            this.menuRej.SuspendLayout();
            this.tblUprawnienia.SuspendLayout();
            this.tabRachunki.SuspendLayout();
            this.SuspendLayout();
            // 
            // butAnuluj
            // 
            this.butAnuluj.Location = new System.Drawing.Point(659, 432);
            this.butAnuluj.Name = "butAnuluj";
            this.butAnuluj.Size = new System.Drawing.Size(75, 23);
            this.butAnuluj.TabIndex = 104;
            this.butAnuluj.Text = "&Anuluj";
            this.butAnuluj.UseVisualStyleBackColor = true;
            this.butAnuluj.Click += new System.EventHandler(this.butAnuluj_Click);
            // 
            // butUsun
            // 
            this.butUsun.Location = new System.Drawing.Point(205, 432);
            this.butUsun.Name = "butUsun";
            this.butUsun.Size = new System.Drawing.Size(52, 23);
            this.butUsun.TabIndex = 102;
            this.butUsun.Text = "&Usuń";
            this.butUsun.UseVisualStyleBackColor = true;
            this.butUsun.Click += new System.EventHandler(this.butUsun_Click);
            // 
            // butZapisz
            // 
            this.butZapisz.Location = new System.Drawing.Point(579, 432);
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
            this.butDodajRejestr.Size = new System.Drawing.Size(106, 23);
            this.butDodajRejestr.TabIndex = 100;
            this.butDodajRejestr.Text = "Dodaj &użytkownika";
            this.butDodajRejestr.UseVisualStyleBackColor = true;
            this.butDodajRejestr.Click += new System.EventHandler(this.butDodajRejestr_Click);
            // 
            // txtsymbol
            // 
            this.txtsymbol.Location = new System.Drawing.Point(469, 30);
            this.txtsymbol.MaxLength = 3;
            this.txtsymbol.Name = "txtsymbol";
            this.txtsymbol.Size = new System.Drawing.Size(38, 20);
            this.txtsymbol.TabIndex = 2;
            this.txtsymbol.TextChanged += new System.EventHandler(this.txtsymbol_TextChanged);
            // 
            // labsymbol
            // 
            this.labsymbol.AutoSize = true;
            this.labsymbol.Location = new System.Drawing.Point(466, 14);
            this.labsymbol.Name = "labsymbol";
            this.labsymbol.Size = new System.Drawing.Size(41, 13);
            this.labsymbol.TabIndex = 20;
            this.labsymbol.Text = "Symbol";
            // 
            // txtnazwa
            // 
            this.txtnazwa.Location = new System.Drawing.Point(282, 30);
            this.txtnazwa.MaxLength = 30;
            this.txtnazwa.Name = "txtnazwa";
            this.txtnazwa.Size = new System.Drawing.Size(181, 20);
            this.txtnazwa.TabIndex = 1;
            this.txtnazwa.TextChanged += new System.EventHandler(this.txtnazwa_TextChanged);
            // 
            // labnazwa
            // 
            this.labnazwa.AutoSize = true;
            this.labnazwa.Location = new System.Drawing.Point(279, 14);
            this.labnazwa.Name = "labnazwa";
            this.labnazwa.Size = new System.Drawing.Size(102, 13);
            this.labnazwa.TabIndex = 18;
            this.labnazwa.Text = "Nazwa użytkownika";
            // 
            // txtidrej
            // 
            this.txtidrej.Enabled = false;
            this.txtidrej.Location = new System.Drawing.Point(688, 30);
            this.txtidrej.Name = "txtidrej";
            this.txtidrej.Size = new System.Drawing.Size(46, 20);
            this.txtidrej.TabIndex = 25;
            // 
            // labidrej
            // 
            this.labidrej.AutoSize = true;
            this.labidrej.Location = new System.Drawing.Point(685, 14);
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
            this.label1.Size = new System.Drawing.Size(113, 13);
            this.label1.TabIndex = 27;
            this.label1.Text = "Drzewo użytkowników";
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
            this.treeMenu.Size = new System.Drawing.Size(245, 394);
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
            this.grpopis.Controls.Add(this.label12);
            this.grpopis.Controls.Add(this.label11);
            this.grpopis.Controls.Add(this.label9);
            this.grpopis.Controls.Add(this.label8);
            this.grpopis.Controls.Add(this.label7);
            this.grpopis.Controls.Add(this.label6);
            this.grpopis.Controls.Add(this.label5);
            this.grpopis.Controls.Add(this.label3);
            this.grpopis.Controls.Add(this.label2);
            this.grpopis.Controls.Add(this.label4);
            this.grpopis.Location = new System.Drawing.Point(268, 461);
            this.grpopis.Name = "grpopis";
            this.grpopis.Size = new System.Drawing.Size(466, 399);
            this.grpopis.TabIndex = 106;
            this.grpopis.TabStop = false;
            this.grpopis.Text = "Uwagi";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(17, 40);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(368, 26);
            this.label12.TabIndex = 10;
            this.label12.Text = "2. Tylko użytkownik z uprawnieniami administratora może definiować rejestry,\r\n    " +
                "dokumenty oraz innych użytkowników.";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(17, 156);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(365, 26);
            this.label11.TabIndex = 9;
            this.label11.Text = "6. Przypisanie użytkownika do grupy można zmienić w dowolnym momencie,\r\n    równ" +
                "ież podczas pracy programu.";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(281, 198);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(121, 182);
            this.label9.TabIndex = 7;
            this.label9.Text = resources.GetString("label9.Text");
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(25, 277);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(133, 104);
            this.label8.TabIndex = 6;
            this.label8.Text = "Użytkownicy\r\n     Sekretariat\r\n          Anna Nowak\r\n          Beata Zielińs" +
                "ka\r\n     Zarząd\r\n          Celina Wiśniewska\r\n          Dariusz Kamiński\r" +
                "\n    Administrator programu";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(25, 228);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(102, 39);
            this.label7.TabIndex = 5;
            this.label7.Text = "Użytkownicy\r\n     Halina Wójcik\r\n     Karol Lewandowski";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label6.Location = new System.Drawing.Point(18, 198);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(193, 13);
            this.label6.TabIndex = 4;
            this.label6.Text = "Przykłady struktur użytkowników";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(18, 71);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(421, 26);
            this.label5.TabIndex = 3;
            this.label5.Text = "3. Identyfikatorem użytkownika w bazie danych jest numer, do którego przypisany\r" +
                "\n    jest login. Login oraz hasło użytkownika mogą być zmienione w dowolnym m" +
                "omencie.";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 102);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(351, 26);
            this.label3.TabIndex = 1;
            this.label3.Text = "4. Użytkownicy mogą być przypisani do grup (komórkek organizacyjnych)\r\n    lub wy" +
                "stępować bez przypisania.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 134);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(434, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "5. Aby przypisać użytkownika do innej grupy należy stosować technikę Przeciągnij" +
                " i upuść.";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(17, 20);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(313, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "1. Użytkownicy definiowani są w każdej bazie danych oddzielnie.";
            // 
            // menuTree
            // 
            this.menuTree.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.menuTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNowy,
            this.mnuGrupa,
            this.mnuSep1,
            this.mnuUsun});
            this.menuTree.Name = "ContextMenuTree";
            this.menuTree.Size = new System.Drawing.Size(196, 76);
            this.menuTree.Opening += new System.ComponentModel.CancelEventHandler(this.menuTree_Opening);
            // 
            // mnuNowy
            // 
            this.mnuNowy.Image = global::Norvedex.Properties.Resources.dodaj;
            this.mnuNowy.Name = "mnuNowy";
            this.mnuNowy.Size = new System.Drawing.Size(195, 22);
            this.mnuNowy.Text = "Dodaj użytkownika";
            this.mnuNowy.Click += new System.EventHandler(this.mnuNowy_Click);
            // 
            // mnuGrupa
            // 
            this.mnuGrupa.Image = global::Norvedex.Properties.Resources.widok;
            this.mnuGrupa.Name = "mnuGrupa";
            this.mnuGrupa.Size = new System.Drawing.Size(195, 22);
            this.mnuGrupa.Text = "Dodaj grupę";
            this.mnuGrupa.Click += new System.EventHandler(this.mnuGrupa_Click);
            // 
            // mnuSep1
            // 
            this.mnuSep1.Name = "mnuSep1";
            this.mnuSep1.Size = new System.Drawing.Size(192, 6);
            // 
            // mnuUsun
            // 
            this.mnuUsun.Image = global::Norvedex.Properties.Resources.usun;
            this.mnuUsun.Name = "mnuUsun";
            this.mnuUsun.Size = new System.Drawing.Size(195, 22);
            this.mnuUsun.Text = "Usuń";
            this.mnuUsun.Click += new System.EventHandler(this.mnuUsun_Click);
            // 
            // cbadmin
            // 
            this.cbadmin.AutoSize = true;
            this.cbadmin.Location = new System.Drawing.Point(512, 32);
            this.cbadmin.Name = "cbadmin";
            this.cbadmin.Size = new System.Drawing.Size(86, 17);
            this.cbadmin.TabIndex = 107;
            this.cbadmin.Text = "Administrator";
            this.cbadmin.UseVisualStyleBackColor = true;
            this.cbadmin.CheckedChanged += new System.EventHandler(this.cbadmin_CheckedChanged);
            // 
            // cbblokada
            // 
            this.cbblokada.AutoSize = true;
            this.cbblokada.Location = new System.Drawing.Point(357, 34);
            this.cbblokada.Name = "cbblokada";
            this.cbblokada.Size = new System.Drawing.Size(106, 17);
            this.cbblokada.TabIndex = 4;
            this.cbblokada.Text = "Blokuj logowanie";
            this.cbblokada.UseVisualStyleBackColor = true;
            this.cbblokada.CheckedChanged += new System.EventHandler(this.cbblokada_CheckedChanged);
            // 
            // grplogin
            // 
            this.grplogin.Controls.Add(this.txthaslo2);
            this.grplogin.Controls.Add(this.label13);
            this.grplogin.Controls.Add(this.txthaslo);
            this.grplogin.Controls.Add(this.label14);
            this.grplogin.Controls.Add(this.txtlogin);
            this.grplogin.Controls.Add(this.cbblokada);
            this.grplogin.Controls.Add(this.label15);
            this.grplogin.Location = new System.Drawing.Point(264, 56);
            this.grplogin.Name = "grplogin";
            this.grplogin.Size = new System.Drawing.Size(470, 65);
            this.grplogin.TabIndex = 3;
            this.grplogin.TabStop = false;
            this.grplogin.Text = "Parametry logowania";
            // 
            // txthaslo2
            // 
            this.txthaslo2.Location = new System.Drawing.Point(249, 32);
            this.txthaslo2.MaxLength = 30;
            this.txthaslo2.Name = "txthaslo2";
            this.txthaslo2.PasswordChar = '*';
            this.txthaslo2.Size = new System.Drawing.Size(103, 20);
            this.txthaslo2.TabIndex = 3;
            this.txthaslo2.TextChanged += new System.EventHandler(this.txthaslo2_TextChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(246, 16);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(75, 13);
            this.label13.TabIndex = 4;
            this.label13.Text = "Powtórz hasło";
            // 
            // txthaslo
            // 
            this.txthaslo.Location = new System.Drawing.Point(139, 32);
            this.txthaslo.MaxLength = 30;
            this.txthaslo.Name = "txthaslo";
            this.txthaslo.PasswordChar = '*';
            this.txthaslo.Size = new System.Drawing.Size(104, 20);
            this.txthaslo.TabIndex = 2;
            this.txthaslo.TextChanged += new System.EventHandler(this.txthaslo_TextChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(136, 16);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(36, 13);
            this.label14.TabIndex = 2;
            this.label14.Text = "Hasło";
            // 
            // txtlogin
            // 
            this.txtlogin.Location = new System.Drawing.Point(18, 32);
            this.txtlogin.MaxLength = 20;
            this.txtlogin.Name = "txtlogin";
            this.txtlogin.Size = new System.Drawing.Size(113, 20);
            this.txtlogin.TabIndex = 1;
            this.txtlogin.TextChanged += new System.EventHandler(this.txtlogin_TextChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(15, 16);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(33, 13);
            this.label15.TabIndex = 0;
            this.label15.Text = "Login";
            // 
            // tabUzytkownicy
            // 
            this.tabUzytkownicy.Controls.Add(this.lstUzytkownicy);
            this.tabUzytkownicy.Controls.Add(this.cbUzytWszyscy);
            this.tabUzytkownicy.Controls.Add(this.label19);
            this.tabUzytkownicy.Location = new System.Drawing.Point(4, 26);
            this.tabUzytkownicy.Name = "tabUzytkownicy";
            this.tabUzytkownicy.Padding = new System.Windows.Forms.Padding(3);
            this.tabUzytkownicy.Size = new System.Drawing.Size(462, 267);
            this.tabUzytkownicy.TabIndex = 4;
            this.tabUzytkownicy.Text = "Dostęp do użytkowników";
            this.tabUzytkownicy.UseVisualStyleBackColor = true;
            // 
            // lstUzytkownicy
            // 
            this.lstUzytkownicy.CheckBoxes = true;
            this.lstUzytkownicy.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.lstUzytkownicy.FullRowSelect = true;
            this.lstUzytkownicy.Location = new System.Drawing.Point(14, 65);
            this.lstUzytkownicy.MultiSelect = false;
            this.lstUzytkownicy.Name = "lstUzytkownicy";
            this.lstUzytkownicy.Size = new System.Drawing.Size(425, 184);
            this.lstUzytkownicy.TabIndex = 9;
            this.lstUzytkownicy.UseCompatibleStateImageBehavior = false;
            this.lstUzytkownicy.View = System.Windows.Forms.View.Details;
            this.lstUzytkownicy.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lstUzytkownicy_ItemChecked);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Nazwa użytkownika (grupa / nazwa)";
            this.columnHeader1.Width = 300;
            // 
            // cbUzytWszyscy
            // 
            this.cbUzytWszyscy.AutoSize = true;
            this.cbUzytWszyscy.Location = new System.Drawing.Point(14, 42);
            this.cbUzytWszyscy.Name = "cbUzytWszyscy";
            this.cbUzytWszyscy.Size = new System.Drawing.Size(150, 17);
            this.cbUzytWszyscy.TabIndex = 8;
            this.cbUzytWszyscy.Text = "Wszystkich użytkowników";
            this.cbUzytWszyscy.UseVisualStyleBackColor = true;
            this.cbUzytWszyscy.MouseUp += new System.Windows.Forms.MouseEventHandler(this.cbUzytWszyscy_MouseUp);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(11, 14);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(361, 13);
            this.label19.TabIndex = 0;
            this.label19.Text = "Użytkownik może edytować dokumenty wprowadzone przez użytkowników";
            // 
            // tabRejestry
            // 
            this.tabRejestry.Controls.Add(this.cbRejEdycja);
            this.tabRejestry.Controls.Add(this.lstRejestry);
            this.tabRejestry.Controls.Add(this.cbRejWszystkie);
            this.tabRejestry.Controls.Add(this.label18);
            this.tabRejestry.Location = new System.Drawing.Point(4, 26);
            this.tabRejestry.Name = "tabRejestry";
            this.tabRejestry.Padding = new System.Windows.Forms.Padding(3);
            this.tabRejestry.Size = new System.Drawing.Size(462, 267);
            this.tabRejestry.TabIndex = 3;
            this.tabRejestry.Text = "Dostęp do rejestrów";
            this.tabRejestry.UseVisualStyleBackColor = true;
            // 
            // cbRejEdycja
            // 
            this.cbRejEdycja.AutoSize = true;
            this.cbRejEdycja.Location = new System.Drawing.Point(311, 42);
            this.cbRejEdycja.Name = "cbRejEdycja";
            this.cbRejEdycja.Size = new System.Drawing.Size(108, 17);
            this.cbRejEdycja.TabIndex = 13;
            this.cbRejEdycja.Text = "Wszystkie edycja";
            this.cbRejEdycja.UseVisualStyleBackColor = true;
            this.cbRejEdycja.MouseUp += new System.Windows.Forms.MouseEventHandler(this.cbRejEdycja_MouseUp);
            // 
            // lstRejestry
            // 
            this.lstRejestry.CheckBoxes = true;
            this.lstRejestry.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4});
            this.lstRejestry.ContextMenuStrip = this.menuRej;
            this.lstRejestry.FullRowSelect = true;
            this.lstRejestry.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstRejestry.Location = new System.Drawing.Point(14, 65);
            this.lstRejestry.MultiSelect = false;
            this.lstRejestry.Name = "lstRejestry";
            this.lstRejestry.Size = new System.Drawing.Size(421, 184);
            this.lstRejestry.TabIndex = 12;
            this.lstRejestry.UseCompatibleStateImageBehavior = false;
            this.lstRejestry.View = System.Windows.Forms.View.Details;
            this.lstRejestry.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lstRejestry_ItemChecked);
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Nazwa rejestru (grupa / nazwa)";
            this.columnHeader3.Width = 295;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Poziom dostępu";
            this.columnHeader4.Width = 100;
            // 
            // menuRej
            // 
            this.menuRej.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuRejEdycja,
            this.mnuRejPodglad,
            this.mnuRejBrak});
            this.menuRej.Name = "contextMenuPoziom";
            this.menuRej.Size = new System.Drawing.Size(135, 70);
            // 
            // mnuRejEdycja
            // 
            this.mnuRejEdycja.Image = global::Norvedex.Properties.Resources.edycja;
            this.mnuRejEdycja.Name = "mnuRejEdycja";
            this.mnuRejEdycja.Size = new System.Drawing.Size(134, 22);
            this.mnuRejEdycja.Text = "Edycja";
            this.mnuRejEdycja.Click += new System.EventHandler(this.mnuRejEdycja_Click);
            // 
            // mnuRejPodglad
            // 
            this.mnuRejPodglad.Image = global::Norvedex.Properties.Resources.podglad;
            this.mnuRejPodglad.Name = "mnuRejPodglad";
            this.mnuRejPodglad.Size = new System.Drawing.Size(134, 22);
            this.mnuRejPodglad.Text = "Podgląd";
            this.mnuRejPodglad.Click += new System.EventHandler(this.mnuRejPodglad_Click);
            // 
            // mnuRejBrak
            // 
            this.mnuRejBrak.Image = global::Norvedex.Properties.Resources.usun;
            this.mnuRejBrak.Name = "mnuRejBrak";
            this.mnuRejBrak.Size = new System.Drawing.Size(134, 22);
            this.mnuRejBrak.Text = "(brak)";
            this.mnuRejBrak.Click += new System.EventHandler(this.mnuRejBrak_Click);
            // 
            // cbRejWszystkie
            // 
            this.cbRejWszystkie.AutoSize = true;
            this.cbRejWszystkie.Location = new System.Drawing.Point(14, 42);
            this.cbRejWszystkie.Name = "cbRejWszystkie";
            this.cbRejWszystkie.Size = new System.Drawing.Size(125, 17);
            this.cbRejWszystkie.TabIndex = 11;
            this.cbRejWszystkie.Text = "Wszystkich rejestrów";
            this.cbRejWszystkie.UseVisualStyleBackColor = true;
            this.cbRejWszystkie.MouseUp += new System.Windows.Forms.MouseEventHandler(this.cbRejWszystkie_MouseUp);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(11, 14);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(174, 13);
            this.label18.TabIndex = 10;
            this.label18.Text = "Użytkownik ma dostęp do rejestrów";
            // 
            // tblUprawnienia
            // 
            this.tblUprawnienia.Controls.Add(this.tabRejestry);
            this.tblUprawnienia.Controls.Add(this.tabUzytkownicy);
            this.tblUprawnienia.Controls.Add(this.tabRachunki);
            this.tblUprawnienia.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tblUprawnienia.ItemSize = new System.Drawing.Size(83, 22);
            this.tblUprawnienia.Location = new System.Drawing.Point(264, 127);
            this.tblUprawnienia.Name = "tblUprawnienia";
            this.tblUprawnienia.SelectedIndex = 0;
            this.tblUprawnienia.Size = new System.Drawing.Size(470, 297);
            this.tblUprawnienia.TabIndex = 110;
            // 
            // tabRachunki
            // 
            this.tabRachunki.Controls.Add(this.cbRachEdycja);
            this.tabRachunki.Controls.Add(this.lstRachunki);
            this.tabRachunki.Controls.Add(this.cbRachWszyscy);
            this.tabRachunki.Controls.Add(this.label10);
            this.tabRachunki.Location = new System.Drawing.Point(4, 26);
            this.tabRachunki.Name = "tabRachunki";
            this.tabRachunki.Padding = new System.Windows.Forms.Padding(3);
            this.tabRachunki.Size = new System.Drawing.Size(462, 267);
            this.tabRachunki.TabIndex = 7;
            this.tabRachunki.Text = "Pliki bankowe";
            this.tabRachunki.UseVisualStyleBackColor = true;
            // 
            // cbRachEdycja
            // 
            this.cbRachEdycja.AutoSize = true;
            this.cbRachEdycja.Location = new System.Drawing.Point(311, 42);
            this.cbRachEdycja.Name = "cbRachEdycja";
            this.cbRachEdycja.Size = new System.Drawing.Size(108, 17);
            this.cbRachEdycja.TabIndex = 14;
            this.cbRachEdycja.Text = "Wszystkie edycja";
            this.cbRachEdycja.UseVisualStyleBackColor = true;
            this.cbRachEdycja.MouseUp += new System.Windows.Forms.MouseEventHandler(this.cbRachEdycja_MouseUp);
            // 
            // lstRachunki
            // 
            this.lstRachunki.CheckBoxes = true;
            this.lstRachunki.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader6,
            this.columnHeader7});
            this.lstRachunki.ContextMenuStrip = this.menuRej;
            this.lstRachunki.FullRowSelect = true;
            this.lstRachunki.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstRachunki.Location = new System.Drawing.Point(14, 65);
            this.lstRachunki.MultiSelect = false;
            this.lstRachunki.Name = "lstRachunki";
            this.lstRachunki.Size = new System.Drawing.Size(421, 184);
            this.lstRachunki.TabIndex = 13;
            this.lstRachunki.UseCompatibleStateImageBehavior = false;
            this.lstRachunki.View = System.Windows.Forms.View.Details;
            this.lstRachunki.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lstRachunki_ItemChecked);
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Nazwa rachunku bankowego";
            this.columnHeader6.Width = 300;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Poziom dostępu";
            this.columnHeader7.Width = 100;
            // 
            // cbRachWszyscy
            // 
            this.cbRachWszyscy.AutoSize = true;
            this.cbRachWszyscy.Location = new System.Drawing.Point(14, 42);
            this.cbRachWszyscy.Name = "cbRachWszyscy";
            this.cbRachWszyscy.Size = new System.Drawing.Size(118, 17);
            this.cbRachWszyscy.TabIndex = 9;
            this.cbRachWszyscy.Text = "Wszystkie rachunki";
            this.cbRachWszyscy.UseVisualStyleBackColor = true;
            this.cbRachWszyscy.MouseUp += new System.Windows.Forms.MouseEventHandler(this.cbRachWszyscy_MouseUp);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(11, 14);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(195, 13);
            this.label10.TabIndex = 1;
            this.label10.Text = "Użytkownik może tworzyć plik bankowe";
            // 
            // dlgUsers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(741, 471);
            this.Controls.Add(this.tblUprawnienia);
            this.Controls.Add(this.grplogin);
            this.Controls.Add(this.treeMenu);
            this.Controls.Add(this.butDodajGrupe);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.grpopis);
            this.Controls.Add(this.butUsun);
            this.Controls.Add(this.butDodajRejestr);
            this.Controls.Add(this.butAnuluj);
            this.Controls.Add(this.butZapisz);
            this.Controls.Add(this.cbadmin);
            this.Controls.Add(this.txtnazwa);
            this.Controls.Add(this.txtidrej);
            this.Controls.Add(this.labsymbol);
            this.Controls.Add(this.txtsymbol);
            this.Controls.Add(this.labidrej);
            this.Controls.Add(this.labnazwa);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgUsers";
            this.ShowInTaskbar = false;
            this.Text = "Użytkownicy bazy danych";
            this.Load += new System.EventHandler(this.dlgUsers_Load);
            this.grpopis.ResumeLayout(false);
            this.grpopis.PerformLayout();
            this.menuTree.ResumeLayout(false);
            this.grplogin.ResumeLayout(false);
            this.grplogin.PerformLayout();
            this.tabUzytkownicy.ResumeLayout(false);
            this.tabUzytkownicy.PerformLayout();
            this.tabRejestry.ResumeLayout(false);
            this.tabRejestry.PerformLayout();
            this.menuRej.ResumeLayout(false);
            this.tblUprawnienia.ResumeLayout(false);
            this.tabRachunki.ResumeLayout(false);
            this.tabRachunki.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		
		#endregion

		#region "Formularz wejściowy"
		
		/// <summary>
		/// Loads the icon list, hides the save button until an edit happens, and builds the tree
		/// with the root selected.
		/// </summary>
		private void dlgUsers_Load(System.Object sender, System.EventArgs e)
		{
            lista16.ImageSize = new Size(16, 16);
            lista16.ColorDepth = ColorDepth.Depth32Bit;
            lista16.Images.Add(Norvedex.Properties.Resources.users_grupy);
            lista16.Images.Add(Norvedex.Properties.Resources.users_user);
            lista16.Images.Add(Norvedex.Properties.Resources.users_root);
			treeMenu.ImageList = lista16;
			
			butZapisz.Enabled = false;
			// The designer places the notes panel below the visible client area; this moves it up
			// over the edit area, where UstawRejGrupe shows it only for the root node.
			grpopis.Top = 25;
			
			// Must exist before UsersOdczyt, which assigns it to the root node's font.
			boldfont = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
			
			// An empty tag with no current selection leaves nothing to reselect, so the rebuild
			// ends with the root selected.
			UsersOdczyt("");
		}
		
		/// <summary>
		/// Rebuilds the whole tree from the database. It keeps the node to reselect and the nodes
		/// that were expanded, and leaves the form with no pending changes. Callers pass a tag such
		/// as "userej12" to select a just-saved or just-moved node, or "" to keep the current
		/// selection's tag.
		/// </summary>
		private void UsersOdczyt(string node_tag)
		{
			// Suppresses save prompts and dirty marking while nodes are cleared and reselected.
			blok_zapis = true;
			
			//' usunięcie odświeżania ekranu podczas operacji w drzewie
			FunSys.LockWindowUpdate(treeMenu.Handle);
			
			string nazwawezla = "";
			// An explicit tag wins; otherwise the currently selected node's tag is carried over
			// the rebuild.
			if (node_tag.Length > 0) {
				nazwawezla = node_tag;
			} else if (treeMenu.SelectedNode != null) {
				nazwawezla = treeMenu.SelectedNode.ToolTipText;
			}
			
			// Records which nodes are expanded before Clear discards them, so the population call
			// can get them back.
			List<string> elementyrozwiniete = new List<string>();
			FunSys.TreeViewToList(treeMenu, ref elementyrozwiniete);
			
			treeMenu.Nodes.Clear();
			treeMenu.BeginUpdate();

			System.Windows.Forms.TreeNode nodeRoot = new System.Windows.Forms.TreeNode();
			nodeRoot.Name = naz_rej;
            nodeRoot.Text = naz_rej;
            // Kind "par" with id 0. Users dropped on the root, or created under it, therefore get
            // grupa_id 0.
            nodeRoot.ToolTipText = "usepar0";
			nodeRoot.NodeFont = boldfont;
			nodeRoot.ImageIndex = 2;
			nodeRoot.SelectedImageIndex = 2;
			treeMenu.Nodes.Add(nodeRoot);
			
			// Fills the root with groups and users, given the tag to reselect and the list of
			// nodes expanded before.
			FunProg.TreeMenuUsers(treeMenu, true, nodeRoot, nazwawezla, "wszystkie", elementyrozwiniete);
			
			// If the tag matched no node, the root is selected under blok_zapis so that
			// BeforeSelect does not prompt; AfterSelect still loads the panel.
			if (treeMenu.SelectedNode == null) {
                blok_zapis = true;
                treeMenu.SelectedNode = nodeRoot;
				blok_zapis = false;
			}
			
			// The root is always fully expanded after a rebuild, whatever the saved expansion list
			// held.
			nodeRoot.ExpandAll();
			
			treeMenu.EndUpdate();
			
			// A rebuild discards unsaved edits, so the form is marked clean.
			butZapisz.Enabled = false;
			
			// przywrócenie odświeżania ekranu podczas operacji w drzewie
			FunSys.LockWindowUpdate(IntPtr.Zero);
			
			blok_zapis = false;
		}
		
		/// <summary>
		/// Odczytuje rachunki bankowe dostępne dla użytkownika
		/// </summary>
		/// <param name="par_idoso">identyfikator operatora</param>
		/// <param name="par_dososo">dostęp</param>
		/// <param name="par_uproso">uprawnienia</param>
		private void OdczytRachunki(int par_idoso, string par_dososo, string par_uproso)
		{
			// Wrapping in commas lets IndexOf match whole entries. Stored "3,17" becomes ",3,17,",
			// so ",3," matches but id 1 (",1,") does not match inside 17.
			par_dososo = "," + par_dososo + ",";
			par_uproso = "," + par_uproso + ",";

			lstRachunki.Items.Clear();
            // Display text is the account name, the cost currency in brackets, and the file format
            // in parentheses, or 'brak' when plik_format is null.
            string sql = "SELECT rach_id as id, nazwa + ' [" + ParBaza.KosztyWaluta + "] (' + coalesce(plik_format,'brak') + ')' as nazwa FROM slo_rachunki_bankowe o " +
                "ORDER BY nazwa";
			
			OleDbDataReader dbRdrOpe = FunBaza.ExecuteReader(sql);
			// A null reader leaves the list empty, and both "all" boxes end up cleared.
			if ((dbRdrOpe != null)) {
				while (dbRdrOpe.Read()) {
                    System.Windows.Forms.ListViewItem lista_elem = new System.Windows.Forms.ListViewItem(dbRdrOpe["nazwa"].ToString());
                    lista_elem.Tag = dbRdrOpe["id"].ToString();                 // dodanie wartości wiersza danych

                    // The second column holds the access level as text: "(brak)", "Podgląd" or
                    // "Edycja". The save code reads this text back.
                    lista_elem.SubItems.Add("(brak)");

					// zaznaczenie wszystkich pozycji przy dostepnym 
					if ((par_dososo == ",wszystkie,") | (par_dososo.IndexOf("," + lista_elem.Tag.ToString() + ",") >= 0)) {
                        // Checked when access is "wszystkie" or the id appears in the access
                        // string.
                        lista_elem.Checked = true;
					}
					
					// wpisanie elementu do listy
					lstRachunki.Items.Add(lista_elem);
					
					// odczyt poziomu dostepu
                    if (lista_elem.Checked)
					{
						// The level is "Edycja" for a global "edycja", or when the rights hold
						// "<id>e". The rights "3e,7p," wrapped to ",3e,7p,," give Edycja for 3 and
						// Podgląd for 7.
						if ((par_uproso == ",edycja,") | (par_uproso.IndexOf("," + lstRachunki.Items[lstRachunki.Items.Count - 1].Tag.ToString() + "e,") >= 0))
						{
							lstRachunki.Items[lstRachunki.Items.Count - 1].SubItems[1].Text = "Edycja";
						}
						else if (par_uproso.IndexOf("," + lstRachunki.Items[lstRachunki.Items.Count - 1].Tag.ToString() + "p,") >= 0)
						{
							lstRachunki.Items[lstRachunki.Items.Count - 1].SubItems[1].Text = "Podgląd";
						}
					}
				}
				dbRdrOpe.Close();
			}
			lstRachunki.EndUpdate();
			// The "all" boxes mirror the stored keywords, not whether every item happens to be
			// checked.
			cbRachWszyscy.Checked = par_dososo == ",wszystkie,";
			cbRachEdycja.Checked = par_uproso == ",edycja,";
		}

		/// <summary>
		/// Adds an unsaved user node. The current edit is saved or discarded first, and the add is
		/// abandoned if the user cancels.
		/// </summary>
		private void butDodajRejestr_Click(System.Object sender, System.EventArgs e)
		{
			// UserZapisz may rebuild the tree, so SelectedNode is read only after it returns.
			if (UserZapisz(true)) {
				
				blok_zapis = true;
				treeMenu.BeginUpdate();
				
				// dodanie nowego użytkownika
				System.Windows.Forms.TreeNode nwevlx = new System.Windows.Forms.TreeNode();
				// A selected user gets a sibling; a selected group or the root gets a child.
				if (treeMenu.SelectedNode.ToolTipText.Substring(3, 3) == "rej")
				{
					nwevlx = treeMenu.SelectedNode.Parent.Nodes.Add("(nazwa użytkownika)");
					treeMenu.SelectedNode.Parent.Expand();
				}
				else
				{
					nwevlx = treeMenu.SelectedNode.Nodes.Add("(nazwa użytkownika)");
					treeMenu.SelectedNode.Expand();
				}
				nwevlx.ImageIndex = 1;
				nwevlx.SelectedImageIndex = 1;
                // Id 0 marks the node as not yet saved. UserZapisz then inserts instead of
                // updating, and butUsun only removes the node from the tree.
                nwevlx.ToolTipText = "userej0";

				// Selecting the new node runs AfterSelect, which loads its empty panel; blok_zapis
				// keeps BeforeSelect from prompting.
				treeMenu.SelectedNode = nwevlx;
				
				// wysczyszczenie danych
				UserClear();
				// A placeholder name, written after UserClear, so the required name field is not
				// empty.
				txtnazwa.Text = "(nazwa użytkownika)";
				txtnazwa.Focus();

				treeMenu.EndUpdate();
				
				blok_zapis = false;
				// Enabled after blok_zapis is dropped, so leaving the node prompts to save or
				// discard it.
				butZapisz.Enabled = true;
			}
		}

		/// <summary>
		/// Zapisuje dostęp użytkownika do rachunków bankowych
		/// </summary>
		/// <param name="par_idoso">identyfikator operatora</param>
		private bool ZapiszDosRachunki(int par_idoso)
		{
			// Builds the bank-file access strings from the list in the same format that
			// OdczytRachunki reads. It then inserts or updates this user's row for table
			// 'zak_pliki_bankowe'.
			string dosstr = "";
			string uprstr = "";
			
			string tablica = "zak_pliki_bankowe";
			
			dosstr = "";
			uprstr = "";
			// Only checked items count. Item 3 at Edycja and item 7 at Podgląd give dosstr "3,7,"
			// and uprstr "3e,7p,". A checked item still at "(brak)" adds to dosstr only.
			foreach (System.Windows.Forms.ListViewItem itmlv in lstRachunki.Items) {
				if (itmlv.Checked) {
					dosstr = dosstr + itmlv.Tag.ToString() + ",";

					if (itmlv.SubItems[1].Text == "Edycja") {
						uprstr = uprstr + itmlv.Tag.ToString() + "e,";
					} else if (itmlv.SubItems[1].Text == "Podgląd") {
						uprstr = uprstr + itmlv.Tag.ToString() + "p,";
					}
				}
			}
			// Drops the trailing comma from dosstr; uprstr keeps its own trailing comma.
			if (dosstr.Length > 0) {
				dosstr = dosstr.Substring(0, (dosstr.Length - 1));
			}
			
			// switch
			if (cbRachWszyscy.Checked) {
				// The keywords replace the id lists entirely, so the stored row no longer names
				// single ids.
				dosstr = "wszystkie";
			}
			if (cbRachEdycja.Checked) {
				uprstr = "edycja";
			}

			// sprawdzenie istnialego słoanika i odpowiednie zapisanie
			string sql = "SELECT * FROM db_users_dostep WHERE user_id = " + par_idoso.ToString() + " and tablica = '" + tablica + "' ";
			// One row per user and table: it is updated if present, otherwise inserted.
			if (FunBaza.Exists(sql)) {
				sql = "UPDATE db_users_dostep SET dostep = '" + dosstr + "', uprawnienia = '" + uprstr + "' WHERE user_id = " + par_idoso.ToString() + " and tablica = '" + tablica + "' ";
			} else {
				sql = "INSERT INTO db_users_dostep (user_id, tablica, dostep, uprawnienia) VALUES (" + par_idoso.ToString() + ", '" + tablica + "','" + dosstr + "','" + uprstr + "')";
			}
			

			if (FunBaza.ExecuteNonQuery(sql)) {
				return true;
			}
			return false;
		}




		/// <summary>
		/// Adds an unsaved group node at the level described below, after saving or discarding the
		/// current edit.
		/// </summary>
		private void butDodajGrupe_Click(System.Object sender, System.EventArgs e)
		{
			if (UserZapisz(true)) {
				
				blok_zapis = true;
				treeMenu.BeginUpdate();
				
				// dodanie nowej grupy użytkowników
				System.Windows.Forms.TreeNode nwevlx = new System.Windows.Forms.TreeNode();
				// A selected group gets a sibling, so new groups stay at that group's level.
				if (treeMenu.SelectedNode.ToolTipText.Substring(3, 3) == "grp")
				{
					nwevlx = treeMenu.SelectedNode.Parent.Nodes.Add("(nazwa grupy)");
					treeMenu.SelectedNode.Parent.Expand();
				}
				else if (treeMenu.SelectedNode.ToolTipText.Substring(3, 3) == "rej")
				{
					// For a selected user inside a group, the new group goes beside that group;
					// for an ungrouped user, it goes under the user's parent.
					if (treeMenu.SelectedNode.Parent.ToolTipText.ToString().Substring(3, 3) == "grp")
					{
						nwevlx = treeMenu.SelectedNode.Parent.Parent.Nodes.Add("(nazwa grupy)");
						treeMenu.SelectedNode.Parent.Parent.Expand();
					}
					else
					{
						nwevlx = treeMenu.SelectedNode.Parent.Nodes.Add("(nazwa grupy)");
						treeMenu.SelectedNode.Parent.Expand();
					}
				}
				else
				{
					nwevlx = treeMenu.SelectedNode.Nodes.Add("(nazwa grupy)");
					treeMenu.SelectedNode.Expand();
				}
				
				// Gray bold marks a group that is not yet saved; the rebuild after saving draws it
				// from the database.
				nwevlx.NodeFont = boldfont;
				nwevlx.ForeColor = System.Drawing.Color.Gray;
				
				treeMenu.SelectedNode.Expand();
				nwevlx.ImageIndex = 0;
				nwevlx.SelectedImageIndex = 0;
                // Id 0 marks an unsaved group for UserZapisz and butUsun.
                nwevlx.ToolTipText = "usegrp0";

                treeMenu.SelectedNode = nwevlx;
				
				// wysczyszczenie danych
				UserClear();
				txtnazwa.Text = "(nazwa grupy)";
                txtnazwa.Focus();

				treeMenu.EndUpdate();
				
				blok_zapis = false;
				butZapisz.Enabled = true;
			}
		}
		
		/// <summary>
		/// Reloads the fields of the selected node from the database without rebuilding the tree.
		/// </summary>
		public void UsersRefresh()
		{
			UserOdczyt();
		}
		
		/// <summary>
		/// The layout is switched before loading, so the fields for the node's kind are visible
		/// when they are filled.
		/// </summary>
		private void treeMenu_AfterSelect(System.Object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			UstawRejGrupe();
			UserOdczyt();
		}

		/// <summary>
		/// Shows or hides panels by the selected node's kind: login and permissions for a user,
		/// name and symbol only for a group, the notes panel for the root.
		/// </summary>
		private void UstawRejGrupe()
		{
			if (treeMenu.SelectedNode != null) {
				
				// sprawdzenie czy wezel nie jest elementem drzewa z paskiem info
				if (treeMenu.SelectedNode.ToolTipText.Length == 0) {
					// Nodes without a tag are left alone, and the panel keeps its previous state.
					return;
				}
				
				blok_zapis = true;
				
				// Only users have login, admin, lock and permission controls.
				if (treeMenu.SelectedNode.ToolTipText.Substring(3, 3) == "rej") {
					labnazwa.Text = "Nazwa użytkownika";
					cbadmin.Visible = true;
					cbblokada.Visible = true;
					grplogin.Visible = true;

					tblUprawnienia.Visible = true;
				} else if (treeMenu.SelectedNode.ToolTipText.Substring(3, 3) == "grp") {
					labnazwa.Text = "Nazwa grupy użytkowników";
					
					cbadmin.Visible = false;
					cbblokada.Visible = false;
					cbadmin.Visible = false;
					grplogin.Visible = false;
					
					tblUprawnienia.Visible = false;
				}
				
				// panel informacyjny lub okno edycji zapisu
				if (treeMenu.SelectedNode.ToolTipText.Substring(3, 3) == "par") {
					// The root has nothing to edit, so all fields are hidden and only the add
					// buttons stay usable.
					grpopis.Visible = true;
					labnazwa.Visible = false;
					txtnazwa.Visible = false;
					labsymbol.Visible = false;
					txtsymbol.Visible = false;
					labidrej.Visible = false;
					txtidrej.Visible = false;
					cbblokada.Visible = false;
					grplogin.Visible = false;
					tblUprawnienia.Visible = false;
					cbadmin.Visible = false;
					butDodajGrupe.Enabled = true;
					butDodajRejestr.Enabled = true;
					butUsun.Enabled = false;
				} else {
					// Any group or user node shows the common fields and can be deleted.
					grpopis.Visible = false;
					labnazwa.Visible = true;
					txtnazwa.Visible = true;
					labsymbol.Visible = true;
					txtsymbol.Visible = true;
					labidrej.Visible = true;
					txtidrej.Visible = true;
					cbblokada.Enabled = true;
					cbadmin.Enabled = true;
					tblUprawnienia.Enabled = true;
					butUsun.Enabled = true;
				}
				
				blok_zapis = false;
				
			}
		}
		
		/// <summary>
		/// Blanks the edit fields, but not the permission lists, which UserOdczyt reloads for saved
		/// users only.
		/// </summary>
		private void UserClear()
		{
			txtnazwa.Text = "";
			txtsymbol.Text = "";
			txtidrej.Text = "";
			cbadmin.Checked = false;
			cbblokada.Checked = false;
			txtlogin.Text = "";
			txthaslo.Text = "";
			txthaslo2.Text = "";
		}

		/// <summary>
		/// Deletes the selected group or user after checks and confirmation; the tree node is
		/// removed only when the database delete succeeds.
		/// </summary>
		private void butUsun_Click(System.Object sender, System.EventArgs e)
		{
			if (treeMenu.SelectedNode != null) {
				
				// A node with id 0 was never saved, so it is only taken out of the tree.
				if (treeMenu.SelectedNode.ToolTipText.Substring(6, 1) == "0") {
					treeMenu.SelectedNode.Remove();
					return;
				}
				
				// usuwanie grupy użytkowników
				if (treeMenu.SelectedNode.ToolTipText.Substring(3, 3) == "grp")
				{
					
					// A group with any child node is refused; its users must be moved or deleted
					// first.
					if (treeMenu.SelectedNode.Nodes.Count > 0)
					{
						System.Windows.Forms.MessageBox.Show(this, "W grupie użytkowników: " + treeMenu.SelectedNode.Text + " istnieją zdefiniowani użytkownicy. Przesuń użytkowników do innych grup lub usuń ich i spróbuj ponownie.", "Błąd usuwania grupy użytkowników", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
						return;
					}
					
					if (System.Windows.Forms.MessageBox.Show(this, "Grupa użytkowników: >" + treeMenu.SelectedNode.Text + "< zostanie usunięta z bazy danych. Usunąć grupę użytkowników?", "Grupa użytkowników", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
					{
						// The id is the tag text after position 6, for example "usegrp5" gives 5.
						int id_grup = (Convert.ToInt32(treeMenu.SelectedNode.ToolTipText.Substring(6)));
						string sql = "DELETE FROM db_users_grupy WHERE grupa_id = " + id_grup.ToString();
						if (FunBaza.ExecuteNonQuery(sql)) {
							treeMenu.SelectedNode.Remove();
							return;
						}
					}
					
				}
				
				// usuwanie użytkownika
			if ((treeMenu.SelectedNode.ToolTipText.Substring(3, 3) == "rej"))
			{

				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				
				// A user who entered any document in this register's document table is refused, so
				// those rows keep their author.
				int id_user = (Convert.ToInt32(treeMenu.SelectedNode.ToolTipText.Substring(6)));
				
				// sprawdzenie czy uzytkownik wystepuje w dokumentach
				if (FunBaza.Exists("SELECT * FROM " + symb_rej + "_dokumenty WHERE wpr_user_id = " + id_user.ToString()))
				{
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
					System.Windows.Forms.MessageBox.Show(this, "Użytkownik: " + treeMenu.SelectedNode.Text + " występuje w dokumentach. Dane użytkownika nie moga zostać usunięte z bazy. ", "Błąd usuwania użytkownika", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
					return;
				}
				
				// sprawdzenie czy uzytkownik jest jedynym administratorem
				if (FunBaza.Exists("SELECT * FROM db_users WHERE admin = 1 and user_id != " + id_user.ToString()) == false)
				{
					// Reached when no user other than this one has admin = 1, so the database
					// would be left without an administrator.
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
					System.Windows.Forms.MessageBox.Show(this, "Użytkownik: " + treeMenu.SelectedNode.Text + " jest jedynym administratorem bazy danych. W bazie danych musi występować przynajmniej jeden użytkownik z uprawnieniami administratora.", "Błąd usuwania użytkownika", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
					return;
				}
				
				// Rows go in order: access rows, then db_users_pliki, then the user row. Each step
				// runs only if the previous one succeeded, and the node is removed only after the
				// last.
				if (System.Windows.Forms.MessageBox.Show(this, "Użytkownik: >" + treeMenu.SelectedNode.Text + "< zostanie usunięty z bazy danych. Usunąć użytkownika?", "Rejestr", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
				{
					if (FunBaza.ExecuteNonQuery("DELETE FROM db_users_dostep WHERE user_id = " + id_user.ToString()))
					{
						if (FunBaza.ExecuteNonQuery("DELETE FROM db_users_pliki WHERE prac_id = " + id_user.ToString()))
						{
							// wykasowanie odpowiedniego wpisu w tablicy db_users
							if (FunBaza.ExecuteNonQuery("DELETE FROM db_users WHERE user_id = " + id_user.ToString()))
							{
								treeMenu.SelectedNode.Remove();
							}
						}
					}
				}
				
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
			}
		}

		/// <summary>
		/// Leaving a node saves it first. A failed validation or Cancel in the prompt keeps the
		/// selection where it is.
		/// </summary>
		private void treeMenu_BeforeSelect(System.Object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			if (blok_zapis) {
				return;
			}
			
			//Zapisz zmiany
			if (! UserZapisz(true)) {
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Fills the fields from the database for the selected group or user and leaves the form
		/// clean. For a user it also reads the three access rows and fills the permission lists.
		/// </summary>
		private void UserOdczyt()
		{
			if (treeMenu.SelectedNode != null) {
				
				blok_zapis = true;
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				// Groups have only an id, a name and a symbol.
				if (treeMenu.SelectedNode.ToolTipText.Substring(3, 3) == "grp")
				{
					int id_grup = (Convert.ToInt32(treeMenu.SelectedNode.ToolTipText.Substring(6)));
					string sql = "SELECT * FROM db_users_grupy WHERE grupa_id = " + id_grup.ToString();
					OleDbDataReader dbRdrRes = FunBaza.ExecuteReader(sql);
					if ((dbRdrRes != null))
					{
						if (dbRdrRes.Read())
						{
							txtidrej.Text = dbRdrRes["grupa_id"].ToString();
							txtnazwa.Text = dbRdrRes["nazwa"].ToString();
							txtsymbol.Text = dbRdrRes["symbol"].ToString();
						}

						
						dbRdrRes.Close();
						dbRdrRes.Dispose();
					}
				}
				
				// Root and untagged nodes match neither kind, so their fields are left as they
				// were.
				if (treeMenu.SelectedNode.ToolTipText.Substring(3, 3) == "rej")
				{
					int id_user = (Convert.ToInt32(treeMenu.SelectedNode.ToolTipText.Substring(6)));
					string sql = "SELECT * FROM db_users WHERE user_id = " + id_user.ToString();
					
					OleDbDataReader dbRdrUpr = FunBaza.ExecuteReader(sql);
					if ((dbRdrUpr != null))
					{
						
						if (dbRdrUpr.Read())
						{
                            txtidrej.Text = dbRdrUpr["user_id"].ToString();
                            txtnazwa.Text = dbRdrUpr["nazwa"].ToString();
                            txtsymbol.Text = dbRdrUpr["symbol"].ToString();
							
							cbadmin.Checked = FunBaza.ToBoolean(dbRdrUpr["admin"]);
							cbblokada.Checked = FunBaza.ToBoolean(dbRdrUpr["blokada"]);
							
                            txtlogin.Text = dbRdrUpr["login"].ToString();
                            // The stored password is decoded with the login as a second input, so
                            // the same password stored under a different login cannot be read back
                            // the same way.
                            txthaslo.Text = FunHas.HasloDekoduj(dbRdrUpr["haslo"].ToString(), txtlogin.Text);
						}
						
						dbRdrUpr.Close();
						dbRdrUpr.Dispose();
						
						// Screen updates of the permission tabs are suspended while all three
						// lists are refilled.
						FunSys.LockWindowUpdate(tblUprawnienia.Handle);
						
						//ustawienie odpowiedniego taba
						int tabsel = tblUprawnienia.SelectedIndex;
						
						//odczyt rejestrów
						string tabnrl = symb_rej + "_rejestry";
						// Register access is keyed by the register table name, for example
						// "<symbol>_rejestry".
						string dosstr = FunBaza.ExecuteSelectStr("SELECT dostep FROM db_users_dostep WHERE user_id = " + id_user.ToString() + " and tablica = '" + tabnrl + "' ", "");
						string uprstr = FunBaza.ExecuteSelectStr("SELECT uprawnienia FROM db_users_dostep WHERE user_id = " + id_user.ToString() + " and tablica = '" + tabnrl + "' ", "");
						OdczytRejestry(id_user, tabnrl, dosstr, uprstr);
						
						// odczyt użytkowników
						dosstr = FunBaza.ExecuteSelectStr("SELECT dostep FROM db_users_dostep WHERE user_id = " + id_user.ToString() + " and tablica = 'db_users_edycja' ", "");
						uprstr = FunBaza.ExecuteSelectStr("SELECT uprawnienia FROM db_users_dostep WHERE user_id = " + id_user.ToString() + " and tablica = 'db_users_edycja' ", "");
						OdczytUzytkownicy(id_user, dosstr, uprstr);
						
						// odczyt rachunków bankowych
                        tblUprawnienia.SelectedIndex = 2;
						// The third tab, bank files, is selected while its list is filled; the
						// user's previous tab is restored right after.
						dosstr = FunBaza.ExecuteSelectStr("SELECT dostep FROM db_users_dostep WHERE user_id = " + id_user.ToString() + " and tablica = 'zak_pliki_bankowe' ", "");
						uprstr = FunBaza.ExecuteSelectStr("SELECT uprawnienia FROM db_users_dostep WHERE user_id = " + id_user.ToString() + " and tablica = 'zak_pliki_bankowe' ", "");
						OdczytRachunki(id_user, dosstr, uprstr);
                        tblUprawnienia.SelectedIndex = tabsel;

						// Pending messages are processed before screen updates resume.
						System.Windows.Forms.Application.DoEvents();
						FunSys.LockWindowUpdate(IntPtr.Zero);
					}
				}
				blok_zapis = false;
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				
			}
			
			// Runs even when nothing is selected. Loading set the password box, so the change flag
			// is cleared here; otherwise the next save would re-encode the password.
			zmiana_hasla = false;
			butZapisz.Enabled = false;
		}

		/// <summary>
		/// Odczyt definicji rejestrów obslugiwanych przez uzytkownika
		/// </summary>
		/// <param name="par_idoso">identyfikator operatora</param>
		/// <param name="par_tablica">tabela innej tablicy poda</param>
		/// <param name="par_dosrej">dostepne dokumenty</param>
		/// <param name="par_uprrej">poziom uprawnien</param>
		private void OdczytRejestry(int par_idoso, string par_tablica, string par_dosrej, string par_uprrej)
		{
			// Lists every register with a check box and level. Registers in a group come first as
			// "group / name"; ungrouped ones (grupa_id 0) follow under their own name. Ticks and
			// levels use the same access-string rules as the bank-file list.
			lstRejestry.Items.Clear();
			
			par_dosrej = "," + par_dosrej + ",";
			par_uprrej = "," + par_uprrej + ",";

            // The inner join lists only registers whose group exists in the matching "_grupy"
            // table.
            string sql = "SELECT r.rej_id as id, g.nazwa + ' / ' + r.nazwa as nazwa " +
                "FROM " + par_tablica + " as r, " + par_tablica + "_grupy as g " +
                "WHERE r.grupa_id = g.grupa_id " +
                "ORDER BY g.nazwa, r.nazwa";

			OleDbDataReader dbRdrOpe = FunBaza.ExecuteReader(sql);
			if ((dbRdrOpe != null))
			{
				while (dbRdrOpe.Read())
				{
                    System.Windows.Forms.ListViewItem lista_elem = new System.Windows.Forms.ListViewItem(dbRdrOpe["nazwa"].ToString());
					lista_elem.Tag = dbRdrOpe["id"].ToString();					// dodanie wartości wiersza danych
					lista_elem.SubItems.Add("(brak)");


					// zaznaczenie wszystkich pozycji przy dostepnym 
					if ((par_dosrej == ",wszystkie,") | (par_dosrej.IndexOf("," + lista_elem.Tag.ToString() + ",") >= 0))
					{
						lista_elem.Checked = true;
					}
					
					// wpisanie elementu do listy
					lstRejestry.Items.Add(lista_elem);
					
					// odczyt poziomu dostepu
					if (lista_elem.Checked)
					{
						if ((par_uprrej == ",edycja,") | (par_uprrej.IndexOf("," + lstRejestry.Items[lstRejestry.Items.Count - 1].Tag.ToString() + "e,") >= 0))
						{
							lstRejestry.Items[lstRejestry.Items.Count - 1].SubItems[1].Text = "Edycja";
						}
						else if (par_uprrej.IndexOf("," + lstRejestry.Items[lstRejestry.Items.Count - 1].Tag.ToString() + "p,") >= 0)
						{
							lstRejestry.Items[lstRejestry.Items.Count - 1].SubItems[1].Text = "Podgląd";
						}
					}
					
				}
				dbRdrOpe.Close();
			}

            // The second query adds the ungrouped registers, sorted by name after all grouped
            // ones.
            sql = "SELECT rej_id, nazwa FROM " + par_tablica + " WHERE grupa_id = 0 ORDER BY nazwa";

			dbRdrOpe = FunBaza.ExecuteReader(sql);
			if ((dbRdrOpe != null))
			{
				while (dbRdrOpe.Read())
				{
                    System.Windows.Forms.ListViewItem lista_elem = new System.Windows.Forms.ListViewItem(dbRdrOpe["nazwa"].ToString());
					lista_elem.Tag = dbRdrOpe["rej_id"].ToString();				// dodanie wartości wiersza danych
					lista_elem.SubItems.Add("(brak)");
					
					// zaznaczenie wszystkich pozycji przy dostepnym 
					if ((par_dosrej == ",wszystkie,") | (par_dosrej.IndexOf("," + lista_elem.Tag.ToString() + ",") >= 0))
					{
						lista_elem.Checked = true;
					}
					
					// wpisanie elementu do listy
					lstRejestry.Items.Add(lista_elem);
					
					// odczyt poziomu dostepu
					if (lista_elem.Checked)
					{
						if ((par_uprrej == ",edycja,") | (par_uprrej.IndexOf("," + lstRejestry.Items[lstRejestry.Items.Count - 1].Tag.ToString() + "e,") >= 0))
						{
							lstRejestry.Items[lstRejestry.Items.Count - 1].SubItems[1].Text = "Edycja";
						}
						else if (par_uprrej.IndexOf("," + lstRejestry.Items[lstRejestry.Items.Count - 1].Tag.ToString() + "p,") >= 0)
						{
							lstRejestry.Items[lstRejestry.Items.Count - 1].SubItems[1].Text = "Podgląd";
						}
					}
				}
				dbRdrOpe.Close();
			}

			// The "all" boxes show only the stored keywords.
			cbRejWszystkie.Checked = par_dosrej == ",wszystkie,";
			cbRejEdycja.Checked = par_uprrej == ",edycja,";

		}

		/// <summary>
		/// Odczyt definicji użytkowników obslugiwanych przez uzytkownika
		/// </summary>
		/// <param name="par_idoso">identyfikator operatora</param>
		/// <param name="par_dososo">dostepne dokumenty</param>
		/// <param name="par_uproso">poziom uprawnien</param>
		private void OdczytUzytkownicy(int par_idoso, string par_dososo, string par_uproso)
		{
			// Lists every user except the one being edited, with a tick for those whose documents
			// this user may edit. Only ticks are stored for this list; it has no access level.
			par_dososo = "," + par_dososo + ",";
			par_uproso = "," + par_uproso + ",";

			lstUzytkownicy.Items.Clear();
            // The user being edited is excluded, since granting access to oneself has no entry
            // here.
            string sql = "SELECT o.user_id as id, g.nazwa + ' / ' + o.nazwa as nazwa "+ 
                "FROM db_users o, db_users_grupy as g "+
                "WHERE o.user_id != "+ par_idoso.ToString() +" and o.grupa_id = g.grupa_id " +
                "ORDER BY g.nazwa, o.nazwa";

            OleDbDataReader dbRdrOpe = FunBaza.ExecuteReader(sql);
			if ((dbRdrOpe != null))
			{
				while (dbRdrOpe.Read())
				{
                    System.Windows.Forms.ListViewItem lista_elem = new System.Windows.Forms.ListViewItem(dbRdrOpe["nazwa"].ToString());
                    lista_elem.Tag = dbRdrOpe["id"].ToString();		// dodanie wartości wiersza danych
					
					if ((par_dososo == ",wszystkie,") | (par_dososo.IndexOf("," + lista_elem.Tag.ToString() + ",") >= 0))
					{
						lista_elem.Checked = true;
					}
					
					// wpisanie elementu do listy
					lstUzytkownicy.Items.Add(lista_elem);
				}
				dbRdrOpe.Close();
			}

			// Users without a group are added after the grouped ones.
			sql = "SELECT user_id, nazwa FROM db_users WHERE user_id !=" + par_idoso.ToString() + " and grupa_id = 0 ORDER BY nazwa";

			dbRdrOpe = FunBaza.ExecuteReader(sql);
			if ((dbRdrOpe != null))
			{
				while (dbRdrOpe.Read())
				{
                    System.Windows.Forms.ListViewItem lista_elem = new System.Windows.Forms.ListViewItem(dbRdrOpe["nazwa"].ToString());
                    lista_elem.Tag = dbRdrOpe["user_id"].ToString();				// dodanie wartości wiersza danych
					lista_elem.SubItems.Add("(brak)");

					if ((par_dososo == ",wszystkie,") | (par_dososo.IndexOf("," + lista_elem.Tag.ToString() + ",") >= 0))
					{
						lista_elem.Checked = true;
					}

					// wpisanie elementu do listy
					lstUzytkownicy.Items.Add(lista_elem);
				}
				dbRdrOpe.Close();
			}

			
			// Set after the items, so ticks made above do not clear it through ItemChecked.
			cbUzytWszyscy.Checked = par_dososo == ",wszystkie,";
		}

		/// <summary>
		/// Validates and writes the selected group or user, returns true when the caller may go on,
		/// and rebuilds the tree on success. With komunikat true it saves only if the form is dirty
		/// and the user answers Yes. No discards the edits, Cancel returns false, and a clean form
		/// returns true at once.
		/// </summary>
		private bool UserZapisz(bool komunikat)
		{
			if (treeMenu.SelectedNode == null) {
				return true;
			}
			
			bool bez_zapytania = false;
			System.Windows.Forms.DialogResult ret;
			// The Zapisz button passes false and saves without asking.
			if (komunikat) {
				if (butZapisz.Enabled) {
					
					ret = System.Windows.Forms.MessageBox.Show(this, "Dane zostały zmienione. Zapisać zmiany?", "Zapis danych", System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1);
					if (ret == System.Windows.Forms.DialogResult.No) {
						
						// Discarding an unsaved node removes it; discarding edits to a saved node
						// reloads it.
						if (treeMenu.SelectedNode.ToolTipText.Substring(6, 1) == "0") {
							treeMenu.SelectedNode.Remove();
						} else {
							UserOdczyt();
						}
						
						return true;
					} else if (ret == System.Windows.Forms.DialogResult.Cancel) {
						return false;
					}
					// The user chose Yes, so the save continues below.
					bez_zapytania = true;
				} else {
					return true;
				}
			}
			
			string sql = "";
			string retstr = "";
			int id_user = 0;

			// A group needs a name and a symbol; its symbol is cut to 3 characters.
			if (treeMenu.SelectedNode.ToolTipText.Substring(3, 3) == "grp")
			{
				if (txtnazwa.TextLength == 0)
				{
					System.Windows.Forms.MessageBox.Show(this, "Wprowadź nazwę grupy i spróbuj ponownie.", "Brak danych", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
					txtnazwa.Focus();
					return false;
				}
				
				if (txtsymbol.TextLength == 0)
				{
					System.Windows.Forms.MessageBox.Show(this, "Wprowadź symbol grupy i spróbuj ponownie.", "Brak danych", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
					txtsymbol.Focus();
					return false;
				}
				
				// Text set from code is not bound by the box's MaxLength of 3.
				if (txtsymbol.Text.Length > 3)
				{
					txtsymbol.Text = txtsymbol.Text.Substring(0, 3);
				}
				
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				// A new group is inserted with the @nowe_id placeholder. ExecuteInsertAutoId is
				// also given the max(grupa_id) query, and the id it returns becomes the new tag.
				if (treeMenu.SelectedNode.ToolTipText.Substring(6, 1) == "0")
				{
					sql = "INSERT INTO db_users_grupy (grupa_id, nazwa, symbol) " +
						"VALUES (@nowe_id, '" + FunSys.SqlText(txtnazwa.Text) + "', '" + FunSys.SqlText(txtsymbol.Text) + "')";
					
					retstr = "usegrp" + FunBaza.ExecuteInsertAutoId(sql, "SELECT max(grupa_id) FROM db_users_grupy").ToString();
				}
				else
				{
					// For a saved group the tag's id is reused; retstr stays empty if the update
					// fails, which makes the method return false.
					id_user = (Convert.ToInt32(treeMenu.SelectedNode.ToolTipText.Substring(6)));
					sql = "UPDATE db_users_grupy SET " +
						"nazwa = '" + FunSys.SqlText(txtnazwa.Text) + "', " +
						"symbol = '" + FunSys.SqlText(txtsymbol.Text) + "' " +
						"WHERE grupa_id = " + id_user.ToString();
					if (FunBaza.ExecuteNonQuery(sql)) {
						retstr = "usegrp" + id_user.ToString();
					}
				}
			} else if ((treeMenu.SelectedNode.ToolTipText.Substring(3, 3) == "rej")) {
				if (txtnazwa.TextLength == 0) {
                    System.Windows.Forms.MessageBox.Show(this, "Wprowadź nazwę użytkownika i spróbuj ponownie.", "Brak danych", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
					txtnazwa.Focus();
					return false;
				}
				
				if (txtsymbol.TextLength == 0)
				{
					System.Windows.Forms.MessageBox.Show(this, "Wprowadź symbol użytkownika i spróbuj ponownie.", "Brak danych", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
					txtsymbol.Focus();
					return false;
				}

				if (txtlogin.TextLength == 0)
				{
					System.Windows.Forms.MessageBox.Show(this, "Wprowadź login użytkownika i spróbuj ponownie.", "Brak danych", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
					txtlogin.Focus();
					return false;
				}
				
				if (txtsymbol.Text.Length > 3)
				{
					txtsymbol.Text = txtsymbol.Text.Substring(0, 3);
				}
				
                
				// The two boxes are compared only after a password edit. After loading, the second
				// box is empty while the first holds the decoded password.
				if (zmiana_hasla && txthaslo.Text != txthaslo2.Text)
				{
					System.Windows.Forms.MessageBox.Show(this, "Błędne hasło. Wprowadź dwukrotnie takie samo hasło.", "Błąd wprowadzania hasła", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
					txthaslo.Focus();
					return false;
				}

				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                // For a new user, id_user temporarily holds the parent's id (a group id, or 0 for
                // the root), which becomes grupa_id in the INSERT below.
                bool nowy = treeMenu.SelectedNode.ToolTipText.Substring(6, 1) == "0";
                // sprawdzenie czy uzytkownik istnieje juz w bazie danych
                id_user = (Convert.ToInt32((nowy ? treeMenu.SelectedNode.Parent : treeMenu.SelectedNode).ToolTipText.ToString().Substring(6)));
                // Logins must be unique. A saved user is excluded from the check so that keeping
                // its own login passes.
                sql = "SELECT * FROM db_users WHERE login = '" + FunSys.SqlText(txtlogin.Text) + "'" + (nowy ? "" : " And user_id != " + id_user.ToString());
                if (FunBaza.Exists(sql))
                {
                    System.Windows.Forms.MessageBox.Show(this, "Użytkownik o loginie: " + txtlogin.Text + " istnieje już w bazie danych. Zmień login i spróbuj ponownie.", "Błąd danych użytkownika", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    txtlogin.Focus();
                    return false;
                }

                // Symbols are unique among users under the same rule as logins.
                sql = "SELECT * FROM db_users WHERE symbol = '" + FunSys.SqlText(txtsymbol.Text) + "'" + (nowy ? "" : " And user_id != " + id_user.ToString());
                if (FunBaza.Exists(sql))
                {
                    System.Windows.Forms.MessageBox.Show(this, "Użytkownik o symbolu: " + txtsymbol.Text + " istnieje już w bazie danych. Zmień symbol i spróbuj ponownie.", "Błąd danych użytkownika", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    txtsymbol.Focus();
                    return false;
                }

				// An empty new password needs explicit confirmation; the default button is No.
				if (zmiana_hasla && txthaslo.Text.Length == 0)	{
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
					if (System.Windows.Forms.MessageBox.Show(this, "Nie wprowadzono hasła użytkownika. Usunięcie hasła da możliwość logowania wszystkim użytkownikom mającym dostęp do programu oraz uniemożliwi identyfikację użytkownika wprowadzającego dane. Chcesz usunąć hasło użytkownika (operacja niezalecana)?", "Usunięcie hasła", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.No) {
						txthaslo.Focus();
						return false;
					}
				}

                // The insert stores only the name, symbol, login and group. Admin, lock and
                // password are written by the shared update that follows, for new and existing
                // users alike.
                if (nowy)
                {
                    sql = "INSERT INTO db_users (user_id, nazwa, symbol, login, grupa_id) " +
						"VALUES (@nowe_id, '" + FunSys.SqlText(txtnazwa.Text) + "', '" + FunSys.SqlText(txtsymbol.Text) + "', '" + FunSys.SqlText(txtlogin.Text) + "', " + id_user.ToString() + ")";
					// After this line, id_user holds the new user's id instead of the parent's; a
					// result of 0 or less leaves retstr empty and the save fails.
					id_user = FunBaza.ExecuteInsertAutoId(sql, "SELECT max(user_id) FROM db_users");
					
					if (id_user > 0) {
						retstr = "userej" + id_user.ToString();
					}
				}
				else
				{
					retstr = "userej" + id_user.ToString();
				}


				if (retstr.Length > 0) {
					
					// Admin and lock are written as 1 or 0, which is the admin = 1 form that
					// butUsun checks.
					sql = "UPDATE db_users SET " +
						"nazwa = '" + FunSys.SqlText(txtnazwa.Text) + "', " +
						"symbol = '" + FunSys.SqlText(txtsymbol.Text) + "', " +
						"login = '" + FunSys.SqlText(txtlogin.Text) + "' , " +
						"admin = " + System.Convert.ToByte(cbadmin.Checked).ToString() + " , " +
						"blokada = " + (System.Convert.ToInt32(cbblokada.Checked)) + "  " +
						"WHERE user_id = " + id_user.ToString();
					
					if (!FunBaza.ExecuteNonQuery(sql)) {
						System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
						return false;
					}
					
					//Haslo
					if (zmiana_hasla) {
                        // Encoded with the current login, matching the decoding in UserOdczyt.
                        // Changing the login clears both password boxes, which forces a new
                        // password to be entered.
                        string hasloxor = FunHas.HasloKoduj(txthaslo.Text, txtlogin.Text);
						string sql_1 = "UPDATE db_users SET " +
							"haslo = '" + hasloxor + "' " +
							"WHERE user_id = " + id_user.ToString();
						if (!FunBaza.ExecuteNonQuery(sql_1)) {
							return false;
						}
					}
					
					//zapis rejestrów - skojarzenie
					if (!ZapiszDosRejestry(id_user, symb_rej + "_rejestry")) {
						// The access rows are written in turn, and the first failure stops the
						// save. Earlier writes stay in the database and the form stays dirty.
						return false;
					}
					
					// zapis użytkowników - skojarzenie
					if (!ZapiszDosUsers(id_user)) {
						return false;
					}

					// zapis rachunków bankowych - skojarzenie
					if (!ZapiszDosRachunki(id_user)) {
						return false;
					}

					//aktualizuj od razu dane zalogowanego
					AktualizujKartoteke(id_user);
					
					System.Threading.Thread.Sleep(100);
					
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				}
				
			} else {
				// The root has nothing to save, so the caller may proceed.
				return true;
			}
			

			// Every path that gets here has either asked and been answered Yes, or was called from
			// the button, so the tree is rebuilt with the saved node selected by its tag.
			if (retstr.Length > 0) {
				
				// odswiezenie danych
				if ((!bez_zapytania) | (komunikat)) {
					UsersOdczyt(retstr);
				}
				return true;
			}
			
			return false;
		}

		/// <summary>
		/// If the edited user is the logged-in one, their settings are reread and the menu tree of
		/// every open form named "mdiMenu" is rebuilt.
		/// </summary>
		private void AktualizujKartoteke(int par_userid)
		{
			// aktualizuj od razu dane zalogowanego
			if (par_userid == ParBaza.UserID)
			{
				// odczyt parametrow bazy
				ParBaza.OdczytUser(ParBaza.UserLogin);
				// odswiezenie menu drzewa
				mdiMenu menu_tmp_0;
                // The match is on the form's Name; only such forms are cast to mdiMenu.
                foreach (System.Windows.Forms.Form frm in System.Windows.Forms.Application.OpenForms)
				{
					if (frm.Name == "mdiMenu")
					{
						menu_tmp_0 = ((mdiMenu) frm);
						menu_tmp_0.TreeMenuPopulate("");
					}
				}
			}
		}

		/// <summary>
		/// Writes register access for par_tablica in the same string format as ZapiszDosRachunki,
		/// as one db_users_dostep row per user and table.
		/// </summary>
		private bool ZapiszDosRejestry(int par_idoso, string par_tablica)
		{
			string dosstr = "";
			string uprstr = "";
			
			dosstr = "";
			uprstr = "";
			foreach (System.Windows.Forms.ListViewItem itmlv in lstRejestry.Items) {
				if (itmlv.Checked) {
					dosstr = dosstr + itmlv.Tag.ToString() + ",";

					if (itmlv.SubItems[1].Text == "Edycja") {
						uprstr = uprstr + itmlv.Tag.ToString() + "e,";
					} else if (itmlv.SubItems[1].Text == "Podgląd") {
						uprstr = uprstr + itmlv.Tag.ToString() + "p,";
					}
				}
			}
			if (dosstr.Length > 0) {
				dosstr = dosstr.Substring(0, (dosstr.Length - 1));
			}
			
			// switch
			if (cbRejWszystkie.Checked) {
				// Keyword overrides, the same as for bank files.
				dosstr = "wszystkie";
			}
			if (cbRejEdycja.Checked) {
				uprstr = "edycja";
			}

			// sprawdzenie istnialego słoanika i odpowiednie zapisanie
			string sql = "SELECT * FROM db_users_dostep WHERE user_id = " + par_idoso.ToString() + " and tablica = '" + par_tablica + "' ";
			if (FunBaza.Exists(sql)) {
				sql = "UPDATE db_users_dostep SET dostep = '" + dosstr + "', uprawnienia = '" + uprstr + "' WHERE user_id = " + par_idoso.ToString() + " and tablica = '" + par_tablica + "' ";
			} else {
				sql = "INSERT INTO db_users_dostep (user_id, tablica, dostep, uprawnienia) VALUES (" + par_idoso.ToString() + ", '" + par_tablica + "','" + dosstr + "','" + uprstr + "')";
			}
			
			if (FunBaza.ExecuteNonQuery(sql)) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// Stores the users whose documents this user may edit, under table name 'db_users_edycja'.
		/// uprawnienia is always stored empty.
		/// </summary>
		private bool ZapiszDosUsers(int par_idoso)
		{
			string dosstr = "";
			string uprstr = "";
			
			// dostęp do katalogu
			if (cbUzytWszyscy.Checked) {
				// With the box checked, the individual ticks are not stored.
				dosstr = "wszystkie";
			} else {
				dosstr = "";
				uprstr = "";
				foreach (System.Windows.Forms.ListViewItem itmlv in lstUzytkownicy.Items) {
					if (itmlv.Checked) {
						dosstr = dosstr + itmlv.Tag.ToString() + ",";
					}
				}
				if (dosstr.Length > 0) {
					dosstr = dosstr.Substring(0, (dosstr.Length - 1));
				}
			}
			
			// sprawdzenie istnialego słoanika i odpowiednie zapisanie
			string tabnr;
			// The same insert-or-update rule as the other access rows.
			tabnr = "db_users_edycja";
			{
				string sql = "SELECT * FROM db_users_dostep WHERE user_id = " + par_idoso.ToString() + " and tablica = '" + tabnr + "' ";
				if (FunBaza.Exists(sql)) {
					sql = "UPDATE db_users_dostep SET dostep = '" + dosstr + "', uprawnienia = '" + uprstr + "' WHERE user_id = " + par_idoso.ToString() + " and tablica = '" + tabnr + "' ";
				} else {
					sql = "INSERT INTO db_users_dostep (user_id, tablica, dostep, uprawnienia) VALUES (" + par_idoso.ToString() + ", '" + tabnr + "','" + dosstr + "','" + uprstr + "')";
				}
				if (!FunBaza.ExecuteNonQuery(sql)) {
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// The button stays enabled when the save fails. On success, FunSys.ComboBoxRefresh is
		/// called with "db_users".
		/// </summary>
		private void butZapisz_Click(System.Object sender, System.EventArgs e)
		{
			butZapisz.Enabled = !UserZapisz(false);
			if (!butZapisz.Enabled)
			{
				FunSys.ComboBoxRefresh("db_users");
			}
		}

		private void TreeUstawNode(string tag)
		{
			blok_zapis = true;
			
			blok_zapis = false;
		}

		/// <summary>
		/// With pending edits, the first click reloads the tree and discards them; only a click on
		/// a clean form closes the dialog.
		/// </summary>
		private void butAnuluj_Click(System.Object sender, System.EventArgs e)
		{
			if (butZapisz.Enabled) {
				UsersOdczyt("");
				return;
			}
			this.Close();
		}

		/// <summary>
		/// These change handlers mark the form dirty only for user edits, never while blok_zapis is
		/// set.
		/// </summary>
		private void txtnazwa_TextChanged(System.Object sender, System.EventArgs e)
		{
			if (!blok_zapis)
			{
				butZapisz.Enabled = true;
			}
		}


		private void txtsymbol_TextChanged(System.Object sender, System.EventArgs e)
		{
			if (!blok_zapis)
			{
				butZapisz.Enabled = true;
			}
		}

		/// <summary>
		/// The context menu items follow the state of the buttons set by UstawRejGrupe.
		/// </summary>
		private void menuTree_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
            mnuNowy.Enabled = butDodajRejestr.Enabled;
            mnuGrupa.Enabled = butDodajGrupe.Enabled;
            mnuUsun.Enabled = butUsun.Enabled;
		}
		
		/// <summary>
		/// A right click first saves or discards the current edit, then selects the clicked node
		/// and opens the menu there.
		/// </summary>
		private void treeMenu_NodeMouseClick(System.Object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Right) {
				// Without this flag, selecting the node would make BeforeSelect run UserZapisz
				// again right after the prompt.
				blok_zapis = true;
				if (UserZapisz(true)) {
                    treeMenu.SelectedNode = e.Node;
                    menuTree.Show(treeMenu, e.Location);
				}
				blok_zapis = false;
			}
		}

		private void mnuNowy_Click(System.Object sender, System.EventArgs e)
		{
			butDodajRejestr_Click(sender, e);
		}

		private void mnuGrupa_Click(System.Object sender, System.EventArgs e)
		{
			butDodajGrupe_Click(sender, e);
		}
		
		private void mnuUsun_Click(System.Object sender, System.EventArgs e)
		{
			butUsun_Click(sender, e);
		}

		/// <summary>
		/// Any drag entering the tree starts as a move; DragOver narrows it per target node.
		/// </summary>
		private void treeMenu_DragEnter(System.Object sender, System.Windows.Forms.DragEventArgs e)
		{
			e.Effect = System.Windows.Forms.DragDropEffects.Move;
		}

		/// <summary>
		/// Allows a drop only on the root or on a group that is not the dragged user's current
		/// parent. The target under the cursor is selected as feedback.
		/// </summary>
		private void treeMenu_DragOver(System.Object sender, System.Windows.Forms.DragEventArgs e)
		{
			e.Effect = System.Windows.Forms.DragDropEffects.None;
			
			if ((e.Data.GetData(typeof (System.Windows.Forms.TreeNode)) != null)) {
				System.Drawing.Point point = new System.Drawing.Point(e.X, e.Y);
				point = treeMenu.PointToClient(point);
				
				System.Windows.Forms.TreeNode sourcenode = treeMenu.GetNodeAt(point);
				
				if (sourcenode != null) {
					
					// link do root'a
					if (sourcenode.ToolTipText.Substring(3, 3) == "par") {
						// Dropping on the root makes the user ungrouped.
						e.Effect = System.Windows.Forms.DragDropEffects.Move;
						treeMenu.SelectedNode = sourcenode;
						
						// link do grupy
					} else if (sourcenode.ToolTipText.Substring(3, 3) == "grp") {
						// The same group as the current parent is refused, so no update is made.
						if (sourcenode.ToolTipText != treeMenu_DragParentTag) {
							e.Effect = System.Windows.Forms.DragDropEffects.Move;
							treeMenu.SelectedNode = sourcenode;
						}
					} else {
						e.Effect = System.Windows.Forms.DragDropEffects.None;
					}
				}
			}
			
		}

		/// <summary>
		/// Only user nodes start a drag; groups and the root stay in place.
		/// </summary>
		private void treeMenu_ItemDrag(System.Object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			System.Windows.Forms.TreeNode item = (System.Windows.Forms.TreeNode) e.Item;
			treeMenu.SelectedNode = item;
			
			//Only user nodes can be dragged
			if (item != null && item.ToolTipText.Length > 0 && item.ToolTipText.Substring(3, 3) == "rej") {
				// The tags are kept because the dropped data and the selection can change during
				// the drag.
				treeMenu_DragSourceTag = item.ToolTipText;
				treeMenu_DragParentTag = item.Parent.ToolTipText;
				treeMenu.DoDragDrop(e.Item, System.Windows.Forms.DragDropEffects.Move);
			}
		}
		
		/// <summary>
		/// Moves a user into the group under the cursor by updating grupa_id, then rebuilds the
		/// tree with the moved user selected.
		/// </summary>
		private void treeMenu_DragDrop(System.Object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (e.Effect == System.Windows.Forms.DragDropEffects.Move) {
				System.Drawing.Point point = new System.Drawing.Point(e.X, e.Y);
				point = treeMenu.PointToClient(point);
				
				System.Windows.Forms.TreeNode sourcenode = treeMenu.GetNodeAt(point);
				
				// The dragged node comes from the drag data; sourcenode above is the drop target.
				System.Windows.Forms.TreeNode ptnNodeSource = (System.Windows.Forms.TreeNode) (e.Data.GetData("System.Windows.Forms.TreeNode"));
				
				// A mismatch only beeps. The id used below still comes from the stored drag tag.
				if (ptnNodeSource.ToolTipText != treeMenu_DragSourceTag) {
					System.Media.SystemSounds.Beep.Play();
				}
				
				// dane do parametrow zapisu
                int id_user = (Convert.ToInt32(treeMenu_DragSourceTag.Substring(6)));
				
				// Id 0 means an unsaved user, which has no row to update.
				if (id_user > 0) {
					System.Windows.Forms.TreeNode parentnode = null;
					if (sourcenode.Level == 0) {
						parentnode = sourcenode;
					} else {
						parentnode = treeMenu.SelectedNode.Parent;
						while (parentnode.Parent != null) {
							parentnode = parentnode.Parent;
						}
					}
					
					// zapisanie do bazy danych przeniesienia i zmiany grupy uzytkownika
                    int id_grupa = (Convert.ToInt32(sourcenode.ToolTipText.Substring(6)));
					
					// id_grupa is the target tag's id; the root's "usepar0" gives 0.
					if (treeMenu_DragSourceTag.Substring(3, 3) == "rej") {
						string sql = "SELECT * FROM db_users_grupy WHERE grupa_id = " + id_grupa.ToString();
						// A target of 0 is accepted without a lookup; any other group must exist
						// in db_users_grupy.
						if ((id_grupa == 0) | FunBaza.Exists(sql)) {
							sql = "UPDATE db_users SET grupa_id = " + id_grupa.ToString() + " WHERE user_id = " + id_user.ToString();
							if (FunBaza.ExecuteNonQuery(sql)) {
								sourcenode.Expand();
								// Rebuilding by the moved node's tag selects the user in its new
								// place.
								UsersOdczyt(ptnNodeSource.ToolTipText);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// The admin and lock boxes mark the form dirty only on user edits.
		/// </summary>
		private void cbadmin_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			if (!blok_zapis) {
				butZapisz.Enabled = true;
			}
		}
		
		private void cbblokada_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			if (!blok_zapis) {
				butZapisz.Enabled = true;
			}
		}

		/// <summary>
		/// Clears both password boxes because the stored password is encoded with the login.
		/// Clearing also sets zmiana_hasla, so a login change needs a password again or a confirmed
		/// removal.
		/// </summary>
		private void txtlogin_TextChanged(System.Object sender, System.EventArgs e)
		{
			txthaslo.Text = "";
			txthaslo2.Text = "";
			
			if (!blok_zapis) {
				butZapisz.Enabled = true;
			}
		}
		
		/// <summary>
		/// Any password edit, including the clearing done by a login change, sets the change flag.
		/// </summary>
		private void txthaslo_TextChanged(System.Object sender, System.EventArgs e)
		{
			zmiana_hasla = true;
			
			if (!blok_zapis) {
				butZapisz.Enabled = true;
			}
		}
		
		private void txthaslo2_TextChanged(System.Object sender, System.EventArgs e)
		{
			zmiana_hasla = true;
			
			if (!blok_zapis) {
				butZapisz.Enabled = true;
			}
		}
		
		/// <summary>
		/// Keeps the level column and the two "all" boxes in step with the ticks. A newly ticked
		/// register gets "Edycja" when "Wszystkie edycja" is set, otherwise "Podgląd"; an unticked
		/// one goes back to "(brak)".
		/// </summary>
		private void lstRejestry_ItemChecked(object sender, System.Windows.Forms.ItemCheckedEventArgs e)
        {
            if (e.Item.Checked)
            {
                if (cbRejEdycja.Checked)
                {
                    e.Item.SubItems[1].Text = "Edycja";
                }
                else
                {
                    e.Item.SubItems[1].Text = "Podgląd";
                }
            }
            else
            {
                e.Item.SubItems[1].Text = "(brak)";
            }

			// "All registers" is cleared as soon as one item is unticked; ticking every item does
			// not set it again.
			if (lstRejestry.Items.Count != lstRejestry.CheckedItems.Count)
			{
				cbRejWszystkie.Checked = false;
			}
            // The box stays set only if every ticked item is at Edycja.
            bool zzz = true;
            for (int i = 0; i < lstRejestry.Items.Count; i++)
            {
                if (lstRejestry.Items[i].Checked & lstRejestry.Items[i].SubItems[1].Text != "Edycja")
                {
                    zzz = false;
                    break;
                }
			}
			// With nothing ticked, the box is cleared, since there is no item to edit.
			cbRejEdycja.Checked = zzz & lstRejestry.CheckedItems.Count > 0;
			if (!blok_zapis) {
				butZapisz.Enabled = true;
			}
		}
		
		/// <summary>
		/// This list has no level column; only the "all users" box is kept in step.
		/// </summary>
		private void lstUzytkownicy_ItemChecked(object sender, System.Windows.Forms.ItemCheckedEventArgs e)
		{
			if (lstUzytkownicy.Items.Count != lstUzytkownicy.CheckedItems.Count) {
				cbUzytWszyscy.Checked = false;
			}
			if (!blok_zapis) {
				butZapisz.Enabled = true;
			}
		}

		private void cbDosRejestry_MouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			bool tmpbool = cbRejWszystkie.Checked;
			for (int i = 0; i <= lstRejestry.Items.Count - 1; i++) {
				lstRejestry.Items[i].Checked = tmpbool;
			}
		}

		
		/// <summary>
		/// Applies the box's current state to every register; each change runs ItemChecked, which
		/// sets the level. With "Wszystkie edycja" cleared, every ticked item becomes "Podgląd".
		/// </summary>
		private void cbRejWszystkie_MouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			bool tmpbool = cbRejWszystkie.Checked;
			for (int i = 0; i <= lstRejestry.Items.Count - 1; i++) {
				lstRejestry.Items[i].Checked = tmpbool;
			}
			butZapisz.Enabled = true;
		}
		
		/// <summary>
		/// Sets every ticked register to Edycja when the box is set, or to Podgląd when it is
		/// cleared; unticked items stay "(brak)".
		/// </summary>
		private void cbRejEdycja_MouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			bool zm_kat = false;
			string selstr = (cbRejEdycja.Checked ? "Edycja" : "Podgląd");
			for (int i = 0; i <= lstRejestry.Items.Count - 1; i++) {
				if (lstRejestry.Items[i].Checked) {
					if (lstRejestry.Items[i].SubItems[1].Text != selstr) {
						zm_kat = true;
					}
					lstRejestry.Items[i].SubItems[1].Text = selstr;
				}
			}
			// If any level had to change while setting the box, the box is cleared again. From
			// mixed levels, the first click converts them all to Edycja and a second click keeps
			// the box set.
			if ((zm_kat & cbRejEdycja.Checked)) {
				cbRejEdycja.Checked = false;
			}
			butZapisz.Enabled = true;
		}
        
		/// <summary>
		/// Handles the shared menu for whichever list's tab is open. The selected item is ticked
		/// first, which sets a level through ItemChecked, and then forced to Edycja.
		/// </summary>
		private void mnuRejEdycja_Click(System.Object sender, System.EventArgs e)
		{
			
			// Only the first selected item is used; the lists allow a single selection.
			if (object.ReferenceEquals(tblUprawnienia.SelectedTab, tabRejestry) && lstRejestry.SelectedItems.Count > 0)
			{
				lstRejestry.SelectedItems[0].Checked = true;
				lstRejestry.SelectedItems[0].SubItems[1].Text = "Edycja";
			}
            if (object.ReferenceEquals(tblUprawnienia.SelectedTab, tabRachunki) && lstRachunki.SelectedItems.Count > 0)
            {
                lstRachunki.SelectedItems[0].Checked = true;
                lstRachunki.SelectedItems[0].SubItems[1].Text = "Edycja";
            }

			butZapisz.Enabled = true;
		}
		
		/// <summary>
		/// Gives the selected item view-only access. The all-edit box is cleared because at least
		/// one ticked item is now not Edycja.
		/// </summary>
		private void mnuRejPodglad_Click(System.Object sender, System.EventArgs e)
		{
			if (object.ReferenceEquals(tblUprawnienia.SelectedTab, tabRejestry) && lstRejestry.SelectedItems.Count > 0)
			{
				lstRejestry.SelectedItems[0].Checked = true;
				lstRejestry.SelectedItems[0].SubItems[1].Text = "Podgląd";
				cbRejEdycja.Checked = false;
			}
            if (object.ReferenceEquals(tblUprawnienia.SelectedTab, tabRachunki) && lstRachunki.SelectedItems.Count > 0)
            {
                lstRachunki.SelectedItems[0].Checked = true;
                lstRachunki.SelectedItems[0].SubItems[1].Text = "Podgląd";
                cbRachEdycja.Checked = false;
            }

			butZapisz.Enabled = true;
		}

		/// <summary>
		/// Unticks the selected item and sets the all-edit box again only if every remaining ticked
		/// item is at Edycja.
		/// </summary>
		private void mnuRejBrak_Click(System.Object sender, System.EventArgs e)
		{
			if (object.ReferenceEquals(tblUprawnienia.SelectedTab, tabRejestry) && lstRejestry.SelectedItems.Count > 0)
			{
				lstRejestry.SelectedItems[0].Checked = false;
				cbRejEdycja.Checked = true;
                foreach (System.Windows.Forms.ListViewItem itmlv in lstRejestry.Items) {
					if (itmlv.Checked && itmlv.SubItems[1].Text != "Edycja") {
						cbRejEdycja.Checked = false;
						break;
					}
				}
			}
            if (object.ReferenceEquals(tblUprawnienia.SelectedTab, tabRachunki) && lstRachunki.SelectedItems.Count > 0)
            {
                lstRachunki.SelectedItems[0].Checked = false;
                cbRachEdycja.Checked = true;
                foreach (System.Windows.Forms.ListViewItem itmlv in lstRachunki.Items)
                {
                    if (itmlv.Checked && itmlv.SubItems[1].Text != "Edycja")
                    {
                        cbRachEdycja.Checked = false;
                        break;
                    }
                }
            }

			butZapisz.Enabled = true;
		}
		
		/// <summary>
		/// Ticks or unticks every user to match the box; ItemChecked then only checks the box
		/// state.
		/// </summary>
		private void cbUzytWszyscy_MouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			bool tmpbool = cbUzytWszyscy.Checked;
			for (int i = 0; i <= lstUzytkownicy.Items.Count - 1; i++) {
				lstUzytkownicy.Items[i].Checked = tmpbool;
			}
			butZapisz.Enabled = true;
		}
        /// <summary>
        /// Ticks or unticks every bank file, the same way as the register "all" box.
        /// </summary>
        private void cbRachWszyscy_MouseUp(object sender, MouseEventArgs e)
        {
            bool tmpbool = cbRachWszyscy.Checked;
            for (int i = 0; i <= lstRachunki.Items.Count - 1; i++)
            {
                lstRachunki.Items[i].Checked = tmpbool;
            }
            butZapisz.Enabled = true;
        }

        /// <summary>
        /// Sets the level of every ticked bank file, with the same double-click behaviour as
        /// cbRejEdycja_MouseUp.
        /// </summary>
        private void cbRachEdycja_MouseUp(object sender, MouseEventArgs e)
        {
            bool zm_kat = false;
            string selstr = (cbRachEdycja.Checked ? "Edycja" : "Podgląd");
            for (int i = 0; i <= lstRachunki.Items.Count - 1; i++)
            {
                if (lstRachunki.Items[i].Checked)
                {
                    if (lstRachunki.Items[i].SubItems[1].Text != selstr)
                    {
                        zm_kat = true;
                    }
                    lstRachunki.Items[i].SubItems[1].Text = selstr;
                }
            }
            if ((zm_kat & cbRachEdycja.Checked))
            {
                cbRachEdycja.Checked = false;
            }
            butZapisz.Enabled = true;
        }

        /// <summary>
        /// Keeps bank-file levels and "all" boxes in step, with the same rules as
        /// lstRejestry_ItemChecked.
        /// </summary>
        private void lstRachunki_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (e.Item.Checked)
            {
                if (cbRachEdycja.Checked)
                {
                    e.Item.SubItems[1].Text = "Edycja";
                }
                else
                {
                    e.Item.SubItems[1].Text = "Podgląd";
                }
            }
            else
            {
                e.Item.SubItems[1].Text = "(brak)";
            }

            if (lstRachunki.Items.Count != lstRachunki.CheckedItems.Count)
            {
                cbRachWszyscy.Checked = false;
            }
            bool zzz = true;
            for (int i = 0; i < lstRachunki.Items.Count; i++)
            {
                // One ticked file that is not at Edycja is enough to clear "Wszystkie edycja".
                if (lstRachunki.Items[i] != null && lstRachunki.Items[i].Checked & lstRachunki.Items[i].SubItems[1].Text != "Edycja")
                {
                    zzz = false;
                    break;
                }
            }
            cbRachEdycja.Checked = zzz & lstRachunki.CheckedItems.Count > 0;
            if (!blok_zapis)
            {
                butZapisz.Enabled = true;
            }
        }

		#endregion
		
	}
}
