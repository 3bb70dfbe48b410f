/*
 * Runs the main MDI window. It builds the menu bar and toolbar in code, keeps the left tree menu,
 * the status line and the period combo in step with user settings, and opens one card form per
 * kind when a tree node is chosen. Menu, toolbar and tree actions all lead to TreeMenuOtworz,
 * which reads the code in the node's ToolTipText and then reuses or creates a karZADOK, karPLBAN
 * or karWIDOK and refreshes it. TreeMenuPopulate rebuilds the tree for the logged-in user and
 * restores expansion and selection, and TreeMenuObliczWezly appends cost, limit and register sums
 * for the period chosen in cmbOkres. The shared blok_menu flag is set while code fills the tree or
 * combo, so their events do not open or recount cards mid-build. Window bounds, tree width and the
 * selected node are saved on closing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Norvedex
{
    /// <summary>
    /// Opis klasy:        okno główne programu (MDI) - menu drzewa, menu, pasek narzędzi, linia statusu
    /// Kategoria klasy:   Formatka MDI
    /// Węzły drzewa: ToolTipText i Tag = kod 6-literowy + id (np. zakrej12), czytane przez kartoteki.
    /// </summary>
    public partial class mdiMenu : Form
    {
        /// <summary>
        /// Key under which the tree's look is read in Load and written on closing; both calls use
        /// this same text.
        /// </summary>
        private const string KluczMenu = "Menu użytkownika";
        /// <summary>
        /// A tree width at or below this counts as collapsed: UstawMinSzerMenu shrinks to it, and
        /// only widths above it are ever stored in szer_menu.
        /// </summary>
        private const int MinSzerMenu = 30;
        /// <summary>
        /// True while code fills the tree or combo; AfterSelect, cmbOkres_SelectedIndexChanged and
        /// TreeMenuOtworzNode then skip opening or recounting.
        /// </summary>
        private bool blok_menu = false;
        /// <summary>
        /// Remembered full tree width, restored when the tree is expanded from its collapsed width;
        /// 190 until settings supply a wider value.
        /// </summary>
        private int szer_menu = 190;
        /// <summary>
        /// Kept as fields so WidokUstaw can tick the view items, and Load and TrybAdminUstaw can
        /// enable or check the admin items.
        /// </summary>
        private ToolStripMenuItem mnuWidokMenu;
        private ToolStripMenuItem mnuWidokPasek;
        private ToolStripMenuItem mnuWidokStatus;
        private ToolStripMenuItem mnuTrybAdmin;
        private ToolStripMenuItem mnuParBaza;
        // okna administratora: rejestry, dokumenty i użytkowników definiuje tylko użytkownik z uprawnieniami
        // administratora (dlgUsers, uwaga 2), tak też strukturę kosztów; parametry bazy - w trybie administratora (ParBaza.OdczytRaport)
        private List<ToolStripItem> mnuAdmin = new List<ToolStripItem>();

        public mdiMenu()
        {
            // MenuUtworz must follow InitializeComponent, because it fills menuGlowne and
            // toolGlowny, and must precede Load, which uses the mnu fields it assigns.
            InitializeComponent();
            MenuUtworz();
        }

        #region menu i pasek narzędzi

        /// <summary>
        /// Creates an item with caption, image and click handler, appends it to par_menu and
        /// returns it, so callers can keep it or set its Tag.
        /// </summary>
        private ToolStripMenuItem Poz(ToolStripMenuItem par_menu, string tekst, Image obraz, EventHandler akcja)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(tekst, obraz, akcja);
            par_menu.DropDownItems.Add(item);
            return item;
        }

        /// <summary>
        /// Toolbar counterpart of Poz; buttons show both image and text.
        /// </summary>
        private ToolStripButton Przycisk(string tekst, Image obraz, EventHandler akcja)
        {
            ToolStripButton but = new ToolStripButton(tekst, obraz, akcja);
            but.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            toolGlowny.Items.Add(but);
            return but;
        }

        private void Slownik(ToolStripMenuItem par_menu, string tekst, string tablica, string opcja)
        {
            // The anonymous delegate captures tablica and opcja, so each dictionary item opens its
            // own table with its own option.
            Poz(par_menu, tekst, Properties.Resources.slownik, delegate { OtworzSlownik(tablica, opcja); });
        }

        private void MenuUtworz()
        {
            ToolStripMenuItem mnuPlik = new ToolStripMenuItem("&Plik");
            Poz(mnuPlik, "&Bazy danych...", Properties.Resources.bazy, delegate { Dialog(new dlgBazy(ParBaza.BazaPolaczenie)); });
            mnuPlik.DropDownItems.Add(new ToolStripSeparator());
            Poz(mnuPlik, "&Zakończ", Properties.Resources.zamknij, delegate { this.Close(); });

            ToolStripMenuItem mnuWidok = new ToolStripMenuItem("&Widok");
            // Each view item flips only its own flag and passes the other two current values, so
            // WidokUstaw always receives the full state.
            mnuWidokMenu = Poz(mnuWidok, "&Menu użytkownika", Properties.Resources.treeview, delegate { WidokUstaw(!ParProg.WidokTreeMenu, ParProg.WidokToolBar, ParProg.WidokStatus); });
            mnuWidokPasek = Poz(mnuWidok, "&Pasek narzędziowy", null, delegate { WidokUstaw(ParProg.WidokTreeMenu, !ParProg.WidokToolBar, ParProg.WidokStatus); });
            mnuWidokStatus = Poz(mnuWidok, "&Linia statusu", null, delegate { WidokUstaw(ParProg.WidokTreeMenu, ParProg.WidokToolBar, !ParProg.WidokStatus); });
            mnuWidok.DropDownItems.Add(new ToolStripSeparator());
            // An empty argument makes TreeMenuPopulate reselect the currently selected node after
            // the rebuild.
            Poz(mnuWidok, "&Odśwież menu", Properties.Resources.odswiez, delegate { TreeMenuPopulate(""); });

            ToolStripMenuItem mnuKartoteki = new ToolStripMenuItem("&Kartoteki");
            // Kartoteki items select a tree node by code; TreeMenuOtworzNode opens the card even
            // when that node is already selected.
            Poz(mnuKartoteki, "&Dokumenty zakupu", Properties.Resources.dokumenty, delegate { TreeMenuOtworzNode("zakpar0"); });
            Poz(mnuKartoteki, "&Pliki bankowe", Properties.Resources.wyslij, delegate { TreeMenuOtworzNode("banpli0"); });
            Poz(mnuKartoteki, "&Widoki", Properties.Resources.widoki, delegate { TreeMenuOtworzNode("widpar"); });

            ToolStripMenuItem mnuSlowniki = new ToolStripMenuItem("&Słowniki");
            Slownik(mnuSlowniki, "Dostawcy dokumentów", "slo_dostawcy_dokumentow", "");
            Slownik(mnuSlowniki, "Grupy kontrahentów", "slo_kontrahenci_grupy", "");
            Slownik(mnuSlowniki, "Grupy przedstawicieli", "slo_przedstawiciele_grupy", "");
            Slownik(mnuSlowniki, "Grupy użytkowników", "db_users_grupy", "");
            Slownik(mnuSlowniki, "Formy płatności", "slo_formy_platnosci", "");
            Slownik(mnuSlowniki, "Jednostki miary", "slo_jednostki_miary", "");
            Slownik(mnuSlowniki, "Okresy obliczeniowe", "slo_okresy_obliczeniowe", "");
            Slownik(mnuSlowniki, "Operatorzy pocztowi", "slo_operatorzy_pocztowi", "");
            Slownik(mnuSlowniki, "Rachunki bankowe", "slo_rachunki_bankowe", "");
            Slownik(mnuSlowniki, "Stawki podatku VAT", "slo_stawki_vat", "");
            Slownik(mnuSlowniki, "Terminy odpowiedzi", "slo_terminy_odpowiedzi", "");
            Slownik(mnuSlowniki, "Waluty", "slo_waluty", "");
            // Both entries open the same table and differ only in the option passed to sloSLOWNIK.
            Slownik(mnuSlowniki, "Wyróżniki księgowe 1", "slo_wyrozniki", "zak1");
            Slownik(mnuSlowniki, "Wyróżniki księgowe 2", "slo_wyrozniki", "zak2");

            ToolStripMenuItem mnuRaporty = new ToolStripMenuItem("&Raporty");
            // Each row pairs a report mask with its caption; the mask goes into the item's Tag,
            // where mnuRaport_Click reads it.
            string[,] raporty = {
                { "RPZAK", "Raport dokumentów" }, { "RPKOS", "Raport kosztów" }, { "RPSTR", "Struktura limitów wydatków" },
                { "STKOS", "Statystyka kosztów" }, { "STATREJ", "Statystyka rejestrów" }, { "STATDOK", "Statystyka rodzajów dokumentów" },
                { "STATUSERS", "Statystyka użytkowników" }, { "USERS", "Użytkownicy programu" }, { "GRPUSERS", "Grupy użytkowników" },
                { "REJZAK", "Rejestry dokumentów" }, { "DOKZAK", "Rodzaje dokumentów" }, { "GRPREJZAK", "Grupy rejestrów" },
                { "SWPRA", "Pracownicy" } };
            for (int i = 0; i < raporty.GetLength(0); i++)
            {
                ToolStripMenuItem item = Poz(mnuRaporty, raporty[i, 1], Properties.Resources.raport, this.mnuRaport_Click);
                item.Tag = raporty[i, 0];
            }

            ToolStripMenuItem mnuNarzedzia = new ToolStripMenuItem("&Narzędzia");
            // Admin items are added to mnuAdmin as they are created so Load can enable them
            // together.
            mnuAdmin.Add(Poz(mnuNarzedzia, "&Użytkownicy i uprawnienia...", Properties.Resources.users, delegate { OtworzUzytkownicy(); }));
            mnuAdmin.Add(Poz(mnuNarzedzia, "&Rejestry i rodzaje dokumentów...", Properties.Resources.rejestry, delegate { OtworzRejestry(); }));
            mnuAdmin.Add(Poz(mnuNarzedzia, "&Struktura kosztów i limity...", Properties.Resources.suma, delegate { OtworzKoszty(); }));
            mnuNarzedzia.DropDownItems.Add(new ToolStripSeparator());
            // Kept separately because it is enabled by admin mode, not merely by the user being an
            // admin.
            mnuParBaza = Poz(mnuNarzedzia, "Parametry &bazy...", Properties.Resources.parbazy, delegate { OtworzParBaza(); });
            Poz(mnuNarzedzia, "Parametry &programu...", Properties.Resources.parprog, delegate { OtworzParProg(0); });
            Poz(mnuNarzedzia, "Ustawienia s&kanera...", Properties.Resources.parskan, delegate { OtworzParProg(2); });
            mnuNarzedzia.DropDownItems.Add(new ToolStripSeparator());
            // Requests the opposite mode; TrybAdminUstaw still refuses admin mode to a non-admin
            // user.
            mnuTrybAdmin = Poz(mnuNarzedzia, "&Tryb administratora", Properties.Resources.zmientryb, delegate { TrybAdminUstaw(!ParProg.TrybAdmin); });

            ToolStripMenuItem mnuOkno = new ToolStripMenuItem("&Okno");
            Poz(mnuOkno, "&Kaskadowo", null, delegate { this.LayoutMdi(MdiLayout.Cascade); });
            Poz(mnuOkno, "&Sąsiadująco", null, delegate { this.LayoutMdi(MdiLayout.TileVertical); });

            ToolStripMenuItem mnuPomoc = new ToolStripMenuItem("Pomo&c");
            Poz(mnuPomoc, "&Licencja...", Properties.Resources.aktywacja, delegate { Dialog(new dlgDemo("licencja")); });
            Poz(mnuPomoc, "&Sprawdź aktualizacje...", Properties.Resources.aktualizuj, delegate { UpdateSprawdz(true); });

            menuGlowne.Items.AddRange(new ToolStripItem[] { mnuPlik, mnuWidok, mnuKartoteki, mnuSlowniki, mnuRaporty, mnuNarzedzia, mnuOkno, mnuPomoc });
            // The Okno menu also lists the open MDI child windows.
            menuGlowne.MdiWindowListItem = mnuOkno;

            Przycisk("Bazy", Properties.Resources.bazy, delegate { Dialog(new dlgBazy(ParBaza.BazaPolaczenie)); });
            toolGlowny.Items.Add(new ToolStripSeparator());
            Przycisk("Dokumenty", Properties.Resources.dokumenty, delegate { TreeMenuOtworzNode("zakpar0"); });
            Przycisk("Pliki bankowe", Properties.Resources.wyslij, delegate { TreeMenuOtworzNode("banpli0"); });
            Przycisk("Widoki", Properties.Resources.widoki, delegate { TreeMenuOtworzNode("widpar"); });
            toolGlowny.Items.Add(new ToolStripSeparator());
            mnuAdmin.Add(Przycisk("Użytkownicy", Properties.Resources.users, delegate { OtworzUzytkownicy(); }));
            mnuAdmin.Add(Przycisk("Rejestry", Properties.Resources.rejestry, delegate { OtworzRejestry(); }));
            mnuAdmin.Add(Przycisk("Koszty", Properties.Resources.suma, delegate { OtworzKoszty(); }));
            toolGlowny.Items.Add(new ToolStripSeparator());
            // labOkres and cmbOkres are placed at the end of the toolbar, after the admin buttons.
            toolGlowny.Items.Add(labOkres);
            toolGlowny.Items.Add(cmbOkres);
        }

        private void Dialog(Form dlg)
        {
            // The dialog is disposed after it closes, whatever its result.
            using (dlg)
            {
                dlg.ShowDialog(this);
            }
        }

        private void OtworzSlownik(string tablica, string opcja)
        {
            Dialog(new sloSLOWNIK(tablica, opcja));
            // Only these two tables trigger a tree rebuild after their dictionary dialog closes.
            if (tablica == "slo_rachunki_bankowe" | tablica == "slo_dostawcy_dokumentow") TreeMenuPopulate("");
        }

        private void OtworzUzytkownicy()
        {
            Dialog(new dlgUsers("zak"));
        }

        private void OtworzRejestry()
        {
            Dialog(new dlgRejestryZak());
        }

        private void OtworzKoszty()
        {
            Dialog(new dlgKoszty());
        }

        private void OtworzParBaza()
        {
            using (dlgParBaza dlg = new dlgParBaza("", null))
            {
                // Only on OK are the user's data and report settings reread and the tree rebuilt.
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    ParBaza.OdczytUser(ParBaza.UserLogin);
                    ParBaza.OdczytRaport();
                    TreeMenuPopulate("");
                }
            }
        }

        private void OtworzParProg(int strona)
        {
            using (dlgParProg dlg = new dlgParProg(strona))
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    FunSys.ToolboxSetStyle(toolGlowny);
                    // A width from settings is applied only above the collapsed width; e.g. 25
                    // leaves the current width unchanged.
                    if (ParProg.TreeMenuSzerokosc > MinSzerMenu) { szer_menu = ParProg.TreeMenuSzerokosc; treeMenu.Width = szer_menu; }
                    WidokUstaw(ParProg.WidokLeweMenu, ParProg.WidokPasekNarzedziowy, ParProg.WidokLiniaStatusu);
                    TreeMenuPopulate("");
                }
            }
        }

        public void OtworzSloRachunki()
        {
            OtworzSlownik("slo_rachunki_bankowe", "");
        }

        private void TrybAdminUstaw(bool tryb)
        {
            // Admin mode is granted only to an admin user, so a non-admin request always yields
            // false; the result is saved and the tree rebuilt because the tree builders receive
            // the mode.
            ParProg.TrybAdmin = tryb && ParBaza.UserAdmin;
            mnuTrybAdmin.Checked = ParProg.TrybAdmin;
            mnuParBaza.Enabled = ParProg.TrybAdmin;
            FunReg.ProgKeySave("Ostatni tryb admin", ParProg.TrybAdmin ? "1" : "0");
            TreeMenuPopulate("");
        }

        /// <summary>
        /// Sprawdzenie i uruchomienie aktualizacji programu; true gdy uruchomiono aktualizację
        /// </summary>
        public bool UpdateSprawdz(bool pokaz_info)
        {
            string nowa_wersja, rodzaj;
            // The check time is recorded and saved whether or not an update is found.
            bool jest = FunUpdate.Jest(pokaz_info, out nowa_wersja, out rodzaj);
            FunUpdate.UpdateData = DateTime.Now;
            FunReg.ProgKeySave("Update data", FunUpdate.UpdateData.ToString());
            // Short-circuit order: the assistant runs only when an update exists, and Wykonaj only
            // when the assistant returns true; the result is true only if all three succeed.
            return jest && FunUpdate.Asysta(this, ParProg.AktualizacjaDatado) && FunUpdate.Wykonaj(nowa_wersja, rodzaj);
        }

        #endregion

        #region okno

        private void mdiMenu_Load(object sender, EventArgs e)
        {
            // A non-admin user never starts in admin mode, even if it was saved.
            if (!ParBaza.UserAdmin) ParProg.TrybAdmin = false;
            mnuTrybAdmin.Enabled = ParBaza.UserAdmin;
            mnuTrybAdmin.Checked = ParProg.TrybAdmin;
            mnuParBaza.Enabled = ParProg.TrybAdmin;
            foreach (ToolStripItem item in mnuAdmin) item.Enabled = ParBaza.UserAdmin;

            // Maximized takes priority over saved bounds; bounds are applied only when both the
            // saved width and height are positive.
            if (ParProg.OknoProgramu == "maksymalny")
            {
                this.WindowState = FormWindowState.Maximized;
            }
            else if (ParProg.OknoStartSzer > 0 && ParProg.OknoStartWys > 0)
            {
                // A manual start position is needed so the Bounds set before the first show are
                // used instead of a default placement.
                this.StartPosition = FormStartPosition.Manual;
                this.Bounds = new Rectangle(ParProg.OknoStartX, ParProg.OknoStartY, ParProg.OknoStartSzer, ParProg.OknoStartWys);
            }

            FunSys.ToolboxSetStyle(toolGlowny);
            if (ParProg.TreeMenuSzerokosc > MinSzerMenu) szer_menu = ParProg.TreeMenuSzerokosc;
            treeMenu.Width = szer_menu;
            StatusOdswiez();

            // blok_menu stops the combo refill from recounting the tree, and stops the restored
            // selection from opening a card during Load.
            blok_menu = true;
            FunBaza.ComboOkresPopulate(cmbOkres, "(wszystkie okresy)", 0, "");
            blok_menu = false;
            // TreeMenuPopulate clears blok_menu when it returns, so the flag is set again around
            // the look restore.
            TreeMenuPopulate("");
            blok_menu = true;
            FunSys.TreeViewWygladOdczyt(KluczMenu, treeMenu);
            blok_menu = false;
            WidokUstaw(ParProg.WidokLeweMenu, ParProg.WidokPasekNarzedziowy, ParProg.WidokLiniaStatusu);
        }

        private void mdiMenu_Shown(object sender, EventArgs e)
        {
            // otwarcie kartoteki startowej menu
            if (treeMenu.SelectedNode != null) TreeMenuOtworz(treeMenu.SelectedNode);
            else TreeMenuUstawNode("zakpar0");
        }

        private void mdiMenu_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Bounds are saved only in Normal state, so a maximized or minimized window leaves the
            // last normal bounds stored.
            if (this.WindowState == FormWindowState.Normal)
            {
                FunReg.ProgKeySave("Okno start X", this.Left.ToString());
                FunReg.ProgKeySave("Okno start Y", this.Top.ToString());
                FunReg.ProgKeySave("Okno start szerkosc", this.Width.ToString());
                FunReg.ProgKeySave("Okno start wysokosc", this.Height.ToString());
            }
            // The selected node's code is saved together with the tree look; it is empty when
            // nothing is selected.
            string start = (treeMenu.SelectedNode != null) ? treeMenu.SelectedNode.ToolTipText : "";
            // A collapsed tree saves the remembered full width instead of its current width.
            FunSys.TreeViewWygladZapisz(KluczMenu, treeMenu, "1", (treeMenu.Width > MinSzerMenu) ? treeMenu.Width : szer_menu, start);
        }

        private void StatusOdswiez()
        {
            this.Text = Application.ProductName + " " + ParProg.ProgramRodzaj + " - " + ParBaza.BazaPolaczenie;
            statBaza.Text = ParBaza.BazaPolaczenie;
            // The group name is shown when set, otherwise the user name.
            statUser.Text = (ParBaza.UserNazwaGrupa.Length > 0) ? ParBaza.UserNazwaGrupa : ParBaza.UserNazwa;
            statWersja.Text = ParProg.ProgramRodzaj + " " + Application.ProductVersion;
        }

        public void StatusText(string tekst)
        {
            statTekst.Text = tekst;
            // Update repaints the status strip at once, so text set before a long operation shows
            // without waiting for the message loop.
            statusGlowny.Update();
        }

        /// <summary>
        /// Widoczność menu drzewa, paska narzędzi i linii statusu
        /// </summary>
        private void WidokUstaw(bool menu, bool pasek, bool status)
        {
            // Only a change of tree visibility reaches the cards and reopens the selected node;
            // toolbar or status changes alone return early.
            bool zmiana = (menu != ParProg.WidokTreeMenu);
            ParProg.WidokTreeMenu = menu;
            ParProg.WidokToolBar = pasek;
            ParProg.WidokStatus = status;
            treeMenu.Visible = menu;
            splitMenu.Visible = menu;
            toolGlowny.Visible = pasek;
            statusGlowny.Visible = status;
            mnuWidokMenu.Checked = menu;
            mnuWidokPasek.Checked = pasek;
            mnuWidokStatus.Checked = status;
            if (!zmiana) return;
            // kartoteki pokazują własny wybór rejestru / rachunku gdy menu jest ukryte
            foreach (Form f in this.MdiChildren)
            {
                if (f is karZADOK) ((karZADOK)f).RejestrPokaz(menu);
                else if (f is karPLBAN) ((karPLBAN)f).RachunekPokaz(menu);
            }
            // When the tree reappears, the card for its selected node is opened or refreshed
            // again.
            if (menu && treeMenu.SelectedNode != null) TreeMenuOtworz(treeMenu.SelectedNode);
        }

        /// <summary>
        /// Panele kart (pan_wczytaj, pan_panel) otwierają się nad lewą częścią obszaru okien kart
        /// </summary>
        private void panel_VisibleChanged(object sender, EventArgs e)
        {
            // Places the panel over the MdiClient area with the same left, top and height, keeping
            // its own width, and brings it to the front.
            Panel panel = (Panel)sender;
            if (!panel.Visible) return;
            foreach (Control ctl in this.Controls)
            {
                if (ctl is MdiClient) panel.SetBounds(ctl.Left, ctl.Top, panel.Width, ctl.Height);
            }
            panel.BringToFront();
        }

        public void UstawMinSzerMenu()
        {
            // Toggles between collapsed and remembered width; e.g. at 240 the width is stored in
            // szer_menu and the tree shrinks to 30, and the next call restores 240.
            if (treeMenu.Width > MinSzerMenu)
            {
                szer_menu = treeMenu.Width;
                treeMenu.Width = MinSzerMenu;
            }
            else
            {
                treeMenu.Width = szer_menu;
            }
        }

        #endregion

        #region okres obliczeniowy

        private int OkresId()
        {
            // Returns 0 when nothing is selected or the item is not a CmbItmNum; the "(wszystkie
            // okresy)" entry is added with value 0 too.
            CmbItmNum item = cmbOkres.SelectedItem as CmbItmNum;
            return (item == null) ? 0 : item.Value;
        }

        private string OkresNazwa()
        {
            // An empty name stands for all periods.
            return (OkresId() == 0) ? "" : cmbOkres.Text;
        }

        public void OdswiezOkres()
        {
            blok_menu = true;
            // Refills the combo keeping the current period id selected, then calls the change
            // handler by hand because the refill ran with blok_menu set.
            FunBaza.ComboOkresPopulate(cmbOkres, "(wszystkie okresy)", 0, OkresId().ToString());
            blok_menu = false;
            cmbOkres_SelectedIndexChanged(cmbOkres, EventArgs.Empty);
        }

        private void cmbOkres_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (blok_menu) return;
            // Recounts the tree sums first, then passes the new period to each open karZADOK.
            TreeMenuOblicz("");
            foreach (Form f in this.MdiChildren)
            {
                if (f is karZADOK) ((karZADOK)f).KartotekaUstawOkres(OkresId());
            }
        }

        #endregion

        #region menu drzewa

        public bool TreeMenuVisible()
        {
            return ParProg.WidokTreeMenu;
        }

        public TreeNode TreeMenuNodeTag()
        {
            return treeMenu.SelectedNode;
        }

        public bool TreeMenuUstawNode(string par_tag)
        {
            return FunSys.TreeViewZnajdzNode(treeMenu, par_tag, true);
        }

        /// <summary>
        /// Wybór węzła z menu i paska: kartoteka otwiera się także, gdy węzeł jest już wybrany (bez AfterSelect)
        /// </summary>
        private void TreeMenuOtworzNode(string par_tag)
        {
            // If selecting the node changes the selection, AfterSelect opens the card; when the
            // found node was already selected, no AfterSelect fires, so the card is opened here.
            TreeNode node = treeMenu.SelectedNode;
            if (TreeMenuUstawNode(par_tag) && treeMenu.SelectedNode == node && !blok_menu) TreeMenuOtworz(node);
        }

        private TreeNode Wezel(TreeNodeCollection nodes, string nazwa, string kod)
        {
            // Name keeps the six-letter prefix of the code and ToolTipText the full code; kod must
            // be at least six characters or Substring throws.
            TreeNode node = nodes.Add(nazwa);
            node.Name = kod.Substring(0, 6);
            node.ToolTipText = kod;
            return node;
        }

        private bool ElementMenu(string kod)
        {
            // An empty element list shows every optional section; otherwise the code must be a
            // whole entry, since wrapping both sides in commas stops partial matches, e.g.
            // "zakmoj,banpli" accepts "banpli" but not "ban".
            string el = ParProg.TreeMenuElementy ?? "";
            return el.Length == 0 || ("," + el + ",").IndexOf("," + kod + ",") >= 0;
        }

        /// <summary>
        /// Budowa menu drzewa dla zalogowanego użytkownika; par_selected - kod węzła do ustawienia
        /// </summary>
        public void TreeMenuPopulate(string par_selected)
        {
            // With no explicit code, the code of the current selection is reselected after the
            // rebuild.
            if (par_selected.Length == 0 && treeMenu.SelectedNode != null) par_selected = treeMenu.SelectedNode.ToolTipText;
            List<string> lista = new List<string>();
            // Expansion state is captured before the nodes are cleared, so TreeMenuTagi can
            // re-expand the same paths.
            FunSys.TreeViewToList(treeMenu, ref lista);
            string dos = ParBaza.UserDosRejestryZak;

            // blok_menu stays set until EndUpdate, so clearing and reselecting nodes never opens a
            // card through AfterSelect.
            blok_menu = true;
            treeMenu.BeginUpdate();
            treeMenu.Nodes.Clear();
            TreeNode node = Wezel(treeMenu.Nodes, "Dokumenty zakupu", "zakpar0");
            FunProg.TreeMenuRejestryZak(treeMenu, "zak", ParProg.TrybAdmin, node, par_selected, dos, true, lista);

            // The payments section appears only in the Premium program kind and when its element
            // is enabled.
            if (ParProg.ProgramRodzaj == "Premium" && ElementMenu("zakpla"))
            {
                TreeNode pla = Wezel(treeMenu.Nodes, "Płatności", "zakpla0");
                TreeNode nzp = Wezel(pla.Nodes, "Niezapłacone", "zaknzp0");
                Wezel(nzp.Nodes, "W terminie płatności", "zakntp0");
                Wezel(nzp.Nodes, "Po terminie płatności", "zaknpd0");
                Wezel(nzp.Nodes, "Po terminie kosztów (PD)", "zaknvt0");
                Wezel(nzp.Nodes, "Po terminie odliczenia VAT", "zaknnn0");
                TreeNode tzp = Wezel(pla.Nodes, "Zapłacone", "zaktzp0");
                Wezel(tzp.Nodes, "W terminie płatności", "zakttp0");
                Wezel(tzp.Nodes, "Po terminie płatności", "zaktpd0");
                Wezel(tzp.Nodes, "Po terminie kosztów (PD)", "zaktvt0");
                Wezel(tzp.Nodes, "Po terminie odliczenia VAT", "zaktnn0");
            }
            if (ElementMenu("zakobi"))
            {
                TreeNode obi = Wezel(treeMenu.Nodes, "Obieg dokumentów", "zakobi0");
                FunProg.TreeMenuDostawcy(treeMenu, Wezel(obi.Nodes, "Od dostawców", "zakood0"), "zak", "ooo", "", par_selected, dos, lista);
                FunProg.TreeMenuPracownicy(treeMenu, Wezel(obi.Nodes, "Przekazane pracownikom", "zakodd0"), "zak", "odd", par_selected, dos, lista);
            }
            if (ElementMenu("zakmoj"))
            {
                TreeNode moj = Wezel(treeMenu.Nodes, "Moje dokumenty", "zakmoj0");
                Wezel(moj.Nodes, "Wprowadzone przeze mnie", "zakmwp0");
                FunProg.TreeMenuDostawcy(treeMenu, Wezel(moj.Nodes, "Od dostawców", "zakmot0"), "zak", "mod", "", par_selected, dos, lista);
                FunProg.TreeMenuPracownicy(treeMenu, Wezel(moj.Nodes, "Przekazane pracownikom", "zakmpr0"), "zak", "mdo", par_selected, dos, lista);
                TreeNode mdd = Wezel(moj.Nodes, "Przekazane do mnie", "zakmdd0");
                Wezel(mdd.Nodes, "Przyjęte", "zakmdp0");
                Wezel(mdd.Nodes, "Nieprzyjęte", "zakmdn0");
            }
            if (ElementMenu("zakkos"))
            {
                string tytul = (ParBaza.KosztyTytulNazwa.Length > 0) ? ParBaza.KosztyTytulNazwa : "Koszty";
                FunProg.TreeMenuStrukturaKosz(treeMenu, "zakkos", ParProg.TrybAdmin, Wezel(treeMenu.Nodes, tytul, "zakkos0"), par_selected, dos, ParBaza.KosztyStrukturaSymbole, lista, OkresId());
            }
            if (ElementMenu("banpli"))
            {
                FunProg.TreeMenuRachunkiBankowe(treeMenu, Wezel(treeMenu.Nodes, "Pliki bankowe", "banpli0"), "banpli", par_selected, lista);
            }
            if (ElementMenu("widpar"))
            {
                TreeNode wid = Wezel(treeMenu.Nodes, "Widoki", "widpar");
                Wezel(wid.Nodes, "Pozycje dokumentów", "widpoz");
                Wezel(wid.Nodes, "Wpłaty", "widwpl");
                Wezel(wid.Nodes, "Stawki podatku VAT", "widsta");
                Wezel(wid.Nodes, "Załączone pliki", "widplk");
            }
            // Sets tags and re-expands saved paths; on a build with an empty saved list each
            // top-level node is expanded.
            foreach (TreeNode n in treeMenu.Nodes)
            {
                TreeMenuTagi(n, lista);
                if (lista.Count == 0) n.Expand();
            }
            // Sums are appended while drawing is still suspended and before the node is
            // reselected.
            TreeMenuObliczWezly();
            if (par_selected.Length > 0) FunSys.TreeViewZnajdzNode(treeMenu, par_selected, true);
            treeMenu.EndUpdate();
            blok_menu = false;
        }

        private void TreeMenuTagi(TreeNode par_node, List<string> lista)
        {
            // Tag copies the full code for the cards; a node without a Name takes its Text as
            // Name.
            par_node.Tag = par_node.ToolTipText;
            if (par_node.Name.Length == 0) par_node.Name = par_node.Text;
            // A node is expanded when the saved list holds its full path followed by "1".
            if (lista.Contains(par_node.FullPath + "1")) par_node.Expand();
            foreach (TreeNode n in par_node.Nodes) TreeMenuTagi(n, lista);
        }

        /// <summary>
        /// Przeliczenie kosztów i limitów w menu drzewa dla wybranego okresu
        /// </summary>
        public void TreeMenuOblicz(string par_tag)
        {
            // Drawing is suspended while every node text is recounted.
            treeMenu.BeginUpdate();
            TreeMenuObliczWezly();
            treeMenu.EndUpdate();
        }

        private void TreeMenuObliczWezly()
        {
            // For period 0 (all periods) nothing is loaded and the dictionaries stay empty.
            int okres = OkresId();
            Dictionary<int, string> koszty = new Dictionary<int, string>();
            Dictionary<int, string> limity = new Dictionary<int, string>();
            Dictionary<int, string> rejestry = new Dictionary<int, string>();
            if (okres > 0)
            {
                // Indexer assignment lets a later duplicate id overwrite an earlier one instead of
                // throwing.
                foreach (CmbItmNum k in FunProg.TreeMenuKoszty(okres)) koszty[k.Value] = k.Name;
                foreach (CmbItmNum l in FunProg.TreeMenuLimity(okres)) limity[l.Value] = l.Name;
                foreach (CmbItmNum r in FunProg.TreeMenuKosztyRejestry(okres)) rejestry[r.Value] = r.Name;
            }
            foreach (TreeNode n in treeMenu.Nodes) TreeMenuObliczWezel(n, okres, koszty, limity, rejestry);
        }

        private void TreeMenuObliczWezel(TreeNode node, int okres, Dictionary<int, string> koszty, Dictionary<int, string> limity, Dictionary<int, string> rejestry)
        {
            // Children are processed before their parent, depth first.
            foreach (TreeNode n in node.Nodes) TreeMenuObliczWezel(n, okres, koszty, limity, rejestry);
            string kod = node.ToolTipText;
            int id;
            // Only codes with a non-zero numeric id after the six-letter prefix are changed; e.g.
            // "zakkos12" gives id 12, while "zakkos0" or "zakpla0" return here.
            if (kod.Length <= 6 || !int.TryParse(kod.Substring(6), out id) || id == 0) return;
            string wid = kod.Substring(0, 6);
            string suma = "";
            // Cost nodes with ImageIndex 1 get aggregated values from FunProg; other cost nodes
            // read the dictionaries, defaulting to a zero cost and a "-" limit.
            if (okres > 0 && wid == "zakkos")
            {
                string koszt, limit;
                if (node.ImageIndex == 1)
                {
                    koszt = FunProg.TreeMenuObliczKosztyWynikowe(id, okres).ToString("N2");
                    limit = FunProg.TreeMenuObliczWynikowe(id, okres).ToString("N2");
                }
                else
                {
                    if (!koszty.TryGetValue(id, out koszt) || koszt.Length == 0) koszt = 0m.ToString("N2");
                    if (!limity.TryGetValue(id, out limit) || limit.Length == 0) limit = "-";
                }
                suma = " [" + koszt + " / " + limit + "]";
            }
            else if (okres > 0 && wid == "zakrej" && rejestry.ContainsKey(id) && rejestry[id].Length > 0)
            {
                suma = " [" + rejestry[id] + "]";
            }
            else if (wid != "zakkos" && wid != "zakrej")
            {
                return;
            }
            // The text is rebuilt from Name, so each recount replaces the previous bracket instead
            // of adding another; e.g. Name "Biuro" with cost 120 and limit 500 shows "Biuro
            // [120.00 / 500.00]" in the current culture's N2 format.
            node.Text = node.Name + suma;
        }

        private void treeMenu_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (blok_menu) return;
            TreeMenuOtworz(e.Node);
        }

        /// <summary>
        /// Returns the first open, undisposed MDI child of type T, or null, so each card kind is
        /// opened once and then reused.
        /// </summary>
        private T Karta<T>() where T : Form
        {
            foreach (Form f in this.MdiChildren)
            {
                if (f is T && !f.IsDisposed) return (T)f;
            }
            return null;
        }

        /// <summary>
        /// Otwarcie lub odświeżenie kartoteki dla węzła menu drzewa
        /// </summary>
        private void TreeMenuOtworz(TreeNode node)
        {
            string kod = node.ToolTipText;
            // Codes shorter than six characters are ignored; the first three letters choose the
            // card kind.
            if (kod.Length < 6) return;
            Cursor.Current = Cursors.WaitCursor;
            StatusText(node.FullPath);
            string wid = kod.Substring(0, 3);
            if (wid == "zak")
            {
                karZADOK f = Karta<karZADOK>();
                if (f == null)
                {
                    // A new card gets the shared panels, this window and the current period id and
                    // name; later selections only refresh it.
                    f = new karZADOK(pan_wczytaj, pan_panel, this, 0, OkresId(), OkresNazwa());
                    f.MdiParent = this;
                    f.Show();
                }
                else
                {
                    if (this.ActiveMdiChild != f) f.Activate();
                    f.KartotekaOdswiez(0);
                }
            }
            else if (wid == "ban")
            {
                int rach_id = 0;
                // The account id follows the six-letter prefix; TryParse leaves 0 for a
                // non-numeric tail, and "banpli0" also gives 0.
                int.TryParse(kod.Substring(6), out rach_id);
                karPLBAN f = Karta<karPLBAN>();
                if (f == null)
                {
                    f = new karPLBAN(pan_wczytaj, pan_panel, this, 0, rach_id);
                    f.MdiParent = this;
                    f.Show();
                }
                else
                {
                    if (this.ActiveMdiChild != f) f.Activate();
                    f.KartotekaOdswiezUpr(rach_id);
                }
            }
            else if (wid == "wid")
            {
                karWIDOK f = Karta<karWIDOK>();
                if (f == null)
                {
                    // View cards receive the six-letter view code, e.g. "widpoz".
                    f = new karWIDOK(pan_wczytaj, pan_panel, this, 0, kod.Substring(0, 6));
                    f.MdiParent = this;
                    f.Show();
                }
                else
                {
                    if (this.ActiveMdiChild != f) f.Activate();
                    f.KartotekaOdswiez(0, kod.Substring(0, 6));
                }
            }
            // The default cursor is restored here for every kind, including codes matched by no
            // branch.
            Cursor.Current = Cursors.Default;
        }

        #endregion
    }
}
