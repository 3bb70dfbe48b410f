/*
 * Builds bank-transfer import files from the ticked rows of a payment grid. Each of the four
 * methods walks the grid and turns a null tick into false. It builds one text line per ticked row
 * and sends rows with a non-empty split-payment cell to a second buffer. After the loop, each
 * non-empty buffer is written as a UTF-8 file into ParProg.FolderTemp, named from par_nazwa; the
 * split-payment file gets a "_sp" suffix. One method writes comma-separated files with a header
 * row. The other three write headerless .pli lines of the same record shape, using the sender
 * block from ParBaza.RaportNaglowek1–3 and the form's txtdata and txtidnad controls. A method
 * returns false when an amount fails to parse or a file write fails.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using System.Management;
using System.Windows.Forms;

namespace Norvedex
{
    public partial class karPLBAN : Form
    {
        /// <summary>
        /// Its Value.Date becomes the yyyyMMdd execution date on every .pli line, and
        /// PlikBankAliorBusinessPro also appends its displayed Text to the last field.
        /// </summary>
        private DateTimePicker txtdata;

        /// <summary>
        /// Its text is placed at the end of the last field of every .pli line.
        /// </summary>
        private TextBox txtidnad;

        /// <summary>
        /// The file builders find cells by name strings such as "colBanDodaj" and "colBanBrutto",
        /// so these must match the Name of the columns in the grid passed in.
        /// </summary>
        private DataGridViewCheckBoxColumn colBanDodaj;
        private DataGridViewTextBoxColumn colBanDok;
        private DataGridViewTextBoxColumn colBanDokNumer;
        private DataGridViewTextBoxColumn colBanDotyczy;
        private DataGridViewTextBoxColumn colBanSplitPayment;
        private DataGridViewTextBoxColumn colBanKontrahent;
        private DataGridViewTextBoxColumn colBanNIP;
        private DataGridViewTextBoxColumn colBanBrutto;
        private DataGridViewTextBoxColumn colBanVAT;
        private DataGridViewTextBoxColumn colBanRachunek;
        private DataGridViewTextBoxColumn colBanKonMiasto;
        private DataGridViewTextBoxColumn colBanKonAdres;

        #region Generuj pliki BANK

        /// <summary>
        /// Writes comma-separated files: standard rows get a five-column header and split-payment
        /// rows an eight-column one. Amounts and VAT are copied as cell text, not parsed, so this
        /// method has no parse failure and returns false only when a write fails.
        /// </summary>
        public bool PlikBankCityHandlowy(string plik_typ, int rach_id, DataGridView grid, string par_nazwa,
            DateTime par_data, string par_opis, int par_ilosc, out string plik_xml, out string plik_sp_xml, out string opis_blad)
        {
            bool blok = true;
            bool dane_std = false;
            bool dane_sp = false;
            opis_blad = "";
            plik_xml = "";
            plik_sp_xml = "";
            string linia_std = "Nr,Nazwa odbiorcy,Nr konta bankowego,Kwota przelewu,Tresc przelewu" + "\r\n";
            string linia_sp = "Nr,Nazwa odbiorcy,Nr konta bankowego,Kwota przelewu,Kwota VAT,NIP,Nr faktury,Opis" + "\r\n";
            string linia = "";
            // Each file is numbered on its own from 1. With two standard rows and one split row,
            // the standard file holds rows 1 and 2 and the split file holds row 1.
            int lp_std = 0;
            int lp_sp = 0;

            string par1;
            string par2;
            string par3;
            string par4;
            string par5;
            string par6;
            string par7;
            string par8;

            foreach (DataGridViewRow row in grid.Rows)
            {
                // The null tick is written back into the grid, because the (bool) cast below would
                // throw on null. A non-bool value in this cell would still make the cast throw.
                if (row.Cells["colBanDodaj"].Value == null)
                {
                    row.Cells["colBanDodaj"].Value = false;
                }

                if ((bool) row.Cells["colBanDodaj"].Value)
                {
                    // Every cell read with Value.ToString() in a ticked row must be non-null,
                    // otherwise a NullReferenceException leaves the method.
                    par1 = row.Cells["colBanKontrahent"].Value.ToString();
                    // The name is reshaped with 3 and 35 and then capped at 105 characters, which
                    // is 3 x 35.
                    par1 = FunSys.ValidateStringLinie(par1, 3, 35);
                    if (par1.Length > 105)
                    {
                        par1 = par1.Substring(0, 105);
                    }

                    par2 = row.Cells["colBanRachunek"].Value.ToString();
                    // The account is normalised in place with the flag true, whereas the .pli
                    // builders pass false.
                    FunSys.ValidateIBAN_NRB(ref par2, true);
                    par3 = row.Cells["colBanBrutto"].Value.ToString();
                    par4 = row.Cells["colBanVAT"].Value.ToString();
                    par5 = row.Cells["colBanNIP"].Value.ToString();
                    par6 = row.Cells["colBanDokNumer"].Value.ToString();
                    par7 = row.Cells["colBanDok"].Value.ToString() + " " + row.Cells["colBanDokNumer"].Value.ToString() + " " + row.Cells["colBanDotyczy"].Value.ToString();
                    par8 = row.Cells["colBanDotyczy"].Value.ToString();
                    // Any non-empty text in the split-payment cell sends the row to the split
                    // file.
                    if (row.Cells["colBanSplitPayment"].Value.ToString().Length > 0)
                    {
                        lp_sp++;

                        par6 = FunSys.ValidateStringLinie(par6, 1, 35);
                        if (par6.Length > 35)
                        {
                            par6 = par6.Substring(0, 35);
                        }

                        par8 = FunSys.ValidateStringLinie(par8, 1, 33);
                        if (par8.Length > 33)
                        {
                            par8 = par8.Substring(0, 33);
                        }

                        // Amount and VAT are quoted so that a decimal comma stays inside one
                        // field. For example: name ABC, amount "123,00", VAT "23,00", invoice FV 7
                        // and description towar give 1,ABC,<account>,"123,00","23,00",<NIP>,FV
                        // 7,towar.
                        linia = lp_sp + "," + par1 + "," + par2 + ",\"" + par3 + "\",\"" + par4 + "\"," + par5 + "," + par6 + "," + par8;

                        linia_sp += linia + "\r\n";
                        dane_sp = true;
                    }
                    else
                    {
                        lp_std++;

                        // The title is reshaped by ValidateStringLinie with 4 and 34, then is
                        // capped at 136 characters, which is 4 x 34.
                        par7 = FunSys.ValidateStringLinie(par7, 4, 34);
                        if (par7.Length > 136)
                        {
                            par7 = par7.Substring(0, 136);
                        }

                        linia = lp_std + "," + par1 + "," + par2 + ",\"" + par3 + "\"," + par7;

                        linia_std += linia + "\r\n";
                        dane_std = true;
                    }
                }
            }

            // Nothing in the loop above clears blok, so here each buffer that has data is written.
            if (blok)
            {
                if (dane_std)
                {
                    // The path is plain concatenation, so ParProg.FolderTemp needs to end with a
                    // path separator for the file to land inside it.
                    plik_xml = ParProg.FolderTemp + FunSys.PlikNazwaValid(par_nazwa) + ".csv";

                    try
                    {
                        // Encoding.UTF8 carries a preamble, so the file starts with a UTF-8 byte
                        // order mark.
                        File.WriteAllText(plik_xml, linia_std, System.Text.Encoding.UTF8);
                    }
                    catch (Exception ex)
                    {
                        // After a failed write, plik_xml still holds the path, and the split file
                        // is still attempted.
                        FunError.ErrorHandler(ex, "Błąd zapisu pliku", "Nazwa pliku: " + plik_xml);
                        blok = false;
                    }
                }

                if (dane_sp)
                {
                    plik_sp_xml = ParProg.FolderTemp + FunSys.PlikNazwaValid(par_nazwa) + "_sp.csv";

                    try
                    {
                        File.WriteAllText(plik_sp_xml, linia_sp, System.Text.Encoding.UTF8);
                    }
                    catch (Exception ex)
                    {
                        FunError.ErrorHandler(ex, "Błąd zapisu pliku", "Nazwa pliku: " + plik_sp_xml);
                        blok = false;
                    }
                }
            }

            return blok;
        }

        /// <summary>
        /// Writes .pli lines with amounts in grosze and a four-part sender block and counterpart
        /// block. An amount that does not parse stops the whole run.
        /// </summary>
        public bool PlikBankAliorBusinessPro(string plik_typ, int rach_id, DataGridView grid, string par_nazwa,
            DateTime par_data, string par_opis, int par_ilosc, out string plik_xml, out string plik_sp_xml, out string opis_blad)
        {
            bool blok = true;
            bool dane_std = false;
            bool dane_sp = false;
            opis_blad = "";
            plik_xml = "";
            plik_sp_xml = "";
            string linia_std = "";
            string linia_sp = "";
            string linia = "";
            int lp_std = 0;
            int lp_sp = 0;

            //Adres odbiorcy
            string odb_adres = "";

            // The sender name is split into two lines of up to 35 characters. A 50-character name
            // gives its first 35 characters, "|", and its last 15; anything past 70 characters is
            // dropped.
            if (ParBaza.RaportNaglowek1.Length > 35)
            {
                odb_adres = ParBaza.RaportNaglowek1.Substring(0, 35) + "|";
                if (ParBaza.RaportNaglowek1.Length > 70)
                {
                    odb_adres += ParBaza.RaportNaglowek1.Substring(35, 35);
                }
                else
                {
                    odb_adres += ParBaza.RaportNaglowek1.Substring(35);
                }
            }
            else
            {
                // For a short name this branch adds "|", and the "|" below is appended after it, so
                // the second name line is empty and the field keeps its four parts.
                odb_adres = ParBaza.RaportNaglowek1 + "|";
            }
            // This "|" ends the second name line, so the block always reads
            // name1|name2|address|city.
            odb_adres += "|";


            string odb_adres_2 = ParBaza.RaportNaglowek2;
            if (odb_adres_2.Length > 35)
            {
                odb_adres_2 = odb_adres_2.Substring(0, 35);
            }

            odb_adres = odb_adres + odb_adres_2 + "|";

            string odb_mmm = ParBaza.RaportNaglowek3;
            if (odb_mmm.Length > 35)
            {
                odb_mmm = odb_mmm.Substring(0, 35);
            }

            odb_adres += odb_mmm;
            // Double quotes are removed because this block is written inside a quoted field.
            odb_adres = odb_adres.Replace("\"", "");

            //Kontrahent XI
            string xi_Kontrahent;
            //Rachunek w formacie NRB lub IBAN
            string rachunek_nadawcy;
            //Rachunek w formacie NRB lub IBAN
            string rachunek_odbiorcy;
            //Kwota przelewu w groszach, bez kropek i przecinków
            decimal wartosc_av;
            string wartosc;

            string v_vat;
            string v_idc;
            string v_fak1;
            string v_tytul;


            string xi_data_platnosci;

            // The same date is used for every line in the file.
            xi_data_platnosci = txtdata.Value.Date.ToString("yyyyMMdd");

            foreach (DataGridViewRow row in grid.Rows)
            {
                if (row.Cells["colBanDodaj"].Value == null)
                {
                    row.Cells["colBanDodaj"].Value = false;
                }

                if ((bool)row.Cells["colBanDodaj"].Value)
                {
                    // The sender account is read again for every ticked row. After spaces and
                    // dashes are removed it must have at least 10 characters, or the Substring(2,
                    // 8) calls below throw.
                    rachunek_nadawcy = FunBaza.ExecuteSelectStr("SELECT rachunek FROM slo_rachunki_bankowe "
                        + "WHERE rach_id = " + rach_id.ToString(), "");
                    rachunek_nadawcy = rachunek_nadawcy.Replace(" ", "").Replace("-", "");

                    // The counterpart name is split the same way as the sender's. A 40-character
                    // name gives first35|last5| before the address and city are added.
                    xi_Kontrahent = row.Cells["colBanKontrahent"].Value.ToString();
                    if (xi_Kontrahent.Length > 35)
                    {
                        xi_Kontrahent = xi_Kontrahent.Substring(0, 35) + "|";
                        if (row.Cells["colBanKontrahent"].Value.ToString().Substring(35).Length > 35)
                        {
                            xi_Kontrahent += row.Cells["colBanKontrahent"].Value.ToString().Substring(35, 35);
                        }
                        else
                        {
                            xi_Kontrahent += row.Cells["colBanKontrahent"].Value.ToString().Substring(35);
                        }
                        xi_Kontrahent += "|";
                    }
                    else
                    {
                        // A name of 35 characters or fewer gets "||", giving name||address|city.
                        xi_Kontrahent += "||";
                    }  


                    string xi_Kontrahent_2 = row.Cells["colBanKonAdres"].Value.ToString();
                    if (xi_Kontrahent_2.Length > 35)
                    {
                        xi_Kontrahent_2 = xi_Kontrahent_2.Substring(0, 35);
                    }


                    xi_Kontrahent = xi_Kontrahent + xi_Kontrahent_2 + "|";

                    string xi_mmm = row.Cells["colBanKonMiasto"].Value.ToString();
                    if (xi_mmm.Length > 35)
                    {
                        xi_mmm = xi_mmm.Substring(0, 35);
                    }

                    xi_Kontrahent += xi_mmm;

                    // Quotes are stripped because the counterpart block sits inside a quoted
                    // field.
                    xi_Kontrahent = xi_Kontrahent.Replace("\"", "");

                    rachunek_odbiorcy = row.Cells["colBanRachunek"].Value.ToString();

                    // The normalised recipient account also needs at least 10 characters for its
                    // Substring(2, 8).
                    FunSys.ValidateIBAN_NRB(ref rachunek_odbiorcy, false);

                    wartosc_av = 0;
                    // Parsing uses the current culture's decimal separator. On failure the row is
                    // selected, the loop stops and no file is written.
                    if (!Decimal.TryParse(row.Cells["colBanBrutto"].Value.ToString(), out wartosc_av))
                    {
                        MessageBox.Show(this, "Błąd konwersji kwoty VAT dokumentu. Sprawdź kwotę VAT i spróbuj ponowqnie.",
                            "Błąd tworzenia pliku", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        row.Selected = true;
                        blok = false;
                        break;
                    }
                    // Convert.ToInt32 throws OverflowException once amount x 100 exceeds
                    // int.MaxValue (about 21,474,836.47), and that exception is not caught here.
                    int wartosc_prz = Convert.ToInt32(wartosc_av * 100);
                    // The amount becomes whole grosze. For example, 1234.56 gives 123456.00, which
                    // ToString("0") renders as "123456".
                    decimal wartosc_dec = wartosc_av * 100;
                    wartosc = wartosc_dec.ToString("0");

                    v_vat = row.Cells["colBanVAT"].Value.ToString();
                    v_idc = row.Cells["colBanNIP"].Value.ToString();
                    v_fak1 = row.Cells["colBanDokNumer"].Value.ToString();
                    v_tytul = row.Cells["colBanDok"].Value.ToString() + " "
                        + row.Cells["colBanDokNumer"].Value.ToString() + " "
                        + row.Cells["colBanDotyczy"].Value.ToString() + "";
                    // The description is cut into four "|"-separated parts of 35 characters. 20
                    // characters give "text|||", 50 give 35|15||, and 80 give 35|35|10|.
                    string v_dak = row.Cells["colBanDotyczy"].Value.ToString();

                    if (v_dak.Length <= 35)
                    {
                        v_dak += "|||";
                    }
                    else if (v_dak.Length > 35 & v_dak.Length < 35 * 2 + 1)
                    {
                        v_dak = v_dak.Substring(0, 35) + "|" + v_dak.Substring(35) + "||";
                    }
                    else if (v_dak.Length > 70 & v_dak.Length < 35 * 3 + 1)
                    {
                        v_dak = v_dak.Substring(0, 35) + "|" + v_dak.Substring(35, 35) + "|" + v_dak.Substring(70) + "|";
                    }
                    else
                    {
                        // Above 105 characters, the fourth part takes all remaining characters
                        // with no cap.
                        v_dak = v_dak.Substring(0, 35) + "|" + v_dak.Substring(35, 35) + "|" + v_dak.Substring(70, 35) + "|" + v_dak.Substring(105);
                    }

                    //SPLIT
                    if (row.Cells["colBanSplitPayment"].Value.ToString().Length > 0)
                    {
                        lp_sp++;

                        v_fak1 = FunSys.ValidateStringLinie(v_fak1, 1, 35);
                        if (v_fak1.Length > 35)
                        {
                            v_fak1 = v_fak1.Substring(0, 35);
                        }

                        // For split rows, the four-part description is replaced, and the VAT goes
                        // in as cell text. For example, VAT 23,00, NIP 1234567890 and invoice FV 7
                        // give /VAT/23,00/IDC/1234567890/INV/FV 7.
                        v_dak = "/VAT/" + v_vat + "/IDC/" + v_idc + "/INV/" + v_fak1;
                        

                        // Characters 3–10 of a 26-digit NRB account are its bank settlement
                        // number, taken here for both sender and recipient. Type 53 marks split
                        // rows and 51 standard ones. The last field is opened with a quote here
                        // and closed when the line is appended.
                        linia = "110," + xi_data_platnosci + "," + wartosc + "," + rachunek_nadawcy.Substring(2, 8) + ",0,\"" + rachunek_nadawcy + "\",\""
                            + rachunek_odbiorcy + "\",\"" + odb_adres + "\",\""
                            + xi_Kontrahent + "\",0,"
                            + rachunek_odbiorcy.Substring(2, 8) + ",\""
                            + v_dak + "\",\"\",\"\",53,\"NorvedexZakupy|Nr " + txtidnad.Text + " z " + txtdata.Text + "";

                        // This closing quote ends the last field that linia left open.
                        linia_sp += linia + "\"\r\n";
                        dane_sp = true;
                    }
                    else
                    {
                        //STANDARD
                        lp_std++;

                        linia = "110," + xi_data_platnosci + "," + wartosc + "," + rachunek_nadawcy.Substring(2, 8) + ",0,\"" + rachunek_nadawcy + "\",\""
                            + rachunek_odbiorcy + "\",\"" + odb_adres + "\",\""
                            + xi_Kontrahent + "\",0,"
                            + rachunek_odbiorcy.Substring(2, 8) + ",\""
                            + v_dak + "\",\"\",\"\",51,\"NorvedexZakupy|Nr " + txtidnad.Text + " z " + txtdata.Text + "";

                        linia_std += linia + "\"\r\n";
                        dane_std = true;
                    }
                }
            }

            // After a parse failure blok is false, so no file is written and both paths stay
            // empty, even for rows already built.
            if (blok)
            {
                if (dane_std)
                {
                    // Both .pli files go to the same folder and differ only by the "_sp" suffix.
                    plik_xml = ParProg.FolderTemp + FunSys.PlikNazwaValid(par_nazwa) + ".pli";

                    try
                    {
                        File.WriteAllText(plik_xml, linia_std, System.Text.Encoding.UTF8);
                    }
                    catch (Exception ex)
                    {
                        FunError.ErrorHandler(ex, "Błąd zapisu pliku", "Nazwa pliku: " + plik_xml);
                        blok = false;
                    }
                }

                if (dane_sp)
                {
                    plik_sp_xml = ParProg.FolderTemp + FunSys.PlikNazwaValid(par_nazwa) + "_sp.pli";

                    try
                    {
                        File.WriteAllText(plik_sp_xml, linia_sp, System.Text.Encoding.UTF8);
                    }
                    catch (Exception ex)
                    {
                        FunError.ErrorHandler(ex, "Błąd zapisu pliku", "Nazwa pliku: " + plik_sp_xml);
                        blok = false;
                    }
                }
            }

            return blok;
        }

        /// <summary>
        /// Produces the same .pli record as PlikBankAliorBusinessPro with three differences. Grosze
        /// come from Convert.ToInt32, the description comes from the invoice number, and the type
        /// code and reference are quoted fields, with txtidnad alone as the reference.
        /// </summary>
        public bool PlikBankINGMulticashPLI(string plik_typ, int rach_id, DataGridView grid, string par_nazwa,
            DateTime par_data, string par_opis, int par_ilosc, out string plik_xml, out string plik_sp_xml, out string opis_blad)
        {
            bool blok = true;
            bool dane_std = false;
            bool dane_sp = false;
            opis_blad = "";
            plik_xml = "";
            plik_sp_xml = "";
            string linia_std = "";
            string linia_sp = "";
            string linia = "";
            int lp_std = 0;
            int lp_sp = 0;

            //Adres odbiorcy
            string odb_adres = "";

            if (ParBaza.RaportNaglowek1.Length > 35)
            {
                odb_adres = ParBaza.RaportNaglowek1.Substring(0, 35) + "|";
                if (ParBaza.RaportNaglowek1.Length > 70)
                {
                    odb_adres += ParBaza.RaportNaglowek1.Substring(35, 35);
                }
                else
                {
                    odb_adres += ParBaza.RaportNaglowek1.Substring(35);
                }
            }
            else
            {
                odb_adres = ParBaza.RaportNaglowek1 + "|";
            }
            odb_adres += "|";


            string odb_adres_2 = ParBaza.RaportNaglowek2;
            if (odb_adres_2.Length > 35)
            {
                odb_adres_2 = odb_adres_2.Substring(0, 35);
            }

            odb_adres = odb_adres + odb_adres_2 + "|";

            string odb_mmm = ParBaza.RaportNaglowek3;
            if (odb_mmm.Length > 35)
            {
                odb_mmm = odb_mmm.Substring(0, 35);
            }

            odb_adres += odb_mmm;
            odb_adres = odb_adres.Replace("\"", "");

            //Kontrahent XI
            string xi_Kontrahent;
            //Rachunek w formacie NRB lub IBAN
            string rachunek_nadawcy;
            //Rachunek w formacie NRB lub IBAN
            string rachunek_odbiorcy;
            //Kwota przelewu w groszach, bez kropek i przecinków
            decimal wartosc_av;
            string wartosc;

            string v_vat;
            string v_idc;
            string v_fak1;
            string v_tytul;


            string xi_data_platnosci;

            // The execution date comes from the picker's date part, formatted yyyyMMdd, and is the
            // same on every line.
            xi_data_platnosci = txtdata.Value.Date.ToString("yyyyMMdd");

            foreach (DataGridViewRow row in grid.Rows)
            {
                if (row.Cells["colBanDodaj"].Value == null)
                {
                    row.Cells["colBanDodaj"].Value = false;
                }

                if ((bool)row.Cells["colBanDodaj"].Value)
                {
                    // The sender account is re-read for each ticked row and must keep at least 10
                    // characters after cleaning, for Substring(2, 8).
                    rachunek_nadawcy = FunBaza.ExecuteSelectStr("SELECT rachunek FROM slo_rachunki_bankowe "
                        + "WHERE rach_id = " + rach_id.ToString(), "");
                    rachunek_nadawcy = rachunek_nadawcy.Replace(" ", "").Replace("-", "");

                    xi_Kontrahent = row.Cells["colBanKontrahent"].Value.ToString();
                    if (xi_Kontrahent.Length > 35)
                    {
                        xi_Kontrahent = xi_Kontrahent.Substring(0, 35) + "|";
                        if (row.Cells["colBanKontrahent"].Value.ToString().Substring(35).Length > 35)
                        {
                            xi_Kontrahent += row.Cells["colBanKontrahent"].Value.ToString().Substring(35, 35);
                        }
                        else
                        {
                            xi_Kontrahent += row.Cells["colBanKontrahent"].Value.ToString().Substring(35);
                        }
                        xi_Kontrahent += "|";
                    }
                    else
                    {
                        xi_Kontrahent += "||";
                    }


                    string xi_Kontrahent_2 = row.Cells["colBanKonAdres"].Value.ToString();
                    if (xi_Kontrahent_2.Length > 35)
                    {
                        xi_Kontrahent_2 = xi_Kontrahent_2.Substring(0, 35);
                    }


                    xi_Kontrahent = xi_Kontrahent + xi_Kontrahent_2 + "|";

                    string xi_mmm = row.Cells["colBanKonMiasto"].Value.ToString();
                    if (xi_mmm.Length > 35)
                    {
                        xi_mmm = xi_mmm.Substring(0, 35);
                    }

                    xi_Kontrahent += xi_mmm;

                    xi_Kontrahent = xi_Kontrahent.Replace("\"", "");

                    rachunek_odbiorcy = row.Cells["colBanRachunek"].Value.ToString();

                    FunSys.ValidateIBAN_NRB(ref rachunek_odbiorcy, false);

                    wartosc_av = 0;
                    // If the amount does not parse, the row is selected, the loop stops and no
                    // file is written.
                    if (!Decimal.TryParse(row.Cells["colBanBrutto"].Value.ToString(), out wartosc_av))
                    {
                        MessageBox.Show(this, "Błąd konwersji kwoty VAT dokumentu. Sprawdź kwotę VAT i spróbuj ponowqnie.",
                            "Błąd tworzenia pliku", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        row.Selected = true;
                        blok = false;
                        break;
                    }
                    int wartosc_prz = Convert.ToInt32(wartosc_av * 100);
                    // Convert.ToInt32 rounds half to even: 12.345 gives 1234.5, which becomes
                    // 1234. It throws OverflowException above int.MaxValue grosze.
                    int wartosc_int = Convert.ToInt32(wartosc_av * 100);
                    wartosc = wartosc_int.ToString();

                    v_vat = row.Cells["colBanVAT"].Value.ToString();
                    v_idc = row.Cells["colBanNIP"].Value.ToString();
                    v_fak1 = row.Cells["colBanDokNumer"].Value.ToString();
                    v_tytul = row.Cells["colBanDok"].Value.ToString() + " "
                        + row.Cells["colBanDokNumer"].Value.ToString() + " "
                        + row.Cells["colBanDotyczy"].Value.ToString() + "";
                    // The description is the invoice number, prefixed "Fak. " only when it is
                    // non-empty. "FV 7" gives "Fak. FV 7|||", and an empty number gives "|||".
                    string v_dak = v_fak1;

                    if (v_dak.Length > 0)
                    {
                        v_dak = "Fak. " + v_dak;
                    }

                    if (v_dak.Length <= 35)
                    {
                        v_dak += "|||";
                    }
                    else if (v_dak.Length > 35 & v_dak.Length < 35 * 2 + 1)
                    {
                        v_dak = v_dak.Substring(0, 35) + "|" + v_dak.Substring(35) + "||";
                    }
                    else if (v_dak.Length > 70 & v_dak.Length < 35 * 3 + 1)
                    {
                        v_dak = v_dak.Substring(0, 35) + "|" + v_dak.Substring(35, 35) + "|" + v_dak.Substring(70) + "|";
                    }
                    else
                    {
                        v_dak = v_dak.Substring(0, 35) + "|" + v_dak.Substring(35, 35) + "|" + v_dak.Substring(70, 35) + "|" + v_dak.Substring(105);
                    }

                    //SPLIT
                    if (row.Cells["colBanSplitPayment"].Value.ToString().Length > 0)
                    {
                        lp_sp++;

                        v_fak1 = FunSys.ValidateStringLinie(v_fak1, 1, 35);
                        if (v_fak1.Length > 35)
                        {
                            v_fak1 = v_fak1.Substring(0, 35);
                        }

                        // Split rows drop the invoice description in favour of the /VAT/, /IDC/
                        // and /INV/ layout, with the invoice number capped at 35 characters.
                        v_dak = "/VAT/" + v_vat + "/IDC/" + v_idc + "/INV/" + v_fak1;


                        // Unlike the Alior line, the type code is quoted ("53"); the last field,
                        // txtidnad.Text, is quoted like Alior's.
                        linia = "110," + xi_data_platnosci + "," + wartosc + "," + rachunek_nadawcy.Substring(2, 8) + ",0,\"" + rachunek_nadawcy + "\",\""
                            + rachunek_odbiorcy + "\",\"" + odb_adres + "\",\""
                            + xi_Kontrahent + "\",0,"
                            + rachunek_odbiorcy.Substring(2, 8) + ",\""
                            + v_dak + "\",\"\",\"\",\"53\",\"" + txtidnad.Text;

                        linia_sp += linia + "\"\r\n";
                        dane_sp = true;
                    }
                    else
                    {
                        //STANDARD
                        lp_std++;

                        // Standard rows use type "51", and the trailing quote is supplied when the
                        // line is appended.
                        linia = "110," + xi_data_platnosci + "," + wartosc + "," + rachunek_nadawcy.Substring(2, 8) + ",0,\"" + rachunek_nadawcy + "\",\""
                            + rachunek_odbiorcy + "\",\"" + odb_adres + "\",\""
                            + xi_Kontrahent + "\",0,"
                            + rachunek_odbiorcy.Substring(2, 8) + ",\""
                            + v_dak + "\",\"\",\"\",\"51\",\"" + txtidnad.Text;

                        linia_std += linia + "\"\r\n";
                        dane_std = true;
                    }
                }
            }

            // After a parse failure blok is false and neither file is written.
            if (blok)
            {
                if (dane_std)
                {
                    plik_xml = ParProg.FolderTemp + FunSys.PlikNazwaValid(par_nazwa) + ".pli";

                    try
                    {
                        File.WriteAllText(plik_xml, linia_std, System.Text.Encoding.UTF8);
                    }
                    catch (Exception ex)
                    {
                        FunError.ErrorHandler(ex, "Błąd zapisu pliku", "Nazwa pliku: " + plik_xml);
                        blok = false;
                    }
                }

                if (dane_sp)
                {
                    plik_sp_xml = ParProg.FolderTemp + FunSys.PlikNazwaValid(par_nazwa) + "_sp.pli";

                    try
                    {
                        File.WriteAllText(plik_sp_xml, linia_sp, System.Text.Encoding.UTF8);
                    }
                    catch (Exception ex)
                    {
                        FunError.ErrorHandler(ex, "Błąd zapisu pliku", "Nazwa pliku: " + plik_sp_xml);
                        blok = false;
                    }
                }
            }

            return blok;
        }

        /// <summary>
        /// Builds the same line layout as PlikBankINGMulticashPLI, with quoted type codes and
        /// txtidnad as the reference. The amount and description are built as in
        /// PlikBankAliorBusinessPro: ToString("0") grosze and a description from colBanDotyczy.
        /// </summary>
        public bool PlikBankPKOBPELIXIRO(string plik_typ, int rach_id, DataGridView grid, string par_nazwa,
            DateTime par_data, string par_opis, int par_ilosc, out string plik_xml, out string plik_sp_xml, out string opis_blad)
        {
            bool blok = true;
            bool dane_std = false;
            bool dane_sp = false;
            opis_blad = "";
            plik_xml = "";
            plik_sp_xml = "";
            string linia_std = "";
            string linia_sp = "";
            string linia = "";
            int lp_std = 0;
            int lp_sp = 0;

            //Adres odbiorcy
            string odb_adres = "";

            if (ParBaza.RaportNaglowek1.Length > 35)
            {
                odb_adres = ParBaza.RaportNaglowek1.Substring(0, 35) + "|";
                if (ParBaza.RaportNaglowek1.Length > 70)
                {
                    odb_adres += ParBaza.RaportNaglowek1.Substring(35, 35);
                }
                else
                {
                    odb_adres += ParBaza.RaportNaglowek1.Substring(35);
                }
            }
            else
            {
                odb_adres = ParBaza.RaportNaglowek1 + "|";
            }
            odb_adres += "|";


            string odb_adres_2 = ParBaza.RaportNaglowek2;
            if (odb_adres_2.Length > 35)
            {
                odb_adres_2 = odb_adres_2.Substring(0, 35);
            }

            odb_adres = odb_adres + odb_adres_2 + "|";

            string odb_mmm = ParBaza.RaportNaglowek3;
            if (odb_mmm.Length > 35)
            {
                odb_mmm = odb_mmm.Substring(0, 35);
            }

            odb_adres += odb_mmm;
            odb_adres = odb_adres.Replace("\"", "");

            //Kontrahent XI
            string xi_Kontrahent;
            //Rachunek w formacie NRB lub IBAN
            string rachunek_nadawcy;
            //Rachunek w formacie NRB lub IBAN
            string rachunek_odbiorcy;
            //Kwota przelewu w groszach, bez kropek i przecinków
            decimal wartosc_av;
            string wartosc;

            string v_vat;
            string v_idc;
            string v_fak1;
            string v_tytul;


            string xi_data_platnosci;

            xi_data_platnosci = txtdata.Value.Date.ToString("yyyyMMdd");

            foreach (DataGridViewRow row in grid.Rows)
            {
                if (row.Cells["colBanDodaj"].Value == null)
                {
                    row.Cells["colBanDodaj"].Value = false;
                }

                if ((bool)row.Cells["colBanDodaj"].Value)
                {
                    // The account is re-read for each ticked row, and after removing spaces and
                    // dashes it needs at least 10 characters for the Substring(2, 8) calls.
                    rachunek_nadawcy = FunBaza.ExecuteSelectStr("SELECT rachunek FROM slo_rachunki_bankowe "
                        + "WHERE rach_id = " + rach_id.ToString(), "");
                    rachunek_nadawcy = rachunek_nadawcy.Replace(" ", "").Replace("-", "");

                    xi_Kontrahent = row.Cells["colBanKontrahent"].Value.ToString();
                    // A long name is split as first35|next35|, and a short one gets "||". Either
                    // way the block has four parts once the address and city are added.
                    if (xi_Kontrahent.Length > 35)
                    {
                        xi_Kontrahent = xi_Kontrahent.Substring(0, 35) + "|";
                        if (row.Cells["colBanKontrahent"].Value.ToString().Substring(35).Length > 35)
                        {
                            xi_Kontrahent += row.Cells["colBanKontrahent"].Value.ToString().Substring(35, 35);
                        }
                        else
                        {
                            xi_Kontrahent += row.Cells["colBanKontrahent"].Value.ToString().Substring(35);
                        }
                        xi_Kontrahent += "|";
                    }
                    else
                    {
                        xi_Kontrahent += "||";
                    }


                    string xi_Kontrahent_2 = row.Cells["colBanKonAdres"].Value.ToString();
                    if (xi_Kontrahent_2.Length > 35)
                    {
                        xi_Kontrahent_2 = xi_Kontrahent_2.Substring(0, 35);
                    }


                    xi_Kontrahent = xi_Kontrahent + xi_Kontrahent_2 + "|";

                    string xi_mmm = row.Cells["colBanKonMiasto"].Value.ToString();
                    if (xi_mmm.Length > 35)
                    {
                        xi_mmm = xi_mmm.Substring(0, 35);
                    }

                    xi_Kontrahent += xi_mmm;

                    xi_Kontrahent = xi_Kontrahent.Replace("\"", "");

                    rachunek_odbiorcy = row.Cells["colBanRachunek"].Value.ToString();

                    FunSys.ValidateIBAN_NRB(ref rachunek_odbiorcy, false);

                    wartosc_av = 0;
                    // A non-numeric gross amount stops the loop after selecting the row, and no
                    // file is written.
                    if (!Decimal.TryParse(row.Cells["colBanBrutto"].Value.ToString(), out wartosc_av))
                    {
                        MessageBox.Show(this, "Błąd konwersji kwoty VAT dokumentu. Sprawdź kwotę VAT i spróbuj ponowqnie.",
                            "Błąd tworzenia pliku", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        row.Selected = true;
                        blok = false;
                        break;
                    }
                    // For amounts above int.MaxValue grosze, this conversion throws
                    // OverflowException before the line is built.
                    int wartosc_prz = Convert.ToInt32(wartosc_av * 100);
                    decimal wartosc_dec = wartosc_av * 100;
                    // The amount is rendered as whole grosze, so 99.90 gives "9990".
                    wartosc = wartosc_dec.ToString("0");

                    v_vat = row.Cells["colBanVAT"].Value.ToString();
                    v_idc = row.Cells["colBanNIP"].Value.ToString();
                    v_fak1 = row.Cells["colBanDokNumer"].Value.ToString();
                    v_tytul = row.Cells["colBanDok"].Value.ToString() + " "
                        + row.Cells["colBanDokNumer"].Value.ToString() + " "
                        + row.Cells["colBanDotyczy"].Value.ToString() + "";
                    // The description is split into four "|" parts of 35 characters, as in
                    // PlikBankAliorBusinessPro. More than 105 characters leave an uncapped fourth
                    // part.
                    string v_dak = row.Cells["colBanDotyczy"].Value.ToString();

                    if (v_dak.Length <= 35)
                    {
                        v_dak += "|||";
                    }
                    else if (v_dak.Length > 35 & v_dak.Length < 35 * 2 + 1)
                    {
                        v_dak = v_dak.Substring(0, 35) + "|" + v_dak.Substring(35) + "||";
                    }
                    else if (v_dak.Length > 70 & v_dak.Length < 35 * 3 + 1)
                    {
                        v_dak = v_dak.Substring(0, 35) + "|" + v_dak.Substring(35, 35) + "|" + v_dak.Substring(70) + "|";
                    }
                    else
                    {
                        v_dak = v_dak.Substring(0, 35) + "|" + v_dak.Substring(35, 35) + "|" + v_dak.Substring(70, 35) + "|" + v_dak.Substring(105);
                    }

                    //SPLIT
                    if (row.Cells["colBanSplitPayment"].Value.ToString().Length > 0)
                    {
                        lp_sp++;

                        v_fak1 = FunSys.ValidateStringLinie(v_fak1, 1, 35);
                        if (v_fak1.Length > 35)
                        {
                            v_fak1 = v_fak1.Substring(0, 35);
                        }

                        // The split-payment title replaces the four-part description, with VAT and
                        // NIP copied from the cells as they are.
                        v_dak = "/VAT/" + v_vat + "/IDC/" + v_idc + "/INV/" + v_fak1;


                        // Split rows carry type "53". The last field starts with txtidnad.Text and
                        // is closed by the quote added when the line is appended.
                        linia = "110," + xi_data_platnosci + "," + wartosc + "," + rachunek_nadawcy.Substring(2, 8) + ",0,\"" + rachunek_nadawcy + "\",\""
                            + rachunek_odbiorcy + "\",\"" + odb_adres + "\",\""
                            + xi_Kontrahent + "\",0,"
                            + rachunek_odbiorcy.Substring(2, 8) + ",\""
                            + v_dak + "\",\"\",\"\",\"53\",\"" + txtidnad.Text;

                        linia_sp += linia + "\"\r\n";
                        dane_sp = true;
                    }
                    else
                    {
                        //STANDARD
                        lp_std++;

                        // Standard rows carry type "51" and otherwise match the split line field
                        // for field.
                        linia = "110," + xi_data_platnosci + "," + wartosc + "," + rachunek_nadawcy.Substring(2, 8) + ",0,\"" + rachunek_nadawcy + "\",\""
                            + rachunek_odbiorcy + "\",\"" + odb_adres + "\",\""
                            + xi_Kontrahent + "\",0,"
                            + rachunek_odbiorcy.Substring(2, 8) + ",\""
                            + v_dak + "\",\"\",\"\",\"51\",\"" + txtidnad.Text;

                        linia_std += linia + "\"\r\n";
                        dane_std = true;
                    }
                }
            }

            // A parse failure skips both writes, leaving plik_xml and plik_sp_xml empty.
            if (blok)
            {
                if (dane_std)
                {
                    plik_xml = ParProg.FolderTemp + FunSys.PlikNazwaValid(par_nazwa) + ".pli";

                    try
                    {
                        File.WriteAllText(plik_xml, linia_std, System.Text.Encoding.UTF8);
                    }
                    catch (Exception ex)
                    {
                        FunError.ErrorHandler(ex, "Błąd zapisu pliku", "Nazwa pliku: " + plik_xml);
                        blok = false;
                    }
                }

                if (dane_sp)
                {
                    // The split file shares the base name and adds "_sp". A failed write is
                    // reported and makes the method return false, while the other path keeps its
                    // value.
                    plik_sp_xml = ParProg.FolderTemp + FunSys.PlikNazwaValid(par_nazwa) + "_sp.pli";

                    try
                    {
                        File.WriteAllText(plik_sp_xml, linia_sp, System.Text.Encoding.UTF8);
                    }
                    catch (Exception ex)
                    {
                        FunError.ErrorHandler(ex, "Błąd zapisu pliku", "Nazwa pliku: " + plik_sp_xml);
                        blok = false;
                    }
                }
            }

            return blok;
        }

        #endregion
    }
}
