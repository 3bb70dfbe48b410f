/*
 * Edits per-user program settings on four tab pages: view, toolbar and tree menu, scanner, and
 * update checks. Load copies values from ParProg, FunUpdate and the registry into the controls. It
 * clamps numbers to each control's range and falls back to the first item for unknown list
 * entries, then opens the page given to the constructor. OK writes every setting back through
 * FunReg and calls ParProg.OdczytUser and FunUpdate.Odczyt so the program reloads them. The
 * controls are built in code through the helpers Dodaj, Etykieta, Lista, Liczba and Pole.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Norvedex
{
    /// <summary>
    /// Opis klasy:        parametry programu (rejestr): widok, pasek narzędzi i menu, skaner, aktualizacja
    /// Kategoria klasy:   Formatka dialogowa
    /// Strony: 0 - widok, 1 - pasek narzędzi i menu, 2 - skaner, 3 - aktualizacja
    /// </summary>
    public class dlgParProg : Form
    {
        /// <summary>
        /// Index of the page opened on load; values outside 0..3 are ignored and the first page
        /// stays selected.
        /// </summary>
        private int akt_strona = 0;
        private TabControl tabPar;
        private CheckBox cbMenu, cbPasek, cbStatus, cbSkanPDF, cbUpdateAuto;
        private ComboBox cmbOkno, cmbStyl, cmbSkanDPI, cmbSkanKolor, cmbSkanFormat;
        private NumericUpDown numSzerokosc, numSkanJasnosc, numSkanKontrast, numSkanKompresja, numUpdateDni;
        private CheckedListBox lstElementy;
        private Label labSkaner, labUpdateData;
        private Button butSkaner, butOK, butAnuluj;

        // elementy menu drzewa (kod węzła, nazwa)
        private static readonly string[,] Elementy = {
            { "zakpla", "Płatności" }, { "zakobi", "Obieg dokumentów" }, { "zakmoj", "Moje dokumenty" },
            { "zakkos", "Struktura kosztów" }, { "banpli", "Pliki bankowe" }, { "widpar", "Widoki" } };

        public dlgParProg(int par_strona)
        {
            akt_strona = par_strona;
            InitializeComponent();
        }

        private void dlgParProg_Load(object sender, EventArgs e)
        {
            // widok
            cbMenu.Checked = ParProg.WidokLeweMenu;
            cbPasek.Checked = ParProg.WidokPasekNarzedziowy;
            cbStatus.Checked = ParProg.WidokLiniaStatusu;
            // Any value other than "maksymalny" selects the second entry.
            cmbOkno.SelectedIndex = (ParProg.OknoProgramu == "maksymalny") ? 0 : 1;
            // pasek narzędzi i menu
            cmbStyl.SelectedIndex = Math.Max(0, cmbStyl.Items.IndexOf(FunReg.ProgSubKeyRead("", "Styl toolbox", "Standard")));
            // NumericUpDown throws when Value is outside Minimum..Maximum, so stored values are
            // clamped first. Example: 30 becomes 50 and 1000 becomes 800.
            numSzerokosc.Value = Math.Max(numSzerokosc.Minimum, Math.Min(numSzerokosc.Maximum, ParProg.TreeMenuSzerokosc));
            // Commas are added at both ends so whole codes are matched. Example: "zakpla,banpli"
            // becomes ",zakpla,banpli,", which contains ",zakpla,". An empty setting gives ",,"
            // and means every element is checked.
            string el = "," + (ParProg.TreeMenuElementy ?? "") + ",";
            for (int i = 0; i < lstElementy.Items.Count; i++)
            {
                // Item i in lstElementy and row i of Elementy refer to the same element because
                // InitializeComponent adds the items in Elementy order.
                lstElementy.SetItemChecked(i, el == ",," || el.IndexOf("," + Elementy[i, 0] + ",") >= 0);
            }
            // skaner
            SkanerPokaz();
            // aktualizacja
            cbUpdateAuto.Checked = FunUpdate.UpdateAuto;
            // Clamped to the control's range of 0 to 3650 days.
            numUpdateDni.Value = Math.Max(numUpdateDni.Minimum, Math.Min(numUpdateDni.Maximum, FunUpdate.UpdateCoDni));
            labUpdateData.Text = "Ostatnie sprawdzenie: " + FunReg.ProgKeyRead("Update data", "(brak)");

            if (akt_strona >= 0 && akt_strona < tabPar.TabPages.Count) tabPar.SelectedIndex = akt_strona;
        }

        private void SkanerPokaz()
        {
            labSkaner.Text = (ParProg.SkanerNazwa.Length > 0) ? ParProg.SkanerNazwa : "(nie wybrano skanera)";
            int i = cmbSkanDPI.Items.IndexOf(ParProg.SkanerDPI);
            // A stored resolution missing from the list is appended so it is kept. An empty value
            // leaves i at -1, and Math.Max then selects 75x75.
            if (i < 0 && ParProg.SkanerDPI.Length > 0) i = cmbSkanDPI.Items.Add(ParProg.SkanerDPI);
            cmbSkanDPI.SelectedIndex = Math.Max(0, i);
            // The colour index is clamped to the four entries, 0..3.
            cmbSkanKolor.SelectedIndex = Math.Max(0, Math.Min(cmbSkanKolor.Items.Count - 1, ParProg.SkanerKolorIndex));
            // The registry holds brightness and contrast multiplied by 100, as saved in
            // butOK_Click, so they are divided by 100 for display. Example: 500 shows as 5 and is
            // saved back as "500".
            numSkanJasnosc.Value = Math.Max(numSkanJasnosc.Minimum, Math.Min(numSkanJasnosc.Maximum, ParProg.SkanerJasnosc / 100));
            numSkanKontrast.Value = Math.Max(numSkanKontrast.Minimum, Math.Min(numSkanKontrast.Maximum, ParProg.SkanerKontrast / 100));
            cmbSkanFormat.SelectedIndex = Math.Max(0, cmbSkanFormat.Items.IndexOf(ParProg.SkanerPlikFormat));
            int kompresja;
            // A value that does not parse leaves kompresja at 0.
            int.TryParse(ParProg.SkanerKompresja, out kompresja);
            numSkanKompresja.Value = Math.Max(numSkanKompresja.Minimum, Math.Min(numSkanKompresja.Maximum, kompresja));
            cbSkanPDF.Checked = ParProg.SkanerPDF;
        }

        private void butSkaner_Click(object sender, EventArgs e)
        {
            string nazwa = FunSkaner.Wybierz();
            // An empty name means no scanner was chosen, so the current settings stay unchanged.
            if (nazwa.Length > 0)
            {
                // ParProg is updated at once; the registry receives the name and ID only in
                // butOK_Click.
                ParProg.SkanerNazwa = nazwa;
                ParProg.SkanerID = FunSkaner.aktSkanerID;
                SkanerPokaz();
            }
        }

        private void butOK_Click(object sender, EventArgs e)
        {
            FunReg.ProgSubKeySave("", "Okno programu", (cmbOkno.SelectedIndex == 0) ? "maksymalny" : "normalny");
            FunReg.ProgSubKeySave("", "Styl toolbox", cmbStyl.Text);
            FunReg.ProgSubKeySave("Widok", "Menu użytkownika", cbMenu.Checked ? "1" : "0");
            FunReg.ProgSubKeySave("Widok", "Pasek narzedziowy", cbPasek.Checked ? "1" : "0");
            FunReg.ProgSubKeySave("Widok", "Linia statusu", cbStatus.Checked ? "1" : "0");

            string el = "";
            for (int i = 0; i < lstElementy.Items.Count; i++)
            {
                // Builds a comma-separated list of checked codes in list order, for example
                // "zakpla,banpli".
                if (lstElementy.GetItemChecked(i)) el += ((el.Length > 0) ? "," : "") + Elementy[i, 0];
            }
            // When every element is checked, an empty string is stored, which Load reads back as
            // all checked.
            FunReg.ProgSubKeySave("Menu użytkownika", "Elementy menu", (lstElementy.CheckedItems.Count == lstElementy.Items.Count) ? "" : el);
            FunReg.ProgSubKeySave("Menu użytkownika", "Szerokosc", numSzerokosc.Value.ToString());

            FunReg.ProgSubKeySave("Skaner", "Nazwa", ParProg.SkanerNazwa);
            FunReg.ProgSubKeySave("Skaner", "ID", ParProg.SkanerID);
            FunReg.ProgSubKeySave("Skaner", "DPI", cmbSkanDPI.Text);
            FunReg.ProgSubKeySave("Skaner", "Kolor index", cmbSkanKolor.SelectedIndex.ToString());
            // Multiplied by 100 and written without decimals, the reverse of the division in
            // SkanerPokaz.
            FunReg.ProgSubKeySave("Skaner", "Jasność", (numSkanJasnosc.Value * 100).ToString("0"));
            FunReg.ProgSubKeySave("Skaner", "Kontrast", (numSkanKontrast.Value * 100).ToString("0"));
            FunReg.ProgSubKeySave("Skaner", "Format pliku", cmbSkanFormat.Text);
            FunReg.ProgSubKeySave("Skaner", "Kompresja", numSkanKompresja.Value.ToString("0"));
            FunReg.ProgSubKeySave("Skaner", "PDF", cbSkanPDF.Checked ? "1" : "0");

            FunReg.ProgKeySave("Update auto", cbUpdateAuto.Checked ? "1" : "0");
            FunReg.ProgKeySave("Update co dni", numUpdateDni.Value.ToString("0"));

            // Reloads the settings just saved so the running program uses them.
            ParProg.OdczytUser();
            FunUpdate.Odczyt();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        #region kontrolki

        /// <summary>
        /// Places the control on the page and returns it with its own type, so callers can keep the
        /// typed reference. A width of 0 keeps the control's own width.
        /// </summary>
        private T Dodaj<T>(TabPage strona, T kontrolka, int x, int y, int szer) where T : Control
        {
            kontrolka.Location = new Point(x, y);
            if (szer > 0) kontrolka.Width = szer;
            strona.Controls.Add(kontrolka);
            return kontrolka;
        }

        private void Etykieta(TabPage strona, string tekst, int x, int y)
        {
            Label lab = new Label();
            lab.AutoSize = true;
            lab.Text = tekst;
            // The 3 px offset lines the label text up with an input placed at the same y.
            Dodaj(strona, lab, x, y + 3, 0);
        }

        private ComboBox Lista(TabPage strona, int x, int y, int szer, params object[] elementy)
        {
            ComboBox cmb = new ComboBox();
            cmb.DropDownStyle = ComboBoxStyle.DropDownList;
            cmb.Items.AddRange(elementy);
            return Dodaj(strona, cmb, x, y, szer);
        }

        /// <summary>
        /// Every number box is 80 px wide; callers that need a different width set it afterwards.
        /// </summary>
        private NumericUpDown Liczba(TabPage strona, int x, int y, int min, int max)
        {
            NumericUpDown num = new NumericUpDown();
            num.Minimum = min;
            num.Maximum = max;
            return Dodaj(strona, num, x, y, 80);
        }

        private CheckBox Pole(TabPage strona, string tekst, int x, int y)
        {
            CheckBox cb = new CheckBox();
            cb.Text = tekst;
            cb.AutoSize = true;
            return Dodaj(strona, cb, x, y, 0);
        }

        /// <summary>
        /// The order of the tab pages defines the page numbers used by the constructor argument.
        /// </summary>
        private void InitializeComponent()
        {
            tabPar = new TabControl();
            tabPar.Location = new Point(8, 8);
            tabPar.Size = new Size(440, 290);
            TabPage tabWidok = new TabPage("Widok");
            TabPage tabPasek = new TabPage("Pasek narzędzi i menu");
            TabPage tabSkaner = new TabPage("Skaner");
            TabPage tabUpdate = new TabPage("Aktualizacja");
            tabPar.TabPages.AddRange(new TabPage[] { tabWidok, tabPasek, tabSkaner, tabUpdate });

            cbMenu = Pole(tabWidok, "Menu użytkownika (drzewo)", 15, 15);
            cbPasek = Pole(tabWidok, "Pasek narzędziowy", 15, 40);
            cbStatus = Pole(tabWidok, "Linia statusu", 15, 65);
            Etykieta(tabWidok, "Okno programu przy uruchomieniu:", 15, 100);
            cmbOkno = Lista(tabWidok, 15, 120, 250, "zmaksymalizowane", "ostatnie położenie i rozmiar");

            Etykieta(tabPasek, "Styl paska narzędzi:", 15, 15);
            cmbStyl = Lista(tabPasek, 180, 15, 220, "Standard", "Windows 7", "Płaski - niebieski", "Płaski - zielony", "Płaski - system", "Płaski - ciemny", "Płaski - jasny", "Płaski - biały");
            Etykieta(tabPasek, "Szerokość menu drzewa:", 15, 45);
            numSzerokosc = Liczba(tabPasek, 180, 45, 50, 800);
            Etykieta(tabPasek, "Elementy menu drzewa:", 15, 75);
            lstElementy = Dodaj(tabPasek, new CheckedListBox(), 180, 75, 220);
            lstElementy.CheckOnClick = true;
            lstElementy.Height = 110;
            for (int i = 0; i < Elementy.GetLength(0); i++) lstElementy.Items.Add(Elementy[i, 1]);

            Etykieta(tabSkaner, "Skaner:", 15, 15);
            labSkaner = Dodaj(tabSkaner, new Label(), 120, 18, 200);
            butSkaner = Dodaj(tabSkaner, new Button(), 325, 13, 90);
            butSkaner.Text = "Wybierz...";
            butSkaner.Click += new EventHandler(butSkaner_Click);
            Etykieta(tabSkaner, "Rozdzielczość:", 15, 45);
            cmbSkanDPI = Lista(tabSkaner, 120, 45, 120, "75x75", "100x100", "150x150", "200x200", "300x300", "600x600");
            Etykieta(tabSkaner, "Kolory:", 15, 75);
            cmbSkanKolor = Lista(tabSkaner, 120, 75, 120, "(domyślne)", "kolor", "odcienie szarości", "czarno-białe");
            Etykieta(tabSkaner, "Jasność:", 15, 105);
            numSkanJasnosc = Liczba(tabSkaner, 120, 105, -1000, 1000);
            Etykieta(tabSkaner, "Kontrast:", 15, 135);
            numSkanKontrast = Liczba(tabSkaner, 120, 135, -1000, 1000);
            Etykieta(tabSkaner, "Format pliku:", 15, 165);
            cmbSkanFormat = Lista(tabSkaner, 120, 165, 120, "JPG", "BMP", "GIF", "PNG", "TIFF");
            Etykieta(tabSkaner, "Kompresja JPG (%):", 250, 165);
            numSkanKompresja = Liczba(tabSkaner, 360, 165, 0, 100);
            numSkanKompresja.Width = 55;
            cbSkanPDF = Pole(tabSkaner, "Zapisuj skan jako plik PDF", 15, 200);

            cbUpdateAuto = Pole(tabUpdate, "Automatycznie sprawdzaj dostępność aktualizacji", 15, 15);
            Etykieta(tabUpdate, "Sprawdzaj co (dni):", 15, 45);
            numUpdateDni = Liczba(tabUpdate, 150, 45, 0, 3650);
            labUpdateData = Dodaj(tabUpdate, new Label(), 15, 80, 400);

            butOK = new Button();
            butOK.Text = "OK";
            butOK.Location = new Point(292, 306);
            butOK.Click += new EventHandler(butOK_Click);
            butAnuluj = new Button();
            butAnuluj.Text = "Anuluj";
            butAnuluj.DialogResult = DialogResult.Cancel;
            butAnuluj.Location = new Point(373, 306);

            this.AcceptButton = butOK;
            this.CancelButton = butAnuluj;
            this.ClientSize = new Size(456, 338);
            this.Controls.Add(tabPar);
            this.Controls.Add(butOK);
            this.Controls.Add(butAnuluj);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgParProg";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Parametry programu";
            this.Load += new EventHandler(dlgParProg_Load);
        }

        #endregion
    }
}
