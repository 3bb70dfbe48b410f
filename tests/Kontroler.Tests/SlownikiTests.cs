/*
 * Drives the dictionary, user, register and cost-account dialogs through their non-public fields
 * and handlers by reflection, then checks the resulting database rows. Pole reads a field, Wywolaj
 * calls a method and Kliknij calls a click handler. Wpisz types into a grid cell through its
 * editing control. Wiersz finds a grid row by a column's value, and Wezel finds a tree node by its
 * ToolTipText, which the dialogs use as a node key such as "usegrp" plus an id. Each test starts
 * from TestBaza.Nowa and follows the user's order: select a node or row, edit the fields, then
 * save; a save clicked before its selection would act on the wrong node.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Norvedex;
using Xunit;

namespace Kontroler.Tests
{
    /// <summary>
    /// Słowniki, użytkownicy, rejestry i konta kosztów: przez kod samych okien, z oknem
    /// głównym jako właścicielem, jak otwiera je mdiMenu
    /// </summary>
    public class SlownikiTests
    {
        /// <summary>
        /// Finds instance members of either visibility; static members are not found with these
        /// flags.
        /// </summary>
        const BindingFlags Wszystkie = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>
        /// GetField returns null for an unknown name, and GetValue then throws
        /// NullReferenceException. A field of another type makes the cast throw.
        /// </summary>
        static T Pole<T>(object okno, string nazwa)
        {
            return (T)okno.GetType().GetField(nazwa, Wszystkie).GetValue(okno);
        }

        static object Wywolaj(object okno, string metoda, params object[] argumenty)
        {
            // The argument count and types must fit the method's signature, or Invoke throws.
            // Exceptions raised inside the method arrive wrapped in TargetInvocationException.
            return okno.GetType().GetMethod(metoda, Wszystkie).Invoke(okno, argumenty);
        }

        static void Kliknij(object okno, string metoda)
        {
            // Handlers take (sender, EventArgs), and sender is passed as null.
            Wywolaj(okno, metoda, null, EventArgs.Empty);
        }

        static T Otworz<T>(T okno) where T : Form
        {
            // A new main window is created for every opened dialog and set as its owner before
            // Show.
            okno.Owner = new mdiMenu();
            okno.Show();
            return okno;
        }

        /// <summary>Wpisuje wartość do komórki tak jak użytkownik: przez kontrolkę edycji</summary>
        static void Wpisz(DataGridView grid, DataGridViewCell komorka, object wartosc)
        {
            // BeginEdit works on the current cell, so the cell is made current first. EndEdit then
            // commits the value through the grid's own parsing and change events, as a real edit
            // would.
            grid.CurrentCell = komorka;
            grid.BeginEdit(true);
            // Date columns edit with a DateTimePicker, which needs a real DateTime. Every other
            // editor takes text from ToString.
            if (grid.EditingControl is DateTimePicker)
                ((DateTimePicker)grid.EditingControl).Value = (DateTime)wartosc;
            else
                grid.EditingControl.Text = wartosc.ToString();
            grid.EndEdit();
        }

        static DataGridViewRow Wiersz(DataGridView grid, string kolumna, object wartosc)
        {
            foreach (DataGridViewRow row in grid.Rows)
                if (Convert.ToString(row.Cells[kolumna].Value) == Convert.ToString(wartosc)) return row;
            return null;
        }

        static TreeNode Wezel(TreeNodeCollection wezly, string tag)
        {
            foreach (TreeNode node in wezly)
            {
                // Depth-first search: a node is checked before its children, and the first match
                // is returned.
                if (node.ToolTipText == tag) return node;
                TreeNode w = Wezel(node.Nodes, tag);
                if (w != null) return w;
            }
            return null;
        }

        [Fact]
        public void Slownik_OkresDodanyZmienionyUsunietyPrzezZapisz()
        {
            TestBaza.Nowa();
            using (sloSLOWNIK f = Otworz(new sloSLOWNIK("slo_okresy_obliczeniowe", "")))
            {
                DataGridView grid = Pole<DataGridView>(f, "gridSlo");
                Button zapisz = Pole<Button>(f, "butOK");
                // The row added by butDodaj is taken to be the last grid row.
                Kliknij(f, "butDodaj_Click");
                DataGridViewRow row = grid.Rows[grid.Rows.Count - 1];
                Wpisz(grid, row.Cells["nazwa"], "Rok 2026");
                Wpisz(grid, row.Cells["data_od"], new DateTime(2026, 1, 1));
                Wpisz(grid, row.Cells["data_do"], new DateTime(2026, 12, 31));
                // The save writes the grid to the table while the dialog stays open, so the same
                // grid is checked afterwards.
                Kliknij(f, "butOK_Click");
                int id = FunBaza.ExecuteSelectInt("SELECT okres_id FROM slo_okresy_obliczeniowe WHERE nazwa = 'Rok 2026'", 0, -1);
                // A positive id shows the row reached the table with its own key.
                Assert.True(id > 0);
                Assert.Equal(new DateTime(2026, 12, 31), Convert.ToDateTime(Wiersz(grid, "okres_id", id).Cells["data_do"].Value));

                // zmiana istniejącego wiersza włącza [Zapisz]
                Wpisz(grid, Wiersz(grid, "okres_id", id).Cells["data_do"], new DateTime(2026, 6, 30));
                Assert.True(zapisz.Enabled);
                Kliknij(f, "butOK_Click");
                // Month 6 confirms the changed end date reached the database, not just the grid.
                Assert.Equal(6, FunBaza.ExecuteSelectInt("SELECT DATEPART(month, data_do) FROM slo_okresy_obliczeniowe WHERE okres_id = " + id, 0, -1));

                // Only the target row stays selected, so the delete removes just that row. It is
                // persisted by the save that follows.
                grid.ClearSelection();
                Wiersz(grid, "okres_id", id).Selected = true;
                Kliknij(f, "butUsun_Click");
                Kliknij(f, "butOK_Click");
                Assert.False(FunBaza.Exists("SELECT * FROM slo_okresy_obliczeniowe WHERE okres_id = " + id));
                Assert.Null(Wiersz(grid, "okres_id", id));
            }
        }

        [Fact]
        public void Slownik_RachunekBankowyZFormatemPliku()
        {
            TestBaza.Nowa();
            ParBaza.KosztyWaluta = "PLN";   // waluta kosztów z parametrów bazy (dlgParBaza)
            using (sloSLOWNIK f = Otworz(new sloSLOWNIK("slo_rachunki_bankowe", "")))
            {
                DataGridView grid = Pole<DataGridView>(f, "gridSlo");
                Kliknij(f, "butDodaj_Click");
                DataGridViewRow row = grid.Rows[grid.Rows.Count - 1];
                Wpisz(grid, row.Cells["nazwa"], "Rachunek główny");
                Wpisz(grid, row.Cells["rachunek"], "12 1020 0000 0000 0000 0000 0000");
                // wejście w komórkę "Format pliku" (Mono zgłasza EditingControlShowing bez kontrolki edycji)
                grid.CurrentCell = row.Cells["plik_format"];
                row.Cells["plik_format"].Value = "PKO BP ELIXIR-O";
                Kliknij(f, "butOK_Click");
            }
            // Checked after the dialog is disposed, so the value comes from the database alone.
            Assert.Equal("PKO BP ELIXIR-O", FunBaza.ExecuteSelectStr("SELECT plik_format FROM slo_rachunki_bankowe WHERE nazwa = 'Rachunek główny'", ""));
        }

        [Fact]
        public void Uzytkownik_ZPrawamiIHaslem_Loguje()
        {
            TestBaza.Nowa();
            // A single register with id 1 gives lstRejestry exactly one item, which the user is
            // given below.
            FunBaza.ExecuteNonQuery("INSERT INTO zak_rejestry (rej_id, nazwa, symbol, grupa_id) VALUES (1, 'Faktury', 'FZ', 0)");
            using (dlgUsers f = Otworz(new dlgUsers("zak")))
            {
                TreeView tree = Pole<TreeView>(f, "treeMenu");
                // Selecting the root node places the new group at the top level.
                tree.SelectedNode = tree.Nodes[0];
                Kliknij(f, "butDodajGrupe_Click");
                Pole<TextBox>(f, "txtnazwa").Text = "Księgowość";
                Pole<TextBox>(f, "txtsymbol").Text = "KSI";
                Kliknij(f, "butZapisz_Click");
                int grupa = FunBaza.ExecuteSelectInt("SELECT grupa_id FROM db_users_grupy WHERE symbol = 'KSI'", 0, -1);
                // Group nodes are keyed "usegrp" plus grupa_id, and the saved group becomes the
                // selected node.
                Assert.Equal("usegrp" + grupa, tree.SelectedNode.ToolTipText);

                // In this dialog the handler adds a user under the group selected after the save
                // above.
                Kliknij(f, "butDodajRejestr_Click");
                Pole<TextBox>(f, "txtnazwa").Text = "Ewa Mazur";
                Pole<TextBox>(f, "txtsymbol").Text = "EM";
                Pole<TextBox>(f, "txtlogin").Text = "ewa";
                Pole<TextBox>(f, "txthaslo").Text = "tajne#1";
                Pole<TextBox>(f, "txthaslo2").Text = "tajne#1";
                // Ticking the only register gives the user access to it. This is stored as dostep
                // "1" and uprawnienia "1p,", checked after the dialog closes.
                Pole<ListView>(f, "lstRejestry").Items[0].Checked = true;
                Kliknij(f, "butZapisz_Click");

                // login innego użytkownika nie jest zapisany przy poprawie, nowy użytkownik z różnymi hasłami wcale
                Pole<TextBox>(f, "txtlogin").Text = "admin";
                // Komunikaty returns the messages shown while the click runs, answered with OK.
                // Taking admin's login produces exactly one data error.
                Assert.Equal(new[] { "Błąd danych użytkownika" }, ZadokTests.Komunikaty(DialogResult.OK, () => Kliknij(f, "butZapisz_Click")));
                Pole<TextBox>(f, "txtlogin").Text = "ewa";
                Pole<TextBox>(f, "txthaslo").Text = "tajne#1";
                Pole<TextBox>(f, "txthaslo2").Text = "tajne#1";
                // With the user's own login and passwords restored, this save succeeds again.
                Kliknij(f, "butZapisz_Click");
                // The group node is selected again, so the second user goes into the same group.
                tree.SelectedNode = Wezel(tree.Nodes, "usegrp" + grupa);
                Kliknij(f, "butDodajRejestr_Click");
                Pole<TextBox>(f, "txtnazwa").Text = "Jan Nowak";
                Pole<TextBox>(f, "txtsymbol").Text = "JN";
                Pole<TextBox>(f, "txtlogin").Text = "jan";
                Pole<TextBox>(f, "txthaslo").Text = "tajne#1";
                Pole<TextBox>(f, "txthaslo2").Text = "tajne#2";
                // Different passwords in the two boxes are refused, and the count after the dialog
                // confirms that no row for jan was stored.
                Assert.Equal(new[] { "Błąd wprowadzania hasła" }, ZadokTests.Komunikaty(DialogResult.OK, () => Kliknij(f, "butZapisz_Click")));
            }
            Assert.Equal(0, FunBaza.ExecuteSelectInt("SELECT count(*) FROM db_users WHERE login = 'jan'", 0, -1));
            // Subquery giving the saved user's id, reused by both access queries.
            string user = "(SELECT user_id FROM db_users WHERE login = 'ewa')";
            Assert.Equal("1", FunBaza.ExecuteSelectStr("SELECT dostep FROM db_users_dostep WHERE tablica = 'zak_rejestry' AND user_id = " + user, ""));
            Assert.Equal("1p,", FunBaza.ExecuteSelectStr("SELECT uprawnienia FROM db_users_dostep WHERE tablica = 'zak_rejestry' AND user_id = " + user, ""));
            bool blad_haslo = false;
            // A wrong password sets blad_haslo. The right one logs in and replaces
            // ParBaza.UserLogin, so the main window below is built for this user, not for admin.
            Assert.False(FunBaza.UserLogin("ewa", "tajne#2", ref blad_haslo));
            Assert.True(blad_haslo);
            Assert.True(FunBaza.UserLogin("ewa", "tajne#1", ref blad_haslo));
            Assert.Equal("ewa", ParBaza.UserLogin);

            // bez uprawnień administratora (dlgUsers, uwaga 2) okno główne nie otwiera okien administratora
            using (mdiMenu menu = Program.OknoGlowne())
            {
                menu.Show();
                ToolStripItemCollection narzedzia = Pole<MenuStrip>(menu, "menuGlowne").Items.OfType<ToolStripMenuItem>().First(m => m.Text == "&Narzędzia").DropDownItems;
                // Items 0, 1, 2 and 4 of the Narzędzia menu are the checked ones, and item 3 is
                // skipped. The item text becomes the failure message.
                foreach (int i in new[] { 0, 1, 2, 4 }) Assert.False(narzedzia[i].Enabled, narzedzia[i].Text);     // Użytkownicy, Rejestry, Koszty, Parametry bazy
                foreach (ToolStripItem item in Pole<ToolStrip>(menu, "toolGlowny").Items)
                    if (item.Text == "Użytkownicy" || item.Text == "Rejestry" || item.Text == "Koszty") Assert.False(item.Enabled, item.Text);
            }
        }

        [Fact]
        public void Uzytkownik_ZaznaczeniaWszystkieOdczytaneZZapisu()
        {
            TestBaza.Nowa();
            FunBaza.ExecuteNonQuery("INSERT INTO zak_rejestry (rej_id, nazwa, symbol, grupa_id) VALUES (1, 'Faktury', 'FZ', 0)");
            // The new users get admin's group, so they appear in the same branch of the tree.
            object grupa = TestBaza.Wartosc("SELECT grupa_id FROM db_users WHERE user_id = 1");
            TestBaza.Sql("INSERT INTO db_users (user_id, login, nazwa, symbol, grupa_id) VALUES (?, ?, ?, ?, ?)", 2, "ewa", "Ewa Mazur", "EM", grupa);
            TestBaza.Sql("INSERT INTO db_users (user_id, login, nazwa, symbol, grupa_id) VALUES (?, ?, ?, ?, ?)", 3, "jan", "Jan Nowak", "JN", grupa);
            // User 2 is given register 1 with rights "1p,", and user 3 all bank files with edit
            // rights. Opening and saving each user must keep these rows.
            TestBaza.Sql("INSERT INTO db_users_dostep (user_id, tablica, dostep, uprawnienia) VALUES (?, ?, ?, ?)", 2, "zak_rejestry", "1", "1p,");
            TestBaza.Sql("INSERT INTO db_users_dostep (user_id, tablica, dostep, uprawnienia) VALUES (?, ?, ?, ?)", 3, "zak_pliki_bankowe", "wszystkie", "edycja");
            using (dlgUsers f = Otworz(new dlgUsers("zak")))
            {
                TreeView tree = Pole<TreeView>(f, "treeMenu");
                Func<TreeNodeCollection, IEnumerable<TreeNode>> wszystkie = null;
                // Flattens the tree recursively. The lambda calls itself, so its variable is
                // declared as null first.
                wszystkie = nodes => nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(wszystkie(n.Nodes)));
                // First throws if no node carries the key.
                Func<string, TreeNode> wezel = klucz => wszystkie(tree.Nodes).First(n => n.ToolTipText == klucz);
                // User nodes are keyed "userej" plus user_id, and user 1 is admin, with all
                // registers ticked.
                tree.SelectedNode = wezel("userej1");
                Assert.True(Pole<CheckBox>(f, "cbRejWszystkie").Checked);
                // po administratorze użytkownik z jednym rejestrem
                tree.SelectedNode = wezel("userej2");
                Assert.False(Pole<CheckBox>(f, "cbRejWszystkie").Checked);
                Assert.False(Pole<CheckBox>(f, "cbRejEdycja").Checked);
                Pole<TextBox>(f, "txtsymbol").Text = "EM2";
                // Changing only the symbol makes the save rewrite the user's row. The checks after
                // the dialog show the access rows were read back into the controls and saved
                // unchanged.
                Kliknij(f, "butZapisz_Click");

                tree.SelectedNode = wezel("userej3");
                Assert.True(Pole<CheckBox>(f, "cbRachWszyscy").Checked);
                Assert.True(Pole<CheckBox>(f, "cbRachEdycja").Checked);
                Pole<TextBox>(f, "txtsymbol").Text = "JN2";
                Kliknij(f, "butZapisz_Click");
            }
            Assert.Equal("1", FunBaza.ExecuteSelectStr("SELECT dostep FROM db_users_dostep WHERE tablica = 'zak_rejestry' AND user_id = 2", ""));
            Assert.Equal("wszystkie", FunBaza.ExecuteSelectStr("SELECT dostep FROM db_users_dostep WHERE tablica = 'zak_pliki_bankowe' AND user_id = 3", ""));
            Assert.Equal("edycja", FunBaza.ExecuteSelectStr("SELECT uprawnienia FROM db_users_dostep WHERE tablica = 'zak_pliki_bankowe' AND user_id = 3", ""));
        }

        [Fact]
        public void Uzytkownik_NowyOdrzuconyNieZostawiaWiersza()
        {
            TestBaza.Nowa();
            using (dlgUsers f = Otworz(new dlgUsers("zak")))
            {
                TreeView tree = Pole<TreeView>(f, "treeMenu");
                tree.SelectedNode = tree.Nodes[0];
                Kliknij(f, "butDodajGrupe_Click");
                Pole<TextBox>(f, "txtnazwa").Text = "Księgowość";
                Pole<TextBox>(f, "txtsymbol").Text = "KSI";
                Kliknij(f, "butZapisz_Click");
                // w nowej bazie grupa 1 i administrator (użytkownik 1): symbol administratora odrzucony
                Kliknij(f, "butDodajRejestr_Click");
                Pole<TextBox>(f, "txtnazwa").Text = "Ewa Mazur";
                Pole<TextBox>(f, "txtsymbol").Text = "ADM";
                Pole<TextBox>(f, "txtlogin").Text = "ewa";
                Pole<TextBox>(f, "txthaslo").Text = "tajne#1";
                Pole<TextBox>(f, "txthaslo2").Text = "tajne#1";
                Assert.Equal(new[] { "Błąd danych użytkownika" }, ZadokTests.Komunikaty(DialogResult.OK, () => Kliknij(f, "butZapisz_Click")));
                // bez hasła, odpowiedź Nie
                Pole<TextBox>(f, "txtsymbol").Text = "EM";
                Pole<TextBox>(f, "txthaslo").Text = "";
                Pole<TextBox>(f, "txthaslo2").Text = "";
                // With empty passwords the dialog asks about removing the password. Answering No
                // stops the save, and the count after the dialog shows no row left for the login.
                Assert.Equal(new[] { "Usunięcie hasła" }, ZadokTests.Komunikaty(DialogResult.No, () => Kliknij(f, "butZapisz_Click")));
            }
            Assert.Equal(0, FunBaza.ExecuteSelectInt("SELECT count(*) FROM db_users WHERE login = 'ewa'", 0, -1));
        }

        [Fact]
        public void Rejestr_SzablonNumeracjiDajeNumery_DokumentZPolem_Kopia()
        {
            TestBaza.Nowa();
            string przyklad;
            using (dlgRejestryZak f = Otworz(new dlgRejestryZak()))
            {
                Kliknij(f, "butDodajRejestr_Click");
                Pole<TextBox>(f, "txtnazwa").Text = "Faktury zakupu";
                Pole<TextBox>(f, "txtsymbol").Text = "FZ";
                Pole<ComboBox>(f, "cmbsklad1").Text = "Rejestr";
                Pole<ComboBox>(f, "cmbsklad2").Text = "Numer[4]";
                // These three parts give the template Rejestr/Numer[4]/Rok[4], and rbzerrok makes
                // the numbering reset stored as "R". Both are checked after the dialog closes.
                Pole<ComboBox>(f, "cmbsklad3").Text = "Rok[4]";
                Pole<RadioButton>(f, "rbzerrok").Checked = true;
                // Sample numbers shown for the template, read before saving and compared with a
                // real number at the end.
                przyklad = Pole<TextBox>(f, "txtnumery").Text;
                Kliknij(f, "butZapisz_Click");
                // After a save, Zapisz stays disabled until something changes.
                Assert.False(Pole<Button>(f, "butZapisz").Enabled);

                // typ dokumentu z polem opisowym, potem kopia rejestru wklejona do korzenia
                Kliknij(f, "butDodajDokument_Click");
                Pole<TextBox>(f, "txtnazwa").Text = "Faktura VAT";
                Pole<TextBox>(f, "txtsymbol").Text = "FV";
                Pole<TextBox>(f, "txttytul").Text = "Faktura VAT zakupu";
                DataGridView pola = Pole<DataGridView>(f, "gridPola");
                Wpisz(pola, pola.Rows[0].Cells["colPolaNazwa"], "Nr zamówienia");
                // The type is set on the cell directly rather than typed.
                pola.Rows[0].Cells["colPolaTyp"].Value = "Tekst 100";
                Kliknij(f, "butZapisz_Click");
                // A saved field leaves Zapisz disabled, and typing a value into colPolaWartosc
                // enables it again.
                Assert.False(Pole<Button>(f, "butZapisz").Enabled);
                Wpisz(pola, pola.Rows[0].Cells["colPolaWartosc"], "ZAM/");
                Assert.True(Pole<Button>(f, "butZapisz").Enabled);
                Kliknij(f, "butZapisz_Click");
                TreeView tree = Pole<TreeView>(f, "treeMenu");
                // Moves from the saved document node to its parent register, so the copy takes the
                // whole register.
                tree.SelectedNode = tree.SelectedNode.Parent;
                Kliknij(f, "mnuKopiuj_Click");
                tree.SelectedNode = tree.Nodes[0];
                // Pasting at the root creates register 2, named "Kopia " plus the original name,
                // with its document type and field.
                Kliknij(f, "mnuWklej_Click");

                // po obejrzeniu rejestru dwa nowe po kolei: każdy zapisany z szablonem, który pokazuje
                tree.SelectedNode = Wezel(tree.Nodes, "zakrej1");
                foreach (string symbol in new[] { "R1", "R2" })
                {
                    Kliknij(f, "butDodajRejestr_Click");
                    Pole<TextBox>(f, "txtsymbol").Text = symbol;
                    Assert.DoesNotContain("Błąd", Pole<TextBox>(f, "txtnumery").Text);
                    Kliknij(f, "butZapisz_Click");
                    // Each new register saves the default template it showed,
                    // Numer/Miesiąc[2]/Rok[4], not register 1's template.
                    Assert.Equal("Numer/Miesiąc[2]/Rok[4]", FunBaza.ExecuteSelectStr("SELECT numer_szablon FROM zak_rejestry WHERE symbol = '" + symbol + "'", ""));
                }
            }
            // istniejący rodzaj dokumentu po ponownym otwarciu: jego parametry widać, a zmiana zostaje zapisana
            using (dlgRejestryZak f = Otworz(new dlgRejestryZak()))
            {
                TreeView tree = Pole<TreeView>(f, "treeMenu");
                // zakdok1 is the document type created above. After reopening, its option checkbox
                // must be visible, and ticking it must be saved.
                tree.SelectedNode = Wezel(tree.Nodes, "zakdok1");
                CheckBox opcja = Pole<CheckBox>(f, "cbkonslo");
                Assert.True(opcja.Visible);
                opcja.Checked = true;
                Kliknij(f, "butZapisz_Click");
            }
            // Sections are stored as "name|" items, and konslo| is now among them.
            Assert.Contains("konslo|", FunBaza.ExecuteSelectStr("SELECT sekcje FROM zak_rejestry_dokumenty WHERE dok_id = 1", ""));
            Assert.Equal("Kopia Faktury zakupu", FunBaza.ExecuteSelectStr("SELECT nazwa FROM zak_rejestry WHERE rej_id = 2", ""));
            // The copy's document sections, with dosodb| removed, are just pardok|.
            Assert.Equal("pardok|", FunBaza.ExecuteSelectStr("SELECT sekcje FROM zak_rejestry_dokumenty WHERE rej_id = 2", "").Replace("dosodb|", ""));
            // Two matching field rows, the original and the copy, both with ZAM/ stored in lista.
            Assert.Equal(2, FunBaza.ExecuteSelectInt("SELECT count(*) FROM zak_rejestry_dokumenty_pola WHERE nazwa = 'Nr zamówienia' AND typ = 'Tekst 100' AND lista = 'ZAM/'", 0, -1));
            int rej = FunBaza.ExecuteSelectInt("SELECT rej_id FROM zak_rejestry WHERE symbol = 'FZ'", 0, -1);
            string szablon = FunBaza.ExecuteSelectStr("SELECT numer_szablon FROM zak_rejestry WHERE rej_id = " + rej, "");
            Assert.Equal("Rejestr/Numer[4]/Rok[4]", szablon);
            Assert.Equal("R", FunBaza.ExecuteSelectStr("SELECT numer_zerowanie FROM zak_rejestry WHERE rej_id = " + rej, ""));

            string order = "";
            // The first number of register FZ today is FZ/0001/ plus the year. order is filled
            // through ref.
            string numer = FunProg.DokNumerRejNowy("zak", rej, DateTime.Today, "FZ", "FV", "", "", szablon, "R", ref order);
            Assert.Equal("FZ/0001/" + DateTime.Today.Year, numer);
            // The sample uses REJ for the register part and lists consecutive numbers, so it
            // starts with REJ/0001/ plus the year, then ", REJ/0002/".
            Assert.StartsWith(numer.Replace("FZ/", "REJ/") + ", " + "REJ/0002/", przyklad);
        }

        [Fact]
        public void Koszty_LimitKontaWynikowegoToSumaSubkont_KopiaGalezi()
        {
            TestBaza.Nowa();
            // One accounting period, so the limit grid has one row to fill.
            FunBaza.ExecuteNonQuery("INSERT INTO slo_okresy_obliczeniowe (okres_id, nazwa, data_od, data_do) VALUES (1, 'Rok 2026', '2026-01-01', '2026-12-31')");
            using (dlgKoszty f = Otworz(new dlgKoszty()))
            {
                TreeView tree = Pole<TreeView>(f, "treeMenu");
                DataGridView limity = Pole<DataGridView>(f, "gridLimit");
                Kliknij(f, "butDodajKonto_Click");
                Pole<TextBox>(f, "txtsymbol").Text = "01";
                Pole<TextBox>(f, "txtnazwa").Text = "Koszty biura";
                // A wynikowe account gets its limit from its subaccounts, checked below.
                Pole<CheckBox>(f, "cbwynikowe").Checked = true;
                Kliknij(f, "butZapisz_Click");
                string konto = tree.SelectedNode.ToolTipText;
                // Subaccount limits are 700 and 300,5. The comma is replaced with the current
                // culture's decimal separator, so the value parses under any locale.
                foreach (string[] sub in new[] { new[] { "01.01", "Papier", "700" }, new[] { "01.02", "Toner", "300,5" } })
                {
                    tree.SelectedNode = Wezel(tree.Nodes, konto);
                    Kliknij(f, "butDodajSubKonto_Click");
                    Pole<TextBox>(f, "txtsymbol").Text = sub[0];
                    Pole<TextBox>(f, "txtnazwa").Text = sub[1];
                    Wpisz(limity, limity.Rows[0].Cells["colWartosc"], sub[2].Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                    Kliknij(f, "butZapisz_Click");
                }
                tree.SelectedNode = Wezel(tree.Nodes, konto);
                // The parent account shows 700 + 300.5 = 1000.5 in N2 format.
                Assert.Equal(1000.5m.ToString("N2"), limity.Rows[0].Cells["colWartosc"].Value);

                // zmiana samego limitu subkonta włącza [Zapisz]
                tree.SelectedNode = Wezel(tree.Nodes, konto).Nodes[0];
                Wpisz(limity, limity.Rows[0].Cells["colWartosc"], "800");
                Assert.True(Pole<Button>(f, "butZapisz").Enabled);
                Kliknij(f, "butZapisz_Click");
                tree.SelectedNode = Wezel(tree.Nodes, konto);
                // With the first subaccount changed to 800 the sum becomes 800 + 300.5 = 1100.5.
                Assert.Equal(1100.5m.ToString("N2"), limity.Rows[0].Cells["colWartosc"].Value);

                // subkonto odznaczone jako wynikowe, z limitem stałym, znów ma limity do wpisania
                tree.SelectedNode = Wezel(tree.Nodes, konto).Nodes[0];
                // Setting wynikowe, then a fixed limit, then clearing wynikowe must leave the
                // limit grid enabled again.
                Pole<CheckBox>(f, "cbwynikowe").Checked = true;
                Pole<CheckBox>(f, "cblimstaly").Checked = true;
                Pole<CheckBox>(f, "cbwynikowe").Checked = false;
                Assert.True(limity.Enabled);
                Kliknij(f, "butZapisz_Click");
                tree.SelectedNode = Wezel(tree.Nodes, konto);

                // kopia gałęzi (konto z subkontami) wklejona do korzenia
                Kliknij(f, "mnuKopiuj_Click");
                tree.SelectedNode = tree.Nodes[0];
                // The branch is the account and its two subaccounts, 3 rows. Pasting it at the
                // root gives 6 rows in total, two of them top-level accounts with symbol 01.
                Kliknij(f, "mnuWklejGalaz_Click");
            }
            Assert.Equal(6, FunBaza.ExecuteSelectInt("SELECT count(*) FROM zak_konta", 0, -1));
            Assert.Equal(2, FunBaza.ExecuteSelectInt("SELECT count(*) FROM zak_konta WHERE symbol = '01' AND parent_id = 0", 0, -1));
        }

        [Fact]
        public void Koszty_LimitStalyJednegoOkresuZostajePoOdczycieIZapisie()
        {
            TestBaza.Nowa();
            FunBaza.ExecuteNonQuery("INSERT INTO slo_okresy_obliczeniowe (okres_id, nazwa, data_od, data_do) VALUES (1, 'Rok 2025', '2025-01-01', '2025-12-31')");
            // Two periods, with a limit entered only for the second.
            FunBaza.ExecuteNonQuery("INSERT INTO slo_okresy_obliczeniowe (okres_id, nazwa, data_od, data_do) VALUES (2, 'Rok 2026', '2026-01-01', '2026-12-31')");
            using (dlgKoszty f = Otworz(new dlgKoszty()))
            {
                TreeView tree = Pole<TreeView>(f, "treeMenu");
                DataGridView limity = Pole<DataGridView>(f, "gridLimit");
                Kliknij(f, "butDodajKonto_Click");
                Pole<TextBox>(f, "txtsymbol").Text = "02";
                Pole<TextBox>(f, "txtnazwa").Text = "Koszty floty";
                Pole<CheckBox>(f, "cbwynikowe").Checked = true;
                Pole<CheckBox>(f, "cblimstaly").Checked = true;
                // The period row is found by its name, so only the second period gets 5000.
                Wpisz(limity, Wiersz(limity, "colNazwa", "Rok 2026").Cells["colWartosc"], "5000");
                Kliknij(f, "butZapisz_Click");
                string konto = tree.SelectedNode.ToolTipText;

                // ponowny odczyt konta: limit stały zaznaczony, a kolejny zapis go nie usuwa
                tree.SelectedNode = tree.Nodes[0];
                tree.SelectedNode = Wezel(tree.Nodes, konto);
                Assert.True(Pole<CheckBox>(f, "cblimstaly").Checked);
                Pole<TextBox>(f, "txtnazwa").Text = "Koszty floty aut";
                Kliknij(f, "butZapisz_Click");
            }
            // The limit of period 2 is still 5000 after the second save, which changed only the
            // name.
            Assert.Equal(5000m, Convert.ToDecimal(TestBaza.Wartosc("SELECT limit FROM zak_konta_limity WHERE okres_id = 2")));
        }
    }
}
