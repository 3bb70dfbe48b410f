/*
 * Holds the session-wide settings as static fields: the database connection, the signed-in user
 * with access lists, document and cost options, and report styling. OdczytStart fills the
 * connection and login from the program registry. OdczytUser then loads the user row by login and,
 * using the UserID and UserGrupa it sets, reads the group name, access lists and database
 * parameters. OdczytRaport loads the report appearance on its own. UserDostep and UserUprawnienia
 * check one user's rights over another by searching comma-separated lists.
 */
using System;
using System.Drawing;
using System.Data.OleDb;

namespace Norvedex
{
    class ParBaza
    {
        public static string BazaRodzaj = "";
        public static string BazaNazwa = "";
        public static string BazaConStr = "";
        public static string BazaPolaczenie = "";
        public static string BazaLokalizacja = "";
        public static string BazaLogin = "";
        public static string BazaHaslo = "";

        /// <summary>
        /// OdczytStart first fills this from the registry, and OdczytUser later overwrites it with
        /// the login column of the matching database row.
        /// </summary>
        public static string UserLogin = "";
        public static string UserNazwa = "";

        /// <summary>
        /// Stays 0 until OdczytUser finds a row; the follow-up queries in OdczytUser use whatever
        /// value it holds.
        /// </summary>
        public static int UserID = 0;
        /// <summary>
        /// Built as "group / user name"; the group part is empty when the user has no group.
        /// </summary>
        public static string UserNazwaGrupa = "";
        public static string UserSymbol = "";
        public static string UserKomSymbol = "";
        public static string UserStanowisko = "";
        public static string UserKomorka = "";
        public static string UserTelefon = "";
        public static string UserEMail = "";
        public static string UserNrPokoju = "";
        /// <summary>
        /// Filled through FunBaza.ToIntNull with 0, and then used to look up UserKomSymbol.
        /// </summary>
        public static int UserGrupa = 0;
        public static bool UserAdmin = false;

        /// <summary>
        /// Raw texts of the dostep and uprawnienia columns for the tables "zak_rejestry" and
        /// "zak_pliki_bankowe", plus dostep for "db_users_edycja". They are the same kind of comma
        /// lists that UserDostep and UserUprawnienia search.
        /// </summary>
        public static string UserDosRejestryZak = "";
        public static string UserUprRejestryZak = "";
        public static string UserDosPlikiBan = "";
        public static string UserUprPlikiBan = "";
        public static string UserDosUsers = "";

        /// <summary>
        /// Header texts that OdczytRaport stores without any parsing.
        /// </summary>
        public static string RaportNaglowek1 = "";
        public static string RaportNaglowek2 = "";
        public static string RaportNaglowek3 = "";
        public static string RaportNaglowek4 = "";
        public static string RaportNaglowekWydruk = "";
        /// <summary>
        /// Set only when OdczytRaport gets a stored logo stream; otherwise it stays null.
        /// </summary>
        public static Image RaportLogo = null;
        public static float RaportLogoFormat = 1F; // 1:1, 1,5:1, 2:1

        /// <summary>
        /// Footer flags stay true until OdczytRaport reads a stored value other than "1".
        /// </summary>
        public static bool RaportStopkaProgram = true;
        public static bool RaportStopkaBaza = true;
        public static bool RaportStopkaUser = true;
        public static bool RaportStopkaData = true;

        /// <summary>
        /// Replaced by the generic sans-serif family name when the stored font is not installed.
        /// </summary>
        public static string RaportFont = "Microsoft Sans Serif";
        public static int RaportEleTytulSize = 16;
        /// <summary>
        /// The colour fields hold the stored text as read, such as "Blue" or "Transparent", and are
        /// not converted here.
        /// </summary>
        public static string RaportEleTytulForeColor = "";
        public static string RaportEleTytulBackColor = "";
        public static int RaportElePodtytulSize = 12;
        public static string RaportElePodtytulForeColor = "";
        public static string RaportElePodtytulBackColor = "";
        public static int RaportEleSekcjaSize = 12;
        public static string RaportEleSekcjaForeColor = "";
        public static string RaportEleSekcjaBackColor = "";
        public static int RaportEleTekstSize = 9;
        public static string RaportEleTekstForeColor = "";
        public static string RaportEleTekstBackColor = "";
        public static int RaportEleTabNaglowekSize = 9;
        public static string RaportEleTabNaglowekForeColor = "";
        public static string RaportEleTabNaglowekBackColor = "";
        public static int RaportEleTabWierszSize = 9;
        public static string RaportEleTabWierszForeColor = "";
        public static string RaportEleTabWierszBackColor = "";
        public static int RaportEleNaglowekSize = 10;
        public static string RaportEleNaglowekForeColor = "";
        public static string RaportEleNaglowekBackColor = "";
        public static int RaportEleStopkaSize = 8;
        public static string RaportEleStopkaForeColor = "";
        public static string RaportEleStopkaBackColor = "";
        /// <summary>
        /// Line thickness is an integer parsed with Convert.ToInt32, while the line type stays a
        /// string such as "1".
        /// </summary>
        public static int RaportLinLinieSize = 1;
        public static string RaportLinLinieColor = "";
        public static string RaportLinLinieType = "";
        public static int RaportLinNaglowekSize = 1;
        public static string RaportLinNaglowekColor = "";
        public static string RaportLinNaglowekType = "";
        public static int RaportLinStopkaSize = 1;
        public static string RaportLinStopkaColor = "";
        public static string RaportLinStopkaType = "";

