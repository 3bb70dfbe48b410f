/*
 * Builds the bank transfer file for an account's configured format from the checked rows of a
 * grid. It reads the format name for rach_id, then checks the counterparty name and account number
 * of each checked row. If any row fails, it selects the bad rows, shows a message and stops.
 * Otherwise it passes the grid to the generator whose format string matches, which fills the main
 * content, the split-payment content and the error text. Only when that generator succeeds are the
 * checked payment and document ids passed to FunProg.DokPlatnosciSumaDokumentow, whose result is
 * returned.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.SqlServerCe;
using System.Text.RegularExpressions;

#endregion

namespace Norvedex
{
    public partial class karPLBAN : Form {

         /// <summary>
         /// Returns true only when validation passes, a generator exists for the format and
         /// succeeds, and the document totals update then succeeds. plik_tresc_sp stays empty for
         /// any format whose generator produces no split-payment content.
         /// </summary>
         public bool PlikBankUtworz(
             int rach_id,
             DataGridView grid,
             string par_nazwa,
             DateTime par_data,
             string par_opis,
             int par_ilosc,
             out string plik_tresc,
             out string plik_tresc_sp,
             out string opis_blad) {
            bool OK = false;
            plik_tresc = "";
            plik_tresc_sp = "";
            opis_blad = "";            
            // With no matching format, OK stays false. The message set here survives to the caller
            // only if no generator runs, because a generator overwrites opis_blad.
            string bank_format = FunBaza.ExecuteSelectStr("SELECT plik_format FROM slo_rachunki_bankowe WHERE rach_id = " + rach_id, "");
            if (bank_format == "") { opis_blad = "Nieznany format pliku bankowego."; }            

            string blad = "";
            // Clearing the selection first lets row selection act as the error marker: after the
            // loop, only rows that this method judged invalid are selected.
            grid.ClearSelection();
            foreach (DataGridViewRow xrow in grid.Rows) {
                if (xrow.Cells["colBanDodaj"].Value != null) {
                    if ((Boolean)xrow.Cells["colBanDodaj"].Value == true) {
                        // Quotes and apostrophes are removed and commas become spaces, then tabs
                        // and line breaks are stripped. A name made only of such characters or
                        // spaces therefore counts as empty.
                        string tmpnazwa = xrow.Cells["colBanKontrahent"].Value.ToString().Replace("\"", "").Replace("'", "").Replace(",", " ");
                        tmpnazwa.Replace("\"", "");
                        tmpnazwa = Regex.Replace(tmpnazwa, @"\t|\n|\r", "");
                        string cstrrachunek = xrow.Cells["colBanRachunek"].Value.ToString();
                        if (tmpnazwa.Trim().Length == 0) {
                            // Each error label is appended once, with a trailing separator,
                            // however many rows share that fault.
                            if (blad.IndexOf("Nazwa kontrahenta") < 0) { blad += "Nazwa kontrahenta, "; }
                            xrow.Selected = true;
                        } else if (!FunSys.ValidateIBAN_NRB(ref cstrrachunek, false)) {
                            if (blad.IndexOf("Numer rachunku bankowego") < 0) { blad += "Numer rachunku bankowego, "; }
                            xrow.Selected = true;
                        }
                    }
                }
            }
            // Any selected row aborts generation. The message appears only when an error label was
            // collected, and the last two characters, the trailing separator, are cut off.
            if (grid.SelectedRows.Count > 0) {
                if (blad.Length > 2) {
                    MessageBox.Show(this, "Zestaw dokumentów zawiera błędne dane: "
                        + blad.Substring(0, blad.Length - 2)
                        + ". Błędne dokumenty zostały zaznaczone. Popraw dane w dokumentach i spróbuj ponownie.", "Błędne dane", MessageBoxButtons.OK, MessageBoxIcon.Hand); 
                }
                return false;
            }
            // At most one branch can match because the format names differ.
            if (bank_format == "CityHandlowy 1.0") {
                OK = PlikBankCityHandlowy(bank_format, rach_id, grid, par_nazwa, par_data, par_opis, par_ilosc, out plik_tresc, out plik_tresc_sp, out opis_blad);
            }
            // This generator takes no split-payment output, so plik_tresc_sp keeps the empty value
            // assigned above.
            if (bank_format == "BZ WBK MF+ TXT") {
                OK = PlikBankBZWBK(bank_format, rach_id, grid, par_nazwa, par_data, par_opis, par_ilosc, out plik_tresc, out opis_blad);
            }           
            if (bank_format == "Alior BusinessPro") {
                OK = PlikBankAliorBusinessPro(bank_format, rach_id, grid, par_nazwa, par_data, par_opis, par_ilosc, out plik_tresc, out plik_tresc_sp, out opis_blad);
            }
            if (bank_format == "ING Multicash PLI") {
                OK = PlikBankINGMulticashPLI(bank_format, rach_id, grid, par_nazwa, par_data, par_opis, par_ilosc, out plik_tresc, out plik_tresc_sp, out opis_blad);
            }
            if (bank_format == "PKO BP ELIXIR-O") {
                OK = PlikBankPKOBPELIXIRO(bank_format, rach_id, grid, par_nazwa, par_data, par_opis, par_ilosc, out plik_tresc, out plik_tresc_sp, out opis_blad);
            }
            if (bank_format == "IPKO ELIXIR-O") {
                OK = PlikBankIPKOELIXIRO(bank_format, rach_id, grid, par_nazwa, par_data, par_opis, par_ilosc, out plik_tresc, out plik_tresc_sp, out opis_blad);
            }
            if (bank_format == "BS Krapkow.ELIXIR") {
                OK = PlikBankBSKrapkowELIXIR(bank_format, rach_id, grid, par_nazwa, par_data, par_opis, par_ilosc, out plik_tresc, out plik_tresc_sp, out opis_blad);
            }

            if (OK) {
                string tmpwplid = "";
                string tmpzakid = "";
                foreach (DataGridViewRow xrow in grid.Rows) {
                    if (xrow.Cells["colBanDodaj"].Value != null) {
                        if ((Boolean)xrow.Cells["colBanDodaj"].Value) {
                            tmpwplid = tmpwplid + xrow.Cells["colBanWplID"].Value.ToString() + ",";
                            tmpzakid = tmpzakid + xrow.Cells["colBanZakID"].Value.ToString() + ",";
                        }
                    }
                }
                // Trailing commas are dropped, so ids 12 and 15 become "12,15". With no checked
                // row both lists stay empty.
                if (tmpwplid.Length > 0) { tmpwplid = tmpwplid.Substring(0, tmpwplid.Length - 1); }
                if (tmpzakid.Length > 0) { tmpzakid = tmpzakid.Substring(0, tmpzakid.Length - 1); }
                OK = FunProg.DokPlatnosciSumaDokumentow(tmpzakid, "", tmpwplid);
            }            
            return OK;
        }
    }
}
