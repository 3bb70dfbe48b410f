// Part of the SQL Server CE / SQL Server stand-in (stubs/db): the database files behind the
// connection strings and the running of commands on them through Mono.Data.Sqlite.
// "sdf": Data Source (or DataSource) names the file, an SQLite file.
// "svr": Data Source names the server; a server on this machine (localhost, ".", "(local)",
// 127.0.0.1 or this machine's name, with any \instance or ,port) keeps each catalog as the SQLite
// file <catalog>.db in the folder named by the environment variable KONTROLER_SQL_FOLDER
// (default ~/.kontroler-sql); Initial Catalog=master answers sys.databases, CREATE/DROP DATABASE.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace KontrolerDb
{
	/// <summary>
	/// Parses a connection string into an Opis, then Otworz hands out one Baza per full file path
	/// (or per server folder for master, which opens an in-memory SQLite database), counting
	/// connections in uzycia so that the last Zwolnij closes it. Czytaj and Wykonaj first try
	/// Specjalne, which answers sp_spaceused, DBCC and the master commands from the files
	/// themselves. Any other command goes through Tlumacz.Przeloz, has its parameters bound by name
	/// or by ? position in Polecenie, and runs on the shared SQLite connection. Wynik wraps the
	/// resulting reader and works out each column's SQL type, caching it until the next result set.
	/// </summary>
	internal class Opis
	{
		internal string Rodzaj = "sdf";
		internal string Serwer = "";
		internal string Katalog = "";
		internal string Plik = "";
		internal bool Master { get { return Rodzaj == "svr" && Katalog.Equals("master", StringComparison.OrdinalIgnoreCase); } }
	}

	/// <summary>One open database file, shared by every connection to it in this program</summary>
	internal class Baza
	{
		static Dictionary<string, Baza> otwarte = new Dictionary<string, Baza>();
		static int punkty;

		internal string Plik;
		internal string Katalog;
		internal string Folder;
		internal bool Master;
		SqliteConnection sql;
		int uzycia;
		Dictionary<string, string> kolumny;
		List<string> tablice;

		static Baza()
		{
			SqliteFunction.RegisterFunction(typeof(FunkcjaPlus));
			SqliteFunction.RegisterFunction(typeof(SortowaniePL));
			SqliteFunction.RegisterFunction(typeof(FunkcjaLike));
			SqliteFunction.RegisterFunction(typeof(FunkcjaDatepart));
			SqliteFunction.RegisterFunction(typeof(FunkcjaDatediff));
			SqliteFunction.RegisterFunction(typeof(FunkcjaDateadd));
		}

		#region connection strings and files

		internal static Opis Opis(string conStr)
		{
			Opis o = new Opis();
			string zrodlo = "", katalog = null, dostawca = "";
			foreach (string czesc in (conStr ?? "").Split(';'))
			{
				int i = czesc.IndexOf('=');
				if (i < 0) continue;
				string klucz = Regex.Replace(czesc.Substring(0, i), @"\s+", "").ToLowerInvariant();
				string wartosc = czesc.Substring(i + 1).Trim();
				if (klucz == "datasource") zrodlo = wartosc;
				else if (klucz == "initialcatalog" || klucz == "database") katalog = wartosc;
				else if (klucz == "provider") dostawca = wartosc;
			}
			if (katalog != null || dostawca.ToUpperInvariant().StartsWith("SQLOLEDB"))
			{
				o.Rodzaj = "svr";
				o.Serwer = zrodlo;
				o.Katalog = string.IsNullOrEmpty(katalog) ? "master" : katalog;
				if (!o.Master) o.Plik = Path.Combine(SerwerFolder(zrodlo), o.Katalog + ".db");
			}
			else
			{
				o.Plik = zrodlo.Replace('\\', '/');
				o.Katalog = Path.GetFileName(o.Plik);
			}
			return o;
		}

		/// <summary>Folder of a server on this machine; any other server cannot be reached</summary>
		internal static string SerwerFolder(string serwer)
		{
			string nazwa = (serwer ?? "").Split(',')[0].Split('\\')[0].Trim().ToLowerInvariant();
			if (nazwa.StartsWith("tcp:")) nazwa = nazwa.Substring(4);
			if (!(nazwa == "" || nazwa == "." || nazwa == "(local)" || nazwa == "localhost" || nazwa == "127.0.0.1" || nazwa == Environment.MachineName.ToLowerInvariant()))
				throw new Exception("[DBNETLIB][ConnectionOpen (Connect()).]SQL Server does not exist or access denied.");
			string folder = Environment.GetEnvironmentVariable("KONTROLER_SQL_FOLDER");
			if (string.IsNullOrEmpty(folder))
				folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".kontroler-sql");
			Directory.CreateDirectory(folder);
			return folder;
		}

		internal static Baza Otworz(string conStr)
		{
			if (string.IsNullOrEmpty(conStr)) throw new InvalidOperationException("The ConnectionString property has not been initialized.");
			Opis o = Opis(conStr);
			string klucz = o.Master ? "master:" + SerwerFolder(o.Serwer) : Path.GetFullPath(o.Plik);
			lock (otwarte)
			{
				Baza b;
				if (!otwarte.TryGetValue(klucz, out b))
				{
					if (!o.Master && !File.Exists(o.Plik))
					{
						if (o.Rodzaj == "sdf")
							throw new Exception("The database file cannot be found. Check the path to the database. [ Data Source = " + o.Plik + " ]");
						throw new Exception("Cannot open database \"" + o.Katalog + "\" requested by the login. The login failed.");
					}
					b = new Baza();
					b.Master = o.Master;
					b.Katalog = o.Katalog;
					b.Plik = o.Master ? null : klucz;
					b.Folder = o.Rodzaj == "svr" ? SerwerFolder(o.Serwer) : null;
					b.sql = new SqliteConnection("Data Source=" + (o.Master ? ":memory:" : klucz) + ";Version=3;");
					b.sql.Open();
					using (SqliteCommand c = new SqliteCommand("PRAGMA busy_timeout = 30000", b.sql)) c.ExecuteNonQuery();
					otwarte[klucz] = b;
				}
				b.uzycia++;
				return b;
			}
		}

		/// <summary>A connection to this file is closed; the last one closes the file</summary>
		internal void Zwolnij()
		{
			lock (otwarte)
			{
				if (--uzycia > 0) return;
				Zamknij();
			}
		}

		void Zamknij()
		{
			foreach (KeyValuePair<string, Baza> p in new List<KeyValuePair<string, Baza>>(otwarte))
				if (p.Value == this) otwarte.Remove(p.Key);
			sql.Close();
			sql.Dispose();
		}

		/// <summary>Closes a file before it is deleted or recreated (connections to it fail afterwards)</summary>
		static void ZamknijPlik(string plik)
		{
			lock (otwarte)
			{
				Baza b;
				if (otwarte.TryGetValue(Path.GetFullPath(plik), out b)) b.Zamknij();
			}
		}

		/// <summary>SqlCeEngine.CreateDatabase: a new empty file</summary>
		internal static void UtworzPlik(string conStr)
		{
			Opis o = Opis(conStr);
			if (File.Exists(o.Plik)) throw new Exception("The database file already exists. [ Data Source = " + o.Plik + " ]");
			if (!Directory.Exists(Path.GetDirectoryName(Path.GetFullPath(o.Plik)))) throw new Exception("The path is not valid. Check the directory for the database. [ Path = " + o.Plik + " ]");
			ZamknijPlik(o.Plik);
			using (SqliteConnection c = new SqliteConnection("Data Source=" + o.Plik + ";Version=3;"))
			{
				c.Open();
				using (SqliteCommand k = new SqliteCommand("PRAGMA user_version = 1", c)) k.ExecuteNonQuery();
			}
		}

		/// <summary>SqlCeEngine.Shrink: rewrites the file without its free space</summary>
		internal static void Kompaktuj(string conStr)
		{
			Baza b = Otworz(conStr);
			try { b.Odkurz(); }
			finally { b.Zwolnij(); }
		}

		void Odkurz()
		{
			foreach (OleDbDataReader r in czytniki.ToArray()) r.Close();
			using (SqliteCommand c = new SqliteCommand("VACUUM", sql)) c.ExecuteNonQuery();
		}

		internal List<OleDbDataReader> czytniki = new List<OleDbDataReader>();

		#endregion

		#region transactions

		/// <summary>
		/// Unlike SQL Server, where each connection has its own transaction, a transaction here is
		/// a savepoint on the SQLite connection shared by every connection to the file, so their
		/// work falls inside it and a rollback undoes it too.
		/// </summary>
		internal string TransakcjaStart()
		{
			string p = "t" + (++punkty);
			using (SqliteCommand c = new SqliteCommand("SAVEPOINT " + p, sql)) c.ExecuteNonQuery();
			return p;
		}

		internal void TransakcjaKoniec(string punkt, bool zatwierdz)
		{
			// connections to one file share it, so an outer transaction may have ended this one
			using (SqliteCommand c = new SqliteCommand("SELECT 1", sql))
			{
				c.CommandText = zatwierdz ? "RELEASE " + punkt : "ROLLBACK TO " + punkt + "; RELEASE " + punkt;
				try { c.ExecuteNonQuery(); }
				catch (SqliteException ex) { if (ex.Message.IndexOf("no such savepoint", StringComparison.OrdinalIgnoreCase) < 0) throw; }
			}
		}

		#endregion

		#region commands

		internal Wynik Czytaj(OleDbCommand cmd, CommandBehavior zachowanie)
		{
			DataTable t = Specjalne(cmd);
			if (t != null) return new Wynik(t);
			Przeklad p = Tlumacz.Przeloz(cmd.CommandText);
			if (p.ZmianaKolumny != null) { ZmienKolumne(p); return new Wynik(new DataTable()); }
			SqliteCommand sc = Polecenie(p, cmd);
			SqliteDataReader r;
			try { r = sc.ExecuteReader(zachowanie & ~CommandBehavior.CloseConnection); }
			catch { sc.Dispose(); throw; }
			if (p.Ddl) kolumny = null;
			return new Wynik(r, sc, p.Wyrazenia, this);
		}

		internal int Wykonaj(OleDbCommand cmd)
		{
			DataTable t = Specjalne(cmd);
			if (t != null) return -1;
			Przeklad p = Tlumacz.Przeloz(cmd.CommandText);
			if (p.ZmianaKolumny != null) { ZmienKolumne(p); return -1; }
			SqliteCommand sc = Polecenie(p, cmd);
			try { return sc.ExecuteNonQuery(); }
			finally { sc.Dispose(); if (p.Ddl) kolumny = null; }
		}

		SqliteCommand Polecenie(Przeklad p, OleDbCommand cmd)
		{
			SqliteCommand sc = new SqliteCommand(p.Sql, sql);
			sc.CommandTimeout = cmd.CommandTimeout;
			int nr = 0;
			foreach (string nazwa in p.Parametry)
			{
				object v;
				if (nazwa.StartsWith("@p") && nazwa.Length > 2 && char.IsDigit(nazwa[2]) && p.Pytajniki > 0)
				{
					int i = int.Parse(nazwa.Substring(2));
					if (i >= cmd.Parameters.Count) throw new Exception("No value given for one or more required parameters.");
					v = cmd.Parameters[i].Value;
				}
				else
				{
					int i = cmd.Parameters.IndexOf(nazwa);
					if (i < 0 && nr < cmd.Parameters.Count) i = nr;
					if (i < 0) throw new Exception("Must declare the scalar variable \"" + nazwa + "\".");
					v = cmd.Parameters[i].Value;
				}
				nr++;
				sc.Parameters.AddWithValue(nazwa, Parametr(v));
			}
			return sc;
		}

		static object Parametr(object v)
		{
			if (v == null || v is DBNull) return DBNull.Value;
			if (v is DateTime) return Typy.Tekst((DateTime)v);
			if (v is bool) return (bool)v ? 1L : 0L;
			// A decimal goes to SQLite as a double, so unlike SQL Server's exact decimal it can
			// lose digits beyond double precision.
			if (v is decimal) return (double)(decimal)v;
			if (v is Guid) return v.ToString();
			if (v is char) return v.ToString();
			return v;
		}

		/// <summary>Commands answered from the files themselves: master, sp_spaceused, DBCC</summary>
		DataTable Specjalne(OleDbCommand cmd)
		{
			string s = cmd.CommandText.Trim().TrimEnd(';').Trim();
			Match m;
			if (cmd.CommandType == CommandType.StoredProcedure && s.Equals("sp_spaceused", StringComparison.OrdinalIgnoreCase))
			{
				// Unlike SQL Server, whose sp_spaceused without arguments returns two result sets,
				// this gives one row with the name, the file size and the free space in MB; for
				// example, 2560 pages of 4096 bytes give "10.00 MB".
				DataTable t = new DataTable();
				t.Columns.Add("database_name", typeof(string));
				t.Columns.Add("database_size", typeof(string));
				t.Columns.Add("unallocated space", typeof(string));
				long strony = Skalar("PRAGMA page_count"), wolne = Skalar("PRAGMA freelist_count"), rozmiar = Skalar("PRAGMA page_size");
				t.Rows.Add(Katalog, (strony * rozmiar / 1048576.0).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + " MB",
					(wolne * rozmiar / 1048576.0).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + " MB");
				return t;
			}
			if ((m = Regex.Match(s, @"^DBCC\s+INDEXDEFRAG\s*\(\s*[^,]*,\s*'([^']*)'\s*\)", RegexOptions.IgnoreCase)).Success)
			{
				using (SqliteCommand c = new SqliteCommand("REINDEX \"" + m.Groups[1].Value.Replace("\"", "\"\"") + "\"", sql)) c.ExecuteNonQuery();
				return new DataTable();
			}
			// Any arguments after SHRINKDATABASE are ignored and the whole file is vacuumed.
			if (Regex.IsMatch(s, @"^DBCC\s+SHRINKDATABASE\b", RegexOptions.IgnoreCase))
			{
				Odkurz();
				return new DataTable();
			}
			if (!Master) return null;
			if (Regex.IsMatch(s, @"^SELECT\s+count\(\*\)\s+FROM\s+sys\.databases\s+WHERE\s+Name\s*=\s*\?$", RegexOptions.IgnoreCase))
			{
				string nazwa = Convert.ToString(cmd.Parameters[0].Value);
				DataTable t = new DataTable();
				t.Columns.Add("", typeof(int));
				t.Rows.Add(File.Exists(PlikKatalogu(nazwa)) || nazwa.Equals("master", StringComparison.OrdinalIgnoreCase) ? 1 : 0);
				return t;
			}
			// Only the bracketed name is read; any ON or LOG clause is ignored, and the database
			// is a new empty SQLite file in the server folder.
			if ((m = Regex.Match(s, @"^CREATE\s+DATABASE\s+\[((?:[^\]]|\]\])+)\]", RegexOptions.IgnoreCase)).Success)
			{
				string plik = PlikKatalogu(m.Groups[1].Value.Replace("]]", "]"));
				if (File.Exists(plik)) throw new Exception("Database '" + m.Groups[1].Value + "' already exists. Choose a different database name.");
				UtworzPlik("Data Source=" + plik);
				return new DataTable();
			}
			if ((m = Regex.Match(s, @"^DROP\s+DATABASE\s+\[((?:[^\]]|\]\])+)\]", RegexOptions.IgnoreCase)).Success)
			{
				string plik = PlikKatalogu(m.Groups[1].Value.Replace("]]", "]"));
				if (!File.Exists(plik)) throw new Exception("Cannot drop the database '" + m.Groups[1].Value + "', because it does not exist or you do not have permission.");
				ZamknijPlik(plik);
				File.Delete(plik);
				return new DataTable();
			}
			return null;
		}

		string PlikKatalogu(string katalog)
		{
			if (katalog.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0) throw new Exception("Invalid database name '" + katalog + "'.");
			return Path.Combine(Folder, katalog + ".db");
		}

		long Skalar(string kom)
		{
			using (SqliteCommand c = new SqliteCommand(kom, sql)) return Convert.ToInt64(c.ExecuteScalar());
		}

		/// <summary>ALTER TABLE t ALTER COLUMN c type: the column's declared type is changed in place
		/// (SQLite keeps any value in any column, so the rows stay as they are)</summary>
		void ZmienKolumne(Przeklad p)
		{
			// Unlike SQL Server, existing values are neither converted to the new type nor checked
			// against it; only the stored CREATE TABLE text changes.
			string tabela = p.ZmianaKolumny[0], kolumna = p.ZmianaKolumny[1], definicja = p.ZmianaKolumny[2];
			string ddl;
			using (SqliteCommand c = new SqliteCommand("SELECT sql FROM sqlite_master WHERE type = 'table' AND name = @t COLLATE NOCASE", sql))
			{
				c.Parameters.AddWithValue("@t", tabela);
				ddl = c.ExecuteScalar() as string;
			}
			if (ddl == null) throw new Exception("Cannot find the object \"" + tabela + "\" because it does not exist or you do not have permissions.");
			string nowa = Tlumacz.ZmienDefinicje(ddl, kolumna, definicja);
			if (nowa == null) throw new Exception("Invalid column name '" + kolumna + "'.");
			long wersja = Skalar("PRAGMA schema_version");
			using (SqliteCommand c = new SqliteCommand("PRAGMA writable_schema = ON; UPDATE sqlite_master SET sql = @s WHERE type = 'table' AND name = @t COLLATE NOCASE; PRAGMA schema_version = " + (wersja + 1) + "; PRAGMA writable_schema = OFF;", sql))
			{
				c.Parameters.AddWithValue("@s", nowa);
				c.Parameters.AddWithValue("@t", tabela);
				c.ExecuteNonQuery();
			}
			kolumny = null;
		}

		#endregion

		#region result types

		/// <summary>Declared type of every column name in the database (for values of expressions)</summary>
		internal Dictionary<string, string> Kolumny
		{
			get
			{
				if (kolumny != null) return kolumny;
				Dictionary<string, string> k = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
				List<string> t = new List<string>();
				using (SqliteCommand c = new SqliteCommand("SELECT m.name, p.name, p.type FROM sqlite_master m JOIN pragma_table_info(m.name) p WHERE m.type = 'table' ORDER BY m.name, p.cid", sql))
				using (SqliteDataReader r = c.ExecuteReader())
					while (r.Read())
					{
						if (!t.Contains(r.GetString(0))) t.Add(r.GetString(0));
						string nazwa = r.GetString(1), typ = r.IsDBNull(2) ? "" : r.GetString(2);
						if (!k.ContainsKey(nazwa)) k[nazwa] = typ;
						k[r.GetString(0) + "." + nazwa] = typ;
					}
				tablice = t;
				return kolumny = k;
			}
		}

		internal List<string> Tablice { get { if (kolumny == null) { object o = Kolumny; } return tablice; } }

		#endregion
	}

	/// <summary>A result being read: SQLite's reader (or a table made here) and the SQL type of each column</summary>
	internal class Wynik
	{
		internal DbDataReader Zrodlo;
		SqliteCommand polecenie;
		List<string> wyrazenia;
		Baza baza;
		string[] typy;

		internal Wynik(DataTable t)
		{
			Zrodlo = t.CreateDataReader();
			typy = new string[t.Columns.Count];
			for (int i = 0; i < typy.Length; i++)
				typy[i] = t.Columns[i].DataType == typeof(int) ? "int" : "nvarchar";
		}

		internal Wynik(SqliteDataReader r, SqliteCommand c, List<string> w, Baza b)
		{
			Zrodlo = r;
			polecenie = c;
			wyrazenia = w;
			baza = b;
		}

		internal void Zamknij()
		{
			Zrodlo.Close();
			if (polecenie != null) polecenie.Dispose();
		}

		internal bool Nastepny()
		{
			wyrazenia = null;
			typy = null;
			return Zrodlo.NextResult();
		}

		internal string Typ(int i)
		{
			if (typy == null) typy = new string[Zrodlo.FieldCount];
			if (typy[i] != null) return typy[i];
			string t = Zrodlo.GetDataTypeName(i);
			if (string.IsNullOrEmpty(t))
				t = Tlumacz.TypWyrazenia(wyrazenia != null && i < wyrazenia.Count ? wyrazenia[i] : null, baza, Zrodlo);
			if (!string.IsNullOrEmpty(t)) return typy[i] = t;
			// otherwise from the value; a NULL (or no row yet) leaves it open for the next row
			object v = null;
			try { v = Zrodlo.GetValue(i); } catch { }
			if (v is long) return typy[i] = (long)v > int.MaxValue || (long)v < int.MinValue ? "bigint" : "int";
			if (v is double) return typy[i] = "float";
			if (v is byte[]) return typy[i] = "image";
			if (v is string) return typy[i] = "nvarchar";
			return "nvarchar";
		}
	}
}