        public static bool DokAdminEdycja = false;
        public static bool DokEdycjaBlok = false;
        /// <summary>
        /// Parsed with Convert.ToInt32, so a non-numeric stored value throws inside OdczytUser.
        /// </summary>
        public static int DokEdycjaBlokDni = 0;

        public static string DokPlikiBank = ""; //lista dok_id dokumentów z "pliban|" w sekcjach

        /// <summary>
        /// Kept as raw strings and not parsed into dates here.
        /// </summary>
        public static string RejestrDataOd = "";
        public static string RejestrDataDo = "";
        public static string DokumentDataOd = "";
        public static string DokumentDataDo = "";

        public static string KosztyWaluta = "";
        /// <summary>
        /// True only when the stored kind is exactly "Netto"; any other text gives false.
        /// </summary>
        public static bool KosztyNetto = true;
        public static bool KosztyDataDok = true;
        public static string KosztyTytulNazwa = "";
        public static string KosztyTytulLimit = "";
        public static string KosztyTytulKoszty = "";
        public static bool KosztyDokumentSymbole = false;
        public static bool KosztyStrukturaSymbole = false;
        public static bool KosztySortSymbol = false;

        /// <summary>
        /// Reads only the program registry, with no database query.
        /// </summary>
        public static void OdczytStart()
        {
            BazaPolaczenie = FunReg.ProgKeyRead("Baza danych", "");
            UserLogin = FunReg.ProgKeyRead("Uzytkownik programu", "");
        }

