using System;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Drawing;

namespace Norvedex
{
	/// <summary>
	/// Funkcje bazodanowe programu KSERO
	/// </summary>
	public class FunBaza
	{
		#region " BAZA "
		/// <summary>
		/// Testuje połączenie do bazy danych
		/// </summary>
		public static bool TestujPolaczenie(string par_rodzaj, string par_lokalizacja, string par_baza, string par_login, string par_haslo)
		{
			// The test runs against the OLE DB connection string built from the given parameters,
			// not the one stored in ParBaza.
			string conStr = FunBaza.UtworzParConStr(par_rodzaj, par_lokalizacja, par_baza, par_login, par_haslo);
			System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(conStr);
			string baza;
			string error;

			try
			{
				Cursor.Current = Cursors.WaitCursor;
				conn.Open();
				// The database counts as belonging to this program only when its db_param row
				// BazaProgram equals Application.ProductName. A missing row returns "" and fails
				// the check.
				baza = FunBaza.ParametrOdczytEX("BazaProgram", "", conStr);
				conn.Close();

				// A short pause after closing, before the cursor is restored and the result is
				// reported.
				System.Threading.Thread.Sleep(300);

				Cursor.Current = Cursors.Default;
				if (baza != Application.ProductName)
				{
					MessageBox.Show("Baza danych nie zawiera struktury danych (tablic) dla programu: " + Application.ProductName, "Błąd struktury bazy", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}

				return true;
			}
			catch (Exception ex)
			{
				error = "Brak połączenia z bazą danych";
				// The message is chosen by matching English provider text. Other wording falls
				// back to the general "no connection" message.
				if (System.Text.RegularExpressions.Regex.IsMatch(ex.Message, "password"))
				{
					error = "Brak połączenia z bazą danych lub błędna nazwa użytkownika lub hasło.";
				}
				else if (System.Text.RegularExpressions.Regex.IsMatch(ex.Message, "cannot be found"))
				{
					error = "Brak połącznia z bazą danych, plik bazy danych nie został znaleziony.";
				}

				if (error.Length > 0)
				{
					MessageBox.Show(error, "Błąd dostępu do bazy", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					FunError.ErrorHandler(ex, error, "Baza: " + par_baza);
				}
			}
			Cursor.Current = Cursors.Default;
			if (conn.State == ConnectionState.Open)
			{
				conn.Close();
			}
			return false;
		}

		/// <summary>
		/// Odczytuje nazwę bazy, nazwę użytkownika, login i hasło z rejestru systemu Windows
		/// </summary>
		public static bool UtworzRegConStr(string par_nazwa)
		{
			string out_rodzaj = "";
			string out_lokalizacja = "";
			string out_bazdanych = "";
			string out_login = "";
			string out_haslo = "";

			// On success all ParBaza connection fields are replaced together, so later calls using
			// ParBaza.BazaConStr talk to this registry connection.
			if (FunReg.BaseKeyReadLogin(par_nazwa, ref out_rodzaj, ref out_lokalizacja, ref out_bazdanych, ref out_login, ref out_haslo))
			{
				ParBaza.BazaConStr = FunBaza.UtworzParConStr(out_rodzaj, out_lokalizacja, out_bazdanych, out_login, out_haslo);
				ParBaza.BazaPolaczenie = par_nazwa;
				ParBaza.BazaNazwa = out_bazdanych;
				ParBaza.BazaRodzaj = out_rodzaj;
				ParBaza.BazaLokalizacja = out_lokalizacja;
				ParBaza.BazaLogin = out_login;
				ParBaza.BazaHaslo = out_haslo;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Tworzy connection string
		/// </summary>
		public static string UtworzParConStr(string par_rodzaj, string par_lokalizacja, string par_baza, string par_login, string par_haslo)
		{
			string conStr = "";

			// Only "sdf" and "svr" are known. Any other kind gives an empty string, which later
			// makes Open throw.
			if (par_rodzaj == "sdf")
			{		
				// The CE size limits of 4090 MB are passed to the OLE DB provider. The file path
				// is the folder and the file name joined with a backslash.
				conStr = "Provider=Microsoft.SQLSERVER.CE.OLEDB.3.5;Data Source=" + par_lokalizacja + "\\" + par_baza + ";SSCE:Database Password=" + par_haslo + ";SSCE:TEMP FILE MAX SIZE=4090;SSCE:Max Database Size=4090";
			}
			else if (par_rodzaj == "svr")
			{
				conStr = "Provider=SQLOLEDB;Data Source=" + par_lokalizacja + "; Initial Catalog=" + par_baza + ";User Id=" + par_login + ";Password=" + par_haslo + ";";
			}
			return conStr;
		}

		/// <summary>
		/// Tworzy nowy pusty plik bazy .sdf lub utworzy nową, pustą bazę danych w wybranym serwerze SQL
		/// </summary>
		/// <param name="par_format">sdf lub svr</param>
		/// <param name="par_lokalizacja"></param>
		/// <param name="par_nazwa"></param>
		/// <param name="par_user"></param>
		/// <param name="par_haslo"></param>
		/// <returns></returns>
		public static bool BazaUtworz(string par_format, string par_lokalizacja, string par_nazwa, string par_user, string par_haslo, ProgressBar pbar, out string opis_blad)
		{
			Cursor.Current = Cursors.WaitCursor;
			opis_blad = "";

			if (par_format == "sdf")
			{
				// LCID 1045 sets the Polish locale for sorting and comparing in the new CE file.
				string conStr = "DataSource=" + par_lokalizacja + "\\" + par_nazwa + "; Password=" + par_haslo + ";LCID=1045;";
				try
				{
					// An existing file needs two confirmations before it is deleted. "No" on the
					// first dialog keeps the file, which then only gets the structure.
					if (System.IO.File.Exists(par_lokalizacja + "\\" + par_nazwa))
					{
						DialogResult ret = MessageBox.Show("Plik: " + par_lokalizacja + "\\" + par_nazwa + " istnieje we wskazanej lokalizacji.\r\nUsunąć plik i utworzyć nową bazę danych?\r\n\r\n[Tak] - istniejąca baza zostanie usunięta, a w jej miejsce zostanie utworzona nowa\r\n[Nie] - do istniejącej bazy danych zostanie dodana struktura tablic programu\r\n[Anuluj] - anulowanie operacji", "Plik bazy danych", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3);
						if (ret == DialogResult.Cancel)
						{
							return false;
						}
						else if (ret == DialogResult.Yes)
						{
							DialogResult yn = MessageBox.Show("Plik bazy danych: " + par_lokalizacja + "\\" + par_nazwa + " zostanie usunięty. Operacja jest NIEODWRACALNA (nie będzie można później przywrócić usuniętej bazy).\r\nUsunąć bazę danych: " + par_nazwa + "?", "Usuwanie bazy danych", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
							if (yn == DialogResult.No)
							{
								return false;
							}
							System.IO.File.Delete(par_lokalizacja + "\\" + par_nazwa);
						}
					}
					// CreateDatabase makes an empty file. The tables come from BazaStruktura
					// afterwards.
					if (!System.IO.File.Exists(par_lokalizacja + "\\" + par_nazwa))
					{
						SqlCeEngine engine = new SqlCeEngine(conStr);
						engine.CreateDatabase();
						engine.Dispose();
					}

					if (!FunBaza.BazaStruktura(par_format, par_lokalizacja, par_nazwa, par_user, par_haslo, pbar, out opis_blad))
					{
						return false;
					}
					Cursor.Current = Cursors.Default;
					return true;

				}
				catch (Exception ex)
				{
					string error = "Błąd tworzenia bazy danych CE";
					FunError.ErrorHandler(ex, error, "");
					return false;
				}
			}
			else if (par_format == "svr")
			{
				string query = "";
				// Connects to master, because the target database may not exist yet.
				string conStr = "Provider=SQLOLEDB;Data Source=" + par_lokalizacja + "; Initial Catalog=master;User Id=" + par_user + ";Password=" + par_haslo + ";LCID=1045;";

				// Create the Database and Install the Schema
				try
				{
					Cursor.Current = Cursors.WaitCursor;
					//Create the Database
					System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(conStr);
					conn.Open();

					// Uses a positional "?" parameter. OLE DB binds by order, so the name "@nazwa"
					// is not used to match it.
					query = "SELECT count(*) FROM sys.databases WHERE Name = ?";
					System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(query, conn);
					cmd.Parameters.AddWithValue("@nazwa", par_nazwa);
					int ile = (int)cmd.ExecuteScalar();

					if (ile > 0)
					{
						DialogResult ret = MessageBox.Show("Baza: " + par_nazwa + " istnieje na serwerze: " + par_lokalizacja + "\r\nUsunąć istniejącą bazę i utworzyć nową?\r\n\r\n[Tak] - istniejąca baza zostanie usunięta a w jej miejsce zostanie utworzona nowa\r\n[Nie] - do istniejącej bazy danych zostanie dodana struktura tablic programu\r\n[Anuluj] - anulowanie operacji", "Baza danych", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3);
						if (ret == DialogResult.Cancel)
						{
							return false;
						}
						else if (ret == DialogResult.Yes)
						{
							DialogResult yn = MessageBox.Show("Baza danych: " + par_nazwa + " zostanie usunięta z serwera: " + par_lokalizacja + "\r\nOperacja ta jest NIEODWRACALNA (nie będzie można później przywrócić usuniętej bazy).\r\nUsunąć bazę danych: " + par_nazwa + "?", "Usuwanie bazy danych", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
							if (yn == DialogResult.Yes)
							{
								// NazwaSql brackets the name and doubles "]", so a name such as
								// a]b becomes [a]]b].
								query = "DROP DATABASE " + FunBaza.NazwaSql(par_nazwa);
								cmd = new System.Data.OleDb.OleDbCommand(query, conn);
								cmd.ExecuteNonQuery();
								ile = 0;
							}
							else
							{
								return false;
							}
						}
					}

					// A kept database ("Nie") only gets the structure. Polish_CI_AS gives
					// case-insensitive, accent-sensitive Polish sorting and comparison.
					if (ile == 0)
					{
						query = "CREATE DATABASE " + FunBaza.NazwaSql(par_nazwa) + " COLLATE Polish_CI_AS";
						cmd = new System.Data.OleDb.OleDbCommand(query, conn);
						cmd.ExecuteNonQuery();
					}
					conn.Close();

					if (!FunBaza.BazaStruktura(par_format, par_lokalizacja, par_nazwa, par_user, par_haslo, pbar, out opis_blad))
					{
						return false;
					}
				}
				catch (Exception ex)
				{
					string error = "";
					// Matches Polish server text containing "autoryzacj" to point the user at the
					// login and password.
					if (ex.Message.IndexOf("autoryzacj") > 0)
					{
						error = "Podaj login i hasło użytkownika zdefiniowanego w serwerze: " + par_lokalizacja;
					}
					else
					{
						error = "Błąd tworzenia bazy danych Express 2008";
					}

					FunError.ErrorHandler(ex, error, query);
					return false;
				}
				Cursor.Current = Cursors.Default;
				return true;
			}

			Cursor.Current = Cursors.Default;
			return false;
		}

		/// <summary>
		/// Kompaktowanie bazy danych
		/// </summary>
		/// <param name="par_format"></param>
		/// <param name="par_lokalizacja"></param>
		/// <param name="par_nazwa"></param>
		/// <param name="par_user"></param>
		/// <param name="par_haslo"></param>
		/// <returns></returns>
		public static bool BazaKompaktuj(string par_format, string par_lokalizacja, string par_nazwa, string par_user, string par_haslo)
		{
			Cursor.Current = Cursors.WaitCursor;

			if (par_format == "sdf")
			{
				// The CE shrink uses a native SqlCeEngine string, not the OLE DB form from
				// UtworzParConStr.
				string conStr = "Data Source=" + par_lokalizacja + "\\" + par_nazwa + ";Max Database Size = 4090; Max Buffer Size = 1024;Persist Security Info=False;Password=" + par_haslo + ";";

				try
				{
					SqlCeEngine engine = new SqlCeEngine(conStr);
					engine.Shrink();
					engine.Dispose();
					Cursor.Current = Cursors.Default;
					return true;

				}
				catch (Exception ex)
				{
					string error = "Błąd kompaktowania bazy bazy danych CE";
					FunError.ErrorHandler(ex, error, "");
					return false;
				}
			}
			else if (par_format == "svr")
			{
				string query = "";
				string tabele_nazwa;

				try
				{
					// Runs on the database given by the parameters (the one chosen for maintenance).
					string con_str = FunBaza.UtworzParConStr(par_format, par_lokalizacja, par_nazwa, par_user, par_haslo);
					query = "SELECT name from sys.tables";
					System.Data.OleDb.OleDbDataReader dr = FunBaza.ExecuteReaderEX(query, con_str);
					while (dr.Read())
					{
						tabele_nazwa = dr["name"].ToString();
						// Each table is defragmented while the reader from ExecuteReader is still
						// open, through a separate connection per command.
						query = "DBCC INDEXDEFRAG (" + par_nazwa + ",'" + tabele_nazwa + "') WITH NO_INFOMSGS";
						FunBaza.ExecuteNonQueryEX(query, con_str);
					}
					// A target of 10 leaves ten percent free space in the files after shrinking.
					query = "DBCC SHRINKDATABASE (" + par_nazwa + ", 10)";
					FunBaza.ExecuteNonQueryEX(query, con_str);
					Cursor.Current = Cursors.Default;
					return true;
				}
				catch (Exception ex)
				{
					string error = "Błąd kompaktowania bazy bazy danych";
					FunError.ErrorHandler(ex, error, "");
					return false;
				}
			}

			return false;
		}

		/// <summary>
		/// Ustala rozmiar bazy danych
		/// </summary>
		/// <param name="par_polaczenie"></param>
		/// <returns></returns>
		public static string BazaRozmiar(string par_polaczenie)
		{
			Cursor.Current = Cursors.WaitCursor;

			string data_base_size = "???";
			string out_rodzaj = "";
			string out_lokalizacja = "";
			string out_baza = "";
			string out_login = "";
			string out_haslo = "";

			if (FunReg.BaseKeyReadLogin(par_polaczenie, ref out_rodzaj, ref out_lokalizacja, ref out_baza, ref out_login, ref out_haslo))
			{
				if (out_rodzaj == "sdf")
				{
					try
					{
						System.IO.FileInfo fi = new System.IO.FileInfo(out_lokalizacja + "\\" + out_baza);
						long size = fi.Length;
						// Picks the largest unit above the size. For example, 1 572 864 bytes is
						// above 1024*1024 and shows as "1.5 MB".
						if (size > 1024 * 1024 * 1024)
						{
							// The float division is done before rounding to two places.
							data_base_size = Math.Round((double)(size / 1024f / 1024f / 1024f), 2) + " GB";
						}
						else if (size > 1024 * 1024)
						{
							data_base_size = Math.Round((double)(size / 1024f / 1024f), 2) + " MB";
						}
						else if (size > 1024)
						{
							data_base_size = Math.Round((double)(size / 1024f), 2) + " kB";
						}
						else
						{
							data_base_size = size + " B";
						}
					}
					catch
					{ }
				}
				else
				{
					string con_str = FunBaza.UtworzParConStr(out_rodzaj, out_lokalizacja, out_baza, out_login, out_haslo);
					try
					{
						System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(con_str);
						System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand("sp_spaceused", conn);
						cmd.CommandType = CommandType.StoredProcedure;
						conn.Open();
						System.Data.OleDb.OleDbDataReader dr = cmd.ExecuteReader();
						// sp_spaceused returns the database_size column already formatted, for
						// example "12.50 MB".
						if (dr.HasRows && dr.Read())
						{
							data_base_size = dr["database_size"].ToString();
						}
						dr.Close();
						conn.Close();
					}
					catch
					{ }
				}
			}
			Cursor.Current = Cursors.Default;
			return data_base_size;
		}

		/// <summary>
		/// Ustala wersję bazy danych
		/// </summary>
		/// <param name="par_polaczenie"></param>
		/// <returns></returns>
		public static string BazaWersja(string par_polaczenie)
		{
			Cursor.Current = Cursors.WaitCursor;

			string data_base_ver = "???";
			string out_rodzaj = "";
			string out_lokalizacja = "";
			string out_baza = "";
			string out_login = "";
			string out_haslo = "";

			if (FunReg.BaseKeyReadLogin(par_polaczenie, ref out_rodzaj, ref out_lokalizacja, ref out_baza, ref out_login, ref out_haslo))
			{
				if (out_rodzaj == "sdf")
				{
					Int32 versionAsInt = 0;
					try
					{
						String filename = out_lokalizacja + "\\" + out_baza;
						using (System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.Open))
						{
							// Reads the 4-byte value at offset 16 of the file. Only the values
							// listed below are recognised, and any other value leaves "???".
							fs.Seek(16L, System.IO.SeekOrigin.Begin);
							using (System.IO.BinaryReader br = new System.IO.BinaryReader(fs))
							{
								versionAsInt = br.ReadInt32();
							}
							if (versionAsInt == 1935762017)
							{
								data_base_ver = "SQL Server Compact Edition 2.0";
							}
							if (versionAsInt == 3004180)
							{
								data_base_ver = "SQL Server Compact Edition 3.0";
							}
							if (versionAsInt == 3505053)
							{
								data_base_ver = "SQL Server Compact Edition 3.5";
							}
							if (versionAsInt == 4000000)
							{
								data_base_ver = "SQL Server Compact Edition 4.0";
							}
						}
					}
					catch
					{ }
				}
				else
				{
					string con_str = FunBaza.UtworzParConStr(out_rodzaj, out_lokalizacja, out_baza, out_login, out_haslo);
					try
					{
						System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(con_str);
						System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand("SELECT @@VERSION", conn);
						// Any failure here is swallowed and "???" is returned.
						conn.Open();
						System.Data.OleDb.OleDbDataReader dr = cmd.ExecuteReader();
						
						if (dr.HasRows && dr.Read())
						{
							data_base_ver = dr[0].ToString();
						}
						dr.Close();
						conn.Close();
					}
					catch
					{ }
				}
			}
			Cursor.Current = Cursors.Default;
			return data_base_ver;
		}

		/// <summary>
		/// Tworzy strukturę tabel (wykonuje kod sql z pliku Program_struktura_baza.sql) w bazie danych w parametrach podanych w parametrze par_dane
		/// </summary>
		public static bool BazaStruktura(string par_format, string par_lokalizacja, string par_nazwa, string par_user, string par_haslo, ProgressBar pbar, out string blad_tekst)
		{
			// The structure script is read from the program folder under the file name in
			// ParProg.PlikBazy.
			string plik_bazy = Application.StartupPath + "\\" + ParProg.PlikBazy;
			blad_tekst = "";

			if (!System.IO.File.Exists(plik_bazy))
			{
				MessageBox.Show("Brak pliku struktury bazy: " + plik_bazy + ". Sprawdź czy plik znajduje się we wskazanej lokalizacji oraz czy posiadasz wymagane prawa dostępu do pliku.", "Błąd odczytu pliku", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			string plik_tekst = System.IO.File.ReadAllText(plik_bazy);
			// Batches are split on GO lines that have CRLF on both sides. A GO on the first or
			// last line of the file is not a separator.
			string[] komendy = plik_tekst.Split(new string[] { "\r\nGO\r\n" }, System.StringSplitOptions.RemoveEmptyEntries);
			string conn_string = FunBaza.UtworzParConStr(par_format, par_lokalizacja, par_nazwa, par_user, par_haslo);
			string kom_sql = "";

			System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(conn_string);
			// Opened outside the try block, so a connection failure throws to the caller instead
			// of filling blad_tekst.
			conn.Open();
			try
			{
				pbar.Value = 0;
				Int32 licznik = 0;

				Cursor.Current = Cursors.WaitCursor;
				foreach (string tekst_linii in komendy)
				{
					kom_sql = tekst_linii.Trim();
					// A batch that starts with a comment is cut to begin at its first CREATE.
					// Without a CREATE, IndexOf returns -1 and Substring throws.
					if (kom_sql.Length > 2 && kom_sql.Substring(0, 2) == "--")
					{
						kom_sql = kom_sql.Substring(kom_sql.IndexOf("CREATE"));
					}
					if (!string.IsNullOrEmpty(kom_sql))
					{
						System.Data.OleDb.OleDbCommand ssqlComand = new System.Data.OleDb.OleDbCommand(kom_sql, conn);
						ssqlComand.ExecuteNonQuery();
					}
					// Progress uses the count before incrementing. For example, with 50 batches
					// the last step shows 98, never 100.
					pbar.Value = (Int32)(((float)licznik++ / (float)komendy.Length) * 100);
					System.Threading.Thread.Sleep(50);
				}
				pbar.Value = 0;
				conn.Close();
				conn.Dispose();
				// Creates BazaWersja with "9" when the row is missing, and then writes it back
				// unchanged. An existing value is kept.
				string wersja_bazy = FunBaza.ParametrRejOdczytEX("BazaWersja", "Baza", "Wersja struktury bazy", "9", conn_string);
				int w = Convert.ToInt32(wersja_bazy);
				FunBaza.ParametrZapiszEx("BazaWersja", w.ToString(), conn_string);

				// The BazaProgram row is what TestujPolaczenie checks to accept this database.
				FunBaza.ParametrRejOdczytEX("BazaProgram", "Baza", "Program bazy", Application.ProductName, conn_string);
			}
			catch (Exception ex)
			{
				blad_tekst = "Błąd generowania struktury bazy danych.\r\n" + ex.Message + "\r\n" + kom_sql;
				return false;
			}
			return true;
		}

		/// <summary>
		/// Zwraca nazwę obiektu bazy w nawiasach kwadratowych do użycia w komendzie SQL
		/// </summary>
		/// <param name="par_nazwa"></param>
		/// <returns></returns>
		private static string NazwaSql(string par_nazwa)
		{
			// Square brackets with "]" doubled make the name a single identifier. Null is treated
			// as empty.
			return "[" + (par_nazwa ?? "").Replace("]", "]]") + "]";
		}

		/// <summary>
		/// Zwraca tekst z podwojonymi apostrofami do użycia w komendzie SQL
		/// </summary>
		/// <param name="par_tekst"></param>
		/// <returns></returns>
		private static string TekstSql(string par_tekst)
		{
			// Doubling apostrophes keeps a value inside a '...' SQL literal. For example, O'Neil
			// becomes O''Neil.
			return (par_tekst ?? "").Replace("'", "''");
		}


		#endregion

		#region " LOGOWANIE "
		/// <summary>
		/// Logowanie użytkownika programu
		/// </summary>
		public static bool Login()
		{
			Form login = new dlgLogin();
			login.ShowDialog();
			if (login.DialogResult == DialogResult.OK)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Tworzy nowy login użytkownika
		/// </summary>
		/// <returns></returns>
		public static string LoginNowyUtworz()
		{
			// Finds the first free name user0, user1, … by testing each one until no row matches.
			Int32 id = 0;
			string query = "SELECT * FROM db_users WHERE login = 'user" + id.ToString() + "'";
			while (FunBaza.Exists(query))
			{
				id++;
				query = "SELECT * FROM db_users WHERE login = 'user" + id.ToString() + "'";
			}
			return "user" + id.ToString();
		}

		/// <summary>
		/// Logowanie użytkownika
		/// </summary>
		public static bool UserLogin(string par_login, string par_haslo, ref bool out_blad_haslo)
		{
			if (ParBaza.BazaConStr.Length > 0)
			{
				System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(ParBaza.BazaConStr);
				try
				{
					conn.Open();

					// The login is passed as a positional parameter. Passwords are compared in
					// code after decoding.
					string query = "SELECT * FROM db_users WHERE login = ?";
					System.Data.OleDb.OleDbCommand com = new System.Data.OleDb.OleDbCommand(query, conn);
					com.Parameters.AddWithValue("@login", par_login ?? "");
					System.Data.OleDb.OleDbDataReader dr = com.ExecuteReader();

					if (dr.Read())
					{
						string haslo = "";
						// An empty stored password stays "", so a user with no password signs in
						// with an empty entry.
						if (dr["haslo"].ToString().Length > 0)
						{
							haslo = FunHas.HasloDekoduj(dr["haslo"].ToString(), par_login);
						}
						// "#blad#" is the decode failure marker and is always rejected, even if
						// typed as the password.
						if (par_haslo != haslo | haslo == "#blad#")
						{
							out_blad_haslo = true;
							conn.Close();
							return false;
						}

						// A blocked account is reported through the same flag as a wrong password.
						if (ToBoolean(dr["blokada"]))
						{
							out_blad_haslo = true;
							conn.Close();
							return false;
						}

						ParBaza.UserLogin = par_login;
						dr.Close();
						// The reader is closed first, because the same connection runs another
						// command.
						FunBaza.UserParOdczyt(conn, par_login);
						conn.Close();
						return true;
					}
					else
					{
						// An unknown login creates the default admin only when db_users is empty.
						// The call still returns false, so the user has to sign in again.
						UserAdminCreate(conn);
					}
					dr.Close();
					conn.Close();
					return false;
				}
				catch (Exception ex)
				{
					string error = "Brak lub błąd połączenia z bazą " + ParBaza.BazaNazwa;
					FunError.ErrorHandler(ex, error, "");
					return false;
				}
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// Tworzy domywślnego użytkownika - administratora programu
		/// </summary>
		/// <param name="par_con"></param>
		private static void UserAdminCreate(System.Data.OleDb.OleDbConnection par_con)
		{
			//haslo użytkownika jest szyfrowane, a haslo szyfrujące to login, admin ma puste haslo

			string query = "SELECT * FROM db_users";
			System.Data.OleDb.OleDbCommand com = new System.Data.OleDb.OleDbCommand(query, par_con);
			System.Data.OleDb.OleDbDataReader dr = com.ExecuteReader();
			try
			{
				// The table is empty only on first use. Admin gets user_id 1 and full edit rights
				// to zak_rejestry.
				if (!dr.Read())
				{
					query = "INSERT INTO db_users (user_id, login, nazwa, symbol, admin) VALUES (1, 'admin', 'Administrator','ADM',1)";
					System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(query, par_con);
					cmd.ExecuteNonQuery();
					query = "INSERT INTO db_users_dostep (user_id, tablica, dostep, uprawnienia) VALUES (1, 'zak_rejestry', 'wszystkie','edycja')";
					cmd = new System.Data.OleDb.OleDbCommand(query, par_con);
					cmd.ExecuteNonQuery();
				}
				com.Cancel();
				com.Dispose();
				dr.Close();
				dr.Dispose();
			}
			catch (Exception ex)
			{
				FunError.ErrorHandler(ex, "Błąd tworzenia domyślnego użytkownika programu", "");
			}
		}

		/// <summary>
		/// Odczytuje parametry użytkownika po zalogowaniu
		/// </summary>
		/// <param name="par_userlogin"></param>
		private static void UserParOdczyt(System.Data.OleDb.OleDbConnection par_con, string par_userlogin)
		{
			string query = "SELECT * FROM db_users WHERE login = ?";
			System.Data.OleDb.OleDbCommand com = new System.Data.OleDb.OleDbCommand(query, par_con);
			com.Parameters.AddWithValue("@login", par_userlogin ?? "");
			System.Data.OleDb.OleDbDataReader dr = com.ExecuteReader();
			try
			{
				if (dr.Read())
				{
					ParBaza.UserLogin = par_userlogin;
					ParBaza.UserNazwa = dr["Nazwa"].ToString();
					ParBaza.UserAdmin = ToBoolean(dr["Admin"]);
				}
				com.Cancel();
				com.Dispose();
				dr.Close();
				dr.Dispose();
			}
			catch (Exception ex)
			{
				FunError.ErrorHandler(ex, "Błąd odczytu parametrów użytkownika", "");
			}
		}
		#endregion

		#region " BAZA => EXECUTE "
		/// <summary>
		/// Wykonuje komendę SQL (lub kilka komend) bez zwracania danych
		/// </summary>
		/// <param name="par_komenda">komenda SQL lub lista komend SQL</param>
		/// <returns>true - komenda wykonana bez błędów, false - błędy</returns>
		public static bool ExecuteNonQuery(string par_komenda)
		{
			System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(ParBaza.BazaConStr);
			try
			{
				conn.Open();
				System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(par_komenda, conn);
				cmd.ExecuteNonQuery();

				cmd.Cancel();
				cmd.Dispose();
				conn.Close();
				conn.Dispose();
				return true;
			}
			catch (Exception ex)
			{
				FunError.ErrorHandler(ex, "Błąd połączenia lub wykonania komendy SQL", par_komenda);
				return false;
			}
		}

		/// <summary>
		/// Wykonuje komendę SQL (lub kilka komend) bez zwracania danych
		/// </summary>
		/// <param name="par_komenda">komenda SQL lub lista komend SQL</param>
		public static void ExecuteNonQueryEx(string par_komenda, System.Data.OleDb.OleDbCommand cmd)
		{
			cmd.CommandText = par_komenda;
			cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Wykonuje komendę SQL (lub kilka komend) bez zwracania danych
		/// </summary>
		/// <param name="par_komenda">komenda SQL lub lista komend SQL</param>
		/// <returns>liczba wierszy, których dotyczyła komenda</returns>
		public static int ExecuteNonQueryEX(string par_komenda, string con_string)
		{
			System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(con_string);
			conn.Open();
			System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(par_komenda, conn);
			int rows = cmd.ExecuteNonQuery();
			conn.Close();
			conn.Dispose();
			return rows;
		}

		/// <summary>
		/// Wykonuje komendę (komendy) SQL Insert z automatycznym wyszukaniem kolejnego Id w Db Server 2008
		/// </summary>
		/// <param name="par_komenda">komenda SQL insert - wymagane oznaczenie : @nowe_id</param>
		/// <param name="max_komenda">komenda max, która zwraca nowy nr dokumentu</param>
		/// <returns>nowe id, 0 - błędy</returns>
		public static int ExecuteInsertAutoId(string par_komenda, string max_komenda)
		{
			// The id is read as max+1 inside one transaction. At ReadUncommitted another client
			// can read the same max, so two inserts can get the same id.
			System.Data.OleDb.OleDbTransaction trans = null;
			try
			{
				System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(ParBaza.BazaConStr);
				Int32 nowe_id = 0;

				conn.Open();
				trans = conn.BeginTransaction(System.Data.IsolationLevel.ReadUncommitted);

				System.Data.OleDb.OleDbCommand cm1 = new System.Data.OleDb.OleDbCommand();
				cm1.Connection = conn;
				cm1.Transaction = trans;
				cm1.CommandText = max_komenda;
				System.Data.OleDb.OleDbDataReader dr = cm1.ExecuteReader();
				if (dr.Read())
				{
					// An empty table gives NULL from max, which becomes 0, so the first id is 1.
					nowe_id = (Convert.IsDBNull(dr[0]) ? 0 : Convert.ToInt32(dr[0]));
				}
				nowe_id++;
				// The id is pasted as text wherever "@nowe_id" appears in the command.
				par_komenda = par_komenda.Replace("@nowe_id", nowe_id.ToString());

				System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
				cmd.Connection = conn;
				cmd.Transaction = trans;
				cmd.CommandText = par_komenda;
				cmd.ExecuteNonQuery();

				trans.Commit();

				cm1.Cancel();
				cm1.Dispose();
				cmd.Cancel();
				cmd.Dispose();
				dr.Close();
				conn.Close();

				return nowe_id;
			}
			catch (Exception ex)
			{
				// On failure the transaction is rolled back, the error is reported and 0 is
				// returned. Callers treat 0 as an error.
				if (trans != null)
				{
					trans.Rollback();
				}
				FunError.ErrorHandler(ex, "Błąd połączenia lub wykonania komendy SQL", par_komenda);
				return 0;
			}
		}

		/// <summary>
		/// Wykonuje komendę (komendy) SQL Insert z automatycznym wyszukaniem kolejnego Id w Db Server 2008
		/// </summary>
		/// <param name="par_komenda">komenda SQL insert - wymagane oznaczenie : @nowe_id</param>
		/// <param name="max_komenda">komenda max, która zwraca nowy nr dokumentu</param>
		/// <returns>nowe id, 0 - błędy</returns>
		public static Int64 ExecuteInsertAutoIdLong(string par_komenda, string max_komenda)
		{
			System.Data.OleDb.OleDbTransaction trans = null;
			try
			{
				System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(ParBaza.BazaConStr);
				Int64 nowe_id = 0;

				conn.Open();
				trans = conn.BeginTransaction(System.Data.IsolationLevel.ReadUncommitted);

				System.Data.OleDb.OleDbCommand cm1 = new System.Data.OleDb.OleDbCommand();
				cm1.Connection = conn;
				cm1.Transaction = trans;
				cm1.CommandText = max_komenda;
				System.Data.OleDb.OleDbDataReader dr = cm1.ExecuteReader();
				if (dr.Read())
				{
					nowe_id = (Convert.IsDBNull(dr[0]) ? 0 : Convert.ToInt64(dr[0]));
				}
				nowe_id++;
				par_komenda = par_komenda.Replace("@nowe_id", nowe_id.ToString());

				System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
				cmd.Connection = conn;
				cmd.Transaction = trans;
				cmd.CommandText = par_komenda;
				cmd.ExecuteNonQuery();

				trans.Commit();

				cm1.Cancel();
				cm1.Dispose();
				cmd.Cancel();
				cmd.Dispose();
				dr.Close();
				dr.Dispose();
				conn.Close();

				return nowe_id;
			}
			catch (Exception ex)
			{
				if (trans != null)
				{
					trans.Rollback();
				}
				FunError.ErrorHandler(ex, "Błąd połączenia lub wykonania komendy SQL", par_komenda);
				return 0;
			}
		}

		/// <summary>
		/// Wykonuje zapytanie SQL Select Count bez zwracania danych - sprawdza czy istnieje rekord o podanych wartościach
		/// </summary>
		/// <param name="par_komenda">komenda SQL Select Count, która zwraca wartość numeryczną</param>
		/// <returns>true - komenda wykonana bez błędów, false - błędy</returns>
		public static bool Exists(string par_komenda)
		{
			System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(ParBaza.BazaConStr);
			try
			{
				conn.Open();
				System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(par_komenda, conn);
				System.Data.OleDb.OleDbDataReader dr = cmd.ExecuteReader(); 
				// Returns true when the query gives any row at all, whatever value it holds. A
				// SELECT COUNT always gives one row.
				if (dr.HasRows && dr.Read())
				{
					cmd.Cancel();
					cmd.Dispose();
					dr.Close();
					conn.Close();
					return true;
				}
				else
				{
					cmd.Cancel();
					cmd.Dispose();
					dr.Close();
					conn.Close();
					return false;
				}
			}
			catch (Exception ex)
			{
				FunError.ErrorHandler(ex, "Błąd połączenia lub wykonania komendy SQL", par_komenda);
				return false;
			}
		}

		/// <summary>
		/// Wykonuje zapytanie SQL Select Count bez zwracania danych - sprawdza czy istnieje rekord o podanych wartościach
		/// </summary>
		/// <param name="par_komenda">komenda SQL Select Count, która zwraca wartość numeryczną</param>
		/// <returns>true - komenda wykonana bez błędów, false - błędy</returns>
		public static bool ExistsInTrans(string par_komenda, System.Data.OleDb.OleDbConnection par_con, System.Data.OleDb.OleDbTransaction par_trans)
		{
			System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(par_komenda, par_con);
			cmd.Transaction = par_trans;
			System.Data.OleDb.OleDbDataReader dr = cmd.ExecuteReader();
			if (dr.HasRows && dr.Read())
			{
				cmd.Cancel();
				cmd.Dispose();
				dr.Close();
				dr.Dispose();
				return true;
			}
			else
			{
				cmd.Cancel();
				cmd.Dispose();
				dr.Close();
				dr.Dispose();
				return false;
			}
		}

		/// <summary>
		/// Wykonuje zapytanie SQL Select Count bez zwracania danych - sprawdza czy istnieje rekord o podanych wartościach
		/// </summary>
		/// <param name="par_komenda">komenda SQL Select Count, która zwraca wartość numeryczną</param>
		/// <returns>true - komenda wykonana bez błędów, false - błędy</returns>
		public static bool ExistsEX(string par_komenda, string con_string)
		{
			System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(con_string);
			conn.Open();
			System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(par_komenda, conn);
			System.Data.OleDb.OleDbDataReader dr = cmd.ExecuteReader();
			if (dr.HasRows && dr.Read())
			{
				cmd.Cancel();
				cmd.Dispose();
				dr.Close();
				conn.Close();
				return true;
			}
			else
			{
				cmd.Cancel();
				cmd.Dispose();
				dr.Close();
				conn.Close();
				return false;
			}
		}

		/// <summary>
		/// Wykonuje komendę SQL SELECT, która zwraca tablicę danych w strukturze SqlDataReader
		/// </summary>
		/// <param name="par_komenda">komenda SQL Select, która zwraca tablicę wyników Select</param>
		/// <returns>Zwraca tablicę wyników Select w strukturze SqlDataReader</returns>
		public static System.Data.OleDb.OleDbDataReader ExecuteReader(string par_komenda)
		{
			// The caller owns the reader and its open connection. Nothing here closes them, and
			// null is returned on error.
			System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(ParBaza.BazaConStr);
			try
			{
				conn.Open();
				System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(par_komenda, conn);
				System.Data.OleDb.OleDbDataReader dr = cmd.ExecuteReader();
				return dr;
			}
			catch (Exception ex)
			{
				FunError.ErrorHandler(ex, "Błąd połączenia lub wykonania komendy SQL", par_komenda);
				return null;
			}
		}

		/// <summary>
		/// Wykonuje komendę SQL SELECT, która zwraca tablicę danych w strukturze SqlDataReader
		/// </summary>
		/// <param name="par_komenda">komenda SQL Select, która zwraca tablicę wyników Select</param>
		/// <returns>Zwraca tablicę wyników Select w strukturze SqlDataReader</returns>
		public static System.Data.OleDb.OleDbDataReader ExecuteReader(string par_komenda, out System.Data.OleDb.OleDbCommand cmd)
		{
			cmd = null;

			System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(ParBaza.BazaConStr);
			try
			{
				conn.Open();
				cmd = new System.Data.OleDb.OleDbCommand(par_komenda, conn);
				System.Data.OleDb.OleDbDataReader dr = cmd.ExecuteReader();
				return dr;
			}
			catch (Exception ex)
			{
				FunError.ErrorHandler(ex, "Błąd połączenia lub wykonania komendy SQL", par_komenda);
				return null;
			}
		}

		/// <summary>
		/// Wykonuje komendę SQL SELECT, która zwraca tablicę danych w strukturze SqlDataReader
		/// </summary>
		/// <param name="par_komenda">komenda SQL Select, która zwraca tablicę wyników Select</param>
		/// <returns>Zwraca tablicę wyników Select w strukturze SqlDataReader</returns>
		public static System.Data.OleDb.OleDbDataReader ExecuteReaderInTrans(string par_komenda, System.Data.OleDb.OleDbConnection par_con, System.Data.OleDb.OleDbTransaction par_trans)
		{
			System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(par_komenda, par_con);
			cmd.Transaction = par_trans;
			System.Data.OleDb.OleDbDataReader dr = cmd.ExecuteReader();
			return dr;
		}

		/// <summary>
		/// Wykonuje komendę SQL SELECT, która zwraca tablicę danych w strukturze SqlDataReader
		/// </summary>
		/// <param name="par_komenda">komenda SQL Select, która zwraca tablicę wyników Select</param>
		/// <returns>Zwraca tablicę wyników Select w strukturze SqlDataReader</returns>
		public static System.Data.OleDb.OleDbDataReader ExecuteReaderEX(string par_komenda, string con_string)
		{
			System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(con_string);
			conn.Open();
			System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(par_komenda, conn);
			System.Data.OleDb.OleDbDataReader dr = cmd.ExecuteReader();
			return dr;
		}


		/// <summary>
		/// Tworzy nowy data adpter
		/// </summary>
		/// <returns>Przygotowany data adapter do zapisu do bazy</returns>
		public static System.Data.OleDb.OleDbDataAdapter ExecuteAdapter(string par_komenda)
		{
			System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(ParBaza.BazaConStr);

			try
			{
				conn.Open();
				System.Data.OleDb.OleDbDataAdapter ad = new System.Data.OleDb.OleDbDataAdapter(par_komenda, conn);
				// The command builder attaches itself to the adapter, generating its insert,
				// update and delete commands. That is why it is created and never used here.
				System.Data.OleDb.OleDbCommandBuilder bld = new System.Data.OleDb.OleDbCommandBuilder(ad);
				return ad;
			}
			catch( Exception ex )
			{
				FunError.ErrorHandler(ex, "Błąd utworzenia adaptera dla komendy SQL", par_komenda);
				return null;
			}
		}

		/// <summary>
		/// Wykonuje komendę SQL SELECT, która zwraca pierwszą kolumnę pierwszego wiersza jako wynik typu tekstowego
		/// </summary>
		/// <param name="par_komenda">komenda SQL Select, która zwraca tablicę wyników Select</param>
		/// <param name="par_default">wartość domyślna, zwracana w przypadku braku danych</param>
		/// <returns>Zwraca wartość pola typu string</returns>
		public static string ExecuteSelectStr(string par_komenda, string par_default)
		{
			string wynik = par_default;
			System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(ParBaza.BazaConStr);
			try
			{
				conn.Open();
				System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(par_komenda, conn);
				System.Data.OleDb.OleDbDataReader dr = cmd.ExecuteReader();
				if (dr.Read())
				{
					wynik = dr[0].ToString();
				}

				cmd.Cancel();
				cmd.Dispose();
				dr.Close();
				conn.Close();
				dr.Dispose();
				conn.Dispose();

				return wynik;
			}
			catch (Exception ex)
			{
				FunError.ErrorHandler(ex, "Błąd połączenia lub wykonania komendy SQL", par_komenda);
				// "blad" is returned on error instead of the default, so callers can tell a
				// failure from missing data.
				return "blad";
			}
		}

		/// <summary>
		/// Wykonuje komendę SQL SELECT, która zwraca pierwszą kolumnę pierwszego wiersza jako wynik typu tekstowego
		/// </summary>
		/// <param name="par_komenda">komenda SQL Select, która zwraca tablicę wyników Select</param>
		/// <param name="par_default">wartość domyślna, zwracana w przypadku braku danych</param>
		/// <returns>Zwraca wartość pola typu string</returns>
		public static string ExecuteSelectStrInTrans(string par_komenda, string par_default, System.Data.OleDb.OleDbConnection con, System.Data.OleDb.OleDbTransaction tran)
		{
			string wynik = par_default;
			System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(par_komenda, con);
			cmd.Transaction = tran;
			System.Data.OleDb.OleDbDataReader dr = cmd.ExecuteReader();
			if (dr.Read())
			{
				wynik = dr[0].ToString();
			}

			cmd.Cancel();
			cmd.Dispose();
			dr.Close();
			dr.Dispose();

			return wynik;
		}

		/// <summary>
		/// Wykonuje komendę SQL SELECT, która zwraca pierwszą kolumnę pierwszego wiersza jako wynik typu tekstowego
		/// </summary>
		/// <param name="par_komenda">komenda SQL Select, która zwraca tablicę wyników Select</param>
		/// <param name="par_default">wartość domyślna, zwracana w przypadku braku danych</param>
		/// <returns>Zwraca wartość pola typu string</returns>
		public static string ExecuteSelectStrEX(string par_komenda, string par_default, string con_str)
		{
			string wynik = par_default;
			System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(con_str);
			conn.Open();
			System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(par_komenda, conn);
			System.Data.OleDb.OleDbDataReader dr = cmd.ExecuteReader();
			if (dr.Read())
			{
				wynik = dr[0].ToString();
			}

			cmd.Cancel();
			cmd.Dispose();
			dr.Close();
			conn.Close();
			dr.Dispose();
			conn.Dispose();

			return wynik;
		}

		/// <summary>
		/// Wykonuje komendę SQL SELECT, która zwraca pierwszą kolumnę pierwszego wiersza jako wynik typu data-czas
		/// </summary>
		/// <param name="par_komenda">komenda SQL Select, która zwraca tablicę wyników Select</param>
		/// <param name="par_default">wartość domyślna, zwracana w przypadku braku danych</param>
		/// <returns>Zwraca wartość pola typu data-czas</returns>
		public static DateTime ExecuteSelectDate(string par_komenda, DateTime par_default)
		{
			DateTime wynik = par_default;
			System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(ParBaza.BazaConStr);
			try
			{
				conn.Open();
				System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(par_komenda, conn);
				System.Data.OleDb.OleDbDataReader dr = cmd.ExecuteReader();
				if (dr.Read())
				{
					if (!dr.IsDBNull(0))
					{
						wynik = (DateTime)dr[0];
					}
				}

				cmd.Cancel();
				cmd.Dispose();
				dr.Close();
				conn.Close();
				dr.Dispose();
				conn.Dispose();

				return wynik;
			}
			catch (Exception ex)
			{
				FunError.ErrorHandler(ex, "Błąd połączenia lub wykonania komendy SQL", par_komenda);
				// On error the current time is returned, not the default.
				return System.DateTime.Now;
			}
		}

		/// <summary>
		/// Wykonuje komendę SQL SELECT, która zwraca pierwszą kolumnę pierwszego wiersza jako wynik typu logicznego
		/// </summary>
		/// <param name="par_komenda">komenda SQL Select, która zwraca tablicę wyników Select</param>
		/// <param name="par_default">wartość domyślna, zwracana w przypadku braku danych</param>
		/// <param name="par_blad">wartość zwracana w przypadku błędu</param>
		/// <returns>Zwraca wartość pola typu logicznego</returns>
		public static bool ExecuteSelectBool(string par_komenda, bool par_default, bool par_blad)
		{
			bool wynik = par_default;
			System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(ParBaza.BazaConStr);
			try
			{
				conn.Open();
				System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(par_komenda, conn);
				System.Data.OleDb.OleDbDataReader dr = cmd.ExecuteReader();
				if (dr.Read())
				{
					wynik = (Convert.IsDBNull(dr[0]) ? par_default : Convert.ToBoolean(dr[0]));
				}

				cmd.Cancel();
				cmd.Dispose();
				dr.Close();
				conn.Close();
				dr.Dispose();
				conn.Dispose();

				return wynik;
			}
			catch (Exception ex)
			{
				FunError.ErrorHandler(ex, "Błąd połączenia lub wykonania komendy SQL", par_komenda);
				return par_blad;
			}
		}

		/// <summary>
		/// Wykonuje komendę SQL SELECT, która zwraca pierwszą kolumnę pierwszego wiersza jako wynik typu liczbowego
		/// </summary>
		/// <param name="par_komenda">komenda SQL Select, która zwraca tablicę wyników Select</param>
		/// <param name="par_default">wartość domyślna, zwracana w przypadku braku danych</param>
		/// <param name="par_blad">wartość zwracana w przypadku błędu</param>
		/// <returns>Zwraca wartość pola typu liczbowego</returns>
		public static Int32 ExecuteSelectInt(string par_komenda, Int32 par_default, Int32 par_blad)
		{
			Int32 wynik = par_default;
			System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(ParBaza.BazaConStr);
			try
			{
				conn.Open();
				System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(par_komenda, conn);
				System.Data.OleDb.OleDbDataReader dr = cmd.ExecuteReader();
				if (dr.Read())
				{
					wynik = (Convert.IsDBNull(dr[0]) ? par_default : Convert.ToInt32(dr[0]));
				}

				cmd.Cancel();
				cmd.Dispose();
				dr.Close();
				conn.Close();
				dr.Dispose();
				conn.Dispose();

				return wynik;
			}
			catch (Exception ex)
			{
				FunError.ErrorHandler(ex, "Błąd połączenia lub wykonania komendy SQL", par_komenda);
				return par_blad;
			}
		}

		/// <summary>
		/// Wykonuje komendę SQL SELECT, która zwraca pierwszą kolumnę pierwszego wiersza jako wynik typu liczbowego
		/// </summary>
		/// <param name="par_komenda">komenda SQL Select, która zwraca tablicę wyników Select</param>
		/// <param name="par_default">wartość domyślna, zwracana w przypadku braku danych</param>
		/// <returns>Zwraca wartość pola typu liczbowego</returns>
		public static Int32 ExecuteSelectIntInTrans(string par_komenda, Int32 par_default, System.Data.OleDb.OleDbConnection con, System.Data.OleDb.OleDbTransaction tran)
		{
			Int32 wynik = par_default;
			System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(par_komenda, con);
			cmd.Transaction = tran;
			System.Data.OleDb.OleDbDataReader dr = cmd.ExecuteReader();
			if (dr.Read())
			{
				wynik = (Convert.IsDBNull(dr[0]) ? par_default : Convert.ToInt32(dr[0]));
			}

			cmd.Cancel();
			cmd.Dispose();
			dr.Close();
			dr.Dispose();

			return wynik;
		}

		/// <summary>
		/// Wykonuje komendę SQL SELECT, która zwraca pierwszą kolumnę pierwszego wiersza jako wynik typu liczbowego
		/// </summary>
		/// <param name="par_komenda">komenda SQL Select, która zwraca tablicę wyników Select</param>
		/// <param name="par_default">wartość domyślna, zwracana w przypadku braku danych</param>
		/// <param name="par_blad">wartość zwracana w przypadku błędu</param>
		/// <returns>Zwraca wartość pola typu liczbowego</returns>
		public static Int32 ExecuteSelectInt2(string par_komenda, Int32 par_default, Int32 par_blad, ref Int32 par_value2)
		{
			Int32 wynik = par_default;
			System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(ParBaza.BazaConStr);
			try
			{
				conn.Open();
				System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(par_komenda, conn);
				System.Data.OleDb.OleDbDataReader dr = cmd.ExecuteReader();
				if (dr.Read())
				{
					// NULL becomes 0 here, not par_default. par_value2 is left unchanged when
					// there is no row.
					wynik = (Convert.IsDBNull(dr[0]) ? 0 : Convert.ToInt32(dr[0]));
					par_value2 = (Convert.IsDBNull(dr[1]) ? 0 : Convert.ToInt32(dr[1]));
				}

				cmd.Cancel();
				cmd.Dispose();
				dr.Close();
				conn.Close();
				dr.Dispose();
				conn.Dispose();

				return wynik;
			}
			catch (Exception ex)
			{
				FunError.ErrorHandler(ex, "Błąd połączenia lub wykonania komendy SQL", par_komenda);
				return par_blad;
			}
		}

		/// <summary>
		/// Wykonuje komendę SQL SELECT, która zwraca pierwszą kolumnę pierwszego wiersza jako wynik typu liczbowego
		/// </summary>
		/// <param name="par_komenda">komenda SQL Select, która zwraca tablicę wyników Select</param>
		/// <param name="par_default">wartość domyślna, zwracana w przypadku braku danych</param>
		/// <returns>Zwraca wartość pola typu liczbowego</returns>
		public static Int32 ExecuteSelectInt2InTrans(string par_komenda, Int32 par_default, Int32 par_default2, ref Int32 par_value2, System.Data.OleDb.OleDbConnection con, System.Data.OleDb.OleDbTransaction tran)
		{
			Int32 wynik = par_default;
			par_value2 = par_default2;
			System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(par_komenda, con);
			cmd.Transaction = tran;
			System.Data.OleDb.OleDbDataReader dr = cmd.ExecuteReader();
			if (dr.Read())
			{
				wynik = (Convert.IsDBNull(dr[0]) ? 0 : Convert.ToInt32(dr[0]));
				par_value2 = (Convert.IsDBNull(dr[1]) ? 0 : Convert.ToInt32(dr[1]));
			}

			cmd.Cancel();
			cmd.Dispose();
			dr.Close();
			dr.Dispose();

			return wynik;
		}

		/// <summary>
		/// Wykonuje komendę SQL SELECT, która zwraca pierwszą kolumnę pierwszego wiersza jako wynik typu liczbowego
		/// </summary>
		/// <param name="par_komenda">komenda SQL Select, która zwraca tablicę wyników Select</param>
		/// <param name="par_default">wartość domyślna, zwracana w przypadku braku danych</param>
		/// <param name="par_blad">wartość zwracana w przypadku błędu</param>
		/// <returns>Zwraca wartość pola typu liczbowego</returns>
		public static Int64 ExecuteSelectLong(string par_komenda, Int64 par_default, Int64 par_blad)
		{
			Int64 wynik = par_default;
			System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(ParBaza.BazaConStr);
			try
			{
				conn.Open();
				System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(par_komenda, conn);
				System.Data.OleDb.OleDbDataReader dr = cmd.ExecuteReader();
				if (dr.Read())
				{
					wynik = (Convert.IsDBNull(dr[0]) ? par_default : Convert.ToInt64(dr[0]));
				}

				cmd.Cancel();
				cmd.Dispose();
				dr.Close();
				conn.Close();
				dr.Dispose();
				conn.Dispose();

				return wynik;
			}
			catch (Exception ex)
			{
				FunError.ErrorHandler(ex, "Błąd połączenia lub wykonania komendy SQL", par_komenda);
				return par_blad;
			}
		}

		/// <summary>
		/// Wykonuje komendę SQL SELECT, która zwraca pierwszą kolumnę pierwszego wiersza jako wynik typu liczbowego
		/// </summary>
		/// <param name="par_komenda">komenda SQL Select, która zwraca tablicę wyników Select</param>
		/// <param name="par_default">wartość domyślna, zwracana w przypadku braku danych</param>
		/// <returns>Zwraca wartość pola typu liczbowego</returns>
		public static Int64 ExecuteSelectLongInTrans(string par_komenda, Int32 par_default, System.Data.OleDb.OleDbConnection con, System.Data.OleDb.OleDbTransaction tran)
		{
			Int64 wynik = par_default;
			System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(par_komenda, con);
			cmd.Transaction = tran;
			System.Data.OleDb.OleDbDataReader dr = cmd.ExecuteReader();
			if (dr.Read())
			{
				wynik = (Convert.IsDBNull(dr[0]) ? par_default : Convert.ToInt64(dr[0]));
			}

			cmd.Cancel();
			cmd.Dispose();
			dr.Close();
			dr.Dispose();

			return wynik;
		}

		/// <summary>
		/// Wykonuje komendę SQL SELECT, która zwraca pierwszą kolumnę pierwszego wiersza jako wynik typu liczbowego
		/// </summary>
		/// <param name="par_komenda">komenda SQL Select, która zwraca tablicę wyników Select</param>
		/// <param name="par_default">wartość domyślna, zwracana w przypadku braku danych</param>
		/// <param name="par_blad">wartość zwracana w przypadku błędu</param>
		/// <returns>Zwraca wartość pola typu liczbowego</returns>
		public static decimal ExecuteSelectDecimal(string par_komenda, decimal par_default, decimal par_blad)
		{
			decimal wynik = par_default;
			System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(ParBaza.BazaConStr);
			try
			{
				conn.Open();
				System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(par_komenda, conn);
				System.Data.OleDb.OleDbDataReader dr = cmd.ExecuteReader();
				if (dr.Read())
				{
					wynik = (Convert.IsDBNull(dr[0]) ? par_default : Convert.ToDecimal(dr[0]));
				}

				cmd.Cancel();
				cmd.Dispose();
				dr.Close();
				conn.Close();
				dr.Dispose();
				conn.Dispose();

				return wynik;
			}
			catch (Exception ex)
			{
				FunError.ErrorHandler(ex, "Błąd połączenia lub wykonania komendy SQL", par_komenda);
				return par_blad;
			}
		}

		/// <summary>
		/// Wykonuje komendę SQL SELECT, która zwraca pierwszą kolumnę pierwszego wiersza jako wynik typu liczbowego
		/// </summary>
		/// <param name="par_komenda">komenda SQL Select, która zwraca tablicę wyników Select</param>
		/// <param name="par_default">wartość domyślna, zwracana w przypadku braku danych</param>
		/// <returns>Zwraca wartość pola typu liczbowego</returns>
		public static decimal ExecuteSelectDecimalInTrans(string par_komenda, decimal par_default, System.Data.OleDb.OleDbConnection con, System.Data.OleDb.OleDbTransaction tran)
		{
			decimal wynik = par_default;
			System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(par_komenda, con);
			cmd.Transaction = tran;
			System.Data.OleDb.OleDbDataReader dr = cmd.ExecuteReader();
			if (dr.Read())
			{
				wynik = (Convert.IsDBNull(dr[0]) ? par_default : Convert.ToDecimal(dr[0]));
			}

			cmd.Cancel();
			cmd.Dispose();
			dr.Close();
			dr.Dispose();

			return wynik;
		}

		/// <summary>
		/// Wykonuje komendę SQL SELECT, która zwraca pierwszą kolumnę pierwszego wiersza jako wynik typu data-czas
		/// </summary>
		/// <param name="par_komenda">komenda SQL Select, która zwraca tablicę wyników Select</param>
		/// <param name="par_default">wartość domyślna, zwracana w przypadku braku danych</param>
		/// <returns>Zwraca wartość pola typu data-czas</returns>
		public static DateTime ExecuteSelectDateInTrans(string par_komenda, DateTime par_default, System.Data.OleDb.OleDbConnection con, System.Data.OleDb.OleDbTransaction tran)
		{
			DateTime wynik = par_default;
			System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(par_komenda, con);
			cmd.Transaction = tran;
			System.Data.OleDb.OleDbDataReader dr = cmd.ExecuteReader();
			if (dr.Read())
			{
                wynik = (Convert.IsDBNull(dr[0]) ? par_default : Convert.ToDateTime(dr[0]));
			}

			cmd.Cancel();
			cmd.Dispose();
			dr.Close();
			dr.Dispose();

			return wynik;
		}

		#endregion


		#region " LISTY COMBO BOX WIN "
		/// <summary>
		/// Wypełnia (projektuje) ComboBox elementami typu CmbItmStrVal lub CmbItmNumVal na podstawie podanej komendy SQL (łącznie z nullstr i nullvalue)
		/// </summary>
		/// <param name="cmb"></param>
		/// <param name="par_komenda"></param>
		/// <param name="par_nullstr"></param>
		/// <param name="par_nullvalue"></param>
		public static void ComboBoxPopulate(ComboBox cmb, string par_komenda, string par_nullstr, string par_nullvalue)
		{
			System.Data.OleDb.OleDbCommand cm1;
			System.Data.OleDb.OleDbDataReader dr = ExecuteReader(par_komenda, out cm1);

			try
			{
				// The data source is detached before Items.Clear, because a bound ComboBox does
				// not allow direct item edits.
				cmb.DataSource = null;   //rczniejsze wczytanie do combo-box, szczegolnie new-row i tak zostaje nieedytowalny..
				cmb.Items.Clear();    
				// The Tag keeps "command|nullText" so ComboBoxRefresh can rerun the query later.
				cmb.Tag = par_komenda + "|" + par_nullstr;
				ArrayList li = new ArrayList();
				
				String opisinny = "";
				Boolean addnull = true;
				while (dr.Read())
				{
					// The null entry is added once, before the first row, and only when rows
					// exist. Its type follows column 0 of the first row.
					if (par_nullstr.Length > 0 & addnull)
					{
						//jeżeli jako null jest string "" to jest combobox typu string
						if (dr[0] is string)
						{
							li.Add(new CmbItmStrVal(par_nullstr, par_nullvalue, ""));
						}
						else
						{
							//jeżeli jako null jest number to jest combobox typu number
							li.Add(new CmbItmNumVal(par_nullstr, Convert.ToInt32(par_nullvalue), ""));
						}
					}

					addnull = false;
					
					// An optional third column becomes the extra description. It carries over to
					// the next row when that row's value is NULL-free.
					if (dr.FieldCount > 2)
					{
						if (dr[2] is string)
						{
							opisinny = dr.GetString(2);
						}
						else if (dr.IsDBNull(2))
						{
							opisinny = "";
						}
						else
						{
							opisinny = dr[2].ToString();
						}
					}
					// Column 0 is the value and column 1 the display text. Other value types are
					// skipped silently.
					if (dr[0] is string)
					{
						li.Add(new CmbItmStrVal(dr.GetString(1), dr.GetString(0), opisinny));
					}
					else if (dr[0] is Int16)
					{
						li.Add(new CmbItmNumVal(dr.GetString(1), dr.GetInt16(0), opisinny));
					}
					else if (dr[0] is Int32)
					{
						li.Add(new CmbItmNumVal(dr.GetString(1), dr.GetInt32(0), opisinny));
					}
					else if (dr[0] is Int64)
					{
						li.Add(new CmbItmNumVal(dr.GetString(1), dr.GetInt64(0), opisinny));
					}
				}
				cm1.Cancel();
				cm1.Dispose();
				dr.Close();
				dr.Dispose();

				// An empty result still binds one entry with the null text and the value "".
				if (li.Count == 0)
				{
					li.Add(new CmbItmStrVal(par_nullstr, "", ""));
				}

				cmb.DataSource = li;
				if (li.Count > 0)
				{
					// A fresh BindingContext keeps this combo from sharing its current position
					// with other controls bound to the same list.
					cmb.BindingContext = new BindingContext();
					cmb.DisplayMember = "Display";
					cmb.ValueMember = "Value";
				}


				// A single entry is selected automatically.
				if (cmb.Items.Count == 1)
				{
					cmb.SelectedIndex = 0;
				}

				
			}
			catch (Exception ex)
			{
				FunError.ErrorHandler(ex, "Błąd wypełnienia listy", par_komenda);
			}
		}

		/// <summary>
		/// Odświeża ComboBox
		/// </summary>
		/// <param name="cmb"></param>
		public static void ComboBoxRefresh(ComboBox cmb)
		{
			string spar = cmb.Tag.ToString();
			// Everything after the first "|" with the pipes removed becomes the null text. The
			// command is the part before it.
			string nullstr = spar.Substring(spar.IndexOf("|"));
			nullstr=nullstr.Replace("|", "");
			string komenda = spar.Substring(0, spar.IndexOf("|"));


			// "refreshing" in the Tag lets event handlers recognise a reload in progress. The
			// original Tag is restored at the end, even after an error.
			cmb.Tag = "refreshing";

			System.Data.OleDb.OleDbCommand cm1;
			System.Data.OleDb.OleDbDataReader dr = ExecuteReader(komenda, out cm1);
			try
			{
				object selval = cmb.SelectedValue;   //zachowanie aktualnie wybranego elementu

				cmb.DataSource = null;    //rczniejsze wczytanie do combo-box, szczegolnie new-row i tak zostaje nieedytowalny..
				cmb.Items.Clear();
				ArrayList li = new ArrayList();
				String opisinny = "";
				Boolean addnull = true;
				while (dr.Read())
				{
					if (nullstr.Length > 0 & addnull)
					{
						//jeżeli jako null jest string "" to jest combobox typu string
						if (dr[0] is string)
						{
							// On refresh the null entry always gets "" or 0, not the value passed
							// in to ComboBoxPopulate.
							li.Add(new CmbItmStrVal(nullstr, "", ""));
						}
						else
						{
							//jeżeli jako null jest number to jest combobox typu number
							li.Add(new CmbItmNumVal(nullstr, 0, ""));
						}
					}

					addnull = false;

					if (dr.FieldCount > 2)
					{
						if (dr[2] is string)
						{
							opisinny = dr.GetString(2);
						}
						else if (dr.IsDBNull(2))
						{
							opisinny = "";
						}
						else
						{
							opisinny = dr[2].ToString();
                        }
					}
					if (dr[0] is string)
					{
						li.Add(new CmbItmStrVal(dr.GetString(1), dr.GetString(0), opisinny));
					}
					else if (dr[0] is Int16)
					{
						li.Add(new CmbItmNumVal(dr.GetString(1), dr.GetInt16(0), opisinny));
					}
					else if (dr[0] is Int32)
					{
						li.Add(new CmbItmNumVal(dr.GetString(1), dr.GetInt32(0), opisinny));
					}
					else if (dr[0] is Int64)
					{
						li.Add(new CmbItmNumVal(dr.GetString(1), dr.GetInt64(0), opisinny));
					}
				}
				cm1.Cancel();
				cm1.Dispose();
				dr.Close();
				dr.Dispose();

				if (li.Count == 0)
				{
					li.Add(new CmbItmStrVal(nullstr, "", ""));
				}

				cmb.DataSource = li;
				cmb.DisplayMember = "Display";
				if (li.Count > 0)
				{
					cmb.ValueMember = "Value";
				}

				// The previous item is found again by its value; a removed value leaves no
				// selection.
				if (selval != null)
				{
					cmb.SelectedValue = selval;    //przwrócenie aktualnie wybranego elementu
				}
				else
				{
					cmb.SelectedIndex = -1;
				}
			}
			catch (Exception ex)
			{
				FunError.ErrorHandler(ex, "Błąd odświeżenia listy", "");
			}

			cmb.Tag = komenda + "|" + nullstr;
		}

		/// <summary>
		/// Usunięcie duplikatów
		/// </summary>
		/// <param name="cmb"></param>
		public static void ComboBoxDistinct(ComboBox cmb)
		{
			Boolean zmienil = false;
			ArrayList li = new ArrayList();
			for (int i = 0; i < cmb.Items.Count; i++)
			{
				li.Add(cmb.Items[i]);
			}
			
			if (li.Count > 0)
			{
				if (li[0] is CmbItmStrVal)
				{
					// Removes later items whose Value equals an earlier one, keeping the first.
					// The inner guard skips the last element.
					for (int i = 0; i < li.Count - 1; i++)
					{
						if (i < li.Count - 1)
						{
							CmbItmStrVal itmi = (CmbItmStrVal)li[i];
							for (int ii = i + 1; ii < li.Count; ii++)
							{
								if (ii < li.Count - 1)
								{
									CmbItmStrVal itmii = (CmbItmStrVal)li[ii];
									if (itmi.Value == itmii.Value)
									{
										li.Remove(itmii);
										zmienil = true;
									}
								}
							}
						}
					}
				}

				if (li[0] is CmbItmNumVal)
				{
                    for (int i = 0; i < li.Count - 1; i++)
					{
						if (i < li.Count - 1)
						{
							CmbItmNumVal itmi = (CmbItmNumVal)li[i];
							for (int ii = i + 1; ii < li.Count; ii++)
							{
								if (ii < li.Count - 1)
								{
									CmbItmNumVal itmii = (CmbItmNumVal)li[ii];
									if (itmi.Value == itmii.Value)
									{
										li.Remove(itmii);
										zmienil = true;
									}
								}
							}
						}
					}
				}
			}

			if (zmienil)
			{
				cmb.DataSource = null;
				cmb.Items.Clear();
				cmb.DataSource = li;
				cmb.DisplayMember = "Display";
				cmb.ValueMember = "Value";
			}

		}

		/// <summary>
		/// Ustawia wartość aktualnie wybranego elementu
		/// </summary>
		/// <param name="cmb"></param>
		/// <param name="par_value"></param>
		public static void ComboBoxSetValue(ComboBox cmb, string par_value)
		{
			Boolean was_found = false;
			Int32 null_index = -1;
			for (int i = 0; i < cmb.Items.Count; i++)
			{
				// Each candidate is selected in turn to read SelectedValue, so
				// SelectedIndexChanged fires for every item tested.
				cmb.SelectedIndex = i;
				string cmbwartosc = cmb.SelectedValue.ToString();

				// A first item with value "-1" is treated as the null entry and is selected when
				// nothing matches. Otherwise the selection is cleared to -1.
				if (i == 0 & cmbwartosc == "-1")
				{
					null_index = 0;
				}

				if (cmbwartosc == par_value)
				{
					cmb.SelectedIndex = i;
					i = cmb.Items.Count + 100;
					was_found = true;
                    break;
				}
			}
			if (!was_found)
			{
				cmb.SelectedIndex = null_index;
			}
		}

		/// <summary>
		/// Ustawia wartość aktualnie wybranego elementu
		/// </summary>
		/// <param name="cmb"></param>
		/// <param name="par_value"></param>
		public static void ComboToolSetValue(ToolStripComboBox cmb, string par_value)
		{
			Boolean was_found = false;
			Int32 null_index = -1;
			for (int i = 0; i < cmb.Items.Count; i++)
			{
				cmb.SelectedIndex = i;
				CmbItmStr it = (CmbItmStr)cmb.SelectedItem;
				string cmbwartosc = it.Value.ToString();

				if (i == 0 & cmbwartosc == "-1")
				{
					null_index = 0;
				}

				if (cmbwartosc == par_value)
				{
					cmb.SelectedIndex = i;
					i = cmb.Items.Count + 100;
					was_found = true;
                    break;
				}
			}
			if (!was_found)
			{
				cmb.SelectedIndex = null_index;
			}
		}
		#endregion

		#region " LISTY COMBO BOX GRID "
		/// <summary>
		/// Wypełnia (projektuje) ComboBox elementami typu CmbItmStrVal lub CmbItmNumVal na podstawie podanej komendy SQL (łącznie z nullstr i nullvalue)
		/// </summary>
		/// <param name="cmb"></param>
		/// <param name="par_komenda"></param>
		/// <param name="par_nullstr"></param>
		/// <param name="par_nullvalue"></param>
		public static void ComboBoxPopulate(DataGridViewComboBoxColumn cmb, string par_komenda, string par_nullstr, string par_nullvalue)
		{
			System.Data.OleDb.OleDbCommand cm1;
			System.Data.OleDb.OleDbDataReader dr = ExecuteReader(par_komenda, out cm1);

			try
			{
				cmb.DataSource = null;   //rczniejsze wczytanie do combo-box, szczegolnie new-row i tak zostaje nieedytowalny..
				cmb.Items.Clear();    
				// The grid column Tag keeps "command|nullText|nullValue|", which ComboBoxRefresh
				// splits on "|".
				cmb.Tag = par_komenda + "|" + par_nullstr + "|" + par_nullvalue + "|";
				ArrayList li = new ArrayList();
				
				String opisinny = "";
				Boolean addnull = true;
				while (dr.Read())
				{
					// For grid columns the null entry depends on the null value, not on the null
					// text.
					if (par_nullvalue.Length > 0 & addnull)
					{
						//jeżeli jako null jest string "" to jest combobox typu string
						if (dr[0] is string)
						{
							li.Add(new CmbItmStrVal(par_nullstr, par_nullvalue, ""));
						}
						else
						{
							//jeżeli jako null jest number to jest combobox typu number
							li.Add(new CmbItmNumVal(par_nullstr, Convert.ToInt32(par_nullvalue), ""));
						}
					}

					addnull = false;

					if (dr.FieldCount > 2)
					{
						if (dr[2] is string)
						{
							opisinny = dr.GetString(2);
						}
						else if (dr.IsDBNull(2))
						{
							opisinny = "";
						}
						else
						{
							opisinny = dr[2].ToString();
						}
					}
					if (dr[0] is string)
					{
						li.Add(new CmbItmStrVal(dr.GetString(1), dr.GetString(0), opisinny));
					}
					else if (dr[0] is Int16)
					{
						li.Add(new CmbItmNumVal(dr.GetString(1), dr.GetInt16(0), opisinny));
					}
					else if (dr[0] is Int32)
					{
						li.Add(new CmbItmNumVal(dr.GetString(1), dr.GetInt32(0), opisinny));
					}
					else if (dr[0] is Int64)
					{
						li.Add(new CmbItmNumVal(dr.GetString(1), dr.GetInt64(0), opisinny));
					}

				}
				cm1.Cancel();
				cm1.Dispose();
				dr.Close();
				dr.Dispose();
				
				if (li.Count == 0)
				{
					li.Add(new CmbItmStrVal(par_nullstr, "", ""));
				}
				
				cmb.DataSource = li;
				if (li.Count > 0)        
				{
					cmb.DisplayMember = "Display";
					cmb.ValueMember = "Value";
				}
			}
			catch (Exception ex)
			{
				FunError.ErrorHandler(ex, "Błąd wypełnienia listy", par_komenda);
			}
		}

		/// <summary>
		/// Odświeża ComboBox
		/// </summary>
		/// <param name="cmb"></param>
		public static void ComboBoxRefresh(DataGridViewComboBoxColumn cmb)
		{
			string[] spar = cmb.Tag.ToString().Split('|');

			string komenda = spar[0];
			string nullstr = spar[1];
			string nullvalue = spar[2];

			cmb.Tag = "refreshing";

			System.Data.OleDb.OleDbCommand cm1;
			System.Data.OleDb.OleDbDataReader dr = ExecuteReader(komenda, out cm1);
			try
			{
				cmb.DataSource = null;    //rczniejsze wczytanie do combo-box, szczegolnie new-row i tak zostaje nieedytowalny..
				cmb.Items.Clear();
				ArrayList li = new ArrayList();
				
				String opisinny = "";
				Boolean addnull = true;
				while (dr.Read())
				{
					if (nullvalue.Length > 0 & addnull)
					{
						//jeżeli jako null jest string "" to jest combobox typu string
						if (dr[0] is string)
						{
							li.Add(new CmbItmStrVal(nullstr, "", ""));
						}
						else
						{
							//jeżeli jako null jest number to jest combobox typu number
							li.Add(new CmbItmNumVal(nullstr, 0, ""));
						}
					}

					addnull = false;

					if (dr.FieldCount > 2)
					{
						if (dr[2] is string)
						{
							opisinny = dr.GetString(2);
						}
						else if (dr.IsDBNull(2))
						{
							opisinny = "";
						}
						else
						{
							opisinny = dr[2].ToString();
                        }
					}
					if (dr[0] is string)
					{
						li.Add(new CmbItmStrVal(dr.GetString(1), dr.GetString(0), opisinny));
					}
					else if (dr[0] is Int16)
					{
						li.Add(new CmbItmNumVal(dr.GetString(1), dr.GetInt16(0), opisinny));
					}
					else if (dr[0] is Int32)
					{
						li.Add(new CmbItmNumVal(dr.GetString(1), dr.GetInt32(0), opisinny));
					}
					else if (dr[0] is Int64)
					{
						li.Add(new CmbItmNumVal(dr.GetString(1), dr.GetInt64(0), opisinny));
					}

				}
				cm1.Cancel();
				cm1.Dispose();
				dr.Close();
				dr.Dispose();

				if (li.Count == 0)
				{
					li.Add(new CmbItmStrVal(nullstr, "", ""));
				}

				cmb.DataSource = li;
				cmb.DisplayMember = "Display";
				if (li.Count > 0)
				{
					cmb.ValueMember = "Value";
				}
			}
			catch (Exception ex)
			{
				FunError.ErrorHandler(ex, "Błąd odświeżenia listy", "");
			}

			cmb.Tag = komenda + "|" + nullstr + "|" + nullvalue + "|";
		}

		/// <summary>
		/// Ustawia wartość aktualnie wybranego elementu
		/// </summary>
		/// <param name="cmb"></param>
		/// <param name="par_value"></param>
		public static string ComboBoxSetValue(DataGridViewComboBoxCell cmb, string par_value)
		{
			string wynik = "";

			// Returns the matching value as text, or else the first item's value. With no items it
			// returns "".
			for (int i = 0; i < cmb.Items.Count; i++)
			{
				if (cmb.Items[i] is CmbItmStrVal)
				{
					CmbItmStrVal item = (CmbItmStrVal)cmb.Items[i];
					if (item.Value.ToString() == par_value)
					{
						wynik = item.Value;
						break;
					}
				}
				else if (cmb.Items[i] is CmbItmNumVal)
				{
					CmbItmNumVal item = (CmbItmNumVal)cmb.Items[i];
					if (item.Value.ToString() == par_value)
					{
						wynik = item.Value.ToString();
						break;
					}
				}
			}
			if (wynik.Length == 0)
			{
				if (cmb.Items.Count > 0)
				{
					if (cmb.Items[0] is CmbItmStrVal)
					{
						CmbItmStrVal item = (CmbItmStrVal)cmb.Items[0];
						wynik = item.Value;
					}
					else if (cmb.Items[0] is CmbItmNumVal)
					{
						CmbItmNumVal item = (CmbItmNumVal)cmb.Items[0];
						wynik = item.Value.ToString();
					}
				
				}
			}
			return wynik;
		}
		#endregion

		#region " LISTY COMBO BOX IMAGE "
		/// <summary>
		/// Wypełnia (projektuje) ComboBox elementami typu CmbItmStrVal lub CmbItmNumVal na podstawie podanej komendy SQL (łącznie z nullstr i nullvalue)
		/// </summary>
		/// <param name="cmb"></param>
		/// <param name="par_komenda"></param>
		/// <param name="par_nullstr"></param>
		/// <param name="par_nullvalue"></param>
		public static void ComboImageBoxPopulate(ComboImageBox cmb, string par_komenda, string par_nullstr, string par_nullvalue)
		{
			System.Data.OleDb.OleDbCommand cm1;
			System.Data.OleDb.OleDbDataReader dr = ExecuteReader(par_komenda, out cm1);

			try
			{
				cmb.Items.Clear();    
				// The Tag order here is command|nullValue|nullText, unlike the ComboBox overloads.
				cmb.Tag = par_komenda + "|" + par_nullvalue.ToString() + "|" + par_nullstr;

				Boolean addnull = true;
				while (dr.Read())
				{
					if (par_nullstr.Length > 0 & addnull)
					{
						cmb.Items.Add(new ComboImageBoxItem(par_nullvalue, par_nullstr));
					}
					addnull = false;

					// Expects an int value, a text and an int image index in columns 0 to 2.
					cmb.Items.Add(new ComboImageBoxItem(dr.GetInt32(0).ToString(), dr.GetString(1), dr.GetInt32(2)));
				}
				cm1.Cancel();
				cm1.Dispose();
				dr.Close();
				dr.Dispose();

				if (cmb.Items.Count == 1)
				{
					cmb.SelectedIndex = 0;
				}
			}
			catch (Exception ex)
			{
				FunError.ErrorHandler(ex, "Błąd wypełnienia listy", par_komenda);
			}
		}

		/// <summary>
		/// Odświeża ComboBox
		/// </summary>
		/// <param name="cmb"></param>
		public static void ComboImageBoxRefresh(ComboImageBox cmb)
		{
			string spar = cmb.Tag.ToString();
			string nullstr = spar.Substring(spar.IndexOf("|"));
			string nullvalue = spar.Substring(spar.IndexOf("|"));
			nullstr = spar.Substring(spar.IndexOf("|"));
			nullstr = nullstr.Replace("|", "");
			string komenda = spar.Substring(0, spar.IndexOf("|"));

			cmb.Tag = "refreshing";

			System.Data.OleDb.OleDbCommand cm1;
			System.Data.OleDb.OleDbDataReader dr = ExecuteReader(komenda, out cm1);
			try
			{
				// Items are not cleared before re-adding, so a refresh adds rows to the existing
				// list.
				Int32 selind = cmb.SelectedIndex;   //zachowanie aktualnie wybranego elementu

				Boolean addnull = true;
				while (dr.Read())
				{
					if (nullstr.Length > 0 & addnull)
					{
						cmb.Items.Add(new ComboImageBoxItem(nullvalue, nullstr));
					}

					addnull = false;

					cmb.Items.Add(new ComboImageBoxItem(dr.GetInt32(0).ToString(), dr.GetString(1), dr.GetInt32(2)));
				}
				cm1.Cancel();
				cm1.Dispose();
				dr.Close();
				dr.Dispose();

				if (selind < cmb.Items.Count)
				{
					cmb.SelectedIndex = selind;    //przwrócenie aktualnie wybranego elementu
				}
			}
			catch (Exception ex)
			{
				FunError.ErrorHandler(ex, "Błąd odświeżenia listy", "");
			}
			cmb.Tag = komenda + "|" + nullvalue + "|" + nullstr;
		}

		/// <summary>
		/// Ustawia wartość aktualnie wybranego elementu
		/// </summary>
		/// <param name="cmb"></param>
		/// <param name="par_value"></param>
		public static void ComboImageBoxSetValue(ComboImageBox cmb, string par_value)
		{
			Boolean was_found = false;
			// Without a match the first item is selected, not -1.
			Int32 null_index = 0;
			for (int i = 0; i < cmb.Items.Count; i++)
			{
				cmb.SelectedIndex = i;
				ComboImageBoxItem ob = (ComboImageBoxItem)cmb.Items[i];
				if (ob.Value == par_value)
				{
					cmb.SelectedIndex = i;
					i = cmb.Items.Count + 100;
					was_found = true;
                    break;
				}
			}
			if (!was_found)
			{
				cmb.SelectedIndex = null_index;
			}
		}

		/// <summary>
		/// Pobiera wartość aktualnie wybranego elementu
		/// </summary>
		/// <param name="cmb"></param>
		/// <param name="par_value"></param>
		public static string ComboImageBoxGetValue(ComboImageBox cmb, string par_value)
		{
			if (cmb.Items.Count > 0)
			{
				// Returns the passed default when the list is empty.
				ComboImageBoxItem ob = (ComboImageBoxItem)cmb.SelectedItem;
				par_value = ob.Value;
			}
			return par_value;
		}
		#endregion

		
		#region " LISTY TOOL BAR "
		/// <summary>
		/// Wypełnia dane na podstawie tabeli db_filtr w zakładce Toolbar (ToolStripComboBox)
		/// </summary>
		/// <param name="kartoteka"></param>
		public static void ComboFiltrPopulate(ToolStripComboBox cmb, string kartoteka)
		{
			// Only public filters for the given view are listed. The display text is prefixed with
			// "#" and the SQL command is the value.
			string par_komenda = "SELECT nazwa, komenda FROM db_filtr WHERE widok = '" + TekstSql(kartoteka) + "' And publiczny = 1 ORDER BY nazwa ";
			System.Data.OleDb.OleDbCommand cm1;
			System.Data.OleDb.OleDbDataReader dr = ExecuteReader(par_komenda, out cm1);

			try
			{
				while (dr.Read())
				{
					cmb.Items.Add(new CmbItmStr(dr["komenda"].ToString(), "#" + dr["nazwa"].ToString()));
				}
				cm1.Cancel();
				cm1.Dispose();
				dr.Close();
				dr.Dispose();
				ComboBoxWidth(cmb);
			}
			catch (Exception ex)
			{
				FunError.ErrorHandler(ex, "Błąd odczytu filtrów", par_komenda);
			}
		}

		/// <summary>
		/// Wypełniania dynamiczlna ToolStripComboBox
		/// </summary>
		/// <param name="cmb"></param>
		/// <param name="komenda"></param>
		/// <param name="null_text"></param>
		/// <param name="null_value"></param>
		public static void ComboToolPopulate(ToolStripComboBox cmb, string komenda, string null_text, string null_value)
		{
			cmb.Items.Clear();
			cmb.Tag = komenda + "|" + null_text + "|" + null_value + "|";
			if (null_text.Length > 0)
			{
				cmb.Items.Add(new CmbItmStr(null_value, null_text));
		    }
            
			System.Data.OleDb.OleDbCommand cm1;
			System.Data.OleDb.OleDbDataReader dr = ExecuteReader(komenda, out cm1);
			try
			{
				while (dr.Read())
				{
					cmb.Items.Add(new CmbItmStr(dr[0].ToString(), dr[1].ToString()));
				}
				cm1.Cancel();
                cm1.Dispose();
				dr.Close();
				dr.Dispose();
				ComboBoxWidth(cmb);
			}
			catch (Exception ex)
			{
				FunError.ErrorHandler(ex, "Błąd odczytu listy", komenda);
			}
		}

		/// <summary>
		/// Wypełnia ComboBox elementami typu CmbItmNum na podstawie tabeli slo_okresy_obliczeniowe
		/// </summary>
		public static void ComboOkresPopulate(ToolStripComboBox cmb, string null_text, Int32 null_value, string ustaw)
		{
			int idx = 0;

			// A ToolStripComboBox without an inner ComboBox means access to the period setting is
			// not configured, so nothing is filled.
			if (cmb.ComboBox == null)
            {
				//gdy brak ustawień okresu to oznacza, że do funkcji dostęp nie jest ustawiony
				return;
            }

			cmb.Items.Clear();
			if (null_text.Length > 0)
			{
				cmb.Items.Add(new CmbItmNum(null_value, null_text));
			}

			System.Data.OleDb.OleDbCommand cm1; System.Data.OleDb.OleDbDataReader dr = FunBaza.ExecuteReader("SELECT okres_id, nazwa FROM slo_okresy_obliczeniowe", out cm1);

			if (dr != null)
			{
				while (dr.Read())
				{
					cmb.Items.Add(new CmbItmNum(Convert.ToInt32(dr["okres_id"]), dr["nazwa"].ToString()));
					// Keeps the index of the row whose okres_id matches ustaw. With no match the
					// first item is selected.
					if (dr["okres_id"].ToString() == ustaw)
					{
						idx = cmb.Items.Count - 1;
					}
				}
				cm1.Cancel();
				cm1.Dispose();
				dr.Close();
				dr.Dispose();
			}
			cmb.SelectedIndex = idx;
			ComboBoxWidth(cmb);
		}

		/// <summary>
		/// Odświeża ToolStripComboBox
		/// </summary>
		public static void ComboToolRefresh(ToolStripComboBox cmb)
		{
			string selvalue = "";
			if (cmb.SelectedIndex >= 0)
            {
				CmbItmStr ob1 = (CmbItmStr)cmb.SelectedItem;
				selvalue = ob1.Value.ToString();
            }
			
			string spar = cmb.Tag.ToString();
			// The Tag has the form "command|display|value|". The display and value are cut out
			// between the pipes.
			string nul_display = spar.Substring(spar.IndexOf("|") + 1);
			string nul_value = nul_display.Substring(nul_display.IndexOf("|"));
			nul_display = nul_display.Substring(0, nul_display.IndexOf("|"));
			nul_display = nul_display.Replace("|", "");
			nul_value = nul_value.Replace("|", "");
			
			string komenda = spar.Substring(0, spar.IndexOf("|"));
			cmb.Tag = "refreshing";
			cmb.Items.Clear();
			if (nul_display.Length > 0)
			{
				cmb.Items.Add(new CmbItmStr(nul_value, nul_display));
			}

			System.Data.OleDb.OleDbCommand cm1;
			System.Data.OleDb.OleDbDataReader dr = ExecuteReader(komenda, out cm1);
			try
			{
				while (dr.Read())
				{
					cmb.Items.Add(new CmbItmStr(dr[0].ToString(), dr[1].ToString()));
				}
				cm1.Cancel();
				cm1.Dispose();
				dr.Close();
				dr.Dispose();
		        ComboBoxWidth(cmb);
		    }
			catch (Exception ex)
			{
				FunError.ErrorHandler(ex, "Błąd odczytu listy",  komenda);
			}
			cmb.Tag = komenda + "|" + nul_display + "|" + nul_value + "|";

			// The earlier selection is restored by value, falling back to the first item when it
			// is gone.
			if (selvalue.Length>0)
            {
				ComboToolSetValue(cmb, selvalue);
				if (cmb.SelectedIndex < 0)
				{
					cmb.SelectedIndex = 0;
                }
            }
		}

		/// <summary>
		/// Przelicza szerokość, po zmianie elementów
		/// </summary>
		/// <param name="cmb"></param>
		public static void ComboBoxWidth(ToolStripComboBox cmb)
        {
			// get width
			int width = 0;
			int width2 = 0;
			int scroll_width = SystemInformation.VerticalScrollBarWidth;

			foreach (object s in cmb.Items)
			{
				width2 = TextRenderer.MeasureText(s.ToString(), cmb.Font).Width;
				if (width2 > width)
				{
					width = width2;
				}
			}
			cmb.AutoSize = false;
			// Width is the widest item text plus the scrollbar width, so the longest entry is not
			// clipped.
			cmb.Width = width + scroll_width;
		}
		#endregion

		#region " FILTER COMBO BOX WIN "
		/// <summary>
		/// Wypełnia dane na podstawie tabeli db_filtr w zakładce Toolbar (ComboBox)
		/// </summary>
		/// <param name="kartoteka"></param>
		public static void ComboFiltrPopulate(ComboBox cmb, string kartoteka)
		{
			string par_komenda = "SELECT nazwa, komenda FROM db_filtr WHERE widok = '" + TekstSql(kartoteka) + "' And publiczny = 1 ORDER BY nazwa ";
			System.Data.OleDb.OleDbCommand cm1;
			System.Data.OleDb.OleDbDataReader dr = ExecuteReader(par_komenda, out cm1);
			
			try
			{
				while (dr.Read())
				{
					cmb.Items.Add(new CmbItmStr(dr["komenda"].ToString(), "#" + dr["nazwa"].ToString()));
				}
				cm1.Cancel();
				cm1.Dispose();
				dr.Close();
				dr.Dispose();
			}
			catch (Exception ex)
			{
				FunError.ErrorHandler(ex, "Błąd odczytu filtrów", par_komenda);
			}
		}
		#endregion

		#region " LISTY LISTBOX "
		/// <summary>
		/// Wypełnia (projektuje) ListBox elementami typu CmbItmStrVal lub CmbItmNumVal na podstawie podanej komendy SQL
		/// </summary>
		/// <param name="lst"></param>
		/// <param name="par_komenda"></param>
		/// <param name="par_selstr"></param>
		public static void ListBoxPopulate(ListBox lst, string par_komenda, string par_selstr)
		{
			System.Data.OleDb.OleDbCommand cm1;
			System.Data.OleDb.OleDbDataReader dr = ExecuteReader(par_komenda, out cm1);

			try
			{
				lst.Items.Clear();
				lst.Tag = par_komenda;
				ArrayList li = new ArrayList();

				String opisinny = "";
				while (dr.Read())
				{
					if (dr.FieldCount > 2)
					{
						opisinny = dr.GetString(2);
					}

					if (dr[0] is string)
					{
						li.Add(new CmbItmStrVal(dr.GetString(1), dr.GetString(0), opisinny));
					}
					else
					{							
						li.Add(new CmbItmNumVal(dr.GetString(1), dr.GetInt32(0), opisinny));
					}
				}
				cm1.Cancel();
				cm1.Dispose();
				dr.Close();
				dr.Dispose();

				lst.DataSource = li;
				lst.DisplayMember = "Display";
				lst.ValueMember = "Value";
				// The value 0 only selects an item whose value equals 0.
				lst.SelectedValue = 0;
			}
			catch (Exception ex)
			{
				FunError.ErrorHandler(ex, "Błąd wypełnienia listy", par_komenda);
			}
		}
		#endregion

		#region " LISTY CHECKED LIST BOX WIN "
		public static void CheckListBoxPopulate(CheckedListBox lst, string par_komenda, string par_selstr)
		{
			System.Data.OleDb.OleDbCommand cm1;
			System.Data.OleDb.OleDbDataReader dr = ExecuteReader(par_komenda, out cm1);

			try
			{
				lst.DataSource = null;    //szybsze wczytanie do list 
				lst.Items.Clear();
				lst.Tag = par_komenda;
				ArrayList li = new ArrayList();

				String opisinny = "";
				while (dr.Read())
				{
					if (dr.FieldCount > 2)
					{
						opisinny = dr.GetString(2);
					}

					if (dr[0] is string)
					{
						li.Add(new CmbItmStrVal(dr.GetString(1), dr.GetString(0), opisinny));
					}
					else
					{
						li.Add(new CmbItmNumVal(dr.GetString(1), dr.GetInt32(0), opisinny));
					}
				}
				cm1.Cancel();
				cm1.Dispose();
				dr.Close();
				dr.Dispose();

				lst.DataSource = li;
				if (li.Count > 0)
				{
					lst.DisplayMember = "Display";
					lst.ValueMember = "Value";
					CheckListBoxSetCheckedValue(lst, par_selstr);
				}
			}
			catch (Exception ex)
			{
				FunError.ErrorHandler(ex, "Błąd wypełnienia listy", par_komenda);
			}
		}

		/// <summary>
		/// Pobiera teksty z zaznaczonych elementów i przekazuje w tablicy
		/// </summary>
		/// <param name="lst"></param>
		/// <returns></returns>
		public static string[] CheckListBoxGetCheckedNames(CheckedListBox lst)
        {
			ArrayList li = new ArrayList();
			ArrayList dat;
			// The data source must be the ArrayList from CheckListBoxPopulate, and the cast below
			// expects numeric items.
			dat = (ArrayList)lst.DataSource;
			for (int i = 0; i < lst.Items.Count; i++)
			{
				if (lst.GetItemChecked(i))
				{
					CmbItmNumVal it = (CmbItmNumVal)dat[i];
					li.Add(it.Display);
				}
			}
			string[] wyn = (string[])li.ToArray(typeof(string));
			return wyn;
		}


		/// <summary>
		/// Pobiera wartości zaznaczonych elementów i przekazuje jako ciąg oddzielony przecinkami
		/// </summary>
		/// <param name="lst"></param>
		/// <returns></returns>
		public static string CheckListBoxGetCheckedValue(CheckedListBox lst)
		{
			string wynik = "";
			ArrayList dat;
			dat = (ArrayList)lst.DataSource;
			for (int i = 0; i < lst.Items.Count; i++)
			{
				if (lst.GetItemChecked(i))
				{
					CmbItmNumVal item = (CmbItmNumVal)dat[i];
					wynik = wynik + item.Value + ",";
				}
			}
			if (wynik.Length > 0)
			{
				// Drops the trailing comma. For example, checked 3 and 7 give "3,7", and nothing
				// checked gives "".
				wynik = wynik.Substring(0, wynik.Length - 1);
			}
			return wynik;
		}

		/// <summary>
		/// Zaznacza check box, gdy wartość jest zawarta w ciągu podanym w parametrze oddzielonym przecinkami
		/// </summary>
		/// <param name="lst"></param>
		/// <param name="par_selstr"></param>
		public static void CheckListBoxSetCheckedValue(CheckedListBox lst, string par_selstr)
		{
			// Wrapping in commas matches whole values only. For example, ",12,5," contains ",5,"
			// but not ",2,".
			par_selstr = "," + par_selstr + ",";

			ArrayList dat;
			dat = (ArrayList)lst.DataSource;
			for (int i = 0; i < lst.Items.Count; i++)
			{
				// Item type is detected by its ToString text, which assumes CmbItmStrVal does not
				// override ToString.
				if (dat[i].ToString() == "Norvedex.CmbItmStrVal")
				{
					CmbItmStrVal item = (CmbItmStrVal)dat[i];
					if (par_selstr.IndexOf("," + item.Value + ",") >= 0)
					{
						lst.SetItemChecked(i, true);
					}
					else
					{
						lst.SetItemChecked(i, false);
					}
				}
				else
				{
					CmbItmNumVal item = (CmbItmNumVal)dat[i];
					if (par_selstr.IndexOf("," + item.Value + ",") >= 0)
					{
						lst.SetItemChecked(i, true);
					}
					else
					{
						lst.SetItemChecked(i, false);
					}
				}
			}
		}

		/// <summary>
		/// Zaznacza wszystkie wartości w CheckedListBox
		/// </summary>
		/// <param name="lst"></param>
		/// <param name="state"></param>
		public static void CheckListBoxSetCheckedAll(CheckedListBox lst, bool state)
		{
			for (int i = 0; i < lst.Items.Count; i++)
			{
				lst.SetItemChecked(i, state);
			}
		}

		/// <summary>
		/// Sprawdza czy wszystkie wartości w CheckedListBox są zaznaczone - wtedy podsumowanie nie musi mieć ograniczeń wg danych
		/// </summary>
		/// <param name="lst"></param>
		public static bool CheckListBoxGetCheckedAll(CheckedListBox lst)
		{
			bool checkAll = true;
			for (int i = 0; i < lst.Items.Count; i++)
			{
				if (lst.GetItemCheckState(i) != CheckState.Checked)
				{
					checkAll = false;
					break;
				}
			}
			return checkAll;	
		}

		#endregion

		#region " LISTY CHECKED LIST BOX - LIST VIEW WIN "

		/// <summary>
		/// Odświeża wcześniej ustawioną list view
		/// </summary>
		/// <param name="lst"></param>
		public static void ListViewRefresh(ListView lst)
		{
			string zapytanie = lst.Tag.ToString();
			// The checked values are taken before reloading, so the checks survive the refresh.
			string par_checked = ListViewGetCheckedValue(lst);
			ListViewPopulate(lst, zapytanie, par_checked);
		}

		/// <summary>
		/// Wypełnia liste widoków i zaznacza widoki, których kod jest zawarty w ciągu checekd oddzielony przecinkami
		/// </summary>
		/// <param name="lst"></param>
		/// <param name="par_komenda"></param>
		/// <param name="par_checked"></param>
		public static void ListViewPopulate(ListView lst, string par_komenda, string par_checked)
		{
			System.Data.OleDb.OleDbCommand cm1;
			System.Data.OleDb.OleDbDataReader dr = ExecuteReader(par_komenda, out cm1);
			
			try
			{
				lst.Tag = par_komenda;
				lst.Items.Clear();
				while (dr.Read())
				{
					ListViewItem lstit = new ListViewItem();
					lstit.Tag = dr[0].ToString();
					lstit.Text = dr[1].ToString();
					for (int i = 2; i < dr.FieldCount; i++)
					{
						string sub = dr[i].ToString();
						lstit.SubItems.Add(sub);
					}

					// par_checked is not wrapped in commas here, so the first and last values only
					// match if the caller adds commas.
					if (par_checked.IndexOf("," + lstit.Tag.ToString() + ",") >= 0)
					{
						lstit.Checked = true;
					}
					else
					{
						lstit.Checked = false;
					}
					lst.Items.Add(lstit);
				}
				cm1.Cancel();
				cm1.Dispose();
				dr.Close();
				dr.Dispose();
			}
			catch
			{}
		}

		/// <summary>
		/// Przekazuje w ciągu oddzielonym przecinkami wartości zaznaczonych elementów w ListView
		/// </summary>
		public static string ListViewGetCheckedValue(ListView lst)
		{
			string chtext = "";
			foreach (ListViewItem lstit in lst.CheckedItems)
			{
				chtext = chtext + lstit.Tag.ToString() + ",";
			}

			if (chtext.Length > 0)
			{
				chtext = chtext.Substring(0, chtext.Length - 1);
			}
			return chtext;
		}

		/// <summary>
		/// Zaznacza elementy w ListView, gdy wartość jest zawarta w ciągu podanym w parametrze oddzielonym przecinkami
		/// </summary>
		/// <param name="lst"></param>
		/// <param name="par_selstr"></param>
		public static void ListViewSetCheckedValue(ListView lst, string par_selstr)
		{
			par_selstr = "," + par_selstr + ",";

			foreach (ListViewItem lsti in lst.Items)
			{
				if (par_selstr.IndexOf("," + lsti.Tag.ToString() + ",") >= 0)
				{
					lsti.Checked = true;
				}
				else
				{
					lsti.Checked = false;
				}
			}
			lst.SelectedItems.Clear();
		}
		#endregion

		#region " STRING ARRAY "
		/// <summary>
		/// Tworzy tablicę tekstową na podstawie tabel
		/// </summary>
		/// <param name="komenda"></param>
		/// <returns></returns>
		public static string[] TabFromSql(string komenda)
		{
			List<string> lstTable = new List<string>();
			// The array always starts with an empty string, followed by column 0 of each row.
			lstTable.Add("");

			System.Data.OleDb.OleDbCommand cm1;
			System.Data.OleDb.OleDbDataReader dr = ExecuteReader(komenda, out cm1);

			try
			{
				while (dr.Read())
				{
					lstTable.Add(dr.GetString(0));
				}
				cm1.Cancel();
				cm1.Dispose();
				dr.Close();
				dr.Dispose();
			}
			catch (Exception ex)
			{
				FunError.ErrorHandler(ex, "Błąd wypełniania listy.", komenda);
			}

			string[] wynik = lstTable.ToArray();
			return wynik;
		}

		#endregion

		#region "PARAMETRY PROGRAMU "
		
		/// <summary>
		/// Odczytuje żądany parametr z tabeli db_param
		/// </summary>
		/// <param name="par_symbol"></param>
		/// <returns></returns>
		public static string ParametrRejOdczyt(string par_symbol, string par_grupa, string par_nazwa, string par_default)
		{
			string komenda = "SELECT wartosc FROM db_param WHERE par_id = '" + TekstSql(par_symbol) + "' ";
			// "?xxx?" marks a missing row, which is then inserted with the default. A row holding
			// NULL reads as "".
			string wynik = ExecuteSelectStr(komenda, "?xxx?");
			if (wynik == "?xxx?")
			{
				// Placeholders are replaced in order. Each value is quote-doubled before pasting
				// into its '…' literal.
				komenda = "INSERT INTO db_param (par_id, grupa, nazwa, wartosc) VALUES ('@par_id', '@grupa', '@nazwa', '@wartosc') ";
				komenda = komenda.Replace("@par_id", TekstSql(par_symbol));
				komenda = komenda.Replace("@grupa", TekstSql(par_grupa));
				komenda = komenda.Replace("@nazwa", TekstSql(par_nazwa));
				komenda = komenda.Replace("@wartosc", TekstSql(par_default));
				ExecuteNonQuery(komenda);
				wynik = par_default;
			}
			return wynik;
		}


		/// <summary>
		/// Odczytuje żądany parametr z tabeli db_param
		/// </summary>
		/// <param name="par_symbol"></param>
		/// <returns></returns>
		public static string ParametrOdczyt(string par_symbol, string par_default)
		{
			string komenda = "SELECT wartosc FROM db_param WHERE par_id = '" + TekstSql(par_symbol) + "' ";
			string wynik = ExecuteSelectStr(komenda, par_default);
			return wynik;
		}

		/// <summary>
		/// Odczytuje żądany parametr z tabeli db_param
		/// </summary>
		/// <param name="par_symbol"></param>
		/// <returns></returns>
		public static string ParametrOdczytEX(string par_symbol, string par_default, string con_str)
		{
			string komenda = "SELECT wartosc FROM db_param WHERE par_id = '" + TekstSql(par_symbol) + "' ";
			string wynik = ExecuteSelectStrEX(komenda, par_default, con_str);
			return wynik;
		}

		/// <summary>
		/// Odczytuje żądany parametr z tabeli db_param
		/// </summary>
		/// <param name="par_symbol"></param>
		/// <returns></returns>
		public static string ParametrRejOdczytEX(string par_symbol, string par_grupa, string par_nazwa, string par_default, string con_str)
		{
			string komenda = "SELECT wartosc FROM db_param WHERE par_id = '" + TekstSql(par_symbol) + "' ";
			string wynik = ExecuteSelectStrEX(komenda, "?xxx?", con_str);
			if (wynik == "?xxx?")
			{
				komenda = "INSERT INTO db_param (par_id, grupa, nazwa, wartosc) VALUES ('@par_id', '@grupa', '@nazwa', '@wartosc') ";
				komenda = komenda.Replace("@par_id", TekstSql(par_symbol));
				komenda = komenda.Replace("@grupa", TekstSql(par_grupa));
				komenda = komenda.Replace("@nazwa", TekstSql(par_nazwa));
				komenda = komenda.Replace("@wartosc", TekstSql(par_default));
				ExecuteNonQueryEX(komenda, con_str);
				wynik = par_default;
			}
			return wynik;
		}


		/// <summary>
		/// Odczytuje żądany parametr kolorystyczny z tabeli db_param
		/// </summary>
		/// <param name="par_symbol"></param>
		/// <returns></returns>
		public static Color ParametrColorOdczyt(string par_symbol, string par_default)
		{
			string komenda = "SELECT wartosc FROM db_param WHERE par_id = '" + TekstSql(par_symbol) + "' ";
			string sparam = ExecuteSelectStr(komenda, par_default);
			// Color.FromName gives a color with all zero components for unknown names. The default
			// is a color name.
			Color wartosc = new Color();
			wartosc = Color.FromName(sparam);
			return wartosc;
		}

		/// <summary>
		/// Zapisuje żądany parametr z tabeli db_param
		/// </summary>
		/// <param name="par_symbol"></param>
		/// <returns></returns>
		public static bool ParametrZapisz(string par_symbol, string par_wartosc)
		{
			return ExecuteNonQuery("UPDATE db_param SET wartosc = '" + TekstSql(par_wartosc) + "' WHERE par_id = '" + TekstSql(par_symbol) + "' ");
		}

		/// <summary>
		/// Zapisuje żądany parametr z tabeli db_param
		/// </summary>
		/// <param name="par_symbol"></param>
		/// <returns></returns>
		public static Int32 ParametrZapiszEx(string par_symbol, string par_wartosc, string con_str)
		{
			return ExecuteNonQueryEX("UPDATE db_param SET wartosc = '" + TekstSql(par_wartosc) + "' WHERE par_id = '" + TekstSql(par_symbol) + "' ", con_str);
		}

		/// <summary>
		/// Odczytuje żądany parametr obrazu z tabeli db_images
		/// </summary>
		/// <param name="par_symbol"></param>
		/// <returns></returns>
		public static bool ParametrImageJest(string par_symbol)
		{
			bool wynik = false;
			string komenda = "SELECT wartosc FROM db_images WHERE img_id = '" + TekstSql(par_symbol) + "' ORDER BY img_lp ";
			System.Data.OleDb.OleDbCommand cm1;
			System.Data.OleDb.OleDbDataReader dr = ExecuteReader(komenda, out cm1);
			if (dr.HasRows && dr.Read())
			{
				wynik = true;
			}
			cm1.Cancel();
			cm1.Dispose();
			dr.Close();
			dr.Dispose();
			return wynik;
		}
		/// <summary>
		/// Odczytuje żądany parametr obrazu z tabeli db_images
		/// </summary>
		/// <param name="par_symbol"></param>
		/// <returns></returns>
		public static Stream ParametrImageOdczyt(string par_symbol)
		{
			string komenda = "SELECT obraz FROM db_images WHERE img_id = '" + TekstSql(par_symbol) + "' ";
			return PlikFromDatabase(komenda);
		}

		/// <summary>
		/// Zapisyje żądany parametr obrazu wskazanego na formularzu w tabeli db_images
		/// </summary>
		/// <param name="par_symbol"></param>
		/// <param name="par_nazwa"></param>
		/// <param name="par_plik"></param>
		/// <returns></returns>
		public static bool ParametrImageZapisz(string par_symbol, string par_nazwa, string par_plik )
		{
			// An empty file path means delete the image entry.
			string komenda = "DELETE FROM db_images WHERE img_id = '" + TekstSql(par_symbol) + "'";
			if( par_plik.Length == 0 )
			{
				return ExecuteNonQuery(komenda);
			}

			komenda = "SELECT img_id FROM db_images WHERE img_id = '" + TekstSql(par_symbol) + "'";
			if (Exists(komenda))
			{
				komenda = "UPDATE db_images SET nazwa = '@nazwa', plik = '@plik' WHERE img_id = '" + TekstSql(par_symbol) + "'";
			}
			else
			{
				komenda = "INSERT INTO db_images (img_id, nazwa, plik) VALUES ('@symbol', '@nazwa', '@plik')";
			}

			komenda = komenda.Replace("@symbol", TekstSql(par_symbol));
			komenda = komenda.Replace("@nazwa", TekstSql(par_nazwa));
			string plik = System.IO.Path.GetFileName(par_plik);
			komenda = komenda.Replace("@plik", TekstSql(plik));

			bool wynik = ExecuteNonQuery(komenda);
			// The file bytes are written in a second command, because they need a binary parameter
			// that the text commands cannot carry.
			if (wynik & par_plik.Length > 0)
			{
				komenda = "UPDATE db_images SET obraz = @img WHERE img_id = '" + TekstSql(par_symbol) + "'";
				wynik = FunBaza.PlikToDatabase(komenda, par_plik);
			}
            return wynik;
		}
		#endregion

		#region "BAZA => TRANSAKCJE"
		/// <summary>
		/// Rozpoczęcie transakcji
		/// </summary>
		public static bool TransBegin(ref System.Data.OleDb.OleDbConnection con, ref System.Data.OleDb.OleDbTransaction trans)
		{
			try
			{
				con = new System.Data.OleDb.OleDbConnection(ParBaza.BazaConStr);
				con.Open();
				// On success the caller owns the connection and transaction, and must commit or
				// roll back and then close.
				trans = con.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
				return true;
			}
			catch (Exception ex)
			{
				if (con != null)
				{
					con.Close();
					con.Dispose();
				}

				FunError.ErrorHandler(ex, "Błąd rozpoczęcia transakcji", "");
				return false;
			}
		}

		/// <summary>
		/// Wykonuje komendę SQL bez zwracania rekordów
		/// </summary>
		public static void ExecuteNonQueryInTrans(string par_komenda, System.Data.OleDb.OleDbConnection par_con, System.Data.OleDb.OleDbTransaction par_trans)
		{
			System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
			cmd.Connection = par_con;
			cmd.Transaction = par_trans;
			cmd.CommandText = par_komenda;
			cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Wykonuje komendę SQL i zwraca pierwszą kolumnę pierwszego wiersza
		/// </summary>
		public static object ExecuteScalarInTrans(string par_komenda, System.Data.OleDb.OleDbConnection par_con, System.Data.OleDb.OleDbTransaction par_trans)
		{
			System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
			cmd.Connection = par_con;
			cmd.Transaction = par_trans;
			cmd.CommandText = par_komenda;
			return cmd.ExecuteScalar();
		}

		/// <summary>
		/// Wykonuje komendę SQL Insert z wyszukaniem kolejnego Id w transakcji
		/// </summary>
		public static Int64 ExecuteInsertAutoIdLongInTrans(string par_komenda, string max_komenda, System.Data.OleDb.OleDbConnection par_con, System.Data.OleDb.OleDbTransaction par_trans)
		{
			Int64 nowe_id = 0;
			try
			{
				// max() must return bigint, because the cast to Int64 throws for int results.
				object val = FunBaza.ExecuteScalarInTrans(max_komenda, par_con, par_trans);
				if (val is DBNull)
				{
					nowe_id = 0;
				}
				else
				{
					nowe_id = (Int64)val;
				}
				nowe_id++;
				par_komenda = par_komenda.Replace("@nowe_id", nowe_id.ToString());
				FunBaza.ExecuteNonQueryInTrans(par_komenda, par_con, par_trans);
				return nowe_id;
			}
			catch
			{
				// After Rollback the transaction can no longer run commands, so the retry below
				// throws to the caller.
				par_trans.Rollback();
				System.Threading.Thread.Sleep(1000);
				nowe_id = Convert.ToInt64(FunBaza.ExecuteScalarInTrans(max_komenda, par_con, par_trans));
				nowe_id++;
				par_komenda = par_komenda.Replace("@nowe_id", nowe_id.ToString());
				FunBaza.ExecuteNonQueryInTrans(par_komenda, par_con, par_trans);
				return nowe_id;
			}
		}


		/// <summary>
		/// Wykonuje komendę SQL Insert w transakcji i zwraca nadany identyfikator
		/// </summary>
		public static Int64 ExecuteInsertAutoIdLongInTransIdent(string par_komenda, System.Data.OleDb.OleDbConnection par_con, System.Data.OleDb.OleDbTransaction par_trans)
		{
			Int64 nowe_id = 0;
			FunBaza.ExecuteNonQueryInTrans(par_komenda, par_con, par_trans);
			// @@Identity gives the last identity value on this connection. Triggers that insert
			// into other identity tables change it.
			string equery = "SELECT @@Identity as ID";
			nowe_id = Convert.ToInt64(FunBaza.ExecuteScalarInTrans(equery, par_con, par_trans));
			return nowe_id;
		}


		#endregion

		#region "KONWERSJE BAZA NA WIN"
		/// <summary>
		/// Konwertuje parametr logiczny z bazy na typ logiczny true lub false w przpadku wartości null zwraca false
		/// </summary>
		/// <param name="rd"></param>
		/// <returns></returns>
		public static bool ToBoolean(object rd)
		{
			if (Convert.IsDBNull(rd))
			{
				return false;
			}

			// Throws when the value is not a bool, for example an int column.
			if ((bool)rd)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Konwertuje parametr tekstowy Tak z bazy na typ logiczny true lub false w przpadku wartości null zwraca false
		/// </summary>
		/// <param name="rd"></param>
		/// <returns></returns>
		public static bool TakToBoolean(object rd)
		{
			if (Convert.IsDBNull(rd))
			{
				return false;
			}

			if (rd.ToString() == "Tak")
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Konwertuje parametr z bazy na typ decimal w przpadku błędu zwraca domyślny parametr def_value
		/// </summary>
		/// <param name="rd"></param>
		/// <returns></returns>
		public static decimal ToDecimal(object rd, decimal def_value)
		{
			try
			{
				def_value = ToDecimal(rd);
			}
			catch
			{ }
			return def_value;
		}

		/// <summary>
		/// Konwertuje parametr z bazy na typ decimal
		/// </summary>
		/// <param name="rd"></param>
		/// <returns></returns>
		public static decimal ToDecimal(object rd)
		{
			if (Convert.IsDBNull(rd))
			{
				return 0;
			}
			else
			{
				// The unboxing cast needs a decimal column. Other numeric types throw, and the
				// overload with a default turns that into def_value.
				return Convert.ToDecimal((decimal)rd);
			}
		}

		/// <summary>
		/// Konwertuje parametr na decimal? jeżeli wartosć jest null
		/// </summary>
		/// <param name="rd"></param>
		/// <returns></returns>
		public static decimal? ToDecimalNull(object rd)
		{
			if (Convert.IsDBNull(rd))
			{
				return null;
			}
			else
			{
				return Convert.ToDecimal((decimal)rd);
			}
		}

		/// <summary>
		/// Konwertuje parametr na Date? jeżeli wartosć jest null
		/// </summary>
		/// <param name="rd"></param>
		/// <returns></returns>
		public static DateTime? ToDateNull(object rd)
		{
			if (Convert.IsDBNull(rd))
			{
				return null;
			}
			else
			{
				return Convert.ToDateTime((DateTime)rd);
			}
		}
		
		/// <summary>
		/// Konwertuje parametr z bazy na typ int w przpadku wartości null zwraca parametr null_value
		/// </summary>
		/// <param name="rd"></param>
		/// <returns></returns>
		public static Int32 ToIntNull(object rd, Int32 null_value)
		{
			if (Convert.IsDBNull(rd))
			{
				return null_value;
			}
			else
			{
				// Parsing through text handles any numeric column type but throws on fractions
				// such as "1.5".
				return Convert.ToInt32(rd.ToString());
			}
		}

		/// <summary>
		/// Konwertuje wartość logiczną na tekst "1" lub "0"
		/// </summary>
		/// <param name="wartosc"></param>
		/// <returns></returns>
		public static string ToByte(object wartosc)
		{
			if (wartosc == null)
			{
				return "0";
			}

			if (wartosc.ToString() == "")
			{
				return "0";
			}

			// "Tak" and "Nie" map to 1 and 0. Other text goes through Convert.ToBoolean, which
			// accepts "True" or "False".
			if (wartosc.ToString() == "Tak")
			{
				return "1";
			}

			if (wartosc.ToString() == "Nie")
			{
				return "0";
			}

			if (Convert.ToBoolean(wartosc))
			{
				return "1";
			}
			else
			{
				return "0";
			}
		}

		/// <summary>
		/// Konwertuje wartość na tekst, w przpadku wartości pustej zwraca "null"
		/// </summary>
		/// <param name="wartosc"></param>
		/// <returns></returns>
		public static string ToIntNull(object wartosc)
		{
			if (wartosc == null)
			{
				return "null";
			}

			if (wartosc.ToString() == "")
			{
				return "null";
			}

			return wartosc.ToString();
		}
		#endregion

		#region " OBELZYWANIE FUNKCJI "
		/// <summary>
		/// Lista plików na podstawie komendy spod znaku #
		/// </summary>
		/// <param name="komenda"></param>
		/// <param name="licz_rek">maksymalan licza zwracanych rekordów </param>
		/// <returns></returns>
		public static ArrayList CmbItmStrLista(string komenda, Int32 licz_rek)
		{
			ArrayList wynik = new ArrayList();

			Int32 licz = 0;
			System.Data.OleDb.OleDbDataReader ssqlResult = FunBaza.ExecuteReader(komenda);

			try
			{
				while (ssqlResult.Read())
				{
					string opisinny = "";
					if (ssqlResult.FieldCount > 2)
					{
						opisinny = ssqlResult[2].ToString();
					}
					wynik.Add(new CmbItmStrVal(ssqlResult[1].ToString(), ssqlResult[0].ToString(), opisinny));
					licz++;
					// The check comes after adding, so up to licz_rek+1 items are returned.
					if (licz > licz_rek)
					{
						break;
					}
				}
			}
			catch (Exception ex)
			{
				FunError.ErrorHandler(ex, "Błąd odczytu listy", komenda);
			}

			return wynik;
		}
		#endregion

		#region " OBSŁUGA ZAŁĄCZNIKÓW "
		/// <summary>
		/// Zapisuje plik załącznika do bazy danych na podstawie komendy update wpisującej dane do pola image z rekordu file_id
		/// </summary>
		/// <param name="par_plikid">id pliku, do którego dodawany jest załącznik</param>
		/// <param name="par_sciezkaplik">pełna ścieżka pliku załącznika</param>
		/// <returns></returns>
		public static bool ZalacznikDoBazyX(long par_plikid, string par_sciezkaplik) 
		{
			// Only the bytes are sent as a parameter. The id is pasted as a number.
			string kom_upd = "UPDATE for_dokumenty_pliki SET obraz = @img WHERE plik_id = " + par_plikid.ToString();
			return PlikToDatabase(kom_upd, par_sciezkaplik);
		}
        
		/// <summary>
		/// Zapisuje plik paczki z pliku bazy danych na podstawie komendy update wpisującej dane do pola image z rekordu file_id
		/// </summary>
		/// <param name="kom_upd">komenda: UPDATE for_dokumenty_pliki SET obraz = @img WHERE file_id = 345345</param>
		/// <param name="par_sciezkaplik">pełna ścieżka pliku załącznika</param>
		/// <returns></returns>
		public static bool PlikToDatabase(string kom_upd, string par_sciezkaplik)
		{
			try
			{
				return FunBaza.PlikToDatabaseEx(kom_upd, par_sciezkaplik, ParBaza.BazaRodzaj, ParBaza.BazaLokalizacja, ParBaza.BazaNazwa, ParBaza.BazaLogin, ParBaza.BazaHaslo);
			}
			catch (Exception ex)
			{
				FunError.ErrorHandler(ex, "Błąd zapisu pliku do bazy. Plik: " + par_sciezkaplik, kom_upd);
				return false;
			}
		}

		/// <summary>
		/// Zapisuje plik paczki z pliku bazy danych na podstawie komendy update wpisującej dane do pola image z rekordu file_id
		/// </summary>
		/// <param name="kom_upd">komenda: UPDATE for_dokumenty_pliki SET obraz = @img WHERE file_id = 345345</param>
		/// <param name="par_sciezkaplik">pełna ścieżka pliku załącznika</param>
		/// <returns></returns>
		public static bool PlikToDatabaseEx(string kom_upd, string par_sciezkaplik, string baza_rodzaj, string baza_lokalizacja, string baza_nazwa, string baza_login, string baza_haslo)
		{
			if (baza_rodzaj == "sdf")
			{
				// File transfers use the native CE or SqlClient providers, not OLE DB, so "@img"
				// is a named parameter here.
				string con_str = "Data Source=" + baza_lokalizacja + "\\" + baza_nazwa + ";Max Database Size = 4090; Max Buffer Size = 1024;Persist Security Info=False;Password=" + baza_haslo + ";";
				System.Data.SqlServerCe.SqlCeConnection conn = new System.Data.SqlServerCe.SqlCeConnection(con_str);

				byte[] data = FileToStream(par_sciezkaplik);
				conn.Open();

				System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand(kom_upd, conn);

				cmd.Parameters.AddWithValue("@img", data);
				cmd.ExecuteNonQuery();

				conn.Close();
				conn.Dispose();
			}
			else
			{
				// This branch is used for every kind other than "sdf".
				string con_str = "Data Source=" + baza_lokalizacja + "; Initial Catalog=" + baza_nazwa + ";User Id=" + baza_login + ";Password=" + baza_haslo + ";";
				System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(con_str);

				byte[] data = FileToStream(par_sciezkaplik);
				conn.Open();
				System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(kom_upd, conn);

				cmd.Parameters.AddWithValue("@img", data);
				cmd.ExecuteNonQuery();
				conn.Close();
				conn.Dispose();
			}
			return true;
		}

		/// <summary>
		/// Pobiera plik z dysku i zwraca jako tablicę byte
		/// </summary>
		/// <param name="nazwa_pliku"></param>
		/// <returns></returns>
		private static byte[] FileToStream(string nazwa_pliku)
		{
			// A single Read call is assumed to fill the whole buffer.
			System.IO.FileStream fs = File.OpenRead(nazwa_pliku);
			byte[] data = new byte[fs.Length];
			fs.Read(data, 0, data.Length);
			fs.Close();
			fs.Dispose();
			return data;
		}
		
		/// <summary>
		/// Odczytyje załącznik z bazy, plik_id to identyfikator wiersza, tablica to nazwa tabeli dokumentów
		/// </summary>
		/// <param name="par_plikid"></param>
		/// <returns></returns>
		public static Stream PlikFromDatabase(Int64 par_plikid, string tablica)
		{
			// The table name is built from tablica plus "_pliki", for example zak_dokumenty
			// becomes zak_dokumenty_pliki.
			string kom_sel = "SELECT obraz FROM " + tablica + "_pliki where plik_id = " + par_plikid.ToString();
			return PlikFromDatabase(kom_sel);
		}

		/// <summary>
		/// Odczytyje załącznik z bieżącej bazy na podstawie komendy odczytu
		/// </summary>
		/// <param name="komenda"></param>
		/// <returns></returns>
		public static Stream PlikFromDatabase(string komenda)
		{
			try
			{
				return PlikFromDatabaseEX(komenda, ParBaza.BazaRodzaj, ParBaza.BazaLokalizacja, ParBaza.BazaNazwa, ParBaza.BazaLogin, ParBaza.BazaHaslo);
			}
			catch (Exception ex)
			{
				FunError.ErrorHandler(ex, "Błąd odczytu pliku z bazy", komenda);
				return null;
			}
		}

		/// <summary>
		/// Odczytyje załącznik ze wskazanej bazy na podstawie komendy odczytu
		/// </summary>
		/// <param name="komenda"></param>
		/// <returns></returns>
		public static Stream PlikFromDatabaseEX(string komenda, string baza_rodzaj, string baza_lokalizacja, string baza_nazwa, string baza_login, string baza_haslo)
		{
			Stream wynik = null;
			if (baza_rodzaj == "sdf")
			{
				string con_str = "Data Source=" + baza_lokalizacja + "\\" + baza_nazwa + ";Max Database Size=4091;Persist Security Info=False;Password=" + baza_haslo + ";";
				System.Data.SqlServerCe.SqlCeConnection conn = new System.Data.SqlServerCe.SqlCeConnection(con_str);
				conn.Open();
				System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand(komenda, conn);
				object file = cmd.ExecuteScalar();
				// A missing row gives null. A NULL column gives DBNull, and the byte[] cast below
				// then throws into the caller's catch.
				if (file != null)
				{
					wynik = new MemoryStream((byte[])file);
				}
				conn.Close();
				conn.Dispose();
			}
			else
			{
				string con_str = "Data Source=" + baza_lokalizacja + "; Initial Catalog=" + baza_nazwa + ";User Id=" + baza_login + ";Password=" + baza_haslo + ";";

				System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(con_str);
				conn.Open();
				System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(komenda, conn);
				object file = cmd.ExecuteScalar();
				if (file != null)
				{
					wynik = new MemoryStream((byte[])file);
				}
				conn.Close();
				conn.Dispose();
			}
			return wynik;
		}

		/// <summary>
		/// Zapisuje plik (stream) na dysk
		/// </summary>
		/// <param name="fileFullPath"></param>
		/// <param name="stream"></param>
		public static void StreamToFile(string fileFullPath, Stream stream)
		{
			// Empty streams create no file.
			if ( stream.Length == 0 )
				return;

			using (FileStream fileStream = System.IO.File.Create(fileFullPath, (int)stream.Length))
			{
				// Fill the bytes[] array with the stream data
				byte[] bytesInStream = new byte[stream.Length];
				// The stream is read from its current position, so a MemoryStream from
				// PlikFromDatabase has to be at 0.
				stream.Read(bytesInStream, 0, (int)bytesInStream.Length);

				// Use FileStream object to write to the specified file
				fileStream.Write(bytesInStream, 0, bytesInStream.Length);
			}
		}

		/// <summary>
		/// Upgrades the current database structure step by step. It returns false as soon as the
		/// user declines a step or a DDL command fails, leaving the version at the last completed
		/// step. It returns true when all steps up to 10 are done.
		/// </summary>
		public static bool AktualizacjaStruktury(Form par_parent)
		{
			bool wynik = true;

			string query;

			// The stored structure version drives every upgrade step below. Each block runs only
			// when the version is below its number, then raises it and saves it, so a run that
			// stops partway resumes at the first unsaved step next time.
			string par = FunBaza.ParametrRejOdczyt("BazaWersja", "Baza", "Wersja struktury bazy", "0");
			// The parameter is created with "0" when missing, so a database with no version row
			// starts from step 1. A non-numeric stored value throws here.
			int bazaver = Convert.ToInt32(par);

			// Each step checks INFORMATION_SCHEMA first, so a database already in the target shape
			// only has its version number raised, without a prompt.
			if (bazaver < 1)
			{
				bazaver = 1;
				// Only columns still exactly 100 characters long are widened, so a second run
				// finds nothing to change.
				query = "SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'db_users_dostep' AND COLUMN_NAME = 'dostep' AND CHARACTER_MAXIMUM_LENGTH = 100 ";

				if (FunBaza.Exists(query))
				{
					if (MessageBox.Show(par_parent, "Wymagana jest aktualizacja struktury bazy. Aktualizacja powinna być przeprowadzona, gdy inni użytkownicy nie korzystają z bazy. Zawiadom innych użytkowników, aby zamknęli program na czas przeprowadzenia aktualizacji. Aktualizować strukturę bazy teraz?", "Aktualizacja struktury bazy nr " + bazaver.ToString(), MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.No)
					{
						return false;
					}

					query = "ALTER TABLE db_users_dostep ALTER COLUMN dostep NVARCHAR(1000)";
					if (!FunBaza.ExecuteNonQuery(query))
					{
						return false;
					}
				}

				query = "SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'db_users_dostep' AND COLUMN_NAME = 'uprawnienia' AND CHARACTER_MAXIMUM_LENGTH = 100 ";

				if (FunBaza.Exists(query))
				{
					query = "ALTER TABLE db_users_dostep ALTER COLUMN uprawnienia NVARCHAR(1000)";
					if (!FunBaza.ExecuteNonQuery(query))
					{
						return false;
					}
				}
				// Saved only after both columns are handled. A failure above returns before this,
				// so step 1 is retried on the next start.
				FunBaza.ParametrZapisz("BazaWersja", bazaver.ToString());
			}

            if (bazaver < 2)
			{
				bazaver = 2;

				query = "SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'zak_dokumenty' AND COLUMN_NAME = 'dok_datawp' ";
				if (!FunBaza.Exists(query))
				{
					if (MessageBox.Show(par_parent, "Wymagana jest aktualizacja struktury bazy. Aktualizacja powinna być przeprowadzona, gdy inni użytkownicy nie korzystają z bazy. Zawiadom innych użytkowników, aby zamknęli program na czas przeprowadzenia aktualizacji. Aktualizować strukturę bazy teraz?", "Aktualizacja struktury bazy nr " + bazaver.ToString(), MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.No)
					{
						return false;
					}

					query = "ALTER TABLE zak_dokumenty ADD dok_datawp DATETIME ";
					if (!FunBaza.ExecuteNonQuery(query))
					{
						return false;
					}
				}
				FunBaza.ParametrZapisz("BazaWersja", bazaver.ToString());
            }

			if (bazaver < 3)
			{
				bazaver = 3;

				query = "SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'slo_rachunki_bankowe' ";
				if (!FunBaza.Exists(query))
				{
					if (MessageBox.Show(par_parent, "Wymagana jest aktualizacja struktury bazy. Aktualizacja powinna być przeprowadzona, gdy inni użytkownicy nie korzystają z bazy. Zawiadom innych użytkowników, aby zamknęli program na czas przeprowadzenia aktualizacji. Aktualizować strukturę bazy teraz?", "Aktualizacja struktury bazy nr " + bazaver.ToString(), MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.No)
					{
						return false;
					}

					query = "CREATE TABLE slo_rachunki_bankowe (rach_id int NOT NULL, nazwa nvarchar(50) NOT NULL, bank nvarchar(50) NOT NULL, rachunek nvarchar(100) NOT NULL, plik_format nvarchar(20) NULL ) ";
					// The result is not checked. The primary key statement below fails if the
					// table was not created, and that failure is what stops the step.
					FunBaza.ExecuteNonQuery(query);

					// The provider kind is compared with "sql" here. The branch taken decides
					// whether the key is declared CLUSTERED.
					if (ParBaza.BazaRodzaj == "sql")
					{
						query = "ALTER TABLE slo_rachunki_bankowe ADD  CONSTRAINT PK_slo_rachunki_bankowe PRIMARY KEY CLUSTERED (rach_id ASC) ";
					}
					else
					{
						query = "ALTER TABLE slo_rachunki_bankowe ADD CONSTRAINT PK_slo_rachunki_bankowe PRIMARY KEY (rach_id) ";
					}

					if (!FunBaza.ExecuteNonQuery(query))
					{
						return false;
					}
				}
				FunBaza.ParametrZapisz("BazaWersja", bazaver.ToString());
            }


			if (bazaver < 4)
			{
				bazaver = 4;

				query = "SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'zak_pliki_bankowe' ";
				if (!FunBaza.Exists(query))
				{
					if (MessageBox.Show(par_parent, "Wymagana jest aktualizacja struktury bazy. Aktualizacja powinna być przeprowadzona, gdy inni użytkownicy nie korzystają z bazy. Zawiadom innych użytkowników, aby zamknęli program na czas przeprowadzenia aktualizacji. Aktualizować strukturę bazy teraz?", "Aktualizacja struktury bazy nr " + bazaver.ToString(), MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.No)
					{
						return false;
					}

					query = "CREATE TABLE zak_pliki_bankowe ( pbn_id bigint NOT NULL, rach_id int NOT NULL, numer nvarchar(30) NULL, data datetime NOT NULL, opis nvarchar(30) NULL, plik image NULL, plik_nazwa nvarchar(250) NULL, wpr_user_id int NOT NULL, wpr_data datetime NULL, mod_user_id int NULL, mod_data datetime NULL, licz_wplat int NULL, razem_kwota money NULL )";
					FunBaza.ExecuteNonQuery(query);

					if (ParBaza.BazaRodzaj == "sql")
					{
						query = "ALTER TABLE zak_pliki_bankowe ADD CONSTRAINT PK_zak_pliki_bankowe PRIMARY KEY CLUSTERED (pbn_id ASC) ";
					}
					else
					{
						query = "ALTER TABLE zak_pliki_bankowe ADD CONSTRAINT PK_zak_pliki_bankowe PRIMARY KEY (pbn_id) ";
					}

					if (!FunBaza.ExecuteNonQuery(query))
					{
						return false;
					}
				}
				FunBaza.ParametrZapisz("BazaWersja", bazaver.ToString());
			}

			if (bazaver < 5)
			{
				bazaver = 5;


				query = "SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'zak_pliki_bankowe_pliki' ";
				if (!FunBaza.Exists(query))
				{
					if (MessageBox.Show(par_parent, "Wymagana jest aktualizacja struktury bazy. Aktualizacja powinna być przeprowadzona, gdy inni użytkownicy nie korzystają z bazy. Zawiadom innych użytkowników, aby zamknęli program na czas przeprowadzenia aktualizacji. Aktualizować strukturę bazy teraz?", "Aktualizacja struktury bazy nr " + bazaver.ToString(), MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.No)
					{
						return false;
					}

					query = "CREATE TABLE zak_pliki_bankowe_pliki ( plik_id bigint NOT NULL, pbn_id bigint NOT NULL, lp int NOT NULL, user_id int NULL, nazwa nvarchar(250) NULL, typ nvarchar(50) NULL, rozmiar bigint NULL, data datetime NULL, obraz image NULL)";
					FunBaza.ExecuteNonQuery(query);

					if (ParBaza.BazaRodzaj == "sql")
					{
						// The constraint name differs from the non-"sql" branch. Any code that
						// looks the key up by name has to match the branch that created it.
						query = "ALTER TABLE zak_pliki_bankowe_pliki ADD CONSTRAINT PK_zzak_pliki_bankowe_pliki PRIMARY KEY CLUSTERED (plik_id ASC) ";
					}
					else
					{
						query = "ALTER TABLE zak_pliki_bankowe_pliki ADD CONSTRAINT PK_zak_pliki_bankowe_pliki PRIMARY KEY (plik_id) ";
					}

					if (!FunBaza.ExecuteNonQuery(query))
					{
						return false;
					}
				}
				FunBaza.ParametrZapisz("BazaWersja", bazaver.ToString());
			}

			if (bazaver < 6)
			{
				bazaver = 6;
				query = "SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'zak_dokumenty' AND COLUMN_NAME = 'pbn_id' ";
				if (!FunBaza.Exists(query))
				{
					if (MessageBox.Show(par_parent, "Wymagana jest aktualizacja struktury bazy. Aktualizacja powinna być przeprowadzona, gdy inni użytkownicy nie korzystają z bazy. Zawiadom innych użytkowników, aby zamknęli program na czas przeprowadzenia aktualizacji. Aktualizować strukturę bazy teraz?", "Aktualizacja struktury bazy nr " + bazaver.ToString(), MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.No)
					{
						return false;
					}

					query = "ALTER TABLE zak_dokumenty ADD pbn_id bigint, rach_id int ";
					if (!FunBaza.ExecuteNonQuery(query))
					{
						return false;
					}
				}
				FunBaza.ParametrZapisz("BazaWersja", bazaver.ToString());
			}

			if (bazaver < 7)
			{
				bazaver = 7;

				query = "SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'slo_kontrahenci' AND COLUMN_NAME = 'split_payment' ";
				if (!FunBaza.Exists(query))
				{
					if (MessageBox.Show(par_parent, "Wymagana jest aktualizacja struktury bazy. Aktualizacja powinna być przeprowadzona, gdy inni użytkownicy nie korzystają z bazy. Zawiadom innych użytkowników, aby zamknęli program na czas przeprowadzenia aktualizacji. Aktualizować strukturę bazy teraz?", "Aktualizacja struktury bazy nr " + bazaver.ToString(), MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.No)
					{
						return false;
					}

					query = "ALTER TABLE slo_kontrahenci ADD split_payment bit NULL ";
					if (!FunBaza.ExecuteNonQuery(query))
					{
						return false;
					}
				}
				
				// These extra columns are added without a prompt, because the user has already
				// agreed at the split_payment check above.
				query = "SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'zak_pliki_bankowe' AND COLUMN_NAME = 'plik_nazwa_sp' ";
				if (!FunBaza.Exists(query))
				{
					query = "ALTER TABLE zak_pliki_bankowe ADD plik_nazwa_sp nvarchar(250) NULL ";
					if (!FunBaza.ExecuteNonQuery(query))
					{
						return false;
					}
				}

				query = "SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'zak_pliki_bankowe' AND COLUMN_NAME = 'plik_sp' ";
				if (!FunBaza.Exists(query))
				{
					query = "ALTER TABLE zak_pliki_bankowe ADD plik_sp IMAGE NULL ";
					if (!FunBaza.ExecuteNonQuery(query))
					{
						return false;
					}
				}

				query = "SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'zak_dokumenty' AND COLUMN_NAME = 'split_payment' ";
				if (!FunBaza.Exists(query))
				{
					query = "ALTER TABLE zak_dokumenty ADD split_payment bit NULL ";
					if (!FunBaza.ExecuteNonQuery(query))
					{
						return false;
					}
				}

				// This table and the columns below are created without an existence check. On a
				// repeat of step 7 the ALTER fails and the method returns false before the version
				// is saved.
				query = "CREATE TABLE slo_formy_platnosci (plat_id smallint NOT NULL, nazwa nvarchar(20) NOT NULL, dni smallint NULL DEFAULT 0, opis nvarchar(100) NULL ) ";
				FunBaza.ExecuteNonQuery(query);

				if (ParBaza.BazaRodzaj == "sql")
				{
					query = "ALTER TABLE slo_formy_platnosci ADD  CONSTRAINT PK_slo_formy_platnosci PRIMARY KEY CLUSTERED (plat_id ASC) ";
				}
				else
				{
					query = "ALTER TABLE slo_formy_platnosci ADD CONSTRAINT PK_slo_formy_platnosci PRIMARY KEY (plat_id) ";
				}

				if (!FunBaza.ExecuteNonQuery(query))
				{
					return false;
				}

				query = "ALTER TABLE zak_dokumenty ADD kon_rachunek nvarchar(100) NULL, plat_id int NULL, plat_termin datetime NULL, dok_zaplacono money NULL ";
				if (!FunBaza.ExecuteNonQuery(query))
				{
					return false;
				}
				FunBaza.ParametrZapisz("BazaWersja", bazaver.ToString());
            }

			if (bazaver < 8)
			{
				bazaver = 8;

				query = "SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'zak_dokumenty_wplaty' ";
				if (!FunBaza.Exists(query))
				{
					if (MessageBox.Show(par_parent, "Wymagana jest aktualizacja struktury bazy. Aktualizacja powinna być przeprowadzona, gdy inni użytkownicy nie korzystają z bazy. Zawiadom innych użytkowników, aby zamknęli program na czas przeprowadzenia aktualizacji. Aktualizować strukturę bazy teraz?", "Aktualizacja struktury bazy nr " + bazaver.ToString(), MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.No)
					{
						return false;
					}

					query = "CREATE TABLE zak_dokumenty_wplaty (wpl_id bigint NOT NULL, zak_id bigint NOT NULL, zak_lp int NOT NULL, data_zle datetime NOT NULL, rachunek nvarchar(100) NOT NULL, wpl_brutto money NOT NULL, wpl_vat money NULL, data_zap datetime NULL, pbn_id bigint NULL, pbn_lp int NULL) ";
					FunBaza.ExecuteNonQuery(query);

					if (ParBaza.BazaRodzaj == "sql")
					{
						query = "ALTER TABLE zak_dokumenty_wplaty ADD  CONSTRAINT PK_zak_dokumenty_wplaty PRIMARY KEY CLUSTERED (wpl_id ASC) ";
					}
					else
					{
						query = "ALTER TABLE zak_dokumenty_wplaty ADD CONSTRAINT PK_zak_dokumenty_wplaty PRIMARY KEY (wpl_id) ";
					}

					if (!FunBaza.ExecuteNonQuery(query))
					{
						return false;
					}

					query = "CREATE INDEX I1_zak_dokumenty_wplaty ON zak_dokumenty_wplaty (zak_id ASC, zak_lp ASC)";
					if (!FunBaza.ExecuteNonQuery(query))
					{
						return false;
					}

					query = "ALTER TABLE zak_dokumenty ADD dok_zlecono money NULL, dok_dozaplaty money NULL ";
					if (!FunBaza.ExecuteNonQuery(query))
					{
						return false;
					}

					// pbn_id was added to zak_dokumenty in step 6. Here it is dropped again once
					// payments live in zak_dokumenty_wplaty, but only when the wplaty table did
					// not exist yet.
					query = "SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'zak_dokumenty' AND COLUMN_NAME = 'pbn_id' ";
					if( FunBaza.Exists(query))
					{
						query = "ALTER TABLE zak_dokumenty DROP COLUMN pbn_id ";
						if (!FunBaza.ExecuteNonQuery(query))
						{
							return false;
						}

					}
				}
				FunBaza.ParametrZapisz("BazaWersja", bazaver.ToString());
            }

			if (bazaver < 9)
			{
				bazaver = 9;

				// Index lookup differs by provider. For "sql" the sys catalogue is queried instead
				// of INFORMATION_SCHEMA.
				query = "SELECT * FROM INFORMATION_SCHEMA.INDEXES WHERE INDEX_NAME = 'U1_zak_konta' ";
				if (ParBaza.BazaRodzaj == "sql")
				{
					query = "SELECT * FROM sys.INDEXES WHERE INDEX_NAME = 'U1_zak_konta' ";
				}

				if (!FunBaza.Exists(query))
				{
					if (MessageBox.Show(par_parent, "Wymagana jest aktualizacja struktury bazy. Aktualizacja powinna być przeprowadzona, gdy inni użytkownicy nie korzystają z bazy. Zawiadom innych użytkowników, aby zamknęli program na czas przeprowadzenia aktualizacji. Aktualizować strukturę bazy teraz?", "Aktualizacja struktury bazy nr " + bazaver.ToString(), MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.No)
					{
						return false;
					}

					// Dropping old indexes may fail when they do not exist. ExecuteNonQueryEX
					// throws instead of reporting, and the empty catch lets the create statements
					// run anyway.
					try
					{
						query = "DROP INDEX zak_konta.U1_zak_konta ";
						FunBaza.ExecuteNonQueryEX(query, ParBaza.BazaConStr);

						query = "DROP INDEX zak_konta.U2_zak_konta; ";
						FunBaza.ExecuteNonQueryEX(query, ParBaza.BazaConStr);
					}
					catch
					{ }

					query = "CREATE INDEX U1_zak_konta ON zak_konta (symbol ASC, nazwa ASC) ";
					if (!FunBaza.ExecuteNonQuery(query))
					{
						return false;
					}

					query = "CREATE INDEX U2_zak_konta ON zak_konta (parent_id ASC, symbol ASC, nazwa ASC)";
					if (!FunBaza.ExecuteNonQuery(query))
					{
						return false;
					}
				}
				FunBaza.ParametrZapisz("BazaWersja", bazaver.ToString());
			}


			if (bazaver < 10)
			{
				bazaver = 10;

				// Only the "Premium" program kind recalculates payment dates. Other kinds just
				// raise the version to 10.
				if (ParProg.ProgramRodzaj == "Premium")
				{
					if (MessageBox.Show(par_parent, "Wymagana jest aktualizacja bazy. Aktualizacja powinna być przeprowadzona, gdy inni użytkownicy nie korzystają z bazy. Zawiadom innych użytkowników, aby zamknęli program na czas przeprowadzenia aktualizacji. Aktualizować strukturę bazy teraz?", "Aktualizacja struktury bazy nr " + bazaver.ToString(), MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.No)
					{
						return false;
					}
					query = "SELECT count(*) FROM zak_dokumenty ";
					// Total used only for the progress text, e.g. "Aktualizacja bzy danych
					// 15/200".
					long doks = FunBaza.ExecuteSelectLong(query, 0, 0);
					if( doks > 0 )
                    {
						long licz = 0;

						// par_parent must be an mdiMenu here, otherwise the cast throws.
						mdiMenu par_form = (mdiMenu)par_parent;
						Application.DoEvents();
						par_form.Update();
						par_form.Invalidate();

						query = "SELECT zak_id FROM zak_dokumenty ORDER BY zak_id ";
						System.Data.OleDb.OleDbDataReader dr = FunBaza.ExecuteReader(query);
						while (dr.Read())
						{
							string zak_id = dr["zak_id"].ToString();


							query = "SELECT max(data_zap) FROM zak_dokumenty_wplaty WHERE zak_id = " + zak_id;
							// DateTime.MinValue is the marker for "no dated payment".
							// ExecuteSelectDate returns the default when max() yields NULL.
							DateTime dat = FunBaza.ExecuteSelectDate(query, DateTime.MinValue);

							if (dat != DateTime.MinValue)
							{
								query = "UPDATE zak_dokumenty SET dok_datazap = '@data_zap' WHERE zak_id = " + zak_id;
								// The "s" format gives a sortable ISO form such as
								// 2020-05-31T00:00:00, which SQL Server reads the same way
								// regardless of language settings.
								query = query.Replace("@data_zap", dat.ToString("s"));
								FunBaza.ExecuteNonQuery(query);
							}

							licz++;
							par_form.StatusText("Aktualizacja bzy danych " + licz.ToString() + "/" + doks.ToString() + " - proszę czekać....");
						}
                    }	
				}
				FunBaza.ParametrZapisz("BazaWersja", bazaver.ToString());
			}

			return wynik;
		}

		#endregion

		#region "METODY PRODUKCYJNE"
		/// <summary>
		/// Odczytyje załącznik dokumentu z bazy, plik_id to identyfikator wiersza
		/// </summary>
		/// <param name="par_plikid"></param>
		/// <returns></returns>
		public static Stream DokPlikFromDatabase(Int64 par_plikid)
		{
			string cmd = "SELECT obraz FROM zak_dokumenty_pliki where plik_id = " + par_plikid.ToString();
			return PlikFromDatabase(cmd);
		}


		#endregion
	}
}
