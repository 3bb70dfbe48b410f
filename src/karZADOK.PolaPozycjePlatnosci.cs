/*
 * Builds and saves three parts of a cost document card: user-defined extra fields in a grid, cost
 * positions, and payments, and resets the card for a new document. The reading methods fill a grid
 * from one query through FunBaza.ExecuteReader and tag the grid "odczyt". The writing methods all
 * take the same connection and transaction plus a par_dalej flag, so a caller can chain them and
 * stop at the first false; each hands back in komenda the last SQL text it built. Grid and row Tag
 * strings carry state between reading, editing and saving, such as "pole" for field rows and
 * "nowe", "edycja" or "usun" for payment rows.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Globalization;
using System.Collections.Generic;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;


namespace Norvedex
{
    /// <summary>
    /// Karta karZADOK  - konto
    /// </summary>
	
	
    public partial class karZADOK : System.Windows.Forms.Form
    {
     	/// <summary>
     	/// Adds one extra-field row to the grid and turns its value cell (column 2) into an editor
     	/// that fits par_typ. Rows must be added in par_lp order starting at 1, because the new row
     	/// is always found at index par_lp-1. A par_korid above zero means an existing record whose
     	/// stored value is shown; zero means a new one that gets defaults.
     	/// </summary>
     	private void WierszPola( DataGridView grid, long par_korid, int par_lp, string par_nazwa, string par_typ, string par_lista, string par_wartosc, string par_wymagane, bool par_edycja )
		{
			string kolwym = "";
			// The required marker "*" is added to the name only when entering a new record, so a
			// required field named "Kwota" shows as "Kwota*".
			if (par_wymagane == "True" & par_korid == 0 )
			{
				kolwym = "*";
			}
			// wyróżnik pola
			string[] nowywiersz = { par_lp.ToString(), par_nazwa + kolwym, par_wartosc, par_lista, par_wymagane, par_typ };
			grid.Rows.Add( nowywiersz);	// dodaj do grida
			// The "pole" tag is the only thing DokumentPolaWpisz checks to decide which rows to
			// save.
			grid.Rows[par_lp-1].Tag = "pole";
			grid.Rows[par_lp-1].Cells[ 0 ].Style.Alignment = DataGridViewContentAlignment.TopRight;
			grid.Rows[par_lp-1].Cells[ 0 ].Style.BackColor = Color.WhiteSmoke;
			grid.Rows[par_lp-1].Cells[ 1 ].Style.Alignment = DataGridViewContentAlignment.TopRight;
			grid.Rows[par_lp-1].Cells[ 1 ].Style.BackColor = Color.WhiteSmoke;
			if ( ! par_edycja ) { 
				grid.Rows[par_lp-1].Cells[ 2 ].Style.BackColor = Color.WhiteSmoke;
				grid.Rows[par_lp-1].Cells[ 2 ].ReadOnly = true; 
			}
			// The row is fitted to its contents first, then held to at least the template height;
			// the Tekst and Uwagi branches later multiply this height.
			grid.AutoResizeRow(par_lp-1, DataGridViewAutoSizeRowMode.AllCellsExceptHeader ); 
			if (grid.Rows[par_lp-1].Height < grid.RowTemplate.Height) 
				grid.Rows[par_lp-1].Height = grid.RowTemplate.Height;
			
			// Shared parse target for the Liczba branch; -1 is only its starting value.
			float res = -1;
			if (par_typ == "Dotyczy" )  // Dotyczy
			{
				// The list is semicolon-separated, so "A;B;C" gives the items A, B and C. With
				// editing off the plain text cell stays and was made read-only above.
				string[] lista = par_lista.Split(';');
				if ( par_edycja ) { 
					DataGridViewComboBoxCell cCell = new DataGridViewComboBoxCell();
					if (ParProg.Windows7) cCell.FlatStyle = FlatStyle.Flat;
					cCell.Items.AddRange(lista);
					cCell.MaxDropDownItems = 12;
					grid.Rows[par_lp-1].KomorkaZastap( 2, cCell ); 
				}
			
				// An existing record shows its stored value; a new one defaults to the first list
				// item, "A" in the example above.
				if ( par_korid > 0 ) 
					grid.Rows[par_lp-1].Cells[ 2 ].Value = par_wartosc;
				else if (lista.Length > 0 )
					grid.Rows[par_lp-1].Cells[ 2 ].Value = lista[0];		// wartość domyślna

			}	// Dotyczy
			else if (par_typ == "Lista" )  // Lista
			{
				string[] lista;
                // A token in the list text loads the items from a table instead of splitting the
                // text. Tokens are tested in this order and the first match wins; any other text
                // is split on semicolons.
                if (par_lista.IndexOf("@Użytkownicy") >= 0)
                {
                    lista = FunBaza.TabFromSql("SELECT nazwa FROM db_users ORDER BY nazwa");
                }
                else if (par_lista.IndexOf("@GrupyUżytkowników") >= 0)
                {
                    lista = FunBaza.TabFromSql("SELECT nazwa FROM db_users_grupy ORDER BY nazwa");
                }
                else if (par_lista.IndexOf("@Wyróżnik1") >= 0)
                {
                    lista = FunBaza.TabFromSql("SELECT nazwa FROM slo_wyrozniki WHERE rodzaj = 'zak1' ORDER BY nazwa ");
                }
                else if (par_lista.IndexOf("@Wyróżnik2") >= 0)
                {
                    lista = FunBaza.TabFromSql("SELECT nazwa FROM slo_wyrozniki WHERE rodzaj = 'zak2' ORDER BY nazwa ");
                }
                else
                {
                    lista = par_lista.Split(';');
                }
				if ( par_edycja ) { 
					DataGridViewComboBoxCell cCell = new DataGridViewComboBoxCell();
					if (ParProg.Windows7) cCell.FlatStyle = FlatStyle.Flat;
					cCell.Items.AddRange(lista);
					cCell.MaxDropDownItems = 12;
					grid.Rows[par_lp-1].KomorkaZastap( 2, cCell ); 
				}
			
				if ( par_korid > 0 ) 
					grid.Rows[par_lp-1].Cells[ 2 ].Value = par_wartosc;
				else if (lista.Length > 0 )
					grid.Rows[par_lp-1].Cells[ 2 ].Value = lista[0];	// wartość domyślna

			}	// Lista
			else if (par_typ == "Data" )  // Data
			{
				string[] lista = par_lista.Split(';');
				if ( par_edycja ) { 
					CalendarCell cCell = new CalendarCell();
					// The stored value "@AktualnaData" presets today's date, and only when the
					// cell is editable.
					if (par_wartosc == "@AktualnaData" )  cCell.Value = DateTime.Now; 
					grid.Rows[par_lp-1].KomorkaZastap( 2, cCell ); 
					grid.AutoResizeRow(par_lp-1, DataGridViewAutoSizeRowMode.AllCellsExceptHeader ); 
					// The calendar cell gets four extra pixels of height after it is fitted to its
					// contents.
					grid.Rows[par_lp-1].Height += 4;
				}
				DateTime dat;
				// Only existing records get a date, reformatted as a short date; text that does
				// not parse leaves the cell as it is.
				if ( par_korid > 0 && DateTime.TryParse( par_wartosc, out dat )) 
					grid.Rows[par_lp-1].Cells[ 2 ].Value = dat.ToShortDateString();
			}	// Data
			else if (par_typ == "Tak/Nie" )  // Tak / Nie
			{
				// The checkbox replaces the cell even when editing is off and starts as unchecked.
				DataGridViewCheckBoxCell cCell = new DataGridViewCheckBoxCell();
				grid.Rows[par_lp-1].KomorkaZastap( 2, cCell ); 
				grid.Rows[par_lp-1].Cells[ 2 ].Value = false;
				// For an existing record only a stored "Tak" checks the box; for a new one "Tak"
				// in either the list or the value acts as the default. DokumentPolaWpisz writes
				// the box back as "Tak" or "Nie".
				if ( par_korid > 0 ? par_wartosc == "Tak" : (par_lista == "Tak" | par_wartosc == "Tak"))
					grid.Rows[par_lp-1].Cells[ 2 ].Value = true;
			}	// Tak/Nie
			else if ( par_typ == "Liczba") // Liczba
			{
				// The cell is typed as float with general formatting, so only numeric input is
				// accepted in it.
				grid.Rows[ par_lp - 1 ].Cells[2].ValueType = typeof(float);
				grid.Rows[ par_lp - 1 ].Cells[2].Style.Format = "G";
				if (par_korid > 0)
				{
					if (float.TryParse(par_wartosc, out res))
						grid.Rows[ par_lp - 1 ].Cells[2].Value = res;
				}
				else if (par_lista.Length > 0)
				{
					// The default in the list text may use a dot; it is switched to the current
					// culture's currency decimal separator before parsing, so "2.5" becomes "2,5"
					// under a comma culture and is read as 2.5.
					par_lista = par_lista.Replace(".", NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator);
					res = -1;
					if (float.TryParse(par_lista, out res))
						grid.Rows[ par_lp - 1 ].Cells[2].Value = res;
				}
			} // Liczba
			else if ( par_typ == "Waluta" ) // Waluta
			{
				// par_wartosc is replaced by the cell's formatted text before the cell is retyped
				// as decimal.
				par_wartosc = grid.Rows[ par_lp - 1 ].Cells[2].FormattedValue.ToString();
				grid.Rows[ par_lp - 1 ].Cells[2].ValueType = typeof(decimal);
				// Shows group separators and exactly two decimals, so 1234.5 is displayed with a
				// thousands separator and ends in ",50" or ".50" depending on the culture.
				grid.Rows[ par_lp - 1 ].Cells[2].Style.Format = "###,###,###.00";
				NumberStyles currency_18_2 = NumberStyles.Currency;
				// Parsing is fixed to pl-PL with currency styles, so "1234,50" is read as 1234.50
				// whatever the machine's culture.
				CultureInfo pl = CultureInfo.CreateSpecificCulture("pl-PL");
				decimal result = -1;
				if (par_korid > 0)
				{
					if ( decimal.TryParse( par_wartosc, currency_18_2, pl, out result))
						grid.Rows[ par_lp - 1 ].Cells[2].Value = result;
				}
				else if (par_lista.Length > 0)
				{
					// The dot in a default is replaced as in the Liczba branch; under a Polish
					// current culture "12.5" becomes "12,5" and parses under pl-PL as 12.5.
					par_lista = par_lista.Replace(".", NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator);
					res = -1;
					if ( decimal.TryParse( par_lista, currency_18_2, pl, out result))
						grid.Rows[ par_lp - 1 ].Cells[2].Value = result;
				}
			} // Waluta
			else 
			{
				// Any type starting with "Tekst" is a wrapped text box: "Tekst 30" allows 30
				// characters at the current height, "Tekst 100" allows 100 at double height, and
				// every other Tekst type allows 250 at triple height.
				if ( par_typ.IndexOf("Tekst") == 0) // Tekst
				{
					int maks_tekst = 0;
					if (par_typ == "Tekst 30") 
					{
						maks_tekst = 30;
						grid.Rows[ par_lp - 1 ].Height = grid.Rows[ par_lp - 1 ].Height;
					}
					else if (par_typ == "Tekst 100") 
					{
						maks_tekst = 100;
						grid.Rows[ par_lp - 1 ].Height = 2 * grid.Rows[ par_lp - 1 ].Height;
					}
					else 
					{
						maks_tekst = 250; 
						grid.Rows[ par_lp - 1 ].Height = 3 * grid.Rows[ par_lp - 1 ].Height; 
					}
					DataGridViewTextBoxCell tCell = (DataGridViewTextBoxCell)grid.Rows[ par_lp - 1 ].Cells[ 2 ];
					tCell.MaxInputLength = maks_tekst;
					tCell.Style.WrapMode = DataGridViewTriState.True;
					tCell.Style.Alignment = DataGridViewContentAlignment.TopLeft;
					if (par_lista.Length > 250)
						par_lista = par_lista.Substring(0, 250);
					// Text fields show par_wartosc for new and existing records alike; a type
					// matching no branch keeps the plain text cell filled by Rows.Add.
					grid.Rows[ par_lp - 1 ].Cells[2].Value = par_wartosc;
				}
				else if ( par_typ == "Uwagi" ) // Uwagi
				{
					// Notes get five times the row height and up to 512 characters, wrapped and
					// top-aligned.
					grid.Rows[ par_lp - 1 ].Height = 5 * grid.Rows[ par_lp - 1 ].Height;
					DataGridViewTextBoxCell tCell = (DataGridViewTextBoxCell)grid.Rows[ par_lp - 1 ].Cells[ 2 ];
					tCell.MaxInputLength = 512;
					tCell.Style.WrapMode = DataGridViewTriState.True;
					tCell.Style.Alignment = DataGridViewContentAlignment.TopLeft;
					if (par_lista.Length > 512)
						par_lista = par_lista.Substring(0, 512);
					grid.Rows[ par_lp - 1 ].Cells[2].Value = par_wartosc;
				}
			} // Uwagi, textbox
		}
		
		
		// Zapisz pola wg. określonego opisu
		// --------------------------------------------------------------------
		private bool DokumentPolaWpisz( bool par_dalej, long par_zakid, DataGridView grid, OleDbConnection par_con,OleDbTransaction par_trans, out string komenda  )
		{
			// Saves the extra fields by replacing them: every stored field of the document is
			// deleted, then each field row is inserted again. A false par_dalej returns at once
			// without touching the database.
			komenda = "";
			if ( ! par_dalej ) return par_dalej;
			// wpisuje pola
			string nazwa = "";
			string typ = "";
			string lista = "";
			string wymagane = "";
			string wartosc = "";
			int lp = 0;
			// najpierw skasuj stare wartości 
			komenda = "DELETE FROM zak_dokumenty_pola WHERE zak_id = " + par_zakid.ToString();
			FunBaza.ExecuteNonQueryInTrans( komenda, par_con, par_trans );
			foreach (DataGridViewRow row in grid.Rows)
			{
				if ( row.Tag.ToString() == "pole")
				{
					nazwa = row.Cells["colParNazwa"].Value.ToString();
					// A missing type or list is written back into the cell as well as saved, so
					// the grid afterwards shows what was stored.
					if (row.Cells["colParTyp"].Value == null ) row.Cells["colParTyp"].Value = "User[255]";
					typ = row.Cells["colParTyp"].Value.ToString();
					if (row.Cells["colParLista"].Value == null ) row.Cells["colParLista"].Value = "";
					lista = row.Cells["colParLista"].Value.ToString();
					wymagane = FunBaza.ToByte(row.Cells["colParWymagane"].Value);
					if (row.Cells["colParWartosc"].Value == null ) row.Cells["colParWartosc"].Value = "";
					wartosc = row.Cells["colParWartosc"].Value.ToString();
					if (typ == "Tak/Nie")
					{
						// The checkbox value "True" becomes "Tak"; anything else, including
						// "False", becomes "Nie".
						if (wartosc == "True") wartosc = "Tak"; else wartosc = "Nie";
					}
					// Apostrophes in the value are turned into spaces before FunSys.SqlText is
					// applied.
					wartosc = wartosc.Replace("'", " ");
					// Rows with an empty name are skipped and lp counts only saved rows, so rows
					// 1, 3 and 4 with a blank row 2 are stored as 1, 2 and 3.
					if ( nazwa.Length > 0)
					{
						lp++;
						// Values are placed by text replacement: text placeholders sit inside
						// quotes and pass through FunSys.SqlText, while the ids and wymagane are
						// inserted unquoted.
						komenda = "INSERT INTO zak_dokumenty_pola (zak_id, lp, nazwa, typ, lista, wymagane, wartosc ) VALUES (@zak_id, @lp, '@nazwa', '@typ', '@lista', @wymagane, '@wartosc') ";
						komenda = komenda.Replace("@zak_id", par_zakid.ToString() );
						komenda = komenda.Replace("@lp", lp.ToString() );
						komenda = komenda.Replace("@nazwa", FunSys.SqlText(nazwa) );
						komenda = komenda.Replace("@typ", FunSys.SqlText(typ) );
						komenda = komenda.Replace("@lista", FunSys.SqlText(lista) );
						komenda = komenda.Replace("@wymagane", wymagane );
						komenda = komenda.Replace("@wartosc", FunSys.SqlText(wartosc) );
						FunBaza.ExecuteNonQueryInTrans( komenda, par_con, par_trans );
					}
				}
			}
			return true;
		}



        /// <summary>
        /// Loads the document's payments ordered by zak_lp into gridPlat and returns how many rows
        /// were read. The grid is emptied before the query, so a null reader leaves it empty and
        /// returns 0.
        /// </summary>
        private int DokumentPlatnoscOdczyt( long par_zakid, bool par_edycja )
        {
            // The "odczyt" tag makes DokumentPlatnoscWpisz skip saving until some edit gives the
            // grid another tag.
            gridPlat.Tag = "odczyt";
            int lp = 0;
            string komenda = "SELECT * FROM zak_dokumenty_wplaty WHERE zak_id = " + par_zakid.ToString() + " ORDER BY zak_lp ";
            gridPlat.Rows.Clear();
            OleDbCommand cmd = null;
            OleDbDataReader read = FunBaza.ExecuteReader(komenda, out cmd );
            if (read != null)
            {
                while (read.Read())
                {
                    int i = gridPlat.Rows.Add();
                    gridPlat.Rows[i].Tag = "odczyt";
                    gridPlat.Rows[i].Cells["colPlatID"].Value = read["wpl_id"];
                    gridPlat.Rows[i].Cells["colPlatTermin"].Value = FunBaza.ToDateNull(read["data_zle"]);
                    gridPlat.Rows[i].Cells["colPlatBrutto"].Value = FunBaza.ToDecimal(read["wpl_brutto"]);
                    gridPlat.Rows[i].Cells["colPlatVAT"].Value = FunBaza.ToDecimalNull(read["wpl_vat"]);
                    gridPlat.Rows[i].Cells["colPlatRachunek"].Value = read["rachunek"].ToString();
                    gridPlat.Rows[i].Cells["colPlatData"].Value = FunBaza.ToDateNull(read["data_zap"]);
                    gridPlat.Rows[i].Cells["colPlatPbnID"].Value = read["pbn_id"];
                    // A payment with a pbn_id is locked; a database null prints as empty text, so
                    // such rows stay editable.
                    if (gridPlat.Rows[i].Cells["colPlatPbnID"].Value.ToString().Length > 0)
                    {
                        gridPlat.Rows[i].ReadOnly = true;
                    }
                    lp++;
                }
                // The command is cancelled before the reader is closed, so any unread rows need
                // not be fetched.
                cmd.Cancel(); cmd.Dispose();
                read.Close(); read.Dispose();
            }
            // The grid-level read-only flag follows par_edycja.
            gridPlat.ReadOnly = ! par_edycja;
            return lp;
        } // DokumentPlatnoscOdczyt ---

        /// <summary>
        /// Writes payment changes row by row, driven by each row's tag, then recalculates the
        /// document's payment total in the same transaction.
        /// </summary>
        private bool DokumentPlatnoscWpisz(bool par_dalej, long par_zakid, System.Windows.Forms.DataGridView grid, OleDbConnection par_con, OleDbTransaction par_trans, out string komenda)
        {
            long lp = 0;
            komenda = "";
            if (!par_dalej) return par_dalej;
            // No save when the grid has no tag or is still tagged "odczyt" or "nowy"; a false
            // par_dalej comes back as false while the three tag cases return true.
            if (gridPlat.Tag == null) return par_dalej;
            if (gridPlat.Tag.ToString() == "odczyt") return par_dalej;
            if (gridPlat.Tag.ToString() == "nowy") return par_dalej;

            // nowe i usunięte
            foreach (System.Windows.Forms.DataGridViewRow row in grid.Rows)
            {
                // A null pbn_id is set to empty text, so the test below treats it as an unlinked
                // row.
                if (row.Cells["colPlatPbnID"].Value == null ) row.Cells["colPlatPbnID"].Value = "";
                // Rows with a pbn_id are never inserted, updated or deleted here, matching the
                // read-only lock set when reading.
                if (row.Cells["colPlatPbnID"].Value.ToString().Length == 0)
                {
                    if (row.Tag.ToString() == "nowe")
                    {
                        // New ids are fetched once per save as the table's maximum plus one, then
                        // raised by one per insert: with a maximum of 41, two new rows get 42 and
                        // 43.
                        if (lp == 0)
                        {
                            komenda = "SELECT max(wpl_id) FROM zak_dokumenty_wplaty ";
                            lp = FunBaza.ExecuteSelectIntInTrans( komenda, 0, par_con, par_trans );
                            ++lp;
                        }
                        komenda = "INSERT INTO zak_dokumenty_wplaty (wpl_id, data_zle, wpl_brutto, wpl_vat, rachunek, data_zap, zak_id, zak_lp) VALUES(@wpl_id, @data_zle, @wpl_brutto, @wpl_vat, '@rachunek', @data_zap, @zak_id, @zak_lp) ";
                        komenda = komenda.Replace("@wpl_id", lp.ToString());
                        komenda = komenda.Replace("@data_zle", FunSys.PodstawNullDate(row.Cells["colPlatTermin"].Value, "null"));
                        komenda = komenda.Replace("@wpl_brutto", FunSys.PodstawNullNumber(row.Cells["colPlatBrutto"].Value, "null"));
                        komenda = komenda.Replace("@wpl_vat", FunSys.PodstawNullNumber(row.Cells["colPlatVAT"].Value, "null"));
                        // The account number is written only on insert; the update below leaves it
                        // unchanged.
                        komenda = komenda.Replace("@rachunek", FunSys.PodstawNullStr(row.Cells["colPlatRachunek"].Value, "null"));
                        komenda = komenda.Replace("@data_zap", FunSys.PodstawNullDate(row.Cells["colPlatData"].Value, "null"));
                        komenda = komenda.Replace("@zak_id", par_zakid.ToString());
                        // The position within the document is the row's place in the grid, counted
                        // from 1.
                        komenda = komenda.Replace("@zak_lp", (row.Index + 1).ToString());
                        FunBaza.ExecuteNonQueryInTrans(komenda, par_con, par_trans);
                        lp++;
                    }
                    else if (row.Tag.ToString() == "edycja")
                    {
                        komenda = "UPDATE zak_dokumenty_wplaty SET data_zle = @data_zle, wpl_brutto = @wpl_brutto, wpl_vat = @wpl_vat, data_zap = @data_zap WHERE wpl_id = @wpl_id ";
                        komenda = komenda.Replace("@data_zle", FunSys.PodstawNullDate(row.Cells["colPlatTermin"].Value, "null"));
                        komenda = komenda.Replace("@wpl_brutto", FunSys.PodstawNullNumber(row.Cells["colPlatBrutto"].Value, "null"));
                        komenda = komenda.Replace("@wpl_vat", FunSys.PodstawNullNumber(row.Cells["colPlatVAT"].Value, "null"));
                        komenda = komenda.Replace("@data_zap", FunSys.PodstawNullDate(row.Cells["colPlatData"].Value, "null"));
                        komenda = komenda.Replace("@wpl_id", row.Cells["colPlatID"].Value.ToString());
                        FunBaza.ExecuteNonQueryInTrans(komenda, par_con, par_trans);
                    }
                    else if (row.Tag.ToString() == "usun")
                    {
                        komenda = "DELETE FROM zak_dokumenty_wplaty WHERE wpl_id = @wpl_id ";
                        komenda = komenda.Replace("@wpl_id", row.Cells["colPlatID"].Value.ToString());
                        FunBaza.ExecuteNonQueryInTrans(komenda, par_con, par_trans);
                    }
                }
            }
            // The total is recalculated even when no row changed, and komenda is passed by
            // reference so it may end holding that step's SQL.
            FunProg.DokPlatnosciSumaDokumentu( par_zakid.ToString(), par_con, par_trans, ref komenda );
            return true;
        } // DokumentPlatnoscWpisz ---


		// Odczyt pozycji dokumentu
		// --------------------------------------------------------------------
		private int DokumentPozycjeOdczyt( long par_zakid, bool par_edycja )
		{
			// Document 0 returns at once and leaves the grid as it is.
			if ( par_zakid == 0 ) return 0;
			// The cost account list must be filled first, because each row's account is matched
			// against the konto column's DataSource below.
			CmbKosztyPopulate( par_zakid );
			gridPozycje.Tag = "odczyt";
			int lp = 0;
			string komenda = "SELECT lp, konto_id, ilosc, wartosc, cena, uwagi FROM zak_dokumenty_pozycje WHERE zak_id = " + par_zakid.ToString() + " ORDER BY lp ";
			gridPozycje.Rows.Clear();
			OleDbCommand cmd = null;
			OleDbDataReader read = FunBaza.ExecuteReader( komenda, out cmd );
			if ( read != null )
			{
				while ( read.Read() )
				{
					lp++;
					int i = gridPozycje.Rows.Add();
					decimal liczba;
					gridPozycje.Rows[i].Cells["colPozLp"].Value = read["lp"].ToString();
					gridPozycje.Rows[i].Cells["colPozKonto"].Value = read["konto_id"].ToString();
					// Value and price are shown with two decimals and quantity with up to three,
					// so 2.5000 shows as "2.5" with the culture's separator; values that do not
					// parse leave the cell empty.
					if ( decimal.TryParse( read["wartosc"].ToString(), out liczba ))
						gridPozycje.Rows[i].Cells["colPozWartosc"].Value = liczba.ToString("N2");
					if ( decimal.TryParse( read["cena"].ToString(), out liczba ))
						gridPozycje.Rows[i].Cells["colPozCena"].Value = liczba.ToString("N2");
					if ( decimal.TryParse( read["ilosc"].ToString(), out liczba ))
						gridPozycje.Rows[i].Cells["colPozIlosc"].Value = liczba.ToString("0.###");
					gridPozycje.Rows[i].Cells["colPozUwagi"].Value = read["uwagi"].ToString();
					// wybór konta z listy kosztów
					DataGridViewComboBoxColumn kolKonto = (DataGridViewComboBoxColumn)gridPozycje.Columns["colPozKonto"];
					kolKonto.FlatStyle = FlatStyle.Flat;
					ArrayList konta = (ArrayList)kolKonto.DataSource;
					// When the account is found in the list, the cell takes the item's own Value
					// object, so its type matches the combo data; otherwise the id text stays.
					for ( int k = 0; k < konta.Count; k++ )
					{
						CmbItmNumVal itm = (CmbItmNumVal)konta[k];
						if ( itm.Value.ToString() == read["konto_id"].ToString() )
						{
							gridPozycje.Rows[i].Cells["colPozKonto"].Value = itm.Value;
							break;
						}
					}
				}
				cmd.Cancel(); cmd.Dispose();
				read.Close(); read.Dispose();
				// numeracja pozycji
				for ( int j = 0; j < gridPozycje.Rows.Count; j++ )
					gridPozycje.Rows[j].Cells["colPozLp"].Value = j + 1;
			}
			return lp;
		} // DokumentPozycjeOdczyt ---


		// Zapis pozycji dokumentu
		// --------------------------------------------------------------------
		private bool DokumentPozycjeWpisz( bool par_dalej, long par_zakid, DataGridView grid, OleDbConnection par_con, OleDbTransaction par_trans, out string komenda )
		{
			// Saves the cost positions by deleting all stored ones and inserting each usable row
			// again. Any failure while preparing a row's values is reported and returns false at
			// once; rows already inserted stay in the caller's transaction.
			komenda = "";
			if ( ! par_dalej ) return par_dalej;
			string konto = "";
			string wartosc = "";
			string cena = "";
			string ilosc = "";
			string uwagi = "";
			int lp = 0;
			// najpierw skasuj stare pozycje
			komenda = "DELETE FROM zak_dokumenty_pozycje WHERE zak_id = " + par_zakid.ToString();
			string etap = "";
			FunBaza.ExecuteNonQueryInTrans( komenda, par_con, par_trans );
			foreach ( DataGridViewRow row in grid.Rows )
			{
				// etap records the row index followed by a letter for each step passed, so "3abc"
				// in an error means row 3 failed after step c.
				etap = row.Index.ToString();
				try
				{
					konto = "";
					uwagi = "";
					if ( row.Cells["colPozKonto"].Value == null )
					{
						DataGridViewComboBoxCell cCell = (DataGridViewComboBoxCell)row.Cells["colPozKonto"];
						// A row with no account, such as an empty entry row, is skipped before its
						// numbers are read.
						if ( cCell.Value == null ) continue;	// pusta pozycja
						konto = cCell.Value.ToString();
					}
					else if ( row.Cells["colPozKonto"].Value.ToString() == "(brak)" )
						konto = "";
					else
						konto = row.Cells["colPozKonto"].Value.ToString();
					etap += "a";
					if ( row.Cells["colPozWartosc"].Value == null ) wartosc = "null";
					else wartosc = row.Cells["colPozWartosc"].Value.ToString();
					etap += "b";
					// Number text is brought to dot-decimal form with no grouping: under a Polish
					// culture "1 234,50" becomes "1234.50".
					wartosc = wartosc.Replace( NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator, "." );
					wartosc = wartosc.Replace( NumberFormatInfo.CurrentInfo.CurrencyGroupSeparator, "" );
					etap += "c";
					if ( row.Cells["colPozIlosc"].Value == null ) ilosc = "null";
					else ilosc = row.Cells["colPozIlosc"].Value.ToString();
					etap += "d";
					ilosc = ilosc.Replace( NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator, "." );
					ilosc = ilosc.Replace( NumberFormatInfo.CurrentInfo.CurrencyGroupSeparator, "" );
					etap += "e";
					if ( row.Cells["colPozCena"].Value == null ) cena = "null";
					else cena = row.Cells["colPozCena"].Value.ToString();
					etap += "f";
					cena = cena.Replace( NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator, "." );
					cena = cena.Replace( NumberFormatInfo.CurrentInfo.CurrencyGroupSeparator, "" );
					etap += "g";
					if ( row.Cells["colPozUwagi"].Value != null ) uwagi = row.Cells["colPozUwagi"].Value.ToString();
					etap += "h";
					// Only a row with both an account and a value is converted; the account must
					// be a whole number, and any parse failure lands in the catch below.
					if ( konto.Length > 0 & wartosc != "null" )
					{
						konto = long.Parse( konto, NumberStyles.Integer, CultureInfo.InvariantCulture ).ToString( CultureInfo.InvariantCulture );
						wartosc = LiczbaSql( wartosc );
						ilosc = LiczbaSql( ilosc );
						cena = LiczbaSql( cena );
					}
					etap += "i";
				}
				catch ( Exception ex )
				{
					FunError.ErrorHandler( ex, "Błąd podstawiania danych pozycji[" + etap + "]", komenda );
					return false;
				}
				// The same condition decides whether the row is stored; lp counts stored rows, so
				// numbering has no gaps.
				if ( konto.Length > 0 & wartosc != "null" )
				{
					lp++;
					komenda = "INSERT INTO zak_dokumenty_pozycje (zak_id, lp, konto_id, wartosc, ilosc, cena, uwagi) VALUES (@zak_id, @lp, @konto_id, @wartosc, @ilosc, @cena, '@uwagi') ";
					komenda = komenda.Replace( "@zak_id", par_zakid.ToString() );
					komenda = komenda.Replace( "@lp", lp.ToString() );
					komenda = komenda.Replace( "@konto_id", konto );
					komenda = komenda.Replace( "@ilosc", ilosc );
					komenda = komenda.Replace( "@cena", cena );
					komenda = komenda.Replace( "@wartosc", wartosc );
					komenda = komenda.Replace( "@uwagi", FunSys.SqlText(uwagi) );
					FunBaza.ExecuteNonQueryInTrans( komenda, par_con, par_trans );
				}
			}
			return true;
		} // DokumentPozycjeWpisz ---


		/// <summary>
		/// Normalizes dot-decimal text for SQL using the invariant culture, so "007.50" becomes
		/// "7.50". The marker "null" passes through unchanged, and any other text that does not
		/// parse throws.
		/// </summary>
		private static string LiczbaSql( string tekst )
		{
			if ( tekst == "null" ) return tekst;
			return decimal.Parse( tekst, NumberStyles.Number, CultureInfo.InvariantCulture ).ToString( CultureInfo.InvariantCulture );
		}


 		/// <summary>
 		/// Adds up the position values that parse under the current culture, such as the N2 text
 		/// written when reading. Empty or unparsable cells count as zero, and an empty grid gives
 		/// 0.
 		/// </summary>
 		private decimal DokPozycjeSuma()
		{
			decimal suma = 0;
			decimal wartosc;
			foreach ( DataGridViewRow row in gridPozycje.Rows )
			{
				wartosc = 0;
				if ( row.Cells["colPozWartosc"].Value != null && decimal.TryParse( row.Cells["colPozWartosc"].Value.ToString(), out wartosc ))
					suma = suma + wartosc;
			}
			return suma;
		}
		
 		
		/// <summary>
		/// Otwieram kartoteke szybkich wyborów kartoteki kontrahentów
		/// </summary>

		private void ZasobnikOtworz()
		{
			// Opens the contractor quick-pick form inside pan_wczytaj, preset to the contractor id
			// in txtkon_id, or 0 when that box is empty; non-numeric text there makes
			// Convert.ToInt32 throw.
			Cursor.Current = Cursors.WaitCursor;
			pan_wczytaj.Tag = "kontrahenci";
			Form f; 
			int idkon = 0;
			if (txtkon_id.Text.Length > 0 ) idkon = Convert.ToInt32(txtkon_id.Text);
			f = new karSWKON (pan_wczytaj, pan_panel, this, idkon ); 	// konto ustawione
			// A Form can be placed inside another control's Controls only when TopLevel is false;
			// WinForms refuses a top-level form as a child.
			f.TopLevel = false; // MUSI BYC, nie steruje nim obiekt nadrzędny 
			f.FormBorderStyle = FormBorderStyle.None;
			f.AutoScroll = true;
			f.Width = pan_wczytaj.Width; 
			f.Dock = DockStyle.Fill;
			pan_wczytaj.Controls.Add(f);	
			f.Update(); pan_wczytaj.Update();
			f.Show();
			// The form just added is the last control of the panel, so bringing that one forward
			// puts it over earlier contents.
			pan_wczytaj.Controls[pan_wczytaj.Controls.Count - 1].BringToFront();
			pan_wczytaj.Focus();
			Cursor.Current = Cursors.Default;
		} // ZasobnikOtwórz



		// -------------------------------------------------------------------------------------------
		// kliknięcie nowy 
		private void butKarNowy_Click(object sender, EventArgs e)
		{
			// Resets the card for a new document and rebuilds its lists in a fixed order:
			// registers before the chosen register's settings, and the document list before the
			// chosen document's settings, since each step uses the selection made by the one
			// before. blok_odswiez is raised while this runs and lowered before the sections are
			// set up.
			blok_odswiez = true;
			DokumentAllClear();
			DokUstawEdycja( true );  // pokaż edycję
			tblDokument.Tag = "nowy";
			tabDokument.Text = "Nowy dokument";
			DokUstawRejestry();	// rejestry, w zależności od praw do kart
			DokUstawRejestr();	// numerator i grupę dokumentów dla wybranego rejestru
			DokUstawDokumenty();	// cały cmb dokument
			DokUstawDokument();		// numerator, jednostkę organizacyjną, cmb dokument dotyczy
			// Extra fields are read for document id 0 with editing on, using the field set of the
			// current document kind ParDok.dok_id.
			DokumentPolaOdczyt( 0, ParDok.dok_id, true  ); // pola dodatkowe
			blok_odswiez = false;
			DokUstawSekcje();		// pokazuj/ukryj sekcje
			tblSekcje.SelectedIndex = 0;
			DokUstawWidok();
            // The cost account list is filled for document 0, so the positions grid has accounts
            // to offer before anything is loaded.
            CmbKosztyPopulate(0);
			DokumentOtworz();
			tblDokument.SelectedIndex = 0;
			cmbrejestr.Enabled = true;
			txtrej_data.Enabled = ParDok.data_edycja;
			cmbdokument.Focus();
		} // kliknięcie -  nowy



        
   

		/// <summary>
		/// Ustawiam widok plików w karcie
		/// </summary>

		private void DokUstawWidok()
		{
			// Applies the saved view, preview zoom and attachment splitter height; the main
			// splitter uses the saved width when positive, otherwise the window width minus
			// szer_dokument when that is positive, and otherwise stays unchanged.
			lstPliki.View = ParProg.DokListaWidok; 
			pboxPodglad.SizeMode = ParProg.DokListaZoom;
			if ( ParProg.DokListaWysokosc > 0 )
			{
				splitZalaczniki.SplitterDistance = ParProg.DokListaWysokosc;
			}
			if ( ParProg.KonOknoSzerokosc > 0 )	
			{
				splitKar.SplitterDistance = ParProg.KonOknoSzerokosc;
			}
			else if ( this.Width - szer_dokument > 0 )
			{
				splitKar.SplitterDistance = this.Width - szer_dokument ;
			}
		}

		// -----------------------------------------------------------------------------------------
		// nowy 
		// Czyść wszystko 
		// -----------------------------------------------------------------------------------------

		private bool DokumentAllClear()
		{
			// Puts the card and ParDok into the new-document state and always returns true. The
			// current user becomes the one entering the document.
			tblDokument.Text = "Nowy dokument";
			tblDokument.Tag = "nowy";
			FunSys.ClearControls( tblDokument );
			splitKar.Panel2.Tag = "0";
			ParDok.zak_id = 0;
			ParDok.dok_order = "";
			ParDok.dok_warunek = "";
			ParDok.wpr_user_id = ParBaza.UserID; 
			gridPola.Tag = "";
			txtrej_data.Value = DateTime.Today;
			txtdok_numer.Text = "";
			txtdok_data.Value = DateTime.Today;
			cmbrejestr.Enabled = true;
			cmbdokument.Enabled = true;
			txtdok_data.Enabled = true;
			cmbdostawca.Enabled = true;
			cmbpracownik.Enabled = true;
			butZapisz.Enabled = true;
			pboxPodglad.Image = null;
			pboxPodglad.Tag = "";
			txtSkanNazwa.Text = "";
			cmbdok_dotyczy.SelectedIndex = -1;
			cmbdok_dotyczy.Text = "";
			lstPliki.Clear();
			tabPliki.Text =  "Załączniki, skany [0] "; 
			gridPola.Rows.Clear();  // Pola dodatkowe użytkownika
			txtrej_numer.Text = "";
			txtdok_numer.Text = "";
			gridPozycje.Rows.Clear();
			txtdok_koszty.Value = null;
			txtdok_nieujete.Value = null;
			txtdok_brutto.Value = null;
			txtdok_netto.Value = null;
			txtdok_vat.Value = null;	
			// Numbering the first position right after Clear needs the grid to keep at least one
			// row, such as the new-row placeholder; with none this index throws.
			gridPozycje.Rows[ 0 ].Cells["colPozLp"].Value = 1;
			
			gridPlat.Rows.Clear();
			// Tagging the payments grid "nowy" makes DokumentPlatnoscWpisz skip payments until an
			// edit retags it.
			gridPlat.Tag = "nowy";
			
			return true;
		} // DokumentAllClear.ZAD >>



		/// <summary>
		/// Ustawienia widoku i szerokości elementów
		/// </summary>
		private void UstawDokumentWidok()
		{
			// Same view settings as DokUstawWidok, but the main splitter is left alone and the
			// field-name column width is applied when one is saved.
			lstPliki.View = ParProg.DokListaWidok; 
			pboxPodglad.SizeMode = ParProg.DokListaZoom;
			if ( ParProg.DokListaWysokosc > 0 )
				splitZalaczniki.SplitterDistance = ParProg.DokListaWysokosc;
			if ( ParProg.DokOknoSzerKolPola > 0 ) gridPola.Columns["colParNazwa"].Width = ParProg.DokOknoSzerKolPola;
		}

		/// <summary>
		/// Ustawia rejestry w sekcji dokumentów
		/// </summary>
		
		private void DokUstawRejestry()
		{
			// Fills the register combo with the registers the user may edit: grouped ones shown as
			// "group / register" plus ungrouped ones (grupa_id 0) by name, all sorted by that
			// text.
			string komenda = "";
			string rejestry = KartotekaWarunek("edycja", ParBaza.UserDosRejestryZak, ParBaza.UserUprRejestryZak );
			// Rejestry, z których może korzystać użytkownik. Ma dostęp i rejestrów z grupami i bez grup
			komenda = 	"SELECT r.rej_id, g.nazwa + ' / ' + r.nazwa as nazwa FROM " +
				"zak_rejestry as r JOIN zak_rejestry_grupy as g ON r.grupa_id = g.grupa_id " + rejestry;
			// The access condition is pasted after both FROM clauses, and " And r.grupa_id = 0"
			// follows it directly, so the condition must already open a WHERE clause.
			komenda = komenda + " UNION SELECT r.rej_id, r.nazwa as nazwa FROM zak_rejestry as r " + rejestry + " And r.grupa_id = 0 ORDER BY nazwa ";
			blok_odswiez = true;
			FunBaza.ComboBoxPopulate( cmbrejestr, komenda, "", "0" );
			// The first register is selected only when the list is not empty; blok_odswiez stays
			// raised around the refill.
			if (cmbrejestr.Items.Count > 0) cmbrejestr.SelectedIndex = 0;
			blok_odswiez = false;
		} // DokUstawRejestry
    } // klasa karZADOK
} // namespace Norvedex