        public static void OdczytUser(string par_login)
        {
            // Doubling each single quote keeps a quote inside the SQL string literal, so a login
            // "a'b" is sent as 'a''b'; a null login becomes an empty string.
            string cmdstr = "SELECT * FROM db_users WHERE login = '" + (par_login ?? "").Replace("'", "''") + "'";
            OleDbDataReader dr = FunBaza.ExecuteReader(cmdstr);
            // Only the first matching row is read. When none matches, every User field keeps its
            // earlier value, and UserID may still be 0 for the queries that follow.
            if (dr.Read())
            {
                // The direct casts need user_id to hold an int and admin a bool; a DBNull there
                // throws InvalidCastException, whereas grupa_id goes through ToIntNull.
                UserID = (int)dr["user_id"];
                UserAdmin = (bool)dr["admin"];
                UserLogin = dr["login"].ToString();
                UserNazwa = dr["nazwa"].ToString();
                UserSymbol = dr["symbol"].ToString();
                UserStanowisko = dr["stanowisko"].ToString();
                UserEMail = dr["email"].ToString();
                UserKomorka = dr["komorka"].ToString();
                UserTelefon = dr["telefon"].ToString();
                UserNrPokoju = dr["pokoj"].ToString();
                UserGrupa = FunBaza.ToIntNull(dr["grupa_id"], 0);
            }
            dr.Close();
            dr.Dispose();

            // COALESCE replaces a missing group with an empty string, so the text becomes " /
            // name" and does not turn NULL as a whole; group "A" with user "B" gives "A / B".
            cmdstr = "SELECT COALESCE(g.nazwa,'') + ' / ' +  u.nazwa FROM db_users AS u " +
                     "LEFT JOIN db_users_grupy AS g ON u.grupa_id = g.grupa_id " +
                     "WHERE u.user_id = " + UserID.ToString();
            UserNazwaGrupa = FunBaza.ExecuteSelectStr(cmdstr, "");

            // Each call runs its own query on db_users_dostep for the current UserID and one table
            // name.
            UserDosRejestryZak = OdczytDostep(UserID, "zak_rejestry");
            UserUprRejestryZak = OdczytUprawnienia(UserID, "zak_rejestry");
            UserDosPlikiBan = OdczytDostep(UserID, "zak_pliki_bankowe");
            UserUprPlikiBan = OdczytUprawnienia(UserID, "zak_pliki_bankowe");
            UserDosUsers = OdczytDostep(UserID, "db_users_edycja");

            // Must run after the row read because it depends on UserGrupa; with UserGrupa 0 it
            // searches grupa_id = 0.
            UserKomSymbol = FunBaza.ExecuteSelectStr("SELECT symbol FROM db_users_grupy WHERE grupa_id = " + UserGrupa.ToString(), "?KOM");

            string par_value = FunBaza.ParametrRejOdczyt("DokAdminEdycja", "Kartoteka dokumentów", "Edycja danych przez administratora programu", "0");
            // The flag becomes true only for the exact string "1"; "true" or " 1" give false.
            if (par_value == "1")
                DokAdminEdycja = true;
            else
                DokAdminEdycja = false;

            par_value = FunBaza.ParametrRejOdczyt("DokEdycjaBlok", "Kartoteka dokumentów", "Blokada edycji dokumentów", "0");
            if (par_value == "1")
                DokEdycjaBlok = true;
            else
                DokEdycjaBlok = false;

            par_value = FunBaza.ParametrRejOdczyt("DokEdycjaBlokDni", "Kartoteka dokumentów", "Liczba dni edycji dokumentu - do blokady", "0");
            // Convert.ToInt32 throws FormatException on non-numeric text, which leaves the fields
            // after this line unread.
            DokEdycjaBlokDni = Convert.ToInt32(par_value);

            RejestrDataOd = FunBaza.ParametrRejOdczyt("RejestrDataOd", "Rejestr", "Minimalna data rejestru", "");
            RejestrDataDo = FunBaza.ParametrRejOdczyt("RejestrDataDo", "Rejestr", "Maksymalna data rejestru", "");

            DokumentDataOd = FunBaza.ParametrRejOdczyt("DokumentDataOd", "Rejestr", "Minimalna data dokumentu", "");
            DokumentDataDo = FunBaza.ParametrRejOdczyt("DokumentDataDo", "Rejestr", "Maksymalna data dokumentu", "");

            KosztyWaluta = FunBaza.ParametrRejOdczyt("KosztyWaluta", "Koszty", "Waluta kosztów", "");
            // The stored key names differ from the field names: KosztyTytulNazwa is read from
            // "KosztyNazwa", and likewise for Limit and Koszty.
            KosztyTytulNazwa = FunBaza.ParametrRejOdczyt("KosztyNazwa", "Koszty", "Tytuł struktury", "Koszty");
            KosztyTytulLimit = FunBaza.ParametrRejOdczyt("KosztyLimit", "Koszty", "Tytuł limitu", "Limit");
            KosztyTytulKoszty = FunBaza.ParametrRejOdczyt("KosztyKoszty", "Koszty", "Tytuł kosztów", "Koszty");

            par_value = FunBaza.ParametrRejOdczyt("KosztyRodzaj", "Koszty", "Rodzaj kosztów", "Netto");
            // An exact "Netto" gives true; any other text, "Brutto" for example, gives false.
            if (par_value == "Netto")
                KosztyNetto = true;
            else
                KosztyNetto = false;

            par_value = FunBaza.ParametrRejOdczyt("KosztyData", "Koszty", "Koszty wg daty dokumentu", "Dokument");
            // Only the exact text "Dokument" sets KosztyDataDok; anything else clears it.
            if (par_value == "Dokument")
                KosztyDataDok = true;
            else
                KosztyDataDok = false;

            par_value = FunBaza.ParametrRejOdczyt("KosztyDokumentSymbole", "Koszty", "Pokaż symbole kont w dokumencie", "0");
            if (par_value == "1")
                KosztyDokumentSymbole = true;
            else
                KosztyDokumentSymbole = false;

            par_value = FunBaza.ParametrRejOdczyt("KosztyStrukturaSymbole", "Koszty", "Pokaż symbole kont w strukturze", "0");
            if (par_value == "1")
                KosztyStrukturaSymbole = true;
            else
                KosztyStrukturaSymbole = false;

            par_value = FunBaza.ParametrRejOdczyt("KosztySortSymbol", "Koszty", "Sortuj strukturę wg symboli", "0");
            if (par_value == "1")
                KosztySortSymbol = true;
            else
                KosztySortSymbol = false;

            // The list is rebuilt on every OdczytUser call, so documents added later appear only
            // after the next call.
            DokPlikiBank = DokPlikiBankOdczyt();
        }

