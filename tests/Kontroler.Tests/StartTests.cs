/*
 * Tests the program's start-up path against a fresh database from TestBaza.Nowa, plus the licence
 * check it sits behind. The licence test feeds FunLic.Odczyt codes in several forms and expects
 * each to be rejected. The start test inserts purchase registers, passes the workstation check and
 * opens the main window on a start node saved in the registry. It then checks the menu tree and
 * the tools menu, and the tree again after limiting the user's registers. The last test adds
 * db_login rows around a licence of one workstation and expects the error dialog.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Windows.Forms;
using Norvedex;
using Xunit;

namespace Kontroler.Tests
{
    /// <summary>
    /// The start behind the licence check (Program.Uruchom's steps), the licence check itself and
    /// the workstation count
    /// </summary>
    public class StartTests
    {
        /// <summary>
        /// Opens a new connection on ParBaza.BazaConStr for every call, so it only works after
        /// TestBaza.Nowa has linked a database; values bind to the "?" markers by position, and
        /// unlike TestBaza.Sql a null is passed on as it is rather than as DBNull.
        /// </summary>
        private static void Wykonaj(string sql, params object[] wartosci)
        {
            using (OleDbConnection con = new OleDbConnection(ParBaza.BazaConStr))
            {
                con.Open();
                OleDbCommand cmd = new OleDbCommand(sql, con);
                foreach (object w in wartosci) cmd.Parameters.AddWithValue("?", w);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Walks the tree depth-first, each parent before its children, and collects every node's
        /// ToolTipText, which the tests use as the node's code.
        /// </summary>
        private static List<string> Kody(TreeNodeCollection nodes)
        {
            List<string> kody = new List<string>();
            foreach (TreeNode n in nodes)
            {
                kody.Add(n.ToolTipText);
                kody.AddRange(Kody(n.Nodes));
            }
            return kody;
        }

        [Fact]
        public void LicencjaOdrzucaKodKtoryNimNieJest()
        {
            ParProg.OdczytStart();
            // After an empty code the licence status reads "brak".
            Assert.False(FunLic.Odczyt(""));
            Assert.Equal("brak", ParProg.LicencjaStatus);
            // plain fields in the code's own layout, a Base64 text and what the dialog's generator makes
            string pola = "Firma ABC|Pracownik|ABCD-EFGH-IJKL-MNOP|5|" + Application.ProductName + "|Premium|2038-01-19";
            Assert.False(FunLic.Odczyt(pola));
            Assert.False(FunLic.Odczyt(Convert.ToBase64String(new byte[64])));
            Assert.False(FunLic.Odczyt(FunLic.EncryptRJ256(pola)));
            Assert.Equal("brak", ParProg.LicencjaStatus);
            // The plain text gives no "wersja" parameter either, so reading a field needs a code
            // that Odczyt would accept.
            Assert.Equal("", FunLic.OdczytParametr("wersja", pola));
        }

        [Fact]
        public void StartZaLicencja_AdminDrzewoIKarta()
        {
            ParProg.OdczytStart();
            ParProg.OdczytUser();
            TestBaza.Nowa();
            Assert.Equal("admin", ParBaza.UserLogin);
            Assert.True(ParBaza.UserAdmin);
            // One licensed workstation and admin mode off; the check below returns null when the
            // workstation fits within the licence.
            ParProg.LicencjaLiczba = 1;
            ParProg.TrybAdmin = false;
            // Two registers with ids 1 and 2, whose menu nodes are expected as zakrej1 and
            // zakrej2.
            Wykonaj("INSERT INTO zak_rejestry (rej_id, nazwa, symbol, grupa_id) VALUES (?, ?, ?, 0)", 1, "Faktury kosztowe", "FK");
            Wykonaj("INSERT INTO zak_rejestry (rej_id, nazwa, symbol, grupa_id) VALUES (?, ?, ?, 0)", 2, "Rachunki", "RA");
            Assert.Null(Program.StanowiskoSprawdz());

            // the window opens the start node kept in the registry: the bank files card
            FunReg.ProgSubKeySave("Menu użytkownika", "Ustaw", "1");
            FunReg.ProgSubKeySave("Menu użytkownika", "Start", "banpli0");
            mdiMenu menu = Program.OknoGlowne();
            Assert.NotNull(menu);
            try
            {
                menu.Show();
                Application.DoEvents();
                TreeView tree = (TreeView)menu.Controls["treeMenu"];
                List<string> kody = Kody(tree.Nodes);
                Assert.Contains("zakpar0", kody);
                Assert.Contains("zakrej1", kody);
                Assert.Contains("zakrej2", kody);
                Assert.Contains("zakkos0", kody);
                Assert.Contains("widpoz", kody);
                Assert.DoesNotContain("zakpla0", kody);     // payments: Premium only
                // The selected node is the one saved under "Start", read here by its Tag.
                Assert.Equal("banpli0", menu.TreeMenuNodeTag().Tag);
                // Opening the start node opened exactly one bank files card.
                Assert.Single(menu.MdiChildren.OfType<karPLBAN>());
                // the administrator's dialogs are offered; database parameters wait for the administrator mode
                ToolStripItemCollection narzedzia = ((MenuStrip)menu.Controls["menuGlowne"]).Items.OfType<ToolStripMenuItem>().First(m => m.Text == "&Narzędzia").DropDownItems;
                // Items 0 to 2 are enabled and item 4 is not; item 3 is not checked.
                Assert.True(narzedzia[0].Enabled && narzedzia[1].Enabled && narzedzia[2].Enabled && !narzedzia[4].Enabled);

                // a user with access to register 2 only sees that register
                ParBaza.UserDosRejestryZak = "2";
                // Rebuilding the tree keeps the same node selected, now compared by ToolTipText.
                menu.TreeMenuPopulate("");
                kody = Kody(tree.Nodes);
                Assert.DoesNotContain("zakrej1", kody);
                Assert.Contains("zakrej2", kody);
                Assert.Equal("banpli0", menu.TreeMenuNodeTag().ToolTipText);
            }
            finally
            {
                menu.Close();
                menu.Dispose();
                // Removes this workstation's entry so that it does not count against the licence
                // in later tests; "Ustaw" goes back to "0" so later windows ignore the saved start
                // node.
                Program.StanowiskoUsun();
                FunReg.ProgSubKeySave("Menu użytkownika", "Ustaw", "0");
            }
        }

        [Fact]
        public void LiczbaStanowiskPonadLicencjeOtwieraBlad()
        {
            ParProg.OdczytStart();
            TestBaza.Nowa();
            ParProg.LicencjaLiczba = 1;
            // a workstation seen two days ago no longer counts
            Wykonaj("INSERT INTO db_login (komp_name, komp_ip, data, klucz, liczba) VALUES (?, ?, ?, ?, ?)", "STARY-KOMPUTER", "10.0.0.2", DateTime.Now.AddDays(-2), "", 1);
            Assert.Null(Program.StanowiskoSprawdz());

            // A second computer seen now pushes the count past the licence of one, and the check
            // returns a form instead of null.
            Wykonaj("INSERT INTO db_login (komp_name, komp_ip, data, klucz, liczba) VALUES (?, ?, ?, ?, ?)", "INNY-KOMPUTER", "10.0.0.3", DateTime.Now, "", 1);
            Form blad = Program.StanowiskoSprawdz();
            Assert.IsType<dlgDemo>(blad);
            try
            {
                blad.Show();
                Application.DoEvents();
                TabControl tab = (TabControl)blad.Controls.Find("tabDemo", true)[0];
                // The dialog opens on its error tab and has no licence tab.
                Assert.Equal("tabBlad", tab.SelectedTab.Name);
                Assert.DoesNotContain(tab.TabPages.Cast<TabPage>(), t => t.Name == "tabLicencja");
                ListView lista = (ListView)blad.Controls.Find("lvBlad", true)[0];
                Assert.Equal(3, lista.Items.Count);
            }
            finally
            {
                blad.Close();
                blad.Dispose();
                Program.StanowiskoUsun();
            }
        }
    }
}
