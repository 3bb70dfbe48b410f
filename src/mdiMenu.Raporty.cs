/*
 * Builds the parameters for the report picked from the Raporty menu and opens the print dialog
 * with them. mnuRaport_Click reads the report mask from the clicked item's Tag and fills a
 * ParametryRaportu with defaults. It then chooses a title and SQL command by mask, and for the
 * document and cost reports also builds a totals command from the main query. Register-bound
 * queries are narrowed by RaportRejestry, which turns the user's register access text into an id
 * list, and by RaportWarunek, which wraps that list in a WHERE ... IN clause. The filled
 * parameters go to dlgDrukuj, which is shown modally and disposed.
 */
using System;
using System.Data.OleDb;
using System.Linq;
using System.Windows.Forms;

namespace Norvedex
{
    public partial class mdiMenu
    {
        /// <summary>
        /// Menu Raporty: maska raportu w Tag pozycji menu, komenda z polami czytanymi przez
        /// metody Raport* (FunRapPrg), okno wydruku dlgDrukuj
        /// </summary>
        private void mnuRaport_Click(object sender, EventArgs e)
        {
            // The cast and Tag read assume the sender is a ToolStripItem carrying a mask;
            // MenuUtworz sets Tag on each Raporty item it creates.
            ToolStripItem item = (ToolStripItem)sender;
            ParametryRaportu par = new ParametryRaportu();
            par.maska = item.Tag.ToString();
            // Ampersands used as keyboard mnemonics are stripped before the text becomes nazwa_kar
            // and the default title.
            par.nazwa_kar = item.Text.Replace("&", "");
            // Every text field starts as an empty string, so a mask matched by none of the
            // branches below still reaches dlgDrukuj with non-null, empty fields.
            par.nazwa_dok = "";
            par.tytul = par.nazwa_kar;
            par.podtytul = "";
            par.filtr = "";
            par.komenda = "";
            par.komsuma = "";
            par.rej_docs = "";
            par.rej_nrod = "";
            par.rej_nrdo = "";
            par.menu_tag = par.maska;

            // rejestry dostępne dla użytkownika (lista identyfikatorów z bazy)
            string rejestry = RaportRejestry();

            // Masks are compared one after another; an unknown mask keeps the menu text as title
            // and an empty command.
            if (par.maska == "RPZAK")
            {
                par.tytul = "Raport dokumentów";
                // Columns from joined tables are aliased with their table prefix and a double
                // underscore, e.g. r.symbol As r__symbol, so same-named columns stay distinct; the
                // register condition sits before ORDER BY so it filters the whole join.
                par.komenda =
                    "SELECT d.zak_id, d.rej_order, d.rej_id, d.dok_id, r.symbol As r__symbol, r.nazwa As r__nazwa, d.rej_numer, d.rej_data, " +
                    "sd.symbol as sd__symbol, sd.nazwa as sd__nazwa, d.dok_numer, d.dok_data, d.dok_dotyczy, d.dok_koszty, d.dok_netto, d.dok_vat, d.dok_brutto, " +
                    "d.kon_id, d.kon_nazwa, d.kon_kodpocz, d.kon_miejscowosc, d.kon_ulica, d.kon_nip, d.dok_uwagi, " +
                    "u0.symbol As u0__symbol, do.symbol As do__symbol, u2.symbol As u2__symbol " +
                    "FROM zak_dokumenty As d JOIN zak_rejestry As r ON d.rej_id = r.rej_id JOIN zak_rejestry_dokumenty As sd ON d.dok_id = sd.dok_id " +
                    "JOIN db_users As u0 ON d.wpr_user_id = u0.user_id " +
                    "LEFT JOIN slo_dostawcy_dokumentow As do ON d.dos_id = do.dos_id " +
                    "LEFT JOIN db_users As u2 ON d.prac_user_id = u2.user_id " +
                    RaportWarunek("d.rej_id", rejestry) + " ORDER BY d.rej_data, d.rej_order";
                // The totals command is given the finished listing command, which is why it is set
                // only after komenda is complete; it sums costs, net, VAT and gross.
                par.komsuma = FunProg.KartotekaKomSuma("sum(d.dok_koszty) as dok_koszty, sum(d.dok_netto) as dok_netto, sum(d.dok_vat) as dok_vat, sum(d.dok_brutto) as dok_brutto", par.komenda);
            }
            else if (par.maska == "RPKOS")
            {
                par.tytul = "Raport kosztów";
                // Reuses the SELECT text exposed by karZADOK; the appended condition and ordering
                // refer to alias d, so that SELECT has to keep that alias.
                par.komenda = karZADOK.komSELECT + RaportWarunek("d.rej_id", rejestry) + " ORDER BY d.rej_data, d.rej_order";
                // Totals here are the sums of p.wartosc and p.ilosc over the same listing command.
                par.komsuma = FunProg.KartotekaKomSuma("sum(p.wartosc) as wartosc, sum(p.ilosc) as ilosc", par.komenda);
            }
            else if (par.maska == "RPSTR" | par.maska == "STKOS")
            {
                // tabela struktury wypełniana dla bieżącego okresu obliczeniowego
                par.tytul = "Struktura limitów wydatków";
                // Stays 0 when no period covers today; the structure table is then refreshed for
                // period 0 and no filter caption is set.
                int okres = 0;
                OleDbConnection con = new OleDbConnection(ParBaza.BazaConStr);
                con.Open();
                // Both placeholders receive today's date, the first compared with data_od and the
                // second with data_do, because OleDb binds ? parameters by position, not by name.
                OleDbCommand cmd = new OleDbCommand("SELECT okres_id, nazwa FROM slo_okresy_obliczeniowe WHERE data_od <= ? And data_do >= ?", con);
                cmd.Parameters.AddWithValue("?", DateTime.Today);
                cmd.Parameters.AddWithValue("?", DateTime.Today);
                OleDbDataReader rd = cmd.ExecuteReader();
                // Only the first returned row is used if several periods cover today.
                if (rd.Read())
                {
                    okres = Convert.ToInt32(rd["okres_id"]);
                    // The period name is kept in rej_docs and repeated in the filter caption,
                    // giving "Okres = " followed by the name.
                    par.rej_docs = rd["nazwa"].ToString();
                    par.filtr = "Okres = " + par.rej_docs;
                }
                rd.Close();
                con.Close();
                // The structure table is refreshed after the connection is closed and before the
                // listing query is built, so the query reads the rows just prepared.
                FunProg.StrukturaBazaTabRefresh(okres, true);
                // Only rows of the logged-in user are selected, ordered by lp.
                par.komenda = "SELECT lp, konto_id, nazwa, limit, koszty, koszty_procent, pozostalo, pozostalo_procent FROM zak_struktura " +
                    "WHERE user_id = " + ParBaza.UserID.ToString() + " ORDER BY lp";
            }
            else if (par.maska == "STATREJ" | par.maska == "REJZAK")
            {
                // One query serves both masks; only the title differs.
                par.tytul = par.maska == "REJZAK" ? "Rejestry dokumentów" : "Statystyka rejestrów";
                par.komenda = "SELECT r.rej_id, r.symbol, r.nazwa, r.numer_szablon, r.numer_zerowanie, g.nazwa AS grupa_nazwa " +
                    "FROM zak_rejestry AS r LEFT JOIN zak_rejestry_grupy AS g ON r.grupa_id = g.grupa_id " +
                    RaportWarunek("r.rej_id", rejestry) + " ORDER BY g.nazwa, r.nazwa";
            }
            else if (par.maska == "STATDOK" | par.maska == "DOKZAK")
            {
                par.tytul = par.maska == "DOKZAK" ? "Rodzaje dokumentów" : "Statystyka rodzajów dokumentów";
                // The filter is on r.rej_id, the register that owns each document kind, so kinds
                // from registers outside the user's access are left out.
                par.komenda = "SELECT sd.dok_id, sd.symbol, sd.nazwa, r.nazwa AS rej_nazwa, g.nazwa AS grupa_nazwa " +
                    "FROM zak_rejestry_dokumenty AS sd JOIN zak_rejestry AS r ON sd.rej_id = r.rej_id " +
                    "LEFT JOIN zak_rejestry_grupy AS g ON r.grupa_id = g.grupa_id " +
                    RaportWarunek("r.rej_id", rejestry) + " ORDER BY r.nazwa, sd.nazwa";
            }
            else if (par.maska == "GRPREJZAK")
            {
                par.tytul = "Grupy rejestrów";
                // Register groups are listed without any register-access filter.
                par.komenda = "SELECT grupa_id, nazwa FROM zak_rejestry_grupy ORDER BY nazwa";
            }
            else if (par.maska == "STATUSERS" | par.maska == "USERS")
            {
                par.tytul = par.maska == "USERS" ? "Użytkownicy programu" : "Statystyka użytkowników";
                par.komenda = "SELECT u.user_id, u.admin, u.symbol, u.login, u.nazwa, u.pokoj, u.telefon, u.komorka, g.nazwa AS grupa_nazwa " +
                    "FROM db_users AS u LEFT JOIN db_users_grupy AS g ON u.grupa_id = g.grupa_id ORDER BY u.nazwa";
            }
            else if (par.maska == "GRPUSERS")
            {
                par.tytul = "Grupy użytkowników";
                par.komenda = "SELECT grupa_id, symbol, nazwa FROM db_users_grupy ORDER BY nazwa";
            }
            else if (par.maska == "SWPRA")
            {
                // słownik pracowników: użytkownicy z grupami; dokument - zalogowany użytkownik
                par.tytul = "Pracownicy";
                // Only this branch sets dok_id, here to the logged-in user's id.
                par.dok_id = ParBaza.UserID;
                par.komenda = "SELECT s.user_id, s.symbol, s.nazwa AS s__nazwa, g.nazwa AS g__nazwa, s.stanowisko, s.pokoj, s.telefon, s.komorka, s.uwagi AS s__uwagi " +
                    "FROM db_users AS s LEFT JOIN db_users_grupy AS g ON s.grupa_id = g.grupa_id ORDER BY s.nazwa";
            }

            Cursor.Current = Cursors.WaitCursor;
            // using disposes the dialog once the modal ShowDialog returns.
            using (dlgDrukuj wydruk = new dlgDrukuj(this, par))
            {
                wydruk.ShowDialog(this);
            }
        }