        /// <summary>
        /// Collects the dok_id of every document whose sekcje text contains "pliban|" into one
        /// comma list. Ids 4 and 9 give "4,9,", which is trimmed to "4,9". With no rows or a null
        /// reader the result is "".
        /// </summary>
        public static string DokPlikiBankOdczyt()
        {
            string stemp = "";
            string cmdstr = "SELECT dok_id FROM zak_rejestry_dokumenty WHERE sekcje LIKE '%pliban|%'   ";
            OleDbDataReader dr = FunBaza.ExecuteReader(cmdstr);
            if (dr != null)
            {
                while (dr.Read())
                {
                    stemp = stemp + dr["dok_id"].ToString() + ",";
                }
                if (stemp.Length > 0)
                    stemp = stemp.Substring(0, stemp.Length - 1);
                dr.Close();
                dr.Dispose();
            }
            return stemp;
        }

        /// <summary>
        /// Returns the dostep text of one user for one table name, doubling quotes in the name as
        /// in OdczytUser.
        /// </summary>
        private static string OdczytDostep(int par_userid, string par_tablica)
        {
            string cmdstr = "SELECT dostep FROM db_users_dostep WHERE user_id = " + par_userid.ToString() + " And tablica = '" + (par_tablica ?? "").Replace("'", "''") + "'";
            return FunBaza.ExecuteSelectStr(cmdstr, "");
        }

        /// <summary>
        /// Same lookup as OdczytDostep, but returns the uprawnienia column.
        /// </summary>
        private static string OdczytUprawnienia(int par_userid, string par_tablica)
        {
            string cmdstr = "SELECT uprawnienia FROM db_users_dostep WHERE user_id = " + par_userid.ToString() + " And tablica = '" + (par_tablica ?? "").Replace("'", "''") + "'";
            return FunBaza.ExecuteSelectStr(cmdstr, "");
        }

        /// <summary>
        /// Wraps both the list and the id in commas so that only whole entries match. For list
        /// "3,7,12", id 7 searches ",7," in ",3,7,12," and is found; id 1 searches ",1," and is not
        /// found, even though "12" starts with 1. An empty list gives ",," and matches no id.
        /// </summary>
        public static bool UserDostep(int par_naduser, int par_poduser, string par_tablica)
        {
            string na = OdczytDostep(par_naduser, par_tablica);
            if (("," + na + ",").IndexOf("," + par_poduser.ToString() + ",") >= 0)
                return true;
            return false;
        }

        /// <summary>
        /// Each entry is a user id followed directly by the permission text. With list "7a,9b",
        /// user 7 with permission "a" searches ",7a," and succeeds, while user 7 with "b" searches
        /// ",7b," and fails.
        /// </summary>
        public static bool UserUprawnienia(int par_naduser, int par_poduser, string par_tablica, string par_upraw)
        {
            string na = OdczytUprawnienia(par_naduser, par_tablica);
            if (("," + na + ",").IndexOf("," + par_poduser.ToString() + par_upraw + ",") >= 0)
                return true;
            return false;
        }

