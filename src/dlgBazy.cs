/*
 * A dialog that lists database connection definitions read through FunReg and lets the user add,
 * edit, maintain, delete, export and import them. OdczytPolaczen rebuilds the list and marks one
 * connection name as selected. It runs on load with the constructor's name, after an accepted
 * dlgBaza dialog with that dialog's ost_polaczenie, and after an import with an empty name. Export
 * and import use one encoded text format, handled by FunHas.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO;

namespace Norvedex {
  /// <summary>
  /// Okno dialogowe listy łączy do baz danych
  /// </summary>
  public class dlgBazy : System.Windows.Forms.Form {
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ListView lstBazy;
    private System.Windows.Forms.ColumnHeader colNazwa;
    private System.Windows.Forms.ColumnHeader colBazaRodzaj;
    private System.Windows.Forms.ColumnHeader colBazaLokalizacja;
    private System.Windows.Forms.ColumnHeader colBazaNazwa;
    private System.Windows.Forms.Button butDodaj;
    private System.Windows.Forms.Button butUsun;
    private System.Windows.Forms.Button butWlas;
    private System.Windows.Forms.Button butEksport;
    private System.Windows.Forms.Button butImport;
    private System.Windows.Forms.Button butKon;
    /// <summary>
    /// Name of the connection to mark as selected when the list is first filled in dlgBaza_Load.
    /// </summary>
    private string start_baza;

    protected override void Dispose(bool disposing) {
      if(disposing) {
        if(components != null) {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    // Windows Form Designer generated code
		
    private void InitializeComponent() {
      this.lstBazy = new System.Windows.Forms.ListView();
      this.colNazwa = new System.Windows.Forms.ColumnHeader();
      this.colBazaRodzaj = new System.Windows.Forms.ColumnHeader();
      this.colBazaLokalizacja = new System.Windows.Forms.ColumnHeader();
      this.colBazaNazwa = new System.Windows.Forms.ColumnHeader();
      this.butDodaj = new System.Windows.Forms.Button();
      this.butUsun = new System.Windows.Forms.Button();
      this.butWlas = new System.Windows.Forms.Button();
      this.butEksport = new System.Windows.Forms.Button();
      this.butImport = new System.Windows.Forms.Button();
      this.butKon = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // lstBazy
      // 
      this.lstBazy.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
					this.colNazwa,
					this.colBazaRodzaj,
					this.colBazaLokalizacja,
					this.colBazaNazwa});
      this.lstBazy.FullRowSelect = true;
      this.lstBazy.HideSelection = false;
      this.lstBazy.Location = new System.Drawing.Point(12, 12);
      this.lstBazy.MultiSelect = false;
      this.lstBazy.Name = "lstBazy";
      this.lstBazy.Size = new System.Drawing.Size(447, 266);
      this.lstBazy.TabIndex = 0;
      this.lstBazy.UseCompatibleStateImageBehavior = false;
      this.lstBazy.View = System.Windows.Forms.View.Details;
      this.lstBazy.SelectedIndexChanged += new System.EventHandler(this.lstBazy_SelectedIndexChanged);
      // 
      // colNazwa
      // 
      this.colNazwa.Text = "Nazwa łącza";
      this.colNazwa.Width = 85;
      // 
      // colBazaRodzaj
      // 
      this.colBazaRodzaj.Text = "Typ bazy";
      // 
      // colBazaLokalizacja
      // 
      this.colBazaLokalizacja.Text = "Lokalizacja bazy";
      this.colBazaLokalizacja.Width = 150;
      // 
      // colBazaNazwa
      // 
      this.colBazaNazwa.Text = "Nazwa bazy";
      this.colBazaNazwa.Width = 130;
      // 
      // butDodaj
      // 
      this.butDodaj.Location = new System.Drawing.Point(476, 34);
      this.butDodaj.Name = "butDodaj";
      this.butDodaj.Size = new System.Drawing.Size(89, 23);
      this.butDodaj.TabIndex = 1;
      this.butDodaj.Text = "Dodaj...";
      this.butDodaj.UseVisualStyleBackColor = true;
      this.butDodaj.Click += new System.EventHandler(this.butDodaj_Click);
      // 
      // butUsun
      // 
      this.butUsun.Location = new System.Drawing.Point(476, 63);
      this.butUsun.Name = "butUsun";
      this.butUsun.Size = new System.Drawing.Size(89, 23);
      this.butUsun.TabIndex = 2;
      this.butUsun.Text = "Usuń";
      this.butUsun.UseVisualStyleBackColor = true;
      this.butUsun.Click += new System.EventHandler(this.butUsun_Click);
      // 
      // butWlas
      // 
      this.butWlas.Location = new System.Drawing.Point(476, 92);
      this.butWlas.Name = "butWlas";
      this.butWlas.Size = new System.Drawing.Size(89, 23);
      this.butWlas.TabIndex = 3;
      this.butWlas.Text = "Właściwości";
      this.butWlas.UseVisualStyleBackColor = true;
      this.butWlas.Click += new System.EventHandler(this.butWlas_Click);
      // 
      // butEksport
      // 
      this.butEksport.Location = new System.Drawing.Point(476, 255);
      this.butEksport.Name = "butEksport";
      this.butEksport.Size = new System.Drawing.Size(89, 23);
      this.butEksport.TabIndex = 5;
      this.butEksport.Text = "Eksportuj...";
      this.butEksport.UseVisualStyleBackColor = true;
      this.butEksport.Click += new System.EventHandler(this.butEksport_Click);
      // 
      // butImport
      // 
      this.butImport.Location = new System.Drawing.Point(476, 226);
      this.butImport.Name = "butImport";
      this.butImport.Size = new System.Drawing.Size(89, 23);
      this.butImport.TabIndex = 4;
      this.butImport.Text = "Importuj...";
      this.butImport.UseVisualStyleBackColor = true;
      this.butImport.Click += new System.EventHandler(this.butImport_Click);
      // 
      // butKon
      // 
      this.butKon.Location = new System.Drawing.Point(476, 128);
      this.butKon.Name = "butKon";
      this.butKon.Size = new System.Drawing.Size(89, 23);
      this.butKon.TabIndex = 6;
      this.butKon.Text = "Konserwacja";
      this.butKon.UseVisualStyleBackColor = true;
      this.butKon.Click += new System.EventHandler(this.butKon_Click);
      // 
      // dlgBazy
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(581, 291);
      this.Controls.Add(this.butKon);
      this.Controls.Add(this.butEksport);
      this.Controls.Add(this.butImport);
      this.Controls.Add(this.butWlas);
      this.Controls.Add(this.butUsun);
      this.Controls.Add(this.butDodaj);
      this.Controls.Add(this.lstBazy);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "dlgBazy";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Łącza do baz danych";
      this.Load += new System.EventHandler(this.dlgBazaLista_Load);
      this.ResumeLayout(false);
    }
		
    /// <summary>
    /// Konstruktor: wywoływany podczas deklaracji obiektu Object = new dlgBazy(par_baza)
    /// </summary>
    public dlgBazy(string par_baza) {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      start_baza = par_baza;
    }

    /// <summary>
    /// Wywoływana podczas tworzenia okna
    /// </summary>
    private void dlgBazaLista_Load(object sender, System.EventArgs e) {
      // Moves the dialog 50 pixels up from its position centred on the parent.
      this.Top -= 50;
      OdczytPolaczen(start_baza);
    }

    /// <summary>
    /// Export, Properties and Delete are disabled first and enabled again only after at least one
    /// connection's details are read. A name whose details cannot be read is left out of the list.
    /// </summary>
    private void OdczytPolaczen(string start_baza) {
      lstBazy.Items.Clear();
      butEksport.Enabled = false;
      butWlas.Enabled = false;
      butUsun.Enabled = false;
			
      string[] bazy = new string[] {};
      if(FunReg.BaseKeyEnum(ref bazy)) {
        string base_rodzaj = "", base_lokalizacja = "", lan = "", base_user = "", base_password = "";
        foreach(string baza in bazy) {
          ListViewItem arr = new ListViewItem();
          arr.Text = baza;
          // Only the item whose name equals the given name is marked as selected; an empty name
          // selects nothing.
          if(start_baza == baza) {
            arr.Selected = true;
          }
          if(FunReg.BaseKeyReadLogin(baza, ref base_rodzaj, ref base_lokalizacja, ref lan, 
            ref base_user, ref base_password)) {
            // The type "sdf" is shown as "lokalna"; any other value is shown as "sieciowa".
            if(base_rodzaj == "sdf") {
              base_rodzaj = "lokalna";
            }
            else {
              base_rodzaj = "sieciowa";
            }
            arr.SubItems.Add(base_rodzaj);
            arr.SubItems.Add(base_lokalizacja);
            // The third sub-item fills the column headed "Nazwa bazy".
            arr.SubItems.Add(lan);
            this.lstBazy.Items.Add(arr);
            butEksport.Enabled = true;
            butWlas.Enabled = true;
            butUsun.Enabled = true;
          }
        }
      }
    }

    private void butDodaj_Click(object sender, System.EventArgs e) {
      // Opens dlgBaza in "nowy" mode with no name. When it returns OK, the list is rebuilt and the
      // saved connection is selected.
      dlgBaza dlog = new dlgBaza("nowy", "");
      dlog.ShowDialog(this);
      if(dlog.DialogResult == DialogResult.OK) {
        OdczytPolaczen(dlog.ost_polaczenie);
      }
      dlog.Dispose();
    }

    private void butUsun_Click(object sender, System.EventArgs e) {
      if(this.lstBazy.Items.Count > 0  &&  this.lstBazy.SelectedItems.Count > 0) {
        // The default button is No (Button2). The list item is removed only if the registry
        // deletion reports success.
        if(System.Windows.Forms.MessageBox.Show(this, "Definicja połącznie z " + 
          "bazą danych " + this.lstBazy.SelectedItems[0].Text + " zostanie usunięta. " + 
          "Usunąć definicję połączenia?", "Łącze do bazy danych", 
          System.Windows.Forms.MessageBoxButtons.YesNo, 
          System.Windows.Forms.MessageBoxIcon.Question, 
          System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes) {
          if(FunReg.BaseKeyDelete(this.lstBazy.SelectedItems[0].Text)) {
            this.lstBazy.SelectedItems[0].Remove();
          }
        }
      }
    }

    private void lstBazy_SelectedIndexChanged(object sender, System.EventArgs e) {
      if(this.lstBazy.SelectedItems.Count > 0) {
        this.butUsun.Enabled = true;
        this.butWlas.Enabled = true;
        // Maintenance stays enabled in both branches; only Delete, Properties and Export follow
        // the selection.
        this.butKon.Enabled = true;
        this.butEksport.Enabled = true;
      }
      else {
        this.butUsun.Enabled = false;
        this.butWlas.Enabled = false;
        this.butKon.Enabled = true;
        this.butEksport.Enabled = false;
      }
    }

    private void butWlas_Click(object sender, System.EventArgs e) {
      if(this.lstBazy.SelectedItems.Count > 0) {
        // Same flow as adding a connection, but in "wlasciwosci" mode for the selected name.
        dlgBaza dlog = new dlgBaza("wlasciwosci", this.lstBazy.SelectedItems[0].Text);
        dlog.ShowDialog(this);
        if(dlog.DialogResult == DialogResult.OK) {
          OdczytPolaczen(dlog.ost_polaczenie);
        }
        dlog.Dispose();
      }
    }

    private void butKon_Click(object sender, System.EventArgs e) {
      if(this.lstBazy.SelectedItems.Count > 0) {
        // Same flow as adding a connection, but in "konserwacja" mode for the selected name.
        dlgBaza dlog = new dlgBaza("konserwacja", this.lstBazy.SelectedItems[0].Text);
        dlog.ShowDialog(this);
        if(dlog.DialogResult == DialogResult.OK) {
          OdczytPolaczen(dlog.ost_polaczenie);
        }
        dlog.Dispose();
      }
    }

    private void butEksport_Click(object sender, System.EventArgs e) {
      string xzapisz = "";
      // Only connections now in the list are exported, and their details are read again from
      // FunReg. Each record is six fields joined by '·' and ends with '~'. For example, two
      // connections give "A·f1·f2·f3·f4·f5~B·f1·f2·f3·f4·f5~".
      foreach(ListViewItem lstItem in this.lstBazy.Items) {
        string baza = "";
        string base_rodzaj = "", base_lokalizacja = "", base_lan = "", base_user = "", base_password = "";
        baza = lstItem.Text;
        if(FunReg.BaseKeyReadLogin(baza, ref base_rodzaj, ref base_lokalizacja, ref base_lan, 
          ref base_user, ref base_password)) {
          xzapisz += baza + "·" + base_rodzaj + "·" + base_lokalizacja + "·" + base_lan + 
            "·" + base_user + "·" + base_password + "~";
        }
      }
      // If no record could be read, no file dialog is shown and nothing is written.
      if(xzapisz.Length > 0) {
        // The whole text is encoded as one string with the same second argument that
        // butImport_Click passes to HasloDekoduj, and it is written as a single line.
        xzapisz = FunHas.HasloKoduj(xzapisz, "EXPORT_KEY_PLACEHOLDER");
        SaveFileDialog stream;
        stream = new SaveFileDialog();
        stream.Filter = "Linki baz danych (*.lnb)|*.lnb|Wszystkie pliki (*.*)|*.*";
        stream.FilterIndex = 1;
        if(stream.ShowDialog() == DialogResult.OK) {
          StreamWriter stemp = new StreamWriter(stream.FileName);
          stemp.WriteLine(xzapisz);
          stemp.Close();
        }
        stream.Dispose();
      }
    }

    private void butImport_Click(object sender, System.EventArgs e) {
      OpenFileDialog openFileDialog1 = new OpenFileDialog();
      openFileDialog1.Filter = "Linki baz danych (*.lnb)|*.lnb|Wszystkie pliki (*.*)|*.*";
      string odczyt = "";
      if(openFileDialog1.ShowDialog() == DialogResult.OK) {
        using(StreamReader sw = new StreamReader(openFileDialog1.FileName)) {
          odczyt = sw.ReadToEnd();
        }
      }
      openFileDialog1.Dispose();
      if(odczyt.Length > 0) {
        // This reverses the export: decode with the same argument, split on '~' into records, then
        // split each record on '·'.
        odczyt = FunHas.HasloDekoduj(odczyt, "EXPORT_KEY_PLACEHOLDER");
        string[] recArray = odczyt.Split((Char)'~');
        foreach(string record in recArray) {
          string[] pole = record.Split((Char)'·');
          // Any piece that does not have exactly six fields, such as an empty piece, is skipped.
          if(pole.Length == 6) {
            FunReg.BaseKeySaveLogin(pole[0], pole[1], pole[2], pole[3], pole[4], pole[5]);
          }
        }
        // The list is rebuilt with no connection selected.
        OdczytPolaczen("");
      }
    }
  }
}