        // Lista rejestrów dostępnych użytkownikowi: "" wszystkie, inaczej identyfikatory
        private static string RaportRejestry()
        {
            // A null access text is treated as empty.
            string dostep = ParBaza.UserDosRejestryZak ?? "";
            // Any occurrence of "wszystkie" returns "", which RaportWarunek turns into no WHERE
            // clause at all.
            if (dostep.IndexOf("wszystkie") >= 0) return "";
            // Keeps only digits and commas, then trims commas at both ends; e.g. "1, 4,x7,"
            // becomes "1,4,7," and then "1,4,7".
            string lista = new string(dostep.Where(z => char.IsDigit(z) || z == ',').ToArray()).Trim(',');
            // An empty result becomes "-1" rather than "", so RaportWarunek still emits an IN
            // condition; an empty string would mean no filter.
            return lista.Length > 0 ? lista : "-1";
        }

        /// <summary>
        /// Returns " WHERE pole IN (list)" with a leading space, or "" for an empty list; e.g.
        /// ("d.rej_id", "1,4") gives " WHERE d.rej_id IN (1,4)", which callers put directly before
        /// ORDER BY.
        /// </summary>
        private static string RaportWarunek(string pole, string rejestry)
        {
            return rejestry.Length > 0 ? " WHERE " + pole + " IN (" + rejestry + ")" : "";
        }
    }
}