        /// <summary>
        /// Loads the report appearance from database parameters into the Raport fields; none of
        /// these reads depend on the current user.
        /// </summary>
        public static void OdczytRaport()
        {
            RaportNaglowek1 = FunBaza.ParametrRejOdczyt(
                "RaportNaglowek1", 
                "Raport", 
                "Nagłówek raportu 1", 
                "Definicja w trybie administratora, menu Narzędzia, polecenie Parametry bazy");
            
            RaportNaglowek2 = FunBaza.ParametrRejOdczyt("RaportNaglowek2", "Raport", "Nagłówek raportu 2", "(brak)");
            RaportNaglowek3 = FunBaza.ParametrRejOdczyt("RaportNaglowek3", "Raport", "Nagłówek raportu 3", "(brak)");
            RaportNaglowek4 = FunBaza.ParametrRejOdczyt("RaportNaglowek4", "Raport", "Nagłówek raportu 4", "(brak)");
            
            RaportNaglowekWydruk = FunBaza.ParametrRejOdczyt(
                "RaportNaglowekWydruk",
                "Raport",
                "Wydruk nagłówka na stronach",
                "Definicja menu Narzędzia, polecenie Parametry bazy");
            
            RaportFont = FunBaza.ParametrRejOdczyt("RaportFont", "Raport", "Czcionka raportów", "Microsoft Sans Serif");
            // When the named family is missing, the created font carries another family name, so a
            // differing Name means the stored font is unavailable and the generic sans-serif name
            // is used. The font is disposed at once because it serves only this check.
            Font font = new System.Drawing.Font(RaportFont, 10);
            if(font.Name != RaportFont)
                RaportFont = System.Drawing.FontFamily.GenericSansSerif.Name;
            font.Dispose();
            // Every size goes through Convert.ToInt32; a non-integer stored value throws and stops
            // the method, and the fields after it keep their previous values.
            RaportEleTytulSize = Convert.ToInt32(FunBaza.ParametrRejOdczyt("RaportEleTytulSize", "Raport", "Rozmiar czcionki tytułu raportu", "16"));
            RaportEleTytulForeColor = FunBaza.ParametrRejOdczyt("RaportEleTytulForeColor", "Raport", "Kolor czcionki tytułu raportu", "Blue");
            RaportEleTytulBackColor = FunBaza.ParametrRejOdczyt("RaportEleTytulBackColor", "Raport", "Kolor tła tytułu raportu", "Transparent");
            RaportElePodtytulSize = Convert.ToInt32(FunBaza.ParametrRejOdczyt("RaportElePodtytulSize", "Raport", "Rozmiar czcionki podtytułu raportu", "14"));
            RaportElePodtytulForeColor = FunBaza.ParametrRejOdczyt("RaportElePodtytulForeColor", "Raport", "Kolor czcionki podtytułu raportu", "Gray");
            RaportElePodtytulBackColor = FunBaza.ParametrRejOdczyt("RaportElePodtytulBackColor", "Raport", "Kolor tła podtytułu raportu", "Transparent");
            RaportEleSekcjaSize = Convert.ToInt32(FunBaza.ParametrRejOdczyt("RaportEleSekcjaSize", "Raport", "Rozmiar czcionki sekcji raportu", "12"));
            RaportEleSekcjaForeColor = FunBaza.ParametrRejOdczyt("RaportEleSekcjaForeColor", "Raport", "Kolor czcionki sekcji raportu", "Black");
            RaportEleSekcjaBackColor = FunBaza.ParametrRejOdczyt("RaportEleSekcjaBackColor", "Raport", "Kolor tła sekcji raportu", "WhiteSmoke");
            RaportEleTekstSize = Convert.ToInt32(FunBaza.ParametrRejOdczyt("RaportEleTekstSize", "Raport", "Rozmiar czcionki tekstu raportu", "9"));
            RaportEleTekstForeColor = FunBaza.ParametrRejOdczyt("RaportEleTekstForeColor", "Raport", "Kolor czcionki tekstu raportu", "Black");
            RaportEleTekstBackColor = FunBaza.ParametrRejOdczyt("RaportEleTekstBackColor", "Raport", "Kolor tła tekstu raportu", "Transparent"); ;
            RaportEleTabNaglowekSize = Convert.ToInt32(FunBaza.ParametrRejOdczyt("RaportEleTabNaglowekSize", "Raport", "Rozmiar czcionki magłówka tabeli raportu", "9"));
            RaportEleTabNaglowekForeColor = FunBaza.ParametrRejOdczyt("RaportEleTabNaglowekForeColor", "Raport", "Kolor czcionki magłówka tabeli raportu", "Black");
            RaportEleTabNaglowekBackColor = FunBaza.ParametrRejOdczyt("RaportEleTabNaglowekBackColor", "Raport", "Kolor tła magłówka tabeli raportu", "Transparent");
            RaportEleTabWierszSize = Convert.ToInt32(FunBaza.ParametrRejOdczyt("RaportEleTabWierszSize", "Raport", "Rozmiar czcionki wiersza tabeli raportu", "9"));
            RaportEleTabWierszForeColor = FunBaza.ParametrRejOdczyt("RaportEleTabWierszForeColor", "Raport", "Kolor czcionki wiersza tabeli raportu", "Black");
            RaportEleTabWierszBackColor = FunBaza.ParametrRejOdczyt("RaportEleTabWierszBackColor", "Raport", "Kolor tła wiersza tabeli raportu", "Transparent");
            
            RaportEleNaglowekSize = Convert.ToInt32(FunBaza.ParametrRejOdczyt("RaportEleNaglowekSize", "Raport", "Rozmiar czcionki nagłówka raportu", "10"));
            RaportEleNaglowekForeColor = FunBaza.ParametrRejOdczyt("RaportEleNaglowekForeColor", "Raport", "Kolor czcionki nagłówka raportu", "Black");
            RaportEleNaglowekBackColor = FunBaza.ParametrRejOdczyt("RaportEleNaglowekBackColor", "Raport", "Kolor tła nagłówka raportu", "Transparent");
            
            RaportEleStopkaSize = Convert.ToInt32(FunBaza.ParametrRejOdczyt("RaportEleStopkaSize", "Raport", "Rozmiar czcionki stopki raportu", "8"));
            RaportEleStopkaForeColor = FunBaza.ParametrRejOdczyt("RaportEleStopkaForeColor", "Raport", "Kolor czcionki stopki raportu", "Black");
            RaportEleStopkaBackColor = FunBaza.ParametrRejOdczyt("RaportEleStopkaBackColor", "Raport", "Kolor tła stopki raportu", "Transparent");
            
            RaportLinLinieSize = Convert.ToInt32(FunBaza.ParametrRejOdczyt("RaportLinLinieSize", "Raport", "Grubość linii tabel, raporu", "1"));
            RaportLinLinieColor = FunBaza.ParametrRejOdczyt("RaportLinLinieColor", "Raport", "Kolor linii tabel, raporu", "Gray");
            RaportLinLinieType = FunBaza.ParametrRejOdczyt("RaportLinLinieType", "Raport", "Typ linii tabel, raporu", "1");
            RaportLinNaglowekSize = Convert.ToInt32(FunBaza.ParametrRejOdczyt("RaportLinNaglowekSize", "Raport", "Grubość linii nagłówka, raporu", "1"));
            RaportLinNaglowekColor = FunBaza.ParametrRejOdczyt("RaportLinNaglowekColor", "Raport", "Kolor linii nagłówka raporu", "Gray");
            RaportLinNaglowekType = FunBaza.ParametrRejOdczyt("RaportLinNaglowekType", "Raport", "Typ linii nagłówka raporu", "1");
            RaportLinStopkaSize = Convert.ToInt32(FunBaza.ParametrRejOdczyt("RaportLinStopkaSize", "Raport", "Grubość linii stopki, raporu", "1"));
            RaportLinStopkaColor = FunBaza.ParametrRejOdczyt("RaportLinStopkaColor", "Raport", "Kolor linii stopki raporu", "Gray");
            RaportLinStopkaType = FunBaza.ParametrRejOdczyt("RaportLinStopkaType", "Raport", "Typ linii stopki raporu", "1");
            
            string par = FunBaza.ParametrRejOdczyt("RaportLogoFormat", "Raport", "Format logo raportu 1:1, 1,5:1 lub 2:1 (szer:wys)", "1");
            // Convert.ToSingle parses with the current culture's number format, so "1,5" yields
            // 1.5 under a culture whose decimal separator is a comma.
            RaportLogoFormat = Convert.ToSingle(par);
            
            par = FunBaza.ParametrRejOdczyt("RaportStopkaProgram", "Raport", "Nazwa programu w stopce", "1");
            // Each footer flag is true only for the exact string "1".
            if (par == "1")
                RaportStopkaProgram = true;
            else
                RaportStopkaProgram = false;

            par = FunBaza.ParametrRejOdczyt("RaportStopkaBaza", "Raport", "Nazwa bazy w stopce", "1");
            if (par == "1")
                RaportStopkaBaza = true;
            else
                RaportStopkaBaza = false;

            par = FunBaza.ParametrRejOdczyt("RaportStopkaUser", "Raport", "Nazwa użytkownika w stopce", "1");
            if (par == "1")
                RaportStopkaUser = true;
            else
                RaportStopkaUser = false;

            par = FunBaza.ParametrRejOdczyt("RaportStopkaData", "Raport", "Data wydruku w stopce", "1");
            if (par == "1")
                RaportStopkaData = true;
            else
                RaportStopkaData = false;

            // The logo is replaced only when a stream comes back, and a null stream leaves any
            // earlier RaportLogo in place. The stream is not closed here because Image.FromStream
            // needs it open for the life of the image.
            System.IO.Stream strm = FunBaza.ParametrImageOdczyt("RaportLogo");
            if (strm != null) 
                RaportLogo = Image.FromStream(strm);
        }
    }
}
