/*
 * Lets the user pick or type an SQL server name in a modal dialog. On load the list gets the local
 * machine name and its SQLEXPRESS instance. Picking an entry copies it into the text box. OK puts
 * the trimmed text into Tag and closes the dialog.
 */
using System;
using System.Windows.Forms;

namespace Norvedex
    {
    /// <summary>
    /// Wybór serwera SQL; wybrany serwer jest zwracany w Tag po zamknięciu przyciskiem OK
    /// </summary>
    public class dlgSerwery : Form
        {
        private ListBox lstSerwery;
        private TextBox txtSerwer;
        private Button btnOK;
        private Button btnAnuluj;

        public dlgSerwery()
            {
            this.Text = "Serwery SQL";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ShowInTaskbar = false;
            this.ClientSize = new System.Drawing.Size(320, 260);
            // Tag starts as an empty string, so a caller reading it after Cancel gets "" rather
            // than null.
            this.Tag = "";

            Label lab = new Label();
            lab.Text = "Dostępne serwery SQL:";
            lab.SetBounds(10, 10, 300, 18);

            lstSerwery = new ListBox();
            lstSerwery.SetBounds(10, 30, 300, 150);
            // Picking an entry overwrites any typed text; the box stays editable for servers not
            // in the list.
            lstSerwery.SelectedIndexChanged += delegate { if (lstSerwery.SelectedItem != null) txtSerwer.Text = lstSerwery.SelectedItem.ToString(); };
            // The null check ignores double-clicks on empty space; the rest reuses OK's path.
            lstSerwery.DoubleClick += delegate { if (lstSerwery.SelectedItem != null) btnOK.PerformClick(); };

            txtSerwer = new TextBox();
            txtSerwer.SetBounds(10, 190, 300, 20);

            btnOK = new Button();
            btnOK.Text = "OK";
            btnOK.SetBounds(150, 225, 75, 25);
            btnOK.Click += new EventHandler(btnOK_Click);

            btnAnuluj = new Button();
            btnAnuluj.Text = "Anuluj";
            btnAnuluj.DialogResult = DialogResult.Cancel;
            btnAnuluj.SetBounds(235, 225, 75, 25);

            this.Controls.AddRange(new Control[] { lab, lstSerwery, txtSerwer, btnOK, btnAnuluj });
            this.AcceptButton = btnOK;
            this.CancelButton = btnAnuluj;
            this.Load += new EventHandler(dlgSerwery_Load);
            }

        private void dlgSerwery_Load(object sender, EventArgs e)
            {
            // serwery SQL tego komputera (domyślny i nazwany SQLEXPRESS)
            Cursor.Current = Cursors.WaitCursor;
            lstSerwery.Items.Add(Environment.MachineName);
            lstSerwery.Items.Add(Environment.MachineName + "\\SQLEXPRESS");
            // Setting index 0 raises SelectedIndexChanged, so the text box already holds the
            // machine name when the dialog appears.
            lstSerwery.SelectedIndex = 0;
            Cursor.Current = Cursors.Default;
            }

        private void btnOK_Click(object sender, EventArgs e)
            {
            // Whitespace-only input gives "" here even though the result is OK.
            this.Tag = txtSerwer.Text.Trim();
            // On a modal form this closes the dialog and returns OK to ShowDialog.
            this.DialogResult = DialogResult.OK;
            }
        }
    }
