/*
 * Builds bank transfer import files from the rows ticked in colBanDodaj of a payments grid, and
 * stores and reads those files as BLOBs in zak_pliki_bankowe. PlikBankIPKOELIXIRO and
 * PlikBankBSKrapkowELIXIR share one row recipe for a comma-separated line and split rows into a
 * normal .pli file and a split-payment _sp.pli file. PlikBankBZWBK writes a single pipe-separated
 * .txt file. Each generator writes into ParProg.FolderTemp and returns the paths through out
 * parameters, which can then be passed to PlikBankZapisz and PlikBankZapiszSP. The other members
 * total the ticked amounts, update document payments inside one transaction, and handle the form's
 * menu, filter and account-selector events.
 */
using System;
using System.Text;
using System.Data.Odbc;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;
using System.Net.Mail;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using WIA;

namespace Norvedex
{
    public partial class karPLBAN : Form
    {
        /// <summary>
        /// Column list for the bank file register. The currency column is a literal taken from
        /// ParBaza.KosztyWaluta when the static field is initialised, so a later change of that
        /// setting does not reach this string. The closing WHERE 1 = 1 lets filters be appended as
        /// " AND ..." before komORDER.
        /// </summary>
        private static string komSELECT = "SELECT p.pbn_id, p.rach_id, o.nazwa AS o__nazwa, " +
            "p.numer, p.data, p.licz_wplat, p.razem_kwota, '" + ParBaza.KosztyWaluta + "' As wal_id, p.opis, p.plik_nazwa, p.plik_nazwa_sp, " +
            "u.symbol As u__symbol, p.wpr_data, u1.symbol As u1__symbol, p.mod_data " +
            "FROM zak_pliki_bankowe p JOIN slo_rachunki_bankowe o ON p.rach_id = o.rach_id " +
            "JOIN db_users u ON p.wpr_user_id = u.user_id " +
            "LEFT JOIN db_users u1 ON p.mod_user_id = u1.user_id " +
            "WHERE 1 = 1 ";
        /// <summary>
        /// Newest files come first because pbn_id is sorted in descending order.
        /// </summary>
        private static string komORDER = " ORDER BY p.pbn_id DESC ";
        /// <summary>
        /// Ticked rows with an empty colBanSplitPayment cell go to par_nazwa.pli and the others to
        /// par_nazwa_sp.pli. Each out path stays empty when its file gets no rows. Each line starts
        /// with the txtdata date and the amount in hundredths, and ends with txtidnad.Text.
        /// </summary>
        public bool PlikBankIPKOELIXIRO(string plik_typ, Int32 rach_id, DataGridView grid,
            string par_nazwa, DateTime par_data, string par_opis, int par_ilosc, out string plik_xml, out string plik_sp_xml, out string opis_blad)
        {
            bool res = true;
            bool doplli = false;
            bool doplsp = false;
            opis_blad = "";
            plik_xml = "";
            plik_sp_xml = "";
            string strlin = "";
            string strlinsp = "";
            string komlin = "";
            int iloccz = 0;
            int ilosplt = 0;
            string bufTXT = "";
            // The header from RaportNaglowek1 is cleaned first: commas become spaces so the text
            // cannot add fields to the comma-separated line, and doubled spaces are squeezed. It
            // is then cut into up to two 35-character pieces joined by "|".
            string inptxt = ParBaza.RaportNaglowek1;
            inptxt = inptxt.Replace(",", " ");
            inptxt = inptxt.Replace("  ", " ");
            inptxt = inptxt.Replace("  ", " ");//Może być nawet 4 spacje z rzędu ;)
            inptxt = inptxt.Trim();
            // Example: a 50-character header gives its first 35 characters, "|" and the last 15.
            // Past 70 characters, only characters 35 to 69 are kept as the second piece.
            if (inptxt.Length > 35)
            {
                bufTXT = inptxt.Substring(0, 35) + "|";
                if (inptxt.Length > 70)
                    bufTXT += inptxt.Substring(35, 35);
                else
                    bufTXT += inptxt.Substring(35);
            }
            else
                bufTXT = inptxt + "|";
            // A short first header becomes "text||" and a long one "piece1|piece2|", so the second
            // header always follows a pipe.
            bufTXT += "|";
            string line2 = "";
            // The second header gets only one pass of space squeezing, so four spaces in a row end
            // up as two. Over 35 characters it is split like the first header; otherwise it is
            // appended as is, with no trailing pipe.
            inptxt = ParBaza.RaportNaglowek2;
            inptxt = inptxt.Replace(",", " ");
            inptxt = inptxt.Replace("  ", " ");
            inptxt = inptxt.Trim();
            if (inptxt.Length > 35)
            {
                line2 = inptxt.Substring(0, 35) + "|";
                if (inptxt.Length > 70)
                    line2 += inptxt.Substring(35, 35);
                else
                    line2 += inptxt.Substring(35);
            }
            else
                line2 = inptxt;
            bufTXT += line2;
            // Double quotes are removed from the combined header because split-payment lines wrap
            // this field in double quotes.
            bufTXT = bufTXT.Replace("\"", "");
            bufTXT = bufTXT.Replace(",", " ");
            bufTXT = bufTXT.Trim();
            // The execution date comes from the form's date picker and is the same for every line
            // of both files.
            string kmdat = txtdata.Value.Date.ToString("yyyyMMdd");//kmdat
            foreach (DataGridViewRow row in grid.Rows)
            {//rachunki
                // An untouched checkbox cell holds null. It is set to false so that the bool cast
                // below cannot fail.
                if (row.Cells["colBanDodaj"].Value == null) row.Cells["colBanDodaj"].Value = false;
                if ((bool)row.Cells["colBanDodaj"].Value)
                {
                    // The source account is queried again for every ticked row, and spaces and
                    // dashes are stripped from it.
                    string bufrach = FunBaza.ExecuteSelectStr("SELECT rachunek FROM slo_rachunki_bankowe WHERE rach_id = " + rach_id.ToString(), "");//account_src
                    bufrach = bufrach.Replace(" ", "").Replace("-", "");

                    //Kontrahent+
                    string kmkon = "";//payee_full_name_line                    
                    string kon_nazwa = row.Cells["colBanKontrahent"].Value.ToString();
                    kon_nazwa = kon_nazwa.Replace(",", " ");
                    kon_nazwa = kon_nazwa.Replace("\"", "");
                    kon_nazwa = kon_nazwa.Trim();
                    // The payee block is name, address and city separated by pipes. A name over 35
                    // characters takes two 35-character pieces and anything past 70 is dropped, so
                    // an 80-character name becomes 35|35| and loses its last 10 characters. A
                    // shorter name gets "name||", which keeps the address in the same slot.
                    if (kon_nazwa.Length > 35)
                    {
                        kmkon = kon_nazwa.Substring(0, 35) + "|";
                        if (kon_nazwa.Substring(35).Length > 35)//Jeżeli całość się nie mieści, to tylko obcina.
                            kmkon += kon_nazwa.Substring(35, 35);
                        else
                            kmkon += kon_nazwa.Substring(35);
                        kmkon += "|";
                    }
                    else
                        kmkon = kmkon + kon_nazwa + "||";

                    // Address and city are each cut to 35 characters after commas become spaces.
                    string kon_adres = row.Cells["colBanKonAdres"].Value.ToString();

                    kon_adres = kon_adres.Replace(",", " ");
                    kon_adres = kon_adres.Trim();
                    if (kon_adres.Length > 35)
                        kon_adres = kon_adres.Substring(0, 35);
                    kmkon = kmkon + kon_adres + "|";

                    string kon_miasto = row.Cells["colBanKonMiasto"].Value.ToString();
                    kon_miasto = kon_miasto.Replace(",", " ");
                    kon_miasto = kon_miasto.Trim();
                    if (kon_miasto.Length > 35)
                        kon_miasto = kon_miasto.Substring(0, 35);
                    kmkon += kon_miasto;
                    // Quotes are removed because the split-payment line wraps this block in double
                    // quotes.
                    kmkon = kmkon.Replace("\"", "");
                    kmkon = kmkon.Replace(",", " ");
                    kmkon = kmkon.Trim();

                    string kmbank = row.Cells["colBanRachunek"].Value.ToString();//account_dst
                    // ValidateIBAN_NRB normalises the destination account in place, and the bank
                    // code field below is taken from the value it leaves.
                    FunSys.ValidateIBAN_NRB(ref kmbank, false);

                    decimal kmkw = 0;
                    // A bad amount ends the whole loop, not just this row. No file is written,
                    // and the method returns false.
                    if (!decimal.TryParse(row.Cells["colBanBrutto"].Value.ToString(), out kmkw))//amount
                    {
                        MessageBox.Show(this, "Błąd konwersji kwoty VAT dokumentu. Sprawdź kwotę VAT i spróbuj ponowqnie.", "Błąd tworzenia pliku", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        row.Selected = true;
                        res = false;
                        break;
                    }
                    Convert.ToInt32(kmkw * 100);
                    // The amount is converted to hundredths, and the cast truncates toward zero:
                    // 1234.567 gives 123456.7, which becomes 123456. An amount above
                    // Int32.MaxValue hundredths makes the cast throw OverflowException.
                    Int32 kmkwowe = (Int32)(kmkw * 100);
                    string bufcbr = kmkwowe.ToString();

                    string bufnip = row.Cells["colBanVAT"].Value.ToString();
                    string kmnip = row.Cells["colBanNIP"].Value.ToString();

                    string row0 = row.Cells["colBanDokNumer"].Value.ToString();
                    string bufrow4 = row.Cells["colBanDok"].Value.ToString() + " " + row.Cells["colBanDokNumer"].Value.ToString() + " " + row.Cells["colBanDotyczy"].Value.ToString();
                    bufrow4 = bufrow4.Replace(",", " ");
                    bufrow4 = bufrow4.Trim();//title

                    string bufrow40 = row.Cells["colBanDokNumer"].Value.ToString();//title
                    bufrow40 = bufrow40.Replace(",", " ");
                    bufrow40 = bufrow40.Trim();
                    // The title comes from the document number, cut into pipe-separated pieces and
                    // padded to four slots. For example, 20 characters give "text|||", and 40 give
                    // the first 35, "|", the last 5 and "||". This layout is used only by normal
                    // rows, because split-payment rows replace it below.
                    if (bufrow40.Length <= 35)
                        bufrow40 = bufrow40 + "|||";
                    else if (bufrow40.Length > 35 & bufrow40.Length < 76)
                        bufrow40 = bufrow40.Substring(0, 35) + "|" + bufrow40.Substring(35) + "||";
                    else if (bufrow40.Length > 70 & bufrow40.Length < 106)
                        bufrow40 = bufrow40.Substring(0, 35) + "|" + bufrow40.Substring(35, 35) + "|" + bufrow40.Substring(70) + "|";
                    else
                        bufrow40 = bufrow40.Substring(0, 35) + "|" + bufrow40.Substring(35, 35) + "|" + bufrow40.Substring(70, 35) + "|" + bufrow40.Substring(105);
                    bufrow40 = bufrow40.Replace(",", " ");
                    bufrow40 = bufrow40.Trim();

                    // Any non-empty text in colBanSplitPayment sends the row to the split-payment
                    // file. ilosplt and iloccz only count rows.
                    if (row.Cells["colBanSplitPayment"].Value.ToString().Length > 0)
                    {//Dokumenty split payment
                        ilosplt = ilosplt + 1;
                        row0 = FunSys.ValidateStringLinie(row0, 1, 35);
                        if (row0.Length > 35)
                            row0 = row0.Substring(0, 35);
                        // For split payment the title becomes /VAT/, then colBanVAT, /IDC/,
                        // colBanNIP, /INV/ and the document number limited to 35 characters. The
                        // VAT and NIP cells go in unchanged.
                        bufrow40 = "/VAT/" + bufnip + "/IDC/" + kmnip + "/INV/" + row0;
                        // Substring(2, 8) takes eight characters starting at the third character,
                        // so both cleaned accounts need at least 10 characters or Substring
                        // throws. Split rows quote their text fields and carry "53"; normal rows
                        // below leave them bare and carry 51.
                        strlin = "110," + kmdat + "," + bufcbr + "," + bufrach.Substring(2, 8) + ",0,\"" + bufrach + "\",\"" + kmbank + "\",\"" + bufTXT + "\",\"" + kmkon +
                            "\",0," + kmbank.Substring(2, 8) + ",\"" + bufrow40 + "\",\"\",\"\",\"53\"," + txtidnad.Text;
                        strlinsp = strlinsp + strlin + "\r\n";
                        doplsp = true;
                    }
                    else
                    {//Dokumenty normalne
                        iloccz = iloccz + 1;
                        strlin = "110," + kmdat + "," + bufcbr + "," + bufrach.Substring(2, 8) + ",0," + bufrach + "," + kmbank + "," + bufTXT + "," + kmkon +
                            ",0," + kmbank.Substring(2, 8) + "," + bufrow40 + ",,,51," + txtidnad.Text;
                        komlin = komlin + strlin + "\r\n";
                        doplli = true;
                    }
                }
            }
            if (res)
            {
                if (doplli)
                {
                    // After a failed amount both out paths stay empty. If the split-payment write
                    // fails after this one succeeds, plik_xml keeps its path while the method
                    // returns false. Encoding.UTF8 writes a byte order mark, and an existing file
                    // with the same name is overwritten.
                    plik_xml = ParProg.FolderTemp + FunSys.PlikNazwaValid(par_nazwa) + ".pli";
                    try { File.WriteAllText(plik_xml, komlin, System.Text.Encoding.UTF8); }
                    catch (Exception ex)
                    {
                        FunError.ErrorHandler(ex, "Błąd zapisu pliku", "Nazwa pliku: " + plik_xml);
                        res = false;
                    }
                }
                if (doplsp)
                {
                    plik_sp_xml = ParProg.FolderTemp + FunSys.PlikNazwaValid(par_nazwa) + "_sp.pli";
                    try { File.WriteAllText(plik_sp_xml, strlinsp, System.Text.Encoding.UTF8); }
                    catch (Exception ex)
                    {
                        FunError.ErrorHandler(ex, "Błąd zapisu pliku", "Nazwa pliku: " + plik_sp_xml);
                        res = false;
                    }
                }
            }
            return res;
        }
        /// <summary>
        /// Files are split into .pli and _sp.pli as in PlikBankIPKOELIXIRO, with these differences:
        /// header pieces are 34 characters and three header settings are used, and commas are not
        /// replaced in any field. Every text field is quoted in both kinds of line, the last field
        /// is an empty quoted string, and the files use code page 1250.
        /// </summary>
        public bool PlikBankBSKrapkowELIXIR(string plik_typ, Int32 rach_id, DataGridView grid,
            string par_nazwa, DateTime par_data, string par_opis, int par_ilosc, out string plik_xml, out string plik_sp_xml, out string opis_blad)
        {
            bool res = true;
            bool doplli = false;
            bool doplsp = false;
            opis_blad = "";
            plik_xml = "";
            plik_sp_xml = "";
            string strlin = "";
            string strlinsp = "";
            string komlin = "";
            int iloccz = 0;
            int ilosplt = 0;
            string bufTXT = "";
            // The header ends up as "h1a|h1b|h2|h3", or "h1||h2|h3" when the first header has 34
            // characters or fewer. h2 and h3 are each cut to 34 characters.
            if (ParBaza.RaportNaglowek1.Length > 34)
            {
                bufTXT = ParBaza.RaportNaglowek1.Substring(0, 34) + "|";
                if (ParBaza.RaportNaglowek1.Length > 68)
                    bufTXT += ParBaza.RaportNaglowek1.Substring(34, 34);
                else
                    bufTXT += ParBaza.RaportNaglowek1.Substring(34);
            }
            else
                bufTXT = ParBaza.RaportNaglowek1 + "|";
            bufTXT += "|";
            string line2 = ParBaza.RaportNaglowek2;
            if (line2.Length > 34)
                line2 = line2.Substring(0, 34);
            bufTXT = bufTXT + line2 + "|";
            string line3 = ParBaza.RaportNaglowek3;
            if (line3.Length > 34)
                line3 = line3.Substring(0, 34);
            bufTXT += line3;
            bufTXT = bufTXT.Replace("\"", "");
            string kmdat = txtdata.Value.Date.ToString("yyyyMMdd");//kmdat
            string bufrach;
            foreach (DataGridViewRow row in grid.Rows)
            {//rachunki
                if (row.Cells["colBanDodaj"].Value == null) row.Cells["colBanDodaj"].Value = false;
                if ((bool)row.Cells["colBanDodaj"].Value)
                {
                    bufrach = FunBaza.ExecuteSelectStr("SELECT rachunek FROM slo_rachunki_bankowe WHERE rach_id = " + rach_id.ToString(), "");//account_src
                    bufrach = bufrach.Replace(" ", "").Replace("-", "");
                    //Kontrahent+
                    string kmkon = row.Cells["colBanKontrahent"].Value.ToString();//payee_full_name_line                    
                    // Payee name pieces are 35 characters, so a 40-character name gives "35
                    // chars|5 chars|". A short name keeps its text from the line above and gets
                    // "||".
                    if (row.Cells["colBanKontrahent"].Value.ToString().Length > 35)
                    {
                        kmkon = row.Cells["colBanKontrahent"].Value.ToString().Substring(0, 35) + "|";
                        if (row.Cells["colBanKontrahent"].Value.ToString().Substring(35).Length > 35)//Jeżeli całość się nie mieści, to tylko obcina.
                            kmkon += row.Cells["colBanKontrahent"].Value.ToString().Substring(35, 35);
                        else
                            kmkon += row.Cells["colBanKontrahent"].Value.ToString().Substring(35);
                        kmkon += "|";
                    }
                    else
                        kmkon += "||";

                    line2 = row.Cells["colBanKonAdres"].Value.ToString();
                    if (line2.Length > 35)
                        line2 = line2.Substring(0, 35);
                    kmkon = kmkon + line2 + "|";

                    line3 = row.Cells["colBanKonMiasto"].Value.ToString();
                    if (line3.Length > 35)
                        line3 = line3.Substring(0, 35);
                    kmkon += line3;
                    kmkon = kmkon.Replace("\"", "");
                    string kmbank = row.Cells["colBanRachunek"].Value.ToString();//account_dst
                    FunSys.ValidateIBAN_NRB(ref kmbank, false);

                    decimal kmkw = 0;
                    // A bad amount stops the loop as in PlikBankIPKOELIXIRO. Rows already built
                    // are discarded because nothing is written.
                    if (!decimal.TryParse(row.Cells["colBanBrutto"].Value.ToString(), out kmkw))//amount
                    {
                        MessageBox.Show(this, "Błąd konwersji kwoty VAT dokumentu. Sprawdź kwotę VAT i spróbuj ponowqnie.", "Błąd tworzenia pliku", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        row.Selected = true;
                        res = false;
                        break;
                    }
                    // Convert.ToInt32 rounds to the nearest integer with ties to even, unlike the
                    // truncating cast in PlikBankIPKOELIXIRO. 12.345 gives 1234.5 and then 1234,
                    // while 12.355 gives 1235.5 and then 1236.
                    Int32 bufcbr = Convert.ToInt32(kmkw * 100);
                    string comptype = bufcbr.ToString();

                    string bufnip = row.Cells["colBanVAT"].Value.ToString();
                    string kmnip = row.Cells["colBanNIP"].Value.ToString();

                    string row0 = row.Cells["colBanDokNumer"].Value.ToString();
                    string bufrow4 = row.Cells["colBanDok"].Value.ToString() + " " + row.Cells["colBanDokNumer"].Value.ToString() + " " + row.Cells["colBanDotyczy"].Value.ToString();
                    string bufrow40 = row.Cells["colBanDokNumer"].Value.ToString();//title
                    // Title pieces are built as in PlikBankIPKOELIXIRO, but commas are kept.
                    if (bufrow40.Length <= 35)
                        bufrow40 = bufrow40 + "|||";
                    else if (bufrow40.Length > 35 & bufrow40.Length < 76)
                        bufrow40 = bufrow40.Substring(0, 35) + "|" + bufrow40.Substring(35) + "||";
                    else if (bufrow40.Length > 70 & bufrow40.Length < 106)
                        bufrow40 = bufrow40.Substring(0, 35) + "|" + bufrow40.Substring(35, 35) + "|" + bufrow40.Substring(70) + "|";
                    else
                        bufrow40 = bufrow40.Substring(0, 35) + "|" + bufrow40.Substring(35, 35) + "|" + bufrow40.Substring(70, 35) + "|" + bufrow40.Substring(105);

                    if (row.Cells["colBanSplitPayment"].Value.ToString().Length > 0)//Dokumenty split payment
                    {
                        ilosplt++;
                        row0 = FunSys.ValidateStringLinie(row0, 1, 35);
                        if (row0.Length > 35)
                            row0 = row0.Substring(0, 35);
                        bufrow40 = "/VAT/" + bufnip + "/IDC/" + kmnip + "/INV/" + row0;
                        // Both kinds of line take Substring(2, 8) of the source and destination
                        // accounts, so each needs at least 10 characters.
                        strlin = "110,"+kmdat + "," + comptype + "," + bufrach.Substring(2, 8) + ",0,\"" + bufrach + "\",\"" + kmbank + "\",\"" + bufTXT +
                            "\",\"" + kmkon + "\",0," + kmbank.Substring(2, 8) + ",\"" + bufrow40 + "\",\"\",\"\",\"53\",\"\"";
                        strlinsp = strlinsp + strlin + "\r\n";
                        doplsp = true;
                    }
                    else//Dokumenty normalne
                    {
                        iloccz++;
                        strlin = "110,"+kmdat + "," + comptype + "," + bufrach.Substring(2, 8) + ",0,\"" + bufrach + "\",\"" + kmbank + "\",\"" + bufTXT +
                            "\",\"" + kmkon + "\",0," + kmbank.Substring(2, 8) + ",\"" + bufrow40 + "\",\"\",\"\",\"51\",\"\"";
                        komlin = komlin + strlin + "\r\n";
                        doplli = true;
                    }
                }
            }
            if (res)
            {
                if (doplli)
                {
                    plik_xml = ParProg.FolderTemp + FunSys.PlikNazwaValid(par_nazwa) + ".pli";
                    // The files use code page 1250 instead of UTF-8, so characters missing from
                    // that code page are replaced on writing.
                    try { File.WriteAllText(plik_xml, komlin, System.Text.Encoding.GetEncoding(1250)); }
                    catch (Exception ex)
                    {
                        FunError.ErrorHandler(ex, "Błąd zapisu pliku", "Nazwa pliku: " + plik_xml);
                        res = false;
                    }
                }
                if (doplsp)
                {
                    plik_sp_xml = ParProg.FolderTemp + FunSys.PlikNazwaValid(par_nazwa) + "_sp.pli";
                    try { File.WriteAllText(plik_sp_xml, strlinsp, System.Text.Encoding.GetEncoding(1250)); }
                    catch (Exception ex)
                    {
                        FunError.ErrorHandler(ex, "Błąd zapisu pliku", "Nazwa pliku: " + plik_sp_xml);
                        res = false;
                    }
                }
            }
            return res;
        }
        /// <summary>
        /// Writes one pipe-separated .txt file with a fixed first line and one line per ticked row;
        /// rows are not split by payment type. The source account comes from the cmbrachunek
        /// selection and stays empty when nothing is selected.
        /// </summary>
        public bool PlikBankBZWBK(string plik_typ, Int32 rach_id, DataGridView grid,
            string par_nazwa, DateTime par_data, string par_opis, int par_ilosc, out string plik_xml, out string opis_blad)
        {
            bool res = true;
            opis_blad = "";
            plik_xml = "";
            // The fixed first line is written as given, followed by CRLF.
            string bufTXT = "4120414|1\r\n";
            string bufcmpl = "";
            Int32 iloc = 0;//Ilość rekordów
            string bufrach = "";
            if (cmbrachunek.SelectedItem != null)
            {
                CmbItmNumVal cmbitem = (CmbItmNumVal)cmbrachunek.SelectedItem;
                string wybid = cmbitem.Value.ToString();
                bufrach = FunBaza.ExecuteSelectStr("SELECT rachunek FROM slo_rachunki_bankowe WHERE rach_id = " + wybid, "");//account_src
                bufrach = bufrach.Replace("-", "");
                bufrach = bufrach.Replace(" ", "");
                FunSys.ValidateIBAN_NRB(ref bufrach, true);
            }
            foreach (DataGridViewRow row in grid.Rows)
            {//rachunki
                if (row.Cells["colBanDodaj"].Value == null) row.Cells["colBanDodaj"].Value = false;
                if ((bool)row.Cells["colBanDodaj"].Value)
                {
                    iloc++;
                    string buf1wpl = row.Cells["colBanWplID"].Value.ToString();
                    string buf1zak = row.Cells["colBanZakID"].Value.ToString();
                    long zakidnum;
                    // A zak_id that is not a number parses to 0, and that 0 is what the address
                    // queries below use.
                    Int64.TryParse(buf1zak, out zakidnum);
                    buf1zak = zakidnum.ToString();
                    string buf1kontr = row.Cells["colBanKontrahent"].Value.ToString();
                    buf1kontr = FunSys.ValidateStringDlugosc(buf1kontr, 40);//Nazwa maks.40 znaków
                    // City, street and postal code are read from the zak_dokumenty row with
                    // separate queries. ValidateStringDlugosc then limits them to 32, 32 and 6
                    // characters.
                    string buf1miast = FunBaza.ExecuteSelectStr("SELECT kon_miejscowosc FROM zak_dokumenty WHERE zak_id = " + buf1zak, "");
                    buf1miast = FunSys.ValidateStringDlugosc(buf1miast, 32);//Miejscowość maks.32 znaków
                    string buf1ulica = FunBaza.ExecuteSelectStr("SELECT kon_ulica FROM zak_dokumenty WHERE zak_id = " + buf1zak, "");
                    buf1ulica = FunSys.ValidateStringDlugosc(buf1ulica, 32);//Ulica maks.32 znaków
                    string buf1kodp = FunBaza.ExecuteSelectStr("SELECT kon_kodpocz FROM zak_dokumenty WHERE zak_id = " + buf1zak, "");
                    // Dashes and spaces are dropped before the length limit, so "00-950" becomes
                    // "00950".
                    buf1kodp = buf1kodp.Replace("-", "").Replace(" ", "");
                    buf1kodp = FunSys.ValidateStringDlugosc(buf1kodp, 6);//Kod pocztowy format xxxxxx
                    string buf0bank = row.Cells["colBanRachunek"].Value.ToString();//account_dst
                    FunSys.ValidateIBAN_NRB(ref buf0bank, true);
                    buf0bank = buf0bank.Replace("-", "");
                    buf0bank = buf0bank.Replace(" ", "");
                    // Every "PL" in the destination account is removed, not only a leading one.
                    buf0bank = buf0bank.Replace("PL", "");
                    // The amount goes into the file exactly as the cell shows it; unlike the
                    // ELIXIR layouts, it is not parsed or scaled.
                    string buf1kw = row.Cells["colBanBrutto"].Value.ToString();//amount
                    string buf1title = row.Cells["colBanDok"].Value.ToString() + " " + row.Cells["colBanDokNumer"].Value.ToString() + " " + row.Cells["colBanDotyczy"].Value.ToString();
                    buf1title = FunSys.ValidateStringDlugosc(buf1title, 140);

                    // Line fields are: 1, source, destination, name, city, street, postal code,
                    // amount, a fixed 1, a title of at most 140 characters, and today's date as
                    // dd-MM-yyyy. The line ends with a pipe.
                    bufcmpl = "1|" + bufrach + "|" + buf0bank + "|" + buf1kontr + "|" + buf1miast + "|" + buf1ulica + "|" + buf1kodp + "|" + buf1kw + "|1|" + buf1title + "|" + DateTime.Now.Date.ToString("dd-MM-yyyy") + "|";
                    bufTXT = bufTXT + bufcmpl + "\r\n";
                }
            }
            if (res)
            {
                plik_xml = ParProg.FolderTemp + FunSys.PlikNazwaValid(par_nazwa) + ".txt";
                // No encoding is given, so File.WriteAllText writes UTF-8 without a byte order
                // mark.
                try { File.WriteAllText(plik_xml, bufTXT); }
                catch (Exception ex)
                {
                    FunError.ErrorHandler(ex, "Błąd zapisu pliku", "Nazwa pliku: " + plik_xml);
                    res = false;
                }
            }
            return res;
        }
        /// <summary>
        /// Stores a generated file in the plik column of the given register row and its name in
        /// plik_nazwa. An empty path returns false without touching the database.
        /// </summary>
        public static bool PlikBankZapisz(Int64 par_plikid,string plik_xml)
        {
            if (plik_xml.Length == 0) return false;
            // @img stays in the text as a parameter for FunBaza.PlikToDatabase. '@plik_nazwa' is
            // replaced by the bare file name with single quotes doubled, so o'clock.pli becomes
            // 'o''clock.pli' in the SQL text.
            string sBLOB = "UPDATE zak_pliki_bankowe SET plik = @img, plik_nazwa = '@plik_nazwa' WHERE pbn_id = " + par_plikid.ToString();
            sBLOB = sBLOB.Replace("@plik_nazwa", Path.GetFileName(plik_xml).Replace("'", "''"));
            return FunBaza.PlikToDatabase(sBLOB, plik_xml);
        }
        /// <summary>
        /// Split-payment counterpart of PlikBankZapisz, writing plik_sp and plik_nazwa_sp.
        /// </summary>
        public static bool PlikBankZapiszSP(Int64 par_plikid, string plik_sp_xml)
        {
            if (plik_sp_xml.Length == 0) return false;
            string sBLOB = "UPDATE zak_pliki_bankowe SET plik_sp = @img, plik_nazwa_sp = '@plik_nazwa_sp' WHERE pbn_id = " + par_plikid.ToString();
            sBLOB = sBLOB.Replace("@plik_nazwa_sp", Path.GetFileName(plik_sp_xml).Replace("'", "''"));
            return FunBaza.PlikToDatabase(sBLOB, plik_sp_xml);
        }
        /// <summary>
        /// Restores the stored plik BLOB into the temp folder under plik_nazwa and returns that
        /// path. A null or zero-length stream returns false with an empty path.
        /// </summary>
        public static bool PlikBankOdczyt(Int64 par_eknid, string plik_nazwa, out string plik_xml)
        {
            bool res = false;
            plik_xml = "";
            string sBLOB = "SELECT plik FROM zak_pliki_bankowe WHERE pbn_id = " + par_eknid.ToString();
            Stream SP = FunBaza.PlikFromDatabase(sBLOB);
            if (SP == null) return false;
            if (SP.Length > 0)
            {
                plik_xml = ParProg.FolderTemp + FunSys.PlikNazwaValid(plik_nazwa);
                try { FunBaza.StreamToFile(plik_xml, SP); SP.Close(); res = true; }
                catch (Exception ex) { FunError.ErrorHandler(ex, "Błąd odczytu pliku: " + plik_xml, sBLOB); res = false; }
            }
            return res;
        }
        /// <summary>
        /// Works like PlikBankOdczyt, but for the plik_sp column.
        /// </summary>
        public static bool PlikBankOdczytSP(Int64 par_eknid, string plik_nazwa_sp, out string plik_xml)
        {
            bool res = false;
            plik_xml = "";
            string sBLOB = "SELECT plik_sp FROM zak_pliki_bankowe WHERE pbn_id = " + par_eknid.ToString();
            Stream SP = FunBaza.PlikFromDatabase(sBLOB);
            if (SP == null) return false;
            if (SP.Length > 0)
            {
                plik_xml = ParProg.FolderTemp + FunSys.PlikNazwaValid(plik_nazwa_sp);
                try { FunBaza.StreamToFile(plik_xml, SP); SP.Close(); res = true; }
                catch (Exception ex) { FunError.ErrorHandler(ex, "Błąd odczytu pliku: " + plik_xml, sBLOB); res = false; }
            }
            return res;
        }
        /// <summary>
        /// Returns true whenever PlikFromDatabaseEX returns a stream, even an empty one. Any
        /// exception from it is swallowed and gives false. The query uses the explicit connection
        /// settings from ParBaza.
        /// </summary>
        public static bool PlikBankJest(Int64 par_eknid)
        {
            bool res = false;
            string sBLOB = "SELECT plik FROM zak_pliki_bankowe WHERE pbn_id = " + par_eknid.ToString();
            Stream SP = null;
            try { SP = FunBaza.PlikFromDatabaseEX(sBLOB, ParBaza.BazaRodzaj, ParBaza.BazaLokalizacja, ParBaza.BazaNazwa, ParBaza.BazaLogin, ParBaza.BazaHaslo); }
            catch { }
            if (SP == null) return false;
            SP.Close();
            res = true;
            return res;
        }
        /// <summary>
        /// Same check as PlikBankJest, but for the plik_sp column.
        /// </summary>
        public static bool PlikBankJestSP(Int64 par_eknid)
        {
            bool res = false;
            string sBLOB = "SELECT plik_sp FROM zak_pliki_bankowe WHERE pbn_id = " + par_eknid.ToString();
            Stream SP = null;
            try { SP = FunBaza.PlikFromDatabaseEX(sBLOB, ParBaza.BazaRodzaj, ParBaza.BazaLokalizacja, ParBaza.BazaNazwa, ParBaza.BazaLogin, ParBaza.BazaHaslo); }
            catch { }
            if (SP == null) return false;
            SP.Close();
            res = true;
            return res;
        }
        /// <summary>
        /// Runs the payment update for all ids in one transaction and commits on success. On any
        /// exception it rolls back, ignoring errors from the rollback itself, and logs the last
        /// command text left in komenda.
        /// </summary>
        public static bool DokAktualizujPlatnosci(string par_zakids)
        {
            OleDbConnection con = null;
            OleDbTransaction tran = null;
            string komenda = "";
            if (!FunBaza.TransBegin(ref con, ref tran)) return false;
            try
            {
                DokAktualizujPlatnosci(par_zakids, con, tran, ref komenda);
                tran.Commit();//Poprawna transakcja
                con.Close();
                return true;
            }
            catch (Exception ex)
            {
                try { tran.Rollback(); con.Close(); }
                catch { }
                FunError.ErrorHandler(ex, "Błąd aktualizacji płatności.", komenda);
                return false;
            }
        }
        /// <summary>
        /// Recalculates payments for each id in a comma-separated list, using the caller's
        /// connection and transaction. An exception for one id stops the remaining ids and reaches
        /// the caller.
        /// </summary>
        public static void DokAktualizujPlatnosci(string par_zakids, OleDbConnection con, OleDbTransaction tran, ref string komenda)
        {//Funkcja pozwala aktualizować wartość dokumentów z tablicy w zmiennej
            if (par_zakids.Length == 0) return;
            string[] bufTAB = par_zakids.Split(',');
            long zakidbuf = 0;
            // Each entry goes through Int64.TryParse and back to text, so "12,abc,,15" processes
            // only 12 and 15.
            for (int i = 0; i < bufTAB.Length; i++)
                if (Int64.TryParse(bufTAB[i], out zakidbuf)) FunProg.DokPlatnosciSumaDokumentu(zakidbuf.ToString(), con, tran, ref komenda);
        }
        /// <summary>
        /// Recalculating on every dirty change means ticking a checkbox updates the total before
        /// the cell leaves edit mode.
        /// </summary>
        private void gridBan_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            SumujWartosc();
        }
        /// <summary>
        /// Sums colBanBrutto over the ticked rows into txtrazem. blok_odswiez lets bulk changes
        /// skip the work.
        /// </summary>
        private void SumujWartosc()
        {//Funkcja odświeżenia sumy wszystkich dokumentów zaznaczonych "odświeioz" - można wyłączyć aby przyśpieszyć działanie
            if (blok_odswiez) return;
            // Committing the edit first makes the checkbox just clicked count in this sum.
            this.gridBan.EndEdit(DataGridViewDataErrorContexts.Commit);
            decimal sumawart = 0;
            decimal totwart = 0;
            foreach (DataGridViewRow row in gridBan.Rows)
            {
                if (row.Cells["colBanDodaj"].Value != null)
                    if (row.Cells["colBanDodaj"].Value.ToString() == "True")
                    {
                        // A ticked row with an empty amount stays ticked and adds nothing.
                        if (row.Cells["colBanBrutto"].Value.ToString().Length > 0)
                        {
                            if (Decimal.TryParse(row.Cells["colBanBrutto"].Value.ToString(), out totwart))
                                sumawart += totwart;
                            else//Jeżeli wartość nie może być wyliczona, to usuwa jako niepoprawną - zabezpieczenie.
                                row.Cells["colBanDodaj"].Value = null;
                        }
                    }
                    else
                        row.Cells["colBanDodaj"].Value = null;//Zawsze null, aby nie było innego obiektu niż null aby nie dzwonił eventem.
            }
            // A sum of zero or less shows as an empty field, for example when two ticked rows hold
            // 100 and -100.
            if (sumawart > 0)
                txtrazem.Value = sumawart;
            else
                txtrazem.Value = null;
        }
        private void mnuZazPokaz_DropDownOpening(object sender, EventArgs e)
        {
            mnuZazPokaz.Enabled = (gridBan.SelectedRows.Count == 1);
        }
        /// <summary>
        /// Opens the selected row's document in three steps. The menu tree switches to the zakpar0
        /// node, DoEvents lets that switch be processed, and then karZADOK is asked to refresh on
        /// the row's zak_id.
        /// </summary>
        private void mnuZazPokaz_Click(object sender, EventArgs e)
        {
            if (gridBan.SelectedRows.Count == 1)
            {
                string rej_id = gridBan.SelectedRows[0].Cells["colBanRejID"].Value.ToString();
                string zak_id = gridBan.SelectedRows[0].Cells["colBanZakID"].Value.ToString();
                FunSys.UruchomFunkcje("mdiMenu", "TreeMenuUstawNode", "zakpar0");
                Application.DoEvents();
                FunSys.UruchomFunkcje("karZADOK", "KartotekaOdswiezStr", zak_id);
            }
        }
        private void karPLBAN_Activated(object sender, EventArgs e)
        {
            if (!toolrachunek.Visible)//Jeżeli wybrany fitr rachunku do przelewów 
            {
                mdiMenu bufMDI = (mdiMenu)MdiParent;
                TreeNode nodaktiv = bufMDI.TreeMenuNodeTag();
                // A missing node or tag selects banpli0. A tag belonging to another view selects
                // "banpli" plus akt_rachid, so akt_rachid 3 gives banpli3.
                if (nodaktiv == null)
                    bufMDI.TreeMenuUstawNode("banpli0");
                else if (nodaktiv.Tag == null)
                    bufMDI.TreeMenuUstawNode("banpli0");
                else if (nodaktiv.Tag.ToString().Substring(0, 6) != "banpli")
                    bufMDI.TreeMenuUstawNode("banpli" + akt_rachid);//Jeżeli z innym tagiem, to wróci znowu KartotekaOdswiez()
            }
        }
        private void toolrachunek_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (blok_odswiez) return;
            // With no selection the list is refreshed for account 0.
            string wybrachunek = "0";
            if (toolrachunek.SelectedItem != null)
            {
                CmbItmStr cmbitem = (CmbItmStr)toolrachunek.SelectedItem;
                wybrachunek = cmbitem.Value;
            }
            KartotekaOdswiezUpr(Convert.ToInt32(wybrachunek));//żeby nie zostało WHERE w poprzednim miejscu
            KartotekaOdswiez(0);
        }
        private void butLeft_Click(object sender, EventArgs e)
        {
            // akt_parent is cast to the MDI menu form, whose menu panel is narrowed.
            mdiMenu bufMDI = (mdiMenu)akt_parent;
            bufMDI.UstawMinSzerMenu();
        }
        /// <summary>
        /// Reloads the list with the current ParDok.pbn_id and ParDok.edycja.
        /// </summary>
        private void butbanzastosuj_Click(object sender, EventArgs e)
        {
            DokumentPrzesylkiWczytaj(ParDok.pbn_id, ParDok.edycja);
        }
        private void txtbanfiltr_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter applies the filter the same way as butbanzastosuj.
            if (e.KeyCode == Keys.Enter)
                DokumentPrzesylkiWczytaj(ParDok.pbn_id, ParDok.edycja);
            // Every Alt key combination is marked as handled while the filter box has focus.
            if (e.Alt) e.Handled = true;
        }
    }
}
