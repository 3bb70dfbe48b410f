/*
 * Shows a modal licence dialog with tabs for general information, licence activation, purchase
 * contacts and a list of logged-in workstations, and it keeps licence state in the static ParProg
 * fields and in values saved through FunReg. The option string passed to the constructor decides
 * in the Load handler which tabs remain and which one is selected. Activation runs from the
 * fetch-code button through PobierzKlucz and RegisterViaURL to OdczytAktywacja, which starts a
 * helper program and polls registry values under Tmp for its result. The returned code is written
 * into txtKod, and its TextChanged handler decodes it with FunLic.Odczyt, saves it, and refreshes
 * the fields, the colours and the status light. When the licence status is not "brak", OK closes
 * the dialog and stores the chosen program edition in ParProg.ProgramRodzaj.
 */
namespace Norvedex
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.OleDb;
    using System.Diagnostics;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Opis klasy:        dialog informacyjny - wyświetla informacje o wersji demo programu
    /// Kategoria klasy:   Formatka dialogowa
    /// </summary>
    public class dlgDemo : Form
    {
        private string akt_nazwa = "";
        private string akt_opcje = "";           // opcje podmiany 
        /// <summary>
        /// Set only by the constructor and read only in dlgDemo_Load. It is compared
        /// case-sensitively with "licencja" and "blad", and any other value, including an empty
        /// string, gives the default tab set.
        /// </summary>
        private string akt_opcja = "";           // opcje wyświetlania

        public dlgDemo(string par_opcja)
        {
            // The controls must exist before Load runs, because Load removes and selects tab pages
            // and fills fields. That is why the option is only stored here and used later.
            this.InitializeComponent();
            this.akt_opcja = par_opcja;
        }

        /// <summary>
        /// Załadowanie dialogu - ustawienie kart i wypełnienie pól danymi licencji
        /// </summary>
        private void dlgDemo_Load(object sender, EventArgs e)
        {
            // The link labels take their text from ParProg. Each click handler opens whatever text
            // its label holds, so these values replace the designer defaults.
            this.linkProgram.Text = ParProg.StronaProgram;
            this.linkProgram2.Text = ParProg.StronaProgram;
            this.linkSklep.Text = ParProg.StronaSklep;
            this.linkCennik.Text = ParProg.StronaCennik;
            this.Text = Application.ProductName;

            // With "licencja", the activation and contact tabs remain. With "blad", the contact
            // and error tabs remain and the error list is filled. Any other option removes only
            // the error tab, which leaves general, activation and contact in that order.
            if (this.akt_opcja == "licencja")
            {
                this.tabDemo.TabPages.Remove(this.tabOgolne);
                this.tabDemo.TabPages.Remove(this.tabBlad);
                this.tabDemo.SelectedTab = this.tabLicencja;
            }
            else if (this.akt_opcja == "blad")
            {
                this.tabDemo.TabPages.Remove(this.tabOgolne);
                this.tabDemo.TabPages.Remove(this.tabLicencja);
                this.tabDemo.SelectedTab = this.tabBlad;
                this.OdczytBlad();
            }
            else
            {
                this.tabDemo.TabPages.Remove(this.tabBlad);
            }
            // Mono leaves a page hidden when it becomes selected by removing the page before it:
            // it is selected anew.
            TabPage strona = this.tabDemo.SelectedTab;
            // Two or three pages remain after the removals, so the last index is always valid.
            // Going through it and then restoring the saved page forces the reselection described
            // above.
            this.tabDemo.SelectedIndex = this.tabDemo.TabCount - 1;
            this.tabDemo.SelectedTab = strona;

            this.akt_nazwa = ParProg.OknoNazwa.Substring(0, 3);
            this.akt_nazwa = this.akt_nazwa.Replace(this.akt_nazwa.Substring(1, 1), ParProg.OknoNazwa.Substring(6, 1) + this.akt_nazwa.Substring(1, 1));
            this.akt_nazwa = this.akt_nazwa.Replace(this.akt_nazwa.Substring(3, 1), ParProg.OknoRodzaj.Substring(1, 1) + this.akt_nazwa.Substring(3, 1) + ParProg.OknoNazwa.Substring(ParProg.OknoNazwa.Length - 1, 1));

            // A non-empty activation code means a licence was decoded earlier, and this branch
            // ends with a return. An empty code falls through to the first-run defaults at the end
            // of the method.
            if (ParProg.LicencjaKod.Length > 0)
            {
                if (ParProg.LicencjaRodzaj == "demo")
                {
                    // okres testowy
                    this.labStatus.Text = "aktywowany został bezpłatny, 30-dniowy okres testowy";
                    this.txtStanowisko.Text = ParProg.LicencjaStanowisko;
                    this.txtFirma.Text = ParProg.LicencjaFirma;
                    this.txtKod.Text = ParProg.LicencjaKod;
                    this.txtWersja.Text = ParProg.LicencjaRodzaj;
                    this.txtLiczba.Text = ParProg.LicencjaLiczba.ToString();
                    this.txtDatado.Text = ParProg.LicencjaDatado.ToShortDateString();
                    this.txtDataExe.Text = ParProg.LicencjaDataExe.ToShortDateString();
                    this.txtWersjaProg.Text = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                    this.labdni.Text = this.PozostaloDni(ParProg.LicencjaDatado);
                    // This sets the warning window in days. It is used just below to re-enable
                    // fetching and later by KolorPolLicencji for the field colour and the light,
                    // which uses it minus 4. Only the demo branch sets it.
                    ParProg.LicencjaDniZolte = 14;
                    this.txtKod.ReadOnly = true;
                    this.butPobierzkod.Enabled = false;
                    FunReg.ProgKeyRead("Wersja demo", "");

                    // This gives one day of grace after the expiry date. For an expiry of the 10th
                    // at midnight, on the 11th the test is 10th > 10th, which is false, so the
                    // demo is still active. On the 12th it becomes true and the blocked-state
                    // texts replace the normal ones.
                    if (DateTime.Today.AddDays(-1) > ParProg.LicencjaDatado)
                    {
                        this.labStatus.Text = "koniec okresu testowego, wymagany zakup licencji lub deinstalacja programu";
                        this.labOpisdemo.Text = "Okres testowy dobiegł końca." + "\n\r" + "\r\n" + "Jeżeli zamierzasz kupić licencję pozostaw program zainstalowany," + "\n\r" + "po wprowadzeniu klucza licencyjnego program zostanie odblokowany.";
                        this.butPobierzkod.Enabled = true;
                        this.txtKod.Text = "Termin ważności licencji minął. Program został zablokowany. Wykup licencję i pobierz nowy kod aktywacyjny lub usuń program z komputera.";
                    }
                    else
                    {
                        this.labOpisdemo.Text = "Okres testowy został aktywowany." + "\n\r" + "\r\n" + "Masz 30 dni na zapoznanie się z programem. Możesz tworzyć bazy," + "\n\r" + "wprowadzać demonstracyjne lub rzeczywiste dane.";
                    }

                    // The fetch button is re-enabled once expiry falls within the warning window.
                    // For example, with an expiry in 10 days, Now plus 14 days is past it, so the
                    // button is enabled.
                    if (DateTime.Now.AddDays(ParProg.LicencjaDniZolte) > ParProg.LicencjaDatado)
                    {
                        this.butPobierzkod.Enabled = true;
                    }

                    // The edition saved by butOk_Click is read back here, with "Optimum" as the
                    // default. Any value other than "Standard" or "Premium" also selects Optimum.
                    string rodzaj = FunReg.ProgKeyRead("Rodzaj demo", "Optimum");
                    if (rodzaj == "Standard") this.rbStandard.Checked = true;
                    else if (rodzaj == "Premium") this.rbPremium.Checked = true;
                    else this.rbOptimum.Checked = true;
                }
                else
                {
                    // licencja pełnowersyjna
                    this.labStatus.Text = "Licencja została poprawnie aktywowana";
                    this.txtStanowisko.Text = ParProg.LicencjaStanowisko;
                    this.txtFirma.Text = ParProg.LicencjaFirma;
                    this.txtKod.Text = ParProg.LicencjaKod;
                    // TimeSpan.Days truncates toward zero. For an expiry on the 10th at 00:00, at
                    // 15:00 the same day the span is -15 hours and Days is 0, so the licence still
                    // counts as valid. Once it has expired, type and count stay empty and the code
                    // field stays editable.
                    if ((ParProg.LicencjaDatado - DateTime.Now).Days >= 0)
                    {
                        this.txtWersja.Text = ParProg.LicencjaRodzaj;
                        this.txtLiczba.Text = ParProg.LicencjaLiczba.ToString();
                        this.butPobierzkod.Enabled = false;
                        this.txtKod.ReadOnly = true;
                    }

                    this.txtDatado.Text = ParProg.LicencjaDatado.ToShortDateString();
                    this.txtDataExe.Text = ParProg.LicencjaDataExe.ToShortDateString();
                    this.txtWersjaProg.Text = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                    this.labdni.Text = this.PozostaloDni(ParProg.LicencjaDatado);
                }

                // licencja wieczysta
                DateTime datado;
                // The displayed date is parsed back with the current culture that
                // ToShortDateString used. If it equals 19 January 2038, the field shows
                // "wieczysta" and the remaining-days label, its caption and the status light are
                // hidden.
                if (DateTime.TryParse(this.txtDatado.Text, out datado) && datado == new DateTime(2038, 1, 19))
                {
                    this.txtDatado.Text = "wieczysta";
                    this.labdni.Visible = false;
                    this.labdniopis.Visible = false;
                    this.picswiatlo.Visible = false;
                }

                // Colours are applied for both licence kinds. The return keeps the first-run texts
                // below from overwriting the filled fields.
                this.KolorPolLicencji();
                return;
            }

            // pierwsze uruchomienie
            this.labStatus.Text = "wymagana aktywacja programu";
            // On first run, user and firm are prefilled with the Windows user name and machine
            // name. Both must still be at least 5 characters long before fetching is allowed.
            this.txtStanowisko.Text = Environment.UserName;
            this.txtFirma.Text = Environment.MachineName;
        }

        /// <summary>
        /// Odczyt listy zalogowanych stanowisk (błąd liczby licencji)
        /// </summary>
        private void OdczytBlad()
        {
            // Every row of db_login is listed, sorted by computer name. Column 0 (data) is read by
            // position as a DateTime, and only its time part is shown under the "Godz." column.
            string sql = "SELECT data, komp_name, komp_ip, klucz, liczba FROM db_login ORDER BY komp_name ";
            OleDbDataReader dr = FunBaza.ExecuteReader(sql);
            // A null reader leaves the list empty. A reader with no rows is still closed and
            // disposed.
            if (dr != null)
            {
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        ListViewItem item = new ListViewItem();
                        item.Text = dr["komp_name"].ToString();
                        item.SubItems.Add(dr["komp_ip"].ToString());
                        item.SubItems.Add(dr.GetDateTime(0).ToShortTimeString());
                        item.SubItems.Add(dr["klucz"].ToString());
                        item.SubItems.Add(dr["liczba"].ToString());
                        this.lvBlad.Items.Add(item);
                    }
                }

                dr.Close();
                dr.Dispose();
            }
        }

        /// <summary>
        /// Zamknięcie dialogu i ewentualne uruchomienie dialogu kontekestowego
        /// </summary>
        private void butOk_Click(object sender, EventArgs e)
        {
            // None keeps the dialog open. OK is assigned only when a licence status exists (butOk
            // has no DialogResult of its own: under Mono a button's result closes the dialog).
            this.DialogResult = DialogResult.None;
            // The tab at index 1 depends on which pages Load kept. With the default set it is the
            // activation tab, with "licencja" it is the contact tab, and with "blad" it is the
            // error tab. The dialog stays open in all three cases.
            if (ParProg.LicencjaStatus == "brak")
            {
                // nie wybrano opcji - wyświetl kartę kontaktu
                this.tabDemo.SelectedIndex = 1;
                this.butPobierzkod.Focus();
            }
            else
            {
                this.DialogResult = DialogResult.OK;
                // A full licence takes its edition from LicencjaRodzaj. A demo instead uses the
                // checked radio button and saves it under "Rodzaj demo", which Load reads on the
                // next opening.
                ParProg.ProgramRodzaj = ParProg.LicencjaRodzaj;
                if (ParProg.LicencjaRodzaj == "demo")
                {
                    if (this.rbStandard.Checked) ParProg.ProgramRodzaj = "Standard";
                    if (this.rbOptimum.Checked) ParProg.ProgramRodzaj = "Optimum";
                    if (this.rbPremium.Checked) ParProg.ProgramRodzaj = "Premium";
                    FunReg.ProgKeySave("Rodzaj demo", ParProg.ProgramRodzaj);
                }
            }
        }

        /// <summary>
        /// Aktywacja wersji (internet)
        /// </summary>
        private void butPobierzkod_Click(object sender, EventArgs e)
        {
            try
            {
                this.akt_opcje = ParProg.OknoRodzaj.Substring(0, 7);
                this.akt_opcje = this.akt_opcje.Replace(this.akt_opcje.Substring(3, 1), this.akt_nazwa.Substring(0, 3));
                this.akt_opcje = this.akt_opcje.Replace(this.akt_opcje.Substring(this.akt_opcje.Length - 2, 2), this.akt_opcje.Substring(this.akt_opcje.Length - 1, 1));
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                this.txtKod.Text = ex.Message;
            }

            // User and firm must each have at least 5 characters, and either one being short stops
            // the flow before any network call. The non-short-circuit | evaluates both tests, with
            // the same result.
            if (this.txtStanowisko.Text.Length < 5 | this.txtFirma.Text.Length < 5)
            {
                MessageBox.Show(this,
                    "Aby aktywować wersję demonstracyjną niezbędne jest wprowadzenie nazwy użytkownika " +
                  "oraz nazwy firmy, np. Pracownik, Firma ABC. Minimalna długość nazw wynosi 5 znaków. " +
                  "Popraw dane i spróbuj ponownie.", "Niekomplentne dane użytkownika", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // An empty key is allowed and sends an empty key, which is the trial request. A partly
            // typed key is rejected. A complete 16-character mask passes.
            if (this.txtKlucz.MaskedTextProvider.AssignedEditPositionCount > 0 & !this.txtKlucz.MaskCompleted)
            {
                MessageBox.Show(this, "Wprowadź kompletny klucz licencyjny - 16 znaków. Uzupełnij dane i spróbuj ponownie.", "Niekomplentny klucz licencyjny", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            this.PobierzKlucz();
        }

        /// <summary>
        /// Wygenerowanie kodu aktywacyjnego w serwerowni poprzez odczyt strony
        /// </summary>
        private void PobierzKlucz()
        {
            // The machine identifier comes from FunLic.GetSerial. The licence key is sent only
            // when the mask is complete, otherwise it is an empty string.
            string nodekey = "";

            Cursor.Current = Cursors.WaitCursor;
            try
            {
                string mykey = FunLic.GetSerial();
                string txtklucz = "";
                if (this.txtKlucz.MaskCompleted)
                {
                    txtklucz = this.txtKlucz.Text;
                }

                //--- generowanie kluczy online ---
                nodekey = Application.ProductName;
                nodekey = this.RegisterViaURL(nodekey, this.txtFirma.Text, this.txtStanowisko.Text, txtklucz, mykey);
                // The result, whether a code, an error text or an empty string, goes into txtKod.
                // This raises txtKod_TextChanged, which decodes it right away. An exception
                // message written in the catch block triggers the same handler.
                this.txtKod.Text = nodekey;
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                this.txtKod.Text = ex.Message;
            }
        }

        /// <summary>
        /// Zmiana zawartości pola kod aktywacyjny - odczyt zakodowanych parametrów i aktualizacja odpowiednich pól na stronie
        /// </summary>
        private void txtKod_TextChanged(object sender, EventArgs e)
        {
            // Texts containing "poprawnie", such as the trial success message written further
            // down, are not decoded. They only reset the background of the expiry and support-date
            // fields.
            if (this.txtKod.Text.IndexOf("poprawnie") < 0)
            {
                // While the current licence is a demo, a pasted code whose "wersja" parameter is
                // "demo" is not accepted. It only sets the message, with buy-or-remove advice once
                // the demo has expired. The return happens before FunLic.Odczyt, so the stored
                // licence stays unchanged.
                if (ParProg.LicencjaRodzaj == "demo")
                {
                    string txtlic = FunLic.OdczytParametr("wersja", this.txtKod.Text);
                    if (txtlic == "demo")
                    {
                        if (ParProg.LicencjaDatado < DateTime.Now)
                        {
                            this.labOpisdemo.Text = "Okres testowy został już aktywowany." + "\n\r" + "Zgodnie z warunkami umowy licencyjnej" + "\n\r" + "masz prawo bezpłatnie używać program przez 30 dni." + "\n\r" + "Kup licencję lub usuń program z komputera.";
                        }
                        else
                        {
                            this.labOpisdemo.Text = "Okres testowy został już aktywowany." + "\n\r" + "Zgodnie z warunkami umowy licencyjnej" + "\n\r" + "masz prawo bezpłatnie używać program przez 30 dni." + "\n\r";
                        }

                        return;
                    }
                }

                //--- odczyt danych - jeżeli prawidłowe to zapisz ---
                this.txtKod.Text = this.txtKod.Text.Trim();
                // When FunLic.Odczyt succeeds, the ParProg licence fields copied below are taken
                // as filled. The code is saved under "Kod aktywacyjny", the same name Load depends
                // on through ParProg.LicencjaKod.
                if (FunLic.Odczyt(this.txtKod.Text))
                {
                    FunReg.ProgKeySave("Kod aktywacyjny", this.txtKod.Text);
                    this.txtKod.ReadOnly = true;
                    this.txtWersja.Text = ParProg.LicencjaRodzaj;
                    this.txtDatado.Text = ParProg.LicencjaDatado.ToShortDateString();
                    this.txtStanowisko.Text = ParProg.LicencjaStanowisko;
                    this.txtFirma.Text = ParProg.LicencjaFirma;
                    this.txtKlucz.Text = ParProg.LicencjaKlucz;
                    this.labdni.Text = this.PozostaloDni(ParProg.LicencjaDatado);
                    this.txtLiczba.Text = ParProg.LicencjaLiczba.ToString();
                    FunReg.ProgKeySave("Kod aktywacyjny", this.txtKod.Text);

                    if (ParProg.LicencjaRodzaj == "demo")
                    {
                        // Here a demo counts as ended from the expiry date itself. With an expiry
                        // of the 10th and today the 10th, the code is reported as outdated,
                        // whereas Load still treats that day as active.
                        if (DateTime.Today >= ParProg.LicencjaDatado)
                        {
                            // demo po wygaśnięciu licencji
                            this.txtKod.Text = "Nieaktualny kod.";
                            this.labOpisdemo.Text = "Wersja demonstracyjna została już aktywowana." + "\n\r" + "\r\n" + "Minął 30 dniowy okres testowy." + "\n\r" + "Kup licencję programu lub usuń program z komputera.";
                        }
                        else
                        {
                            // okres demo 30 dni
                            this.txtKod.Text = "30-dniowy okres testowy został poprawnie aktywowany. Otwórz demonstacyjną bazę danych i zapoznaj się z programem. Możesz utworzyć własną bazę danych, wprowadzać przykładowe lub rzeczywiste dane.";
                            this.labOpisdemo.Text = "Wersja demonstracyjna została aktywowana." + "\n\r" + "\r\n" + "Masz 30 dni na zapoznanie się z programem." + "\n\r" + "Kliknij Ok aby uruchomić program.";
                        }

                        this.butPobierzkod.Enabled = false;
                    }
                    else
                    {
                        // licencja pełnowersyjna
                        this.labOpisdemo.Text = "Program został aktywowany.\n\r\r\nLicencja ważna do dnia: ";
                        // A date on or after 19 January 2038 is shown as "wieczysta" instead of
                        // the date from txtDatado.
                        if (ParProg.LicencjaDatado >= new DateTime(2038, 1, 19))
                        {
                            this.labOpisdemo.Text += "wieczysta\n";
                        }
                        else
                        {
                            this.labOpisdemo.Text += this.txtDatado.Text + "\n\r";
                        }

                        // Days are truncated toward zero as in Load, so an expiry earlier today
                        // still gives 0 and counts as valid.
                        int noddni = (ParProg.LicencjaDatado - DateTime.Now).Days;
                        if (noddni >= 0)
                        {
                            this.labOpisdemo.Text += "Kliknij Ok aby uruchomić program.";
                            this.butPobierzkod.Enabled = false;
                        }
                        else
                        {
                            this.labOpisdemo.Text += "Termin ważności licencji dobiegł końca.";
                            this.txtKod.Text = "1. Kliknij Zamów przedłużenie licencji (utworzony zostanie e-mail zawierający zamówienie)" + "\r\n" +
                                            "2. Wyślij zamówienie - otrzymasz fakturę Pro-Forma" + "\r\n" +
                                            "3. Zapłać za licencję i kliknij Pobierz Kod aktywacyjny.";
                            // For an expired full licence, the code field is unlocked and fetching
                            // is enabled. The ordering steps in txtKod can then be replaced with a
                            // new code.
                            this.txtKod.ReadOnly = false;
                            this.butPobierzkod.Enabled = true;
                        }
                    }
                }

                this.KolorPolLicencji();
            }
            else
            {
                this.txtDatado.BackColor = SystemColors.Control;
                this.txtAsystado.BackColor = SystemColors.Control;
            }
        }

        /// <summary>
        /// Kolor tła pól demo i licencja - zależnie od okresu ważności licencji
        /// </summary>
        private void KolorPolLicencji()
        {
            // kolor dla daty ważności licencji
            if (DateTime.Now > ParProg.LicencjaDatado)
            {
                // Past expiry the field is red. Within LicencjaDniZolte days it is orange.
                // Otherwise it uses the normal control colour.
                this.txtDatado.BackColor = Color.Red;
            }
            else if (DateTime.Now.AddDays(ParProg.LicencjaDniZolte) > ParProg.LicencjaDatado)
            {
                this.txtDatado.BackColor = Color.Orange;
            }
            else
            {
                this.txtDatado.BackColor = SystemColors.Control;
            }

            // kolor światła stanu licencji
            if (DateTime.Now > ParProg.LicencjaDatado)
            {
                // The light uses a window 4 days shorter than the field colour. With the demo
                // value of 14 and an expiry in 12 days, the field is orange but the light stays
                // green; at 9 days the light is yellow.
                this.picswiatlo.Image = Properties.Resources.swiatlo_czerone;
            }
            else if (DateTime.Now.AddDays(ParProg.LicencjaDniZolte - 4) > ParProg.LicencjaDatado)
            {
                this.picswiatlo.Image = Properties.Resources.swiatlo_zolte;
            }
            else
            {
                this.picswiatlo.Image = Properties.Resources.swiatlo_zielone;
            }
        }

        /// <summary>
        /// Budowanie odnośnika HTML i odczyt klucza licencyjnego z serwerowni (jeżeli wystąpi błąd zwracany jest opis błędu)
        /// </summary>
        private string RegisterViaURL(string par_program, string par_firma, string par_stanowisko, string par_klucz, string par_id)
        {
            // Every parameter goes through Koduj, so a null becomes empty and reserved characters
            // cannot split the query. The result is whatever OdczytAktywacja returns: the code, an
            // error message or an empty string.
            string url = "https://www.seldarel.example/aktywacja/aktywacja.php?akcja=getkey" +
            "&program=" + Koduj(par_program) +
            "&firma=" + Koduj(par_firma) +
            "&stanowisko=" + Koduj(par_stanowisko) +
            "&klucz=" + Koduj(par_klucz) +
            "&id=" + Koduj(par_id);

            return this.OdczytAktywacja(url);
        }

        /// <summary>
        /// Kodowanie wartości parametru odnośnika
        /// </summary>
        private static string Koduj(string par_wartosc)
        {
            // EscapeDataString percent-encodes reserved characters. For example, "Firma A&B"
            // becomes "Firma%20A%26B", so the ampersand cannot start a new query parameter.
            return Uri.EscapeDataString(par_wartosc ?? "");
        }

        /// <summary>
        /// Talks to the helper program through registry values under the Tmp subkey. It returns the
        /// Kod value only if Wynik is "1", returns the exception message if the process cannot
        /// start, and otherwise returns an empty string.
        /// </summary>
        private string OdczytAktywacja(string url)
        {
            string odp = "";

            // This is the start time for the 5000 ms limit. The later int subtraction is
            // unchecked, so it still gives the elapsed milliseconds if TickCount wraps.
            int kod_start = Environment.TickCount;

            // Operacja and Wynik are reset before the helper starts. This way a "Koniec" or "1"
            // left from an earlier run cannot end the wait or count as success.
            FunReg.ProgSubKeySave("Tmp", "Operacja", "Odczyt danych...");
            FunReg.ProgSubKeySave("Tmp", "Wynik", "0");

            Process kontroler = new Process();
            // Full path: Mono looks a bare name up in the current folder only, not the program's.
            kontroler.StartInfo.FileName = Application.StartupPath + @"\gallavel.exe";
            // Spaces in the URL are replaced with %20 because the URL is passed as one
            // space-separated argument. The trailing registry path names where the tool writes its
            // result; it is quoted, because Mono splits arguments the Unix shell way, where an
            // unquoted backslash is dropped.
            kontroler.StartInfo.Arguments = "LIC_Read 0 " + url.Replace(" ", "%20") + " odczyt \"Norvedex_Firma\\Kontroler_12\\Tmp\"";

            try
            {
                kontroler.Start();
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

            // Pending UI messages are processed once before the loop. The loop itself does not
            // pump messages, so the form does not repaint during a wait of up to 5 seconds.
            string nodoper = FunReg.ProgSubKeyRead("Tmp", "Operacja", "");
            Application.DoEvents();

            while (nodoper != "Koniec")          // odczytanie operacji z rejestru
            {
                nodoper = FunReg.ProgSubKeyRead("Tmp", "Operacja", "");
                // After 5000 ms the wait ends whether or not "Koniec" has appeared. Wynik is then
                // read as it stands.
                if ((Environment.TickCount - kod_start) >= 5000)   // timer
                {
                    break;
                }
            }

            Application.DoEvents();
            // Wynik and Kod are read only after a further 500 ms pause, which also happens after a
            // timeout.
            Thread.Sleep(500);

            string nodwynik = FunReg.ProgSubKeyRead("Tmp", "Wynik", "");
            if (nodwynik == "1")                  // poprawny odczyt wyniku
            {
                odp = FunReg.ProgSubKeyRead("Tmp", "Kod", "");
            }

            return odp;
        }

        /// <summary>
        /// Zmiana zawartości pola klucz licencyjny bezpośrednio we właściwości
        /// </summary>
        private void txtKlucz_TextChanged(object sender, EventArgs e)
        {
            // AssignedEditPositionCount counts only typed characters, not the mask's literal
            // dashes, so 0 means no key has been entered. Any key edit re-enables the fetch
            // button, even when Load disabled it.
            if (this.txtKlucz.MaskedTextProvider.AssignedEditPositionCount == 0)
            {
                // sygnalizacja okresu testoewgo (30 dni) bez wprowadzania klucza licencyjnego 
                this.labOpisdemo.Text = "Aby aktywować bezpłatny, 30-dniowy okres testowy" + "\n\r" + "wprowadź nazwę użytkownika i nazwę firmy (pole klucz licencyjny" + "\n\r" + "pozostaw puste), nastepnie kliknij  [Pobierz kod aktywacyjny]." +
                                    "\n\r" + "Aby aktywować zakupioną licencję musisz wprowadzić klucz licencyjny.";
            }
            else
            {
                // sygnalizacja aktywacji zakupionej licencji
                this.labOpisdemo.Text = "Aby aktywować zakupioną licencję wprowadź nazwę użytkownika," + "\n\r" + "firmy oraz klucz licencyjny w brzmieniu podanym na potwierdzeniu" + "\r\n" +
                                    "zakupu (e-mail), nośniku lub dokumencie zakupu licencji." + "\n\r" + "Aby aktywować okres testowy pole klucz licencyjny pozostaw puste.";
            }

            this.butPobierzkod.Enabled = true;
        }

        /// <summary>
        /// Returns "0 dni" after expiry. Otherwise it returns whole days, truncated: 2 days and 20
        /// hours left gives "2 dni", and an expiry later today gives "0 dni".
        /// </summary>
        private string PozostaloDni(DateTime par_data)
        {
            // 0dni gdy przekroczony wyrminu ważności licencji
            if (DateTime.Now > par_data) return "0 dni";
            else
            {
                TimeSpan odstep;
                odstep = par_data - DateTime.Now;
                int ndni = odstep.Days;
                return ndni.ToString() + " dni";
            }
        }

        /// <summary>
        /// Kasowanie zawartości pola klucz aktywacyjny i innych zakodowanych - usunięcie przycisk BACK lub DELETE
        /// </summary>
        private void txtKod_KeyDown(object sender, KeyEventArgs e)
        {
            // Back or Delete clears the code and all decoded fields in one keypress and unlocks
            // the code for new input. User, firm and licence key are kept. Clearing txtKod raises
            // txtKod_TextChanged with an empty text.
            if (e.KeyCode == Keys.Back | e.KeyCode == Keys.Delete)
            {
                this.txtKod.Text = "";
                this.txtWersja.Text = "";
                this.txtLiczba.Text = "";
                this.txtDatado.Text = "";
                this.txtWersjaProg.Text = "";
                this.txtDataExe.Text = "";
                this.txtAsystado.Text = "";
                this.txtKod.ReadOnly = false;
                this.butPobierzkod.Enabled = true;
            }
        }

        /// <summary>
        /// Generowanie klucza (pełnej wersji) na podstawie wprowadzonych danych (testowe)
        /// </summary>
        private void butGeneruj_Click(object sender, EventArgs e)
        {
            this.txtDatado.Text = "2011-07-30";
            string s;
            s = this.txtFirma.Text + "|" + this.txtStanowisko.Text + "|" + this.txtKlucz.Text + "|" + this.txtLiczba.Text + "|" + Application.ProductName + "|Premium|" + this.txtDatado.Text;
            this.txtKod.Text = FunLic.EncryptRJ256(s);
        }

        /// <summary>
        /// Odnośnik do programu
        /// </summary>
        private void linkProgram2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Each link handler opens the current label text, which Load set from ParProg for this
            // label.
            FunSys.WwwOtworz(this.linkProgram2.Text);
        }

        /// <summary>
        /// Odnośnik do sklepu
        /// </summary>
        private void linkSklep_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FunSys.WwwOtworz(this.linkSklep.Text);
        }

        /// <summary>
        /// Strona programu
        /// </summary>
        private void linkProgram_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FunSys.WwwOtworz(this.linkProgram.Text);
        }

        /// <summary>
        /// Cennik
        /// </summary>
        private void linkLicencja_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Although its name refers to the licence, this handler is attached to linkCennik and
            // opens the price-list address.
            FunSys.WwwOtworz(this.linkCennik.Text);
        }

        /// <summary>
        /// Wyświetl tekst licencji
        /// </summary>
        private void linkLicencjaText_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Load does not set this label, so the designer text is the address that opens.
            FunSys.WwwOtworz(this.linkLicencjaText.Text);
        }

        /// <summary>
        /// Dostawca programu (e-mail)
        /// </summary>
        private void linkDMSMail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens a new e-mail to the label's address with "Pytanie" plus the product name as
            // the subject, an empty body and no attachments.
            FunSys.EMailOtworzNowy(this.linkDMSMail.Text, "Pytanie " + Application.ProductName, "", new string[0]);
        }

        /// <summary>
        /// Sklep (e-mail)
        /// </summary>
        private void linkSklepMail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FunSys.EMailOtworzNowy(this.linkSklepMail.Text, "Pytanie " + Application.ProductName, "", new string[0]);
        }

        /// <summary>
        /// Kupno licencji
        /// </summary>
        private void butKupLicencje_Click(object sender, EventArgs e)
        {
            string s;
            s = "Proszę o przysłanie faktury pro forma\r\n";
            s = s + "na zakup licencji programu DMS Forms." + "\r\n" + "\r\n";
            s = s + "Licencja na okres: 1 rok, 2 lata, 3 lata (niepotrzebne usunąć)" + "\r\n" + "\r\n";
            s = s + "Osoba do kontaktu w sprawie zakupu licencji" + "\r\n";
            s = s + "Imię i nazwisko: " + "\r\n";
            s = s + "Telefon: " + "\r\n" + "\r\n";
            s = s + "Uwagi: " + "\r\n" + "\r\n";
            s = s + "Dane obecnie posiadanej licencji (nie usuwać!)" + "\r\n";
            s = s + "Nazwa użytkownika: " + this.txtStanowisko.Text + "\r\n";
            s = s + "Nazwa firmy: " + this.txtFirma.Text + "\r\n";
            s = s + "Klucz licencyjny: " + this.txtKlucz.Text + "\r\n";
            s = s + "Data zakończenia: " + this.txtDatado.Text + "\r\n";
            s = s + "Wersja programu: " + this.txtWersja.Text + "\r\n";
            s = s + "Liczba użytkowników: " + this.txtLiczba.Text + "\r\n";
            FunSys.EMailOtworzNowy("norvedex@seldarel.example", "Przedłużenie licencji", s, new string[0]);
        }

        /// <summary>
        /// Wysyłka zapytania ofertowego na asystę
        /// </summary>
        private void linkZapytanie_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string s = "";
            if (ParBaza.RaportNaglowek1.Length > 0)
            {
                s = s + ParBaza.RaportNaglowek1 + "\n";
                s = s + ParBaza.RaportNaglowek2 + "\n";
                s = s + ParBaza.RaportNaglowek3 + "\n";
                s = s + ParBaza.RaportNaglowek4 + "\n";
            }
            else
            {
                s = s + "[Nazwa firmy] - uzupełnij dane\n";
                s = s + "[Adres firmy] - uzupełnij dane\n";
                s = s + "[NIP firmy] - uzupełnij dane\n";
                s = s + "[Telefon] - uzupełnij dane\n";
            }

            s = s + "\n";
            s = s + "\n";
            s = s + "Zapytanie ofertowe\n";
            s = s + "\n";
            s = s + "Proszę o przesłanie faktury Pro-Forma na usługę świadczenia asysty producenta\n";
            s = s + "na oprogramowanie: " + Application.ProductName + ", wersja: " + ParProg.ProgramRodzaj + ".\n";
            s = s + "\n";
            s = s + "Dane licencji\n";
            s = s + "==============\n";
            s = s + "Rodzaj: " + ParProg.LicencjaRodzaj + " \n";
            s = s + "Użytkownik: " + ParProg.LicencjaStanowisko + " \n";
            s = s + "Firma: " + ParProg.LicencjaFirma + " \n";
            s = s + "Klucz: " + ParProg.LicencjaKlucz + " \n";
            s = s + "Liczba użytkowników: " + ParProg.LicencjaLiczba.ToString() + " \n";
            if (ParProg.LicencjaDatado >= new DateTime(2038, 1, 18))
            {
                s = s + "Licencja ważna do: wieczysta\n";
            }
            else
            {
                s = s + "Licencja ważna do: " + ParProg.LicencjaDatado.ToShortDateString() + " \n";
            }

            s = s + "\n";
            s = s + "\n";
            s = s + "\n";
            FunSys.EMailOtworzNowy("norvedex@seldarel.example", "Zapytanie ofertowe - asysta", s, new string[0]);
        }

        /// <summary>
        /// Zwalnia wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The tab pages are added in the order general, activation, contact, error, and
        /// butOk_Click relies on this order for its index. butAnuluj carries DialogResult.Cancel
        /// and closes the dialog without a handler, while butOk has no DialogResult of its own. The
        /// key mask takes 16 ASCII alphanumeric characters in upper case, user is limited to 20
        /// characters and firm to 30, and Optimum starts checked.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgDemo));
            this.butAnuluj = new System.Windows.Forms.Button();
            this.butOk = new System.Windows.Forms.Button();
            this.tabDemo = new System.Windows.Forms.TabControl();
            this.tabOgolne = new System.Windows.Forms.TabPage();
            this.label35 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.linkProgram2 = new System.Windows.Forms.LinkLabel();
            this.label7 = new System.Windows.Forms.Label();
            this.tabLicencja = new System.Windows.Forms.TabPage();
            this.txtWersjaProg = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.txtDataExe = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.txtLiczba = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtKlucz = new System.Windows.Forms.MaskedTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtWersja = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtAsystado = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.txtDatado = new System.Windows.Forms.TextBox();
            this.txtKod = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.labKod = new System.Windows.Forms.Label();
            this.labOpisdemo = new System.Windows.Forms.Label();
            this.butPobierzkod = new System.Windows.Forms.Button();
            this.txtFirma = new System.Windows.Forms.TextBox();
            this.txtStanowisko = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tabKontakt = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.linkProgram = new System.Windows.Forms.LinkLabel();
            this.label10 = new System.Windows.Forms.Label();
            this.linkLicencjaText = new System.Windows.Forms.LinkLabel();
            this.label11 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.linkCennik = new System.Windows.Forms.LinkLabel();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.linkDMSMail = new System.Windows.Forms.LinkLabel();
            this.linkSklepMail = new System.Windows.Forms.LinkLabel();
            this.label12 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.linkSklep = new System.Windows.Forms.LinkLabel();
            this.label24 = new System.Windows.Forms.Label();
            this.labInfo = new System.Windows.Forms.Label();
            this.tabBlad = new System.Windows.Forms.TabPage();
            this.lvBlad = new System.Windows.Forms.ListView();
            this.colNazwa = new System.Windows.Forms.ColumnHeader();
            this.colIP = new System.Windows.Forms.ColumnHeader();
            this.colGodz = new System.Windows.Forms.ColumnHeader();
            this.colKlucz = new System.Windows.Forms.ColumnHeader();
            this.colLiczba = new System.Windows.Forms.ColumnHeader();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.labdni = new System.Windows.Forms.Label();
            this.labProgram = new System.Windows.Forms.Label();
            this.labdniopis = new System.Windows.Forms.Label();
            this.labStatus = new System.Windows.Forms.Label();
            this.picswiatlo = new System.Windows.Forms.PictureBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbPremium = new System.Windows.Forms.RadioButton();
            this.rbOptimum = new System.Windows.Forms.RadioButton();
            this.rbStandard = new System.Windows.Forms.RadioButton();
            this.tabDemo.SuspendLayout();
            this.tabOgolne.SuspendLayout();
            this.tabLicencja.SuspendLayout();
            this.tabKontakt.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabBlad.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picswiatlo)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // butAnuluj
            // 
            this.butAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butAnuluj.Location = new System.Drawing.Point(593, 345);
            this.butAnuluj.Name = "butAnuluj";
            this.butAnuluj.Size = new System.Drawing.Size(71, 23);
            this.butAnuluj.TabIndex = 12;
            this.butAnuluj.Text = "Anuluj";
            this.butAnuluj.UseVisualStyleBackColor = true;
            // 
            // butOk
            // 
            this.butOk.Location = new System.Drawing.Point(514, 345);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(73, 23);
            this.butOk.TabIndex = 11;
            this.butOk.Text = "OK";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += new System.EventHandler(this.butOk_Click);
            // 
            // tabDemo
            // 
            this.tabDemo.Controls.Add(this.tabOgolne);
            this.tabDemo.Controls.Add(this.tabLicencja);
            this.tabDemo.Controls.Add(this.tabKontakt);
            this.tabDemo.Controls.Add(this.tabBlad);
            this.tabDemo.Location = new System.Drawing.Point(23, 47);
            this.tabDemo.Name = "tabDemo";
            this.tabDemo.SelectedIndex = 0;
            this.tabDemo.Size = new System.Drawing.Size(641, 282);
            this.tabDemo.TabIndex = 13;
            // 
            // tabOgolne
            // 
            this.tabOgolne.Controls.Add(this.groupBox2);
            this.tabOgolne.Controls.Add(this.label35);
            this.tabOgolne.Controls.Add(this.label34);
            this.tabOgolne.Controls.Add(this.label33);
            this.tabOgolne.Controls.Add(this.label32);
            this.tabOgolne.Controls.Add(this.label31);
            this.tabOgolne.Controls.Add(this.label8);
            this.tabOgolne.Controls.Add(this.label21);
            this.tabOgolne.Controls.Add(this.linkProgram2);
            this.tabOgolne.Controls.Add(this.label7);
            this.tabOgolne.Location = new System.Drawing.Point(4, 22);
            this.tabOgolne.Name = "tabOgolne";
            this.tabOgolne.Padding = new System.Windows.Forms.Padding(3);
            this.tabOgolne.Size = new System.Drawing.Size(633, 256);
            this.tabOgolne.TabIndex = 0;
            this.tabOgolne.Text = "Podstawowe informacje";
            this.tabOgolne.UseVisualStyleBackColor = true;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(37, 131);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(446, 26);
            this.label35.TabIndex = 14;
            this.label35.Text = "- czasowa (roczna), bezpłatne aktualizacje i asysta w okresie licencji.\r\n- wieczysta, bezpłatne aktualizacje i asysta przez okres jednego roku od daty zakupu licencji.";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(37, 178);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(388, 39);
            this.label34.TabIndex = 13;
            this.label34.Text = resources.GetString("label34.Text");
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label33.Location = new System.Drawing.Point(21, 163);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(79, 13);
            this.label33.TabIndex = 12;
            this.label33.Text = "Bazy danych";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label32.Location = new System.Drawing.Point(21, 118);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(97, 13);
            this.label32.TabIndex = 11;
            this.label32.Text = "Rodzaje licencji";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label31.Location = new System.Drawing.Point(21, 68);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(102, 13);
            this.label31.TabIndex = 10;
            this.label31.Text = "Wersje programu";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(37, 82);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(372, 26);
            this.label8.TabIndex = 9;
            this.label8.Text = "Standard - przeznaczona do pracy na jednym stanowisku (komputerze)\r\nOptimum - przeznaczona do pracy w sieciach lokalnych i rozległych (internet).";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(6, 231);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(270, 13);
            this.label21.TabIndex = 8;
            this.label21.Text = "Więcej informacji o programie można znaleźć na stronie:";
            // 
            // linkProgram2
            // 
            this.linkProgram2.AutoSize = true;
            this.linkProgram2.Location = new System.Drawing.Point(282, 231);
            this.linkProgram2.Name = "linkProgram2";
            this.linkProgram2.Size = new System.Drawing.Size(150, 13);
            this.linkProgram2.TabIndex = 7;
            this.linkProgram2.TabStop = true;
            this.linkProgram2.Text = "http://www.seldarel.example/norvedex-";
            this.linkProgram2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkProgram2_LinkClicked);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(21, 20);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(583, 39);
            this.label7.TabIndex = 3;
            this.label7.Text = resources.GetString("label7.Text");
            // 
            // tabLicencja
            // 
            this.tabLicencja.Controls.Add(this.txtWersjaProg);
            this.tabLicencja.Controls.Add(this.label38);
            this.tabLicencja.Controls.Add(this.txtDataExe);
            this.tabLicencja.Controls.Add(this.label37);
            this.tabLicencja.Controls.Add(this.txtLiczba);
            this.tabLicencja.Controls.Add(this.label18);
            this.tabLicencja.Controls.Add(this.txtKlucz);
            this.tabLicencja.Controls.Add(this.label4);
            this.tabLicencja.Controls.Add(this.txtWersja);
            this.tabLicencja.Controls.Add(this.label6);
            this.tabLicencja.Controls.Add(this.txtAsystado);
            this.tabLicencja.Controls.Add(this.label26);
            this.tabLicencja.Controls.Add(this.txtDatado);
            this.tabLicencja.Controls.Add(this.txtKod);
            this.tabLicencja.Controls.Add(this.label16);
            this.tabLicencja.Controls.Add(this.labKod);
            this.tabLicencja.Controls.Add(this.labOpisdemo);
            this.tabLicencja.Controls.Add(this.butPobierzkod);
            this.tabLicencja.Controls.Add(this.txtFirma);
            this.tabLicencja.Controls.Add(this.txtStanowisko);
            this.tabLicencja.Controls.Add(this.label3);
            this.tabLicencja.Controls.Add(this.label2);
            this.tabLicencja.Location = new System.Drawing.Point(4, 22);
            this.tabLicencja.Name = "tabLicencja";
            this.tabLicencja.Padding = new System.Windows.Forms.Padding(3);
            this.tabLicencja.Size = new System.Drawing.Size(633, 256);
            this.tabLicencja.TabIndex = 2;
            this.tabLicencja.Text = "Aktywacja licencji, asysty";
            this.tabLicencja.UseVisualStyleBackColor = true;
            // 
            // txtWersjaProg
            // 
            this.txtWersjaProg.Location = new System.Drawing.Point(114, 217);
            this.txtWersjaProg.Name = "txtWersjaProg";
            this.txtWersjaProg.ReadOnly = true;
            this.txtWersjaProg.Size = new System.Drawing.Size(76, 20);
            this.txtWersjaProg.TabIndex = 38;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(17, 220);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(90, 13);
            this.label38.TabIndex = 37;
            this.label38.Text = "Wersja programu:";
            // 
            // txtDataExe
            // 
            this.txtDataExe.Location = new System.Drawing.Point(318, 217);
            this.txtDataExe.Name = "txtDataExe";
            this.txtDataExe.ReadOnly = true;
            this.txtDataExe.Size = new System.Drawing.Size(82, 20);
            this.txtDataExe.TabIndex = 36;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(203, 220);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(109, 13);
            this.label37.TabIndex = 35;
            this.label37.Text = "Data wersji programu:";
            // 
            // txtLiczba
            // 
            this.txtLiczba.Location = new System.Drawing.Point(362, 189);
            this.txtLiczba.Name = "txtLiczba";
            this.txtLiczba.ReadOnly = true;
            this.txtLiczba.Size = new System.Drawing.Size(38, 20);
            this.txtLiczba.TabIndex = 34;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(245, 192);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(111, 13);
            this.label18.TabIndex = 33;
            this.label18.Text = "Liczba użytkowników:";
            // 
            // txtKlucz
            // 
            this.txtKlucz.AsciiOnly = true;
            this.txtKlucz.Location = new System.Drawing.Point(114, 93);
            this.txtKlucz.Mask = ">AAAA-AAAA-AAAA-AAAA";
            this.txtKlucz.Name = "txtKlucz";
            this.txtKlucz.Size = new System.Drawing.Size(149, 20);
            this.txtKlucz.TabIndex = 32;
            this.txtKlucz.TextChanged += new System.EventHandler(this.txtKlucz_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(22, 96);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(85, 13);
            this.label4.TabIndex = 28;
            this.label4.Text = "Klucz licencyjny:";
            // 
            // txtWersja
            // 
            this.txtWersja.Location = new System.Drawing.Point(114, 189);
            this.txtWersja.Name = "txtWersja";
            this.txtWersja.ReadOnly = true;
            this.txtWersja.Size = new System.Drawing.Size(111, 20);
            this.txtWersja.TabIndex = 27;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(30, 192);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(78, 13);
            this.label6.TabIndex = 26;
            this.label6.Text = "Rodzaj licencji:";
            // 
            // txtAsystado
            // 
            this.txtAsystado.Location = new System.Drawing.Point(537, 217);
            this.txtAsystado.Name = "txtAsystado";
            this.txtAsystado.ReadOnly = true;
            this.txtAsystado.Size = new System.Drawing.Size(82, 20);
            this.txtAsystado.TabIndex = 14;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(410, 220);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(121, 13);
            this.label26.TabIndex = 13;
            this.label26.Text = "Termin ważności asysty:";
            // 
            // txtDatado
            // 
            this.txtDatado.Location = new System.Drawing.Point(537, 189);
            this.txtDatado.Name = "txtDatado";
            this.txtDatado.ReadOnly = true;
            this.txtDatado.Size = new System.Drawing.Size(82, 20);
            this.txtDatado.TabIndex = 12;
            // 
            // txtKod
            // 
            this.txtKod.Location = new System.Drawing.Point(114, 130);
            this.txtKod.Multiline = true;
            this.txtKod.Name = "txtKod";
            this.txtKod.Size = new System.Drawing.Size(505, 49);
            this.txtKod.TabIndex = 8;
            this.txtKod.TextChanged += new System.EventHandler(this.txtKod_TextChanged);
            this.txtKod.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtKod_KeyDown);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(407, 192);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(124, 13);
            this.label16.TabIndex = 11;
            this.label16.Text = "Termin ważności licencji:";
            // 
            // labKod
            // 
            this.labKod.AutoSize = true;
            this.labKod.Location = new System.Drawing.Point(10, 130);
            this.labKod.Name = "labKod";
            this.labKod.Size = new System.Drawing.Size(98, 39);
            this.labKod.TabIndex = 7;
            this.labKod.Text = "lub wklej otrzymany\r\nod sprzedawcy\r\nkod aktywacyjny:";
            this.labKod.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labOpisdemo
            // 
            this.labOpisdemo.AutoSize = true;
            this.labOpisdemo.Location = new System.Drawing.Point(272, 24);
            this.labOpisdemo.Name = "labOpisdemo";
            this.labOpisdemo.Size = new System.Drawing.Size(346, 52);
            this.labOpisdemo.TabIndex = 5;
            this.labOpisdemo.Text = resources.GetString("labOpisdemo.Text");
            // 
            // butPobierzkod
            // 
            this.butPobierzkod.Location = new System.Drawing.Point(275, 91);
            this.butPobierzkod.Name = "butPobierzkod";
            this.butPobierzkod.Size = new System.Drawing.Size(149, 23);
            this.butPobierzkod.TabIndex = 4;
            this.butPobierzkod.Text = "Pobierz kod aktywacyjny";
            this.butPobierzkod.UseVisualStyleBackColor = true;
            this.butPobierzkod.Click += new System.EventHandler(this.butPobierzkod_Click);
            // 
            // txtFirma
            // 
            this.txtFirma.Location = new System.Drawing.Point(114, 56);
            this.txtFirma.MaxLength = 30;
            this.txtFirma.Name = "txtFirma";
            this.txtFirma.Size = new System.Drawing.Size(149, 20);
            this.txtFirma.TabIndex = 3;
            // 
            // txtStanowisko
            // 
            this.txtStanowisko.Location = new System.Drawing.Point(114, 24);
            this.txtStanowisko.MaxLength = 20;
            this.txtStanowisko.Name = "txtStanowisko";
            this.txtStanowisko.Size = new System.Drawing.Size(149, 20);
            this.txtStanowisko.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(40, 59);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(67, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Nazwa firmy:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(42, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Użytkownik:";
            // 
            // tabKontakt
            // 
            this.tabKontakt.Controls.Add(this.groupBox1);
            this.tabKontakt.Controls.Add(this.label25);
            this.tabKontakt.Controls.Add(this.linkSklep);
            this.tabKontakt.Controls.Add(this.label24);
            this.tabKontakt.Controls.Add(this.labInfo);
            this.tabKontakt.Location = new System.Drawing.Point(4, 22);
            this.tabKontakt.Name = "tabKontakt";
            this.tabKontakt.Padding = new System.Windows.Forms.Padding(3);
            this.tabKontakt.Size = new System.Drawing.Size(633, 256);
            this.tabKontakt.TabIndex = 3;
            this.tabKontakt.Text = "Zakup licencji - kontakt";
            this.tabKontakt.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.linkProgram);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.linkLicencjaText);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.linkCennik);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.linkDMSMail);
            this.groupBox1.Controls.Add(this.linkSklepMail);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Location = new System.Drawing.Point(20, 137);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(592, 100);
            this.groupBox1.TabIndex = 22;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Dane kontaktowe";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(11, 23);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(88, 13);
            this.label9.TabIndex = 7;
            this.label9.Text = "Strona programu:";
            // 
            // linkProgram
            // 
            this.linkProgram.AutoSize = true;
            this.linkProgram.Location = new System.Drawing.Point(105, 23);
            this.linkProgram.Name = "linkProgram";
            this.linkProgram.Size = new System.Drawing.Size(161, 13);
            this.linkProgram.TabIndex = 6;
            this.linkProgram.TabStop = true;
            this.linkProgram.Text = "http://www.seldarel.example/norvedex/...\r\n";
            this.linkProgram.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkProgram_LinkClicked);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(11, 71);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(72, 13);
            this.label10.TabIndex = 8;
            this.label10.Text = "Tekst licencji:";
            // 
            // linkLicencjaText
            // 
            this.linkLicencjaText.AutoSize = true;
            this.linkLicencjaText.Location = new System.Drawing.Point(89, 71);
            this.linkLicencjaText.Name = "linkLicencjaText";
            this.linkLicencjaText.Size = new System.Drawing.Size(188, 13);
            this.linkLicencjaText.TabIndex = 9;
            this.linkLicencjaText.TabStop = true;
            this.linkLicencjaText.Text = "http://www.seldarel.example/norvedex/licencja";
            this.linkLicencjaText.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLicencjaText_LinkClicked);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(11, 46);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(86, 13);
            this.label11.TabIndex = 10;
            this.label11.Text = "Aktualny cennik:";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label15.Location = new System.Drawing.Point(408, 71);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(165, 13);
            this.label15.TabIndex = 17;
            this.label15.Text = "12 000 00 00, 600 00 00 00";
            // 
            // linkCennik
            // 
            this.linkCennik.AutoSize = true;
            this.linkCennik.Location = new System.Drawing.Point(103, 46);
            this.linkCennik.Name = "linkCennik";
            this.linkCennik.Size = new System.Drawing.Size(184, 13);
            this.linkCennik.TabIndex = 11;
            this.linkCennik.TabStop = true;
            this.linkCennik.Text = "http://www.seldarel.example/norvedex/cennik";
            this.linkCennik.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLicencja_LinkClicked);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(340, 71);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(70, 13);
            this.label14.TabIndex = 16;
            this.label14.Text = "Telefoniczny:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(340, 23);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(117, 13);
            this.label13.TabIndex = 14;
            this.label13.Text = "W sprawach programu:";
            // 
            // linkDMSMail
            // 
            this.linkDMSMail.AutoSize = true;
            this.linkDMSMail.Location = new System.Drawing.Point(479, 23);
            this.linkDMSMail.Name = "linkDMSMail";
            this.linkDMSMail.Size = new System.Drawing.Size(95, 13);
            this.linkDMSMail.TabIndex = 15;
            this.linkDMSMail.TabStop = true;
            this.linkDMSMail.Text = "norvedex@seldarel.example";
            this.linkDMSMail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkDMSMail_LinkClicked);
            // 
            // linkSklepMail
            // 
            this.linkSklepMail.AutoSize = true;
            this.linkSklepMail.Location = new System.Drawing.Point(479, 46);
            this.linkSklepMail.Name = "linkSklepMail";
            this.linkSklepMail.Size = new System.Drawing.Size(94, 13);
            this.linkSklepMail.TabIndex = 13;
            this.linkSklepMail.TabStop = true;
            this.linkSklepMail.Text = "sklep@seldarel.example";
            this.linkSklepMail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSklepMail_LinkClicked);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(340, 46);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(133, 13);
            this.label12.TabIndex = 12;
            this.label12.Text = "W sprawie zakupu licencji:";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(17, 90);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(504, 26);
            this.label25.TabIndex = 21;
            this.label25.Text = "Po zakupie licencji kliknij na kartę Licencja, wprowadź otrzymaną nazwę użytkownika, nazwę firmy i klucz\r\nlicencyjny, następnie kliknij [ Pobierz kod aktywacyjny ].";
            // 
            // linkSklep
            // 
            this.linkSklep.AutoSize = true;
            this.linkSklep.Location = new System.Drawing.Point(316, 63);
            this.linkSklep.Name = "linkSklep";
            this.linkSklep.Size = new System.Drawing.Size(177, 13);
            this.linkSklep.TabIndex = 20;
            this.linkSklep.TabStop = true;
            this.linkSklep.Text = "http://www.seldarel.example/sklep/norvedex";
            this.linkSklep.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSklep_LinkClicked);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(17, 63);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(298, 13);
            this.label24.TabIndex = 19;
            this.label24.Text = "Zakup licencji programu odbywa się przez sklep internetowy:  ";
            // 
            // labInfo
            // 
            this.labInfo.AutoSize = true;
            this.labInfo.Location = new System.Drawing.Point(17, 12);
            this.labInfo.Name = "labInfo";
            this.labInfo.Size = new System.Drawing.Size(587, 39);
            this.labInfo.TabIndex = 18;
            this.labInfo.Text = resources.GetString("labInfo.Text");
            // 
            // tabBlad
            // 
            this.tabBlad.Controls.Add(this.lvBlad);
            this.tabBlad.Controls.Add(this.label23);
            this.tabBlad.Controls.Add(this.label22);
            this.tabBlad.Controls.Add(this.label5);
            this.tabBlad.Location = new System.Drawing.Point(4, 22);
            this.tabBlad.Name = "tabBlad";
            this.tabBlad.Padding = new System.Windows.Forms.Padding(3);
            this.tabBlad.Size = new System.Drawing.Size(633, 256);
            this.tabBlad.TabIndex = 4;
            this.tabBlad.Text = "Błąd liczby licencji";
            this.tabBlad.UseVisualStyleBackColor = true;
            // 
            // lvBlad
            // 
            this.lvBlad.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colNazwa,
            this.colIP,
            this.colGodz,
            this.colKlucz,
            this.colLiczba});
            this.lvBlad.Location = new System.Drawing.Point(18, 64);
            this.lvBlad.Name = "lvBlad";
            this.lvBlad.Size = new System.Drawing.Size(596, 126);
            this.lvBlad.TabIndex = 3;
            this.lvBlad.UseCompatibleStateImageBehavior = false;
            this.lvBlad.View = System.Windows.Forms.View.Details;
            // 
            // colNazwa
            // 
            this.colNazwa.Text = "Nazwa komputera";
            this.colNazwa.Width = 200;
            // 
            // colIP
            // 
            this.colIP.Text = "IP";
            this.colIP.Width = 100;
            // 
            // colGodz
            // 
            this.colGodz.Text = "Godz.";
            // 
            // colKlucz
            // 
            this.colKlucz.Text = "Klucz licencyjny";
            this.colKlucz.Width = 140;
            // 
            // colLiczba
            // 
            this.colLiczba.Text = "Licz.licencji";
            this.colLiczba.Width = 73;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(15, 203);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(561, 26);
            this.label23.TabIndex = 2;
            this.label23.Text = "Komunikat ten ma charakter informacyjny, może być spowodowany również zmianą konfiguracji sprzętowej stanowisk,\r\nprzenoszeniem oprogramowania na inne stanowiska itp. Żywotność komunikatu: 1 dzień.";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(15, 25);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(582, 26);
            this.label22.TabIndex = 1;
            this.label22.Text = resources.GetString("label22.Text");
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label5.Location = new System.Drawing.Point(15, 12);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(50, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Uwaga!";
            // 
            // labdni
            // 
            this.labdni.AutoSize = true;
            this.labdni.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labdni.Location = new System.Drawing.Point(273, 350);
            this.labdni.Name = "labdni";
            this.labdni.Size = new System.Drawing.Size(35, 13);
            this.labdni.TabIndex = 17;
            this.labdni.Text = "? dni";
            // 
            // labProgram
            // 
            this.labProgram.AutoSize = true;
            this.labProgram.Location = new System.Drawing.Point(20, 20);
            this.labProgram.Name = "labProgram";
            this.labProgram.Size = new System.Drawing.Size(87, 13);
            this.labProgram.TabIndex = 18;
            this.labProgram.Text = "Status programu:";
            // 
            // labdniopis
            // 
            this.labdniopis.AutoSize = true;
            this.labdniopis.Location = new System.Drawing.Point(37, 350);
            this.labdniopis.Name = "labdniopis";
            this.labdniopis.Size = new System.Drawing.Size(230, 13);
            this.labdniopis.TabIndex = 21;
            this.labdniopis.Text = "Do zakończenia działania programu pozostało:";
            // 
            // labStatus
            // 
            this.labStatus.AutoSize = true;
            this.labStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labStatus.Location = new System.Drawing.Point(113, 20);
            this.labStatus.Name = "labStatus";
            this.labStatus.Size = new System.Drawing.Size(518, 13);
            this.labStatus.TabIndex = 22;
            this.labStatus.Text = "pierwsze uruchomienie, wymagana aktywacja bezpłatnego 30-dniowego okresu testowego";
            // 
            // picswiatlo
            // 
            this.picswiatlo.Image = Properties.Resources.swiatlo_zielone;
            this.picswiatlo.InitialImage = Properties.Resources.swiatlo_szare;
            this.picswiatlo.Location = new System.Drawing.Point(16, 348);
            this.picswiatlo.Name = "picswiatlo";
            this.picswiatlo.Size = new System.Drawing.Size(22, 17);
            this.picswiatlo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picswiatlo.TabIndex = 23;
            this.picswiatlo.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rbPremium);
            this.groupBox2.Controls.Add(this.rbOptimum);
            this.groupBox2.Controls.Add(this.rbStandard);
            this.groupBox2.Location = new System.Drawing.Point(507, 82);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(97, 88);
            this.groupBox2.TabIndex = 17;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Testuj wersję";
            // 
            // rbPremium
            // 
            this.rbPremium.AutoSize = true;
            this.rbPremium.Location = new System.Drawing.Point(10, 65);
            this.rbPremium.Name = "rbPremium";
            this.rbPremium.Size = new System.Drawing.Size(65, 17);
            this.rbPremium.TabIndex = 2;
            this.rbPremium.Text = "Premium";
            this.rbPremium.UseVisualStyleBackColor = true;
            // 
            // rbOptimum
            // 
            this.rbOptimum.AutoSize = true;
            this.rbOptimum.Checked = true;
            this.rbOptimum.Location = new System.Drawing.Point(10, 42);
            this.rbOptimum.Name = "rbOptimum";
            this.rbOptimum.Size = new System.Drawing.Size(66, 17);
            this.rbOptimum.TabIndex = 1;
            this.rbOptimum.TabStop = true;
            this.rbOptimum.Text = "Optimum";
            this.rbOptimum.UseVisualStyleBackColor = true;
            // 
            // rbStandard
            // 
            this.rbStandard.AutoSize = true;
            this.rbStandard.Location = new System.Drawing.Point(10, 19);
            this.rbStandard.Name = "rbStandard";
            this.rbStandard.Size = new System.Drawing.Size(68, 17);
            this.rbStandard.TabIndex = 0;
            this.rbStandard.Text = "Standard";
            this.rbStandard.UseVisualStyleBackColor = true;
            // 
            // dlgDemo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(682, 381);
            this.Controls.Add(this.picswiatlo);
            this.Controls.Add(this.labStatus);
            this.Controls.Add(this.labdniopis);
            this.Controls.Add(this.labProgram);
            this.Controls.Add(this.labdni);
            this.Controls.Add(this.tabDemo);
            this.Controls.Add(this.butAnuluj);
            this.Controls.Add(this.butOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgDemo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Norvedex";
            this.Load += new System.EventHandler(this.dlgDemo_Load);
            this.tabDemo.ResumeLayout(false);
            this.tabOgolne.ResumeLayout(false);
            this.tabOgolne.PerformLayout();
            this.tabLicencja.ResumeLayout(false);
            this.tabLicencja.PerformLayout();
            this.tabKontakt.ResumeLayout(false);
            this.tabKontakt.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabBlad.ResumeLayout(false);
            this.tabBlad.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picswiatlo)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button butAnuluj;
        private System.Windows.Forms.Button butOk;
        private System.Windows.Forms.TabControl tabDemo;
        private System.Windows.Forms.TabPage tabOgolne;
        private System.Windows.Forms.TabPage tabLicencja;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labOpisdemo;
        private System.Windows.Forms.Button butPobierzkod;
        private System.Windows.Forms.TextBox txtFirma;
        private System.Windows.Forms.TextBox txtStanowisko;
        /// <summary>
        /// Serves both as input for a pasted code and as the output for fetched codes and messages.
        /// Every change to its text passes through txtKod_TextChanged.
        /// </summary>
        private System.Windows.Forms.TextBox txtKod;
        private System.Windows.Forms.Label labKod;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.LinkLabel linkLicencjaText;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.LinkLabel linkProgram;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.LinkLabel linkDMSMail;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.LinkLabel linkSklepMail;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.LinkLabel linkCennik;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtDatado;
        private System.Windows.Forms.Label label16;
        /// <summary>
        /// Shows the text from PozostaloDni. It is hidden for perpetual licences together with
        /// labdniopis and picswiatlo.
        /// </summary>
        private System.Windows.Forms.Label labdni;
        private System.Windows.Forms.Label labProgram;
        private System.Windows.Forms.TabPage tabKontakt;
        private System.Windows.Forms.LinkLabel linkProgram2;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label labInfo;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.LinkLabel linkSklep;
        private System.Windows.Forms.Label labdniopis;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtWersja;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label labStatus;
        /// <summary>
        /// Its mask state decides in butPobierzkod_Click whether a key is missing, partial or
        /// complete. Whether it is complete decides what PobierzKlucz sends.
        /// </summary>
        private System.Windows.Forms.MaskedTextBox txtKlucz;
        private System.Windows.Forms.TextBox txtLiczba;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TabPage tabBlad;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.ListView lvBlad;
        private System.Windows.Forms.ColumnHeader colNazwa;
        private System.Windows.Forms.ColumnHeader colIP;
        private System.Windows.Forms.ColumnHeader colGodz;
        private System.Windows.Forms.ColumnHeader colKlucz;
        private System.Windows.Forms.ColumnHeader colLiczba;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtAsystado;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox txtDataExe;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox txtWersjaProg;
        private System.Windows.Forms.Label label38;
        /// <summary>
        /// KolorPolLicencji sets this to a red, yellow or green image. Until that runs it shows the
        /// green image set by the designer.
        /// </summary>
        private System.Windows.Forms.PictureBox picswiatlo;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rbPremium;
        private System.Windows.Forms.RadioButton rbOptimum;
        private System.Windows.Forms.RadioButton rbStandard;
    }
}
