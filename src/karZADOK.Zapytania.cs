/*
 * Holds the SQL pieces the karZADOK form builds its document queries from: a SELECT with its
 * joins, a neutral WHERE, a sort order and a list of summed columns, shared as static strings by
 * every instance.
 */
using System.Windows.Forms;

namespace Norvedex
{
    public partial class karZADOK : Form
    {
        /// <summary>
        /// Returns one row per document and position; plat_poter counts days past plat_termin only
        /// while something is still unpaid, so brutto 100 with dok_zaplacono null gives 100 − 0
        /// &gt; 0 and days are counted, while a fully paid document gives null.
        /// </summary>
        public static string komSELECT = "SELECT DISTINCT d.zak_id, d.rej_order As rej_order, d.rej_id, d.dok_id, r.symbol As r__symbol, d.rej_numer, d.rej_data, sd.symbol as sd__symbol, sd.nazwa as sd__nazwa, d.dok_numer, d.dok_data, d.dok_dotyczy, d.dok_koszty, d.dok_netto, d.dok_vat, d.dok_brutto, '@waluta' As wal_id, d.dok_zlecono, d.dok_zaplacono, d.dok_dozaplaty, d.plat_termin, CASE WHEN d.dok_brutto - COALESCE(d.dok_zaplacono,0) > 0 THEN DATEDIFF(DAY, plat_termin, getdate()) ELSE null END As plat_poter, d.dok_datazap, p.wartosc, p.ilosc, p.cena, d.kon_id, d.kon_nazwa, d.kon_kodpocz, d.kon_miejscowosc, d.kon_ulica, d.kon_nip, d.dok_uwagi, u0.symbol As u0__symbol, do.symbol As do__symbol, u2.symbol As u2__symbol, d.wpr_user_id, d.wpr_data, d.mod_user_id, d.prac_user_id, d.prac_data "
                                          + "FROM zak_dokumenty As d "
                                          + "JOIN zak_rejestry As r ON d.rej_id = r.rej_id "
                                          + "JOIN zak_dokumenty_pozycje As p ON d.zak_id = p.zak_id "
                                          + "JOIN zak_konta As k ON p.konto_id = k.konto_id "
                                          + "JOIN zak_rejestry_dokumenty As sd ON d.dok_id = sd.dok_id "
                                          + "JOIN db_users As u0 ON d.wpr_user_id = u0.user_id "
                                          + "LEFT JOIN slo_formy_platnosci As fp ON d.plat_id = fp.plat_id "
                                          + "LEFT JOIN slo_dostawcy_dokumentow As do ON d.dos_id = do.dos_id "
                                          + "LEFT JOIN db_users As u2 ON prac_user_id = u2.user_id ";
        /// <summary>
        /// The condition is always true, so further filters can follow, each starting with AND.
        /// </summary>
        public static string komWHERE = " WHERE 1 = 1 ";
        /// <summary>
        /// Sorts newest register date first, with rej_order descending breaking ties.
        /// </summary>
        static string komORDER = " ORDER BY d.rej_data DESC, d.rej_order DESC";
        /// <summary>
        /// Refers to alias p, so these sums only work with the joins declared in komSELECT.
        /// </summary>
        static string polaSUMA = "sum(dok_koszty) as dok_koszty, sum(dok_netto) as dok_netto, sum(dok_vat) as dok_vat, sum(dok_brutto) as dok_brutto, sum(dok_zlecono) as dok_zlecono, sum(dok_zaplacono) as dok_zaplacono, sum(dok_dozaplaty) As dok_dozaplaty, sum(p.wartosc) as wartosc, sum(p.ilosc) as ilosc";
    }
}
