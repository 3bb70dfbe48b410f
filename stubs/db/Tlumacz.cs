// Part of the SQL Server CE / SQL Server stand-in (stubs/db): the T-SQL / SQL CE the program sends,
// translated for SQLite: TOP n, GETDATE, DATEPART, DATEDIFF, DATEADD, CONVERT(...,112|120), CAST,
// LEN, ISNULL, SUBSTRING, NCHAR, "+" on text and on numbers, @@IDENTITY, @@VERSION,
// DELETE without FROM, [names], N'..', ISO date literals, "?" parameters, INFORMATION_SCHEMA,
// sys.tables and the DDL (IDENTITY, text columns compared without case, ALTER TABLE forms,
// DROP INDEX t.i). Also the SQLite functions this needs.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace KontrolerDb
{
	internal class Przeklad
	{
		internal string Sql;
		internal List<string> Parametry = new List<string>();
		internal int Pytajniki;
		internal List<string> Wyrazenia;
		internal string[] ZmianaKolumny;
		internal bool Ddl;
	}

	enum R { Spacja, Slowo, Nazwa, Tekst, Liczba, Param, Znak, Surowy, Grupa }

	class Tok
	{
		internal R r;
		internal string t;
		internal List<Tok> g;
		internal Tok(R r, string t) { this.r = r; this.t = t; }
		internal Tok(List<Tok> g) { r = R.Grupa; this.g = g; t = ""; }
		internal bool Jest(string s) { return r == R.Slowo && string.Equals(t, s, StringComparison.OrdinalIgnoreCase); }
		internal bool Znak(string s) { return r == R.Znak && t == s; }
	}

	internal static class Tlumacz
	{
		#region tokens

		static List<Tok> Tokeny(string s)
		{
			List<Tok> l = new List<Tok>();
			int i = 0, n = s.Length;
			while (i < n)
			{
				char c = s[i];
				int j = i;
				if (char.IsWhiteSpace(c)) { while (j < n && char.IsWhiteSpace(s[j])) j++; l.Add(new Tok(R.Spacja, " ")); }
				else if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (j < n && s[j] != '\n') j++; l.Add(new Tok(R.Spacja, " ")); }
				else if (c == '/' && i + 1 < n && s[i + 1] == '*') { j = s.IndexOf("*/", i + 2); j = j < 0 ? n : j + 2; l.Add(new Tok(R.Spacja, " ")); }
				else if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\''))
				{
					j = c == '\'' ? i + 1 : i + 2;
					StringBuilder b = new StringBuilder();
					while (j < n)
					{
						if (s[j] == '\'') { if (j + 1 < n && s[j + 1] == '\'') { b.Append('\''); j += 2; continue; } j++; break; }
						b.Append(s[j++]);
					}
					l.Add(new Tok(R.Tekst, b.ToString()));
				}
				else if (c == '[' || c == '"')
				{
					char z = c == '[' ? ']' : '"';
					StringBuilder b = new StringBuilder();
					j = i + 1;
					while (j < n)
					{
						if (s[j] == z) { if (j + 1 < n && s[j + 1] == z) { b.Append(z); j += 2; continue; } j++; break; }
						b.Append(s[j++]);
					}
					l.Add(new Tok(R.Nazwa, b.ToString()));
				}
				else if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
				{
					while (j < n && (char.IsDigit(s[j]) || s[j] == '.')) j++;
					if (j < n && (s[j] == 'e' || s[j] == 'E') && j + 1 < n && (char.IsDigit(s[j + 1]) || ((s[j + 1] == '-' || s[j + 1] == '+') && j + 2 < n && char.IsDigit(s[j + 2]))))
					{ j += 2; while (j < n && char.IsDigit(s[j])) j++; }
					l.Add(new Tok(R.Liczba, s.Substring(i, j - i)));
				}
				else if (c == '@' && i + 1 < n && s[i + 1] == '@') { j = i + 2; while (j < n && (char.IsLetterOrDigit(s[j]) || s[j] == '_')) j++; l.Add(new Tok(R.Slowo, s.Substring(i, j - i))); }
				else if (c == '@') { j = i + 1; while (j < n && (char.IsLetterOrDigit(s[j]) || s[j] == '_')) j++; l.Add(j > i + 1 ? new Tok(R.Param, s.Substring(i, j - i)) : new Tok(R.Znak, c.ToString())); }
				else if (c == '?') { j = i + 1; l.Add(new Tok(R.Param, "?")); }
				else if (char.IsLetter(c) || c == '_' || c == '#')
				{
					while (j < n && (char.IsLetterOrDigit(s[j]) || s[j] == '_' || s[j] == '$' || s[j] == '#')) j++;
					l.Add(new Tok(R.Slowo, s.Substring(i, j - i)));
				}
				else
				{
					string dwa = i + 1 < n ? s.Substring(i, 2) : "";
					if (dwa == "!=" || dwa == "<>" || dwa == "<=" || dwa == ">=" || dwa == "!<" || dwa == "!>" || dwa == "||") j = i + 2; else j = i + 1;
					l.Add(new Tok(R.Znak, s.Substring(i, j - i)));
				}
				i = j;
			}
			return l;
		}

		/// <summary>Nests the tokens between brackets into groups</summary>
		static List<Tok> Grupy(List<Tok> l, ref int i)
		{
			List<Tok> w = new List<Tok>();
			while (i < l.Count)
			{
				Tok t = l[i++];
				if (t.Znak("(")) w.Add(new Tok(Grupy(l, ref i)));
				else if (t.Znak(")")) return w;
				else w.Add(t);
			}
			return w;
		}

		static void Pisz(List<Tok> l, StringBuilder b)
		{
			foreach (Tok t in l)
			{
				switch (t.r)
				{
					case R.Grupa: b.Append('('); Pisz(t.g, b); b.Append(')'); break;
					case R.Nazwa: b.Append('"').Append(t.t.Replace("\"", "\"\"")).Append('"'); break;
					case R.Tekst: b.Append('\'').Append(t.t.Replace("'", "''")).Append('\''); break;
					case R.Slowo:
					case R.Liczba:
					case R.Param:
					case R.Znak:
					case R.Surowy:
						if (b.Length > 0 && t.r != R.Znak && (char.IsLetterOrDigit(b[b.Length - 1]) || b[b.Length - 1] == '_')) b.Append(' ');
						b.Append(t.t); break;
					default: b.Append(t.t); break;
				}
			}
		}

		static string Tekst(List<Tok> l) { StringBuilder b = new StringBuilder(); Pisz(l, b); return b.ToString().Trim(); }

		/// <summary>Tokens without spaces</summary>
		static List<Tok> Bez(List<Tok> l) { return l.FindAll(t => t.r != R.Spacja); }

		static List<List<Tok>> Argumenty(List<Tok> g)
		{
			List<List<Tok>> a = new List<List<Tok>>();
			List<Tok> b = new List<Tok>();
			foreach (Tok t in g)
			{
				if (t.Znak(",")) { a.Add(b); b = new List<Tok>(); }
				else b.Add(t);
			}
			if (a.Count > 0 || Bez(b).Count > 0) a.Add(b);
			return a;
		}

		static Tok S(string s) { return new Tok(R.Surowy, s); }

		static List<Tok> L(params Tok[] t) { return new List<Tok>(t); }
		

		#endregion

		#region translation

		internal static Przeklad Przeloz(string tsql)
		{
			Przeklad p = new Przeklad();
			List<Tok> tokeny = Tokeny(tsql ?? "");
			foreach (Tok t in tokeny)
				if (t.r == R.Param && t.t == "?") t.t = "@p" + p.Pytajniki++;
			int i = 0;
			List<Tok> drzewo = Grupy(tokeny, ref i);
			StringBuilder wynik = new StringBuilder();
			List<Tok> zdanie = new List<Tok>();
			List<List<Tok>> zdania = new List<List<Tok>>();
			foreach (Tok t in drzewo)
			{
				if (t.Znak(";")) { zdania.Add(zdanie); zdanie = new List<Tok>(); }
				else zdanie.Add(t);
			}
			zdania.Add(zdanie);
			foreach (List<Tok> z in zdania)
			{
				List<Tok> b = Bez(z);
				if (b.Count == 0) continue;
				if (p.Wyrazenia == null && b[0].Jest("SELECT")) p.Wyrazenia = ListaWyboru(z);
				string s = Zdanie(z, p);
				if (s == null) continue;
				if (wynik.Length > 0) wynik.Append(";\n");
				wynik.Append(s);
			}
			p.Sql = wynik.ToString();
			return p;
		}

		static string Zdanie(List<Tok> z, Przeklad p)
		{
			List<Tok> b = Bez(z);
			string w0 = b[0].t.ToUpperInvariant(), w1 = b.Count > 1 ? b[1].t.ToUpperInvariant() : "";
			if (b[0].r == R.Slowo && (w0 == "CREATE" || w0 == "ALTER" || w0 == "DROP")) p.Ddl = true;
			// SET IDENTITY_INSERT is dropped, and the identity trigger only fills a NULL, so an
			// explicit value always lands in an identity column here. SQL Server rejects such a
			// value unless IDENTITY_INSERT is ON for that table.
			if (w0 == "SET" && w1 == "IDENTITY_INSERT") return null;
			if (w0 == "CREATE" && w1 == "TABLE") return UtworzTabele(b, p);
			if (w0 == "ALTER" && w1 == "TABLE" && b.Count > 3) return ZmienTabele(b, p);
			if (w0 == "DROP" && w1 == "INDEX" && b.Count >= 5 && b[3].Znak("."))
				return "DROP INDEX " + Tekst(L(b[4]));
			if (w0 == "CREATE")
				z = z.FindAll(t => !(t.Jest("CLUSTERED") || t.Jest("NONCLUSTERED")));
			Przetworz(z, p, true);
			return Tekst(z);
		}

		static readonly HashSet<string> slowaKluczowe = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
		{
			"SELECT", "FROM", "WHERE", "AND", "OR", "NOT", "ON", "WHEN", "THEN", "ELSE", "CASE", "END", "AS", "LIKE", "IN",
			"BETWEEN", "IS", "SET", "VALUES", "BY", "HAVING", "ORDER", "GROUP", "JOIN", "INNER", "LEFT", "RIGHT", "OUTER",
			"UNION", "ALL", "DISTINCT", "TOP", "INTO", "UPDATE", "DELETE", "INSERT", "EXISTS", "ESCAPE", "ASC", "DESC", "WITH"
		};

		/// <summary>Rewrites one list of tokens (a statement or the inside of brackets) and its groups</summary>
		static void Przetworz(List<Tok> l, Przeklad p, bool zdanie)
		{
			// nested groups first
			foreach (Tok t in l) if (t.r == R.Grupa) Przetworz(t.g, p, false);

			for (int i = 0; i < l.Count; i++)
			{
				Tok t = l[i];
				int nast = Nastepny(l, i);
				Tok n = nast >= 0 ? l[nast] : null;
				if (t.r == R.Param)
				{
					if (!p.Parametry.Contains(t.t)) p.Parametry.Add(t.t);
				}
				else if (t.r == R.Tekst)
				{
					if (Regex.IsMatch(t.t, @"^\d{4}-\d\d-\d\dT\d\d:\d\d(:\d\d(\.\d+)?)?$")) t.t = t.t.Replace('T', ' ');
				}
				else if (t.r == R.Slowo && (t.t.Equals("limit", StringComparison.OrdinalIgnoreCase) || t.t.Equals("do", StringComparison.OrdinalIgnoreCase)))
				{
					t.r = R.Nazwa;
				}
				else if (t.Jest("@@IDENTITY")) { l[i] = S("last_insert_rowid()"); }
				else if (t.Jest("@@VERSION")) { l[i] = S("('Microsoft SQL Server (SQLite ' || sqlite_version() || ')')"); }
				else if (t.Jest("INFORMATION_SCHEMA") && n != null && n.Znak(".") && Nastepny(l, nast) >= 0)
				{
					int k = Nastepny(l, nast);
					string widok = l[k].t.ToUpperInvariant();
					string zap = null;
					if (widok == "TABLES") zap = "(SELECT 'main' AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, name AS TABLE_NAME, 'BASE TABLE' AS TABLE_TYPE FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite%')";
					else if (widok == "COLUMNS") zap = "(SELECT m.name AS TABLE_NAME, c.name AS COLUMN_NAME, c.cid + 1 AS ORDINAL_POSITION, CASE WHEN c.\"notnull\" = 0 THEN 'YES' ELSE 'NO' END AS IS_NULLABLE, lower(CASE WHEN instr(c.type, '(') > 0 THEN substr(c.type, 1, instr(c.type, '(') - 1) ELSE c.type END) AS DATA_TYPE, CASE WHEN instr(c.type, '(') > 0 AND lower(c.type) LIKE '%char%' THEN CAST(substr(c.type, instr(c.type, '(') + 1) AS INTEGER) WHEN lower(c.type) = 'ntext' THEN 536870911 END AS CHARACTER_MAXIMUM_LENGTH, c.dflt_value AS COLUMN_DEFAULT FROM sqlite_master m JOIN pragma_table_info(m.name) c WHERE m.type = 'table')";
					else if (widok == "INDEXES") zap = "(SELECT m.tbl_name AS TABLE_NAME, m.name AS INDEX_NAME FROM sqlite_master m WHERE m.type = 'index')";
					if (zap != null) { l.RemoveRange(i, k - i + 1); l.Insert(i, S(zap)); }
				}
				else if (t.Jest("sys") && n != null && n.Znak(".") && Nastepny(l, nast) >= 0 && l[Nastepny(l, nast)].Jest("tables"))
				{
					int k = Nastepny(l, nast);
					l.RemoveRange(i, k - i + 1);
					l.Insert(i, S("(SELECT name FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite%')"));
				}
				else if (t.r == R.Slowo && n != null && n.r == R.Grupa && !slowaKluczowe.Contains(t.t))
				{
					Tok f = Wywolanie(t.t.ToUpperInvariant(), n.g);
					if (f != null) { l.RemoveRange(i, nast - i + 1); l.Insert(i, f); }
				}
			}

			// SELECT [DISTINCT] TOP n -> LIMIT n at the end of that select
			for (int i = 0; i < l.Count; i++)
			{
				if (!l[i].Jest("TOP")) continue;
				int k = Nastepny(l, i);
				if (k < 0) continue;
				string ile = l[k].r == R.Grupa ? Tekst(l[k].g) : l[k].t;
				l.RemoveRange(i, k - i + 1);
				int koniec = i;
				while (koniec < l.Count && !l[koniec].Jest("UNION")) koniec++;
				l.Insert(koniec, S(" LIMIT " + ile + " "));
			}

			// DELETE table WHERE -> DELETE FROM table WHERE
			if (zdanie)
			{
				int d = Nastepny(l, -1);
				if (d >= 0 && l[d].Jest("DELETE"))
				{
					int k = Nastepny(l, d);
					if (k >= 0 && !l[k].Jest("FROM")) l.Insert(k, new Tok(R.Slowo, "FROM"));
				}
			}

			Plusy(l);
		}

		static int Nastepny(List<Tok> l, int i)
		{
			for (int j = i + 1; j < l.Count; j++) if (l[j].r != R.Spacja) return j;
			return -1;
		}


		/// <summary>Functions of T-SQL given in SQLite's terms</summary>
		static Tok Wywolanie(string nazwa, List<Tok> g)
		{
			List<List<Tok>> a = Argumenty(g);
			string czesc = a.Count > 0 ? Tekst(a[0]).ToLowerInvariant() : "";
			switch (nazwa)
			{
				// GETDATE gives local time as text to whole seconds, while SQL Server's returns a
				// datetime that keeps fractions of a second.
				case "GETDATE":
					return S("strftime('%Y-%m-%d %H:%M:%S', 'now', 'localtime')");
				case "LEN": return Wolaj("length", L(Wolaj("rtrim", g)));
				case "ISNULL": return Wolaj("ifnull", g);
				case "SUBSTRING": return Wolaj("substr", g);
				case "NCHAR": return Wolaj("char", g);
				case "DATEPART":
				case "DATEDIFF":
				case "DATEADD":
					// run by the functions below: a number given for a date counts days from 1900-01-01
					if (a.Count != (nazwa == "DATEPART" ? 2 : 3)) return null;
					a[0] = L(new Tok(R.Tekst, czesc));
					return Wolaj("tsql_" + nazwa.ToLowerInvariant(), Polacz(a.Count == 2 ? new List<Tok>[] { a[0], przecinek, a[1] } : new List<Tok>[] { a[0], przecinek, a[1], przecinek, a[2] }));
				case "CONVERT":
					if (a.Count < 2) return null;
					string typ = czesc.Replace(" ", "");
					string styl = a.Count > 2 ? Tekst(a[2]) : "";
					int dl = Typy.Rozmiar(typ);
					if (Typy.TypNet(typ) == typeof(string))
					{
						// Only styles 112 and 120 are formatted; any other style code gives the
						// plain text of the value, where SQL Server formats each of its styles
						// (103 gives dd/mm/yyyy, for one).
						string f = styl == "112" ? "%Y%m%d" : styl == "120" ? "%Y-%m-%d %H:%M:%S" : null;
						List<Tok> w = f != null ? L(S("strftime('" + f + "', "), new Tok(a[1]), S(")")) : L(S("CAST("), new Tok(a[1]), S(" AS TEXT)"));
						if (dl > 0) return Wolaj("substr", Polacz(w, L(S(", 1, " + dl))));
						return Wolaj("", w);
					}
					return Wolaj("CAST", Polacz(a[1], L(S(" AS " + TypSqlite(typ)))));
				case "CAST":
					{
						List<Tok> b = Bez(g);
						int k = b.FindLastIndex(t => t.Jest("AS"));
						if (k < 0) return null;
						int gdzie = g.LastIndexOf(b[k]);
						string typ2 = Tekst(g.GetRange(gdzie + 1, g.Count - gdzie - 1)).Replace(" ", "");
						List<Tok> x = g.GetRange(0, gdzie);
						if (Typy.TypNet(typ2) == typeof(string))
						{
							int d2 = Typy.Rozmiar(typ2);
							List<Tok> w = L(S("CAST("), new Tok(x), S(" AS TEXT)"));
							if (d2 > 0) return Wolaj("substr", Polacz(w, L(S(", 1, " + d2))));
							return Wolaj("", w);
						}
						// A CAST to a date type passes the expression through unchanged, with no
						// conversion or check, whereas SQL Server converts it and raises an error
						// on text it cannot read as a date.
						if (Typy.TypNet(typ2) == typeof(DateTime)) return Wolaj("", x);
						return Wolaj("CAST", Polacz(x, L(S(" AS " + TypSqlite(typ2)))));
					}
			}
			return null;
		}

		static string TypSqlite(string typ)
		{
			Type t = Typy.TypNet(typ);
			if (t == typeof(int) || t == typeof(long) || t == typeof(short) || t == typeof(byte) || t == typeof(bool)) return "INTEGER";
			if (t == typeof(double) || t == typeof(float)) return "REAL";
			if (t == typeof(decimal)) return "NUMERIC";
			if (t == typeof(byte[])) return "BLOB";
			return "TEXT";
		}

		static List<Tok> Polacz(params List<Tok>[] czesci)
		{
			List<Tok> w = new List<Tok>();
			foreach (List<Tok> c in czesci) w.AddRange(c);
			return w;
		}

		/// <summary>"(name(args))" as one token; an empty name gives just the brackets</summary>
		static Tok Wolaj(string nazwa, List<Tok> arg)
		{
			List<Tok> w = new List<Tok>();
			if (nazwa.Length > 0) w.Add(S(nazwa));
			w.Add(new Tok(arg));
			return new Tok(w);
		}

		static readonly List<Tok> przecinek = new List<Tok> { new Tok(R.Znak, ",") };

		/// <summary>"+" of SQL Server joins text and adds numbers: a + b -> tsql_plus(a, b)</summary>
		static void Plusy(List<Tok> l)
		{
			while (true)
			{
				int i = l.FindIndex(t => t.Znak("+"));
				if (i < 0) return;
				// operands reach over operators of the same or a higher rank; two operands side by
				// side (an alias, a keyword) end them, except a function name before its brackets
				int a = i;
				bool operand = true;
				while (a > 0)
				{
					Tok t = l[a - 1];
					if (t.r == R.Spacja) a--;
					else if (Operand(t) && (operand || (t.r == R.Slowo && l[Nastepny(l, a - 1)].r == R.Grupa))) { a--; operand = false; }
					else if (!operand && (t.Znak("-") || t.Znak("*") || t.Znak("/") || t.Znak("%") || t.Znak("."))) { a--; operand = true; }
					else break;
				}
				while (a < i && l[a].r == R.Spacja) a++;
				int b = i;
				operand = true;
				while (b + 1 < l.Count)
				{
					Tok t = l[b + 1];
					if (t.r == R.Spacja) b++;
					else if (Operand(t) && (operand || (t.r == R.Grupa && (l[b].r == R.Slowo || l[b].r == R.Surowy)))) { b++; operand = false; }
					else if (!operand && (t.Znak("*") || t.Znak("/") || t.Znak("%") || t.Znak("."))) { b++; operand = true; }
					else if (operand && t.Znak("-")) b++;
					else break;
				}
				while (b > i && l[b].r == R.Spacja) b--;
				List<Tok> lewy = l.GetRange(a, i - a), prawy = l.GetRange(i + 1, b - i);
				if (Bez(lewy).Count == 0) { l.RemoveAt(i); continue; }
				Tok f = Wolaj("tsql_plus", Polacz(lewy, L(new Tok(R.Znak, ",")), prawy));
				l.RemoveRange(a, b - a + 1);
				l.Insert(a, S(" "));
				l.Insert(a + 1, f);
			}
		}

		static bool Operand(Tok t)
		{
			if (t.r == R.Slowo) return !slowaKluczowe.Contains(t.t) || t.Jest("END");
			return t.r == R.Nazwa || t.r == R.Tekst || t.r == R.Liczba || t.r == R.Param || t.r == R.Grupa || t.r == R.Surowy;
		}

		#endregion

		#region DDL

		static string Kolumna(List<Tok> seg, ref string tozsamosc)
		{
			// name type[(n)] [IDENTITY(s,i)] [NULL|NOT NULL] [DEFAULT x] ...
			List<string> w = new List<string>();
			w.Add(Tekst(L(seg[0])));
			int k = 1;
			if (seg.Count > 1)
			{
				string typ = seg[1].t;
				k = 2;
				if (seg.Count > 2 && seg[2].r == R.Grupa) { typ += "(" + Tekst(seg[2].g) + ")"; k = 3; }
				if (Typy.TypNet(typ) == typeof(string)) typ += " COLLATE PL";
				w.Add(typ);
			}
			bool ident = false;
			for (int i = k; i < seg.Count; i++)
			{
				Tok t = seg[i];
				// The seed and step in IDENTITY(s,i) are skipped: the trigger copies the rowid, so
				// numbering does not start at the seed or move by the step as it does in SQL
				// Server.
				if (t.Jest("IDENTITY")) { ident = true; if (i + 1 < seg.Count && seg[i + 1].r == R.Grupa) i++; continue; }
				if (t.Jest("ROWGUIDCOL") || t.Jest("CLUSTERED") || t.Jest("NONCLUSTERED")) continue;
				if (ident && t.Jest("NOT") && i + 1 < seg.Count && seg[i + 1].Jest("NULL")) { i++; continue; }
				w.Add(Tekst(L(t)));
			}
			// an identity column is filled in by a trigger after the insert, so it takes NULL first
			if (ident) tozsamosc = seg[0].t;
			return string.Join(" ", w.ToArray());
		}

		static string UtworzTabele(List<Tok> b, Przeklad p)
		{
			// CREATE TABLE name ( ... )
			if (b.Count < 4 || b[3].r != R.Grupa) throw new Exception("Incorrect syntax near 'TABLE'.");
			string tabela = Tekst(L(b[2]));
			string nazwa = b[2].t;
			List<string> czesci = new List<string>();
			string tozsamosc = null;
			foreach (List<Tok> a in Argumenty(b[3].g))
			{
				List<Tok> seg = Bez(a);
				if (seg.Count == 0) continue;
				if (seg[0].Jest("CONSTRAINT") || seg[0].Jest("PRIMARY") || seg[0].Jest("UNIQUE") || seg[0].Jest("FOREIGN") || seg[0].Jest("CHECK"))
				{
					seg = seg.FindAll(t => !(t.Jest("CLUSTERED") || t.Jest("NONCLUSTERED")));
					czesci.Add(Tekst(Odstepy(seg)));
				}
				else czesci.Add(Kolumna(seg, ref tozsamosc));
			}
			string s = "CREATE TABLE " + tabela + " (" + string.Join(", ", czesci.ToArray()) + ")";
			if (tozsamosc != null) s += ";\n" + Wyzwalacz(nazwa, tozsamosc);
			return s;
		}

		static string Wyzwalacz(string tabela, string kolumna)
		{
			string t = "\"" + tabela.Replace("\"", "\"\"") + "\"", k = "\"" + kolumna.Replace("\"", "\"\"") + "\"";
			return "CREATE TRIGGER \"" + (tabela + "_identity").Replace("\"", "\"\"") + "\" AFTER INSERT ON " + t + " FOR EACH ROW WHEN new." + k + " IS NULL BEGIN UPDATE " + t + " SET " + k + " = new.rowid WHERE rowid = new.rowid; END";
		}

		static List<Tok> Odstepy(List<Tok> l)
		{
			List<Tok> w = new List<Tok>();
			foreach (Tok t in l) { if (w.Count > 0 && t.r != R.Grupa && !t.Znak(",")) w.Add(new Tok(R.Spacja, " ")); w.Add(t); }
			return w;
		}

		static string ZmienTabele(List<Tok> b, Przeklad p)
		{
			string tabela = Tekst(L(b[2]));
			// ALTER TABLE t ADD CONSTRAINT n PRIMARY KEY [CLUSTERED] (cols) -> unique index
			if (b[3].Jest("ADD") && b.Count > 5 && b[4].Jest("CONSTRAINT"))
			{
				List<Tok> r = b.GetRange(6, b.Count - 6).FindAll(t => !(t.Jest("CLUSTERED") || t.Jest("NONCLUSTERED")));
				Tok kol = r.Find(t => t.r == R.Grupa);
				if ((r[0].Jest("PRIMARY") || r[0].Jest("UNIQUE")) && kol != null)
					return "CREATE UNIQUE INDEX " + Tekst(L(b[5])) + " ON " + tabela + " " + Tekst(L(kol));
				// Constraints other than PRIMARY KEY or UNIQUE with a column list (FOREIGN KEY,
				// CHECK, DEFAULT ... FOR) give no statement at all, so they are not enforced,
				// unlike in SQL Server.
				return null;
			}
			if (b[3].Jest("ADD"))
			{
				List<Tok> reszta = new List<Tok>();
				for (int i = 4; i < b.Count; i++) { if (i > 4) reszta.Add(new Tok(R.Spacja, " ")); reszta.Add(b[i]); }
				if (reszta.Count > 0 && reszta[0].Jest("COLUMN")) reszta.RemoveRange(0, Math.Min(2, reszta.Count));
				List<string> w = new List<string>();
				string tozsamosc = null;
				foreach (List<Tok> a in Argumenty(reszta))
				{
					w.Add("ALTER TABLE " + tabela + " ADD COLUMN " + Kolumna(Bez(a), ref tozsamosc));
					if (tozsamosc != null) { w.Add(Wyzwalacz(b[2].t, tozsamosc)); tozsamosc = null; }
				}
				return string.Join(";\n", w.ToArray());
			}
			if (b[3].Jest("ALTER") && b.Count > 5 && b[4].Jest("COLUMN"))
			{
				string tozsamosc = null;
				p.ZmianaKolumny = new string[] { b[2].t, b[5].t, Kolumna(b.GetRange(5, b.Count - 5), ref tozsamosc) };
				return "";
			}
			if (b[3].Jest("DROP") && b.Count > 4 && b[4].Jest("CONSTRAINT") && b.Count > 5)
				return "DROP INDEX IF EXISTS " + Tekst(L(b[5]));
			return Tekst(Odstepy(b));
		}

		/// <summary>The stored CREATE TABLE text with one column's definition replaced (ALTER COLUMN)</summary>
		internal static string ZmienDefinicje(string ddl, string kolumna, string definicja)
		{
			List<Tok> t = Tokeny(ddl);
			int i = 0;
			List<Tok> d = Grupy(t, ref i);
			List<Tok> b = Bez(d);
			Tok g = b.Find(x => x.r == R.Grupa);
			if (g == null) return null;
			List<string> czesci = new List<string>();
			bool jest = false;
			foreach (List<Tok> a in Argumenty(g.g))
			{
				List<Tok> seg = Bez(a);
				if (seg.Count > 0 && (seg[0].r == R.Slowo || seg[0].r == R.Nazwa) && string.Equals(seg[0].t, kolumna, StringComparison.OrdinalIgnoreCase))
				{ czesci.Add(definicja); jest = true; }
				else czesci.Add(Tekst(a));
			}
			if (!jest) return null;
			int k = d.IndexOf(g);
			return Tekst(d.GetRange(0, k)) + " (" + string.Join(", ", czesci.ToArray()) + ")";
		}

		#endregion

		#region select list and result types

		/// <summary>The expressions of the outer select list, in T-SQL (null when it holds "*")</summary>
		static List<string> ListaWyboru(List<Tok> z)
		{
			List<Tok> b = Bez(z);
			int i = 1;
			if (i < b.Count && (b[i].Jest("DISTINCT") || b[i].Jest("ALL"))) i++;
			if (i < b.Count && b[i].Jest("TOP")) i += 2;
			List<string> w = new List<string>();
			List<Tok> e = new List<Tok>();
			for (; i <= b.Count; i++)
			{
				if (i == b.Count || b[i].Znak(",") || b[i].Jest("FROM") || b[i].Jest("INTO") || b[i].Jest("UNION"))
				{
					if (e.Count == 0) return null;
					if (e[e.Count - 1].Znak("*")) return null;
					Tok ost = e[e.Count - 1], prz = e.Count >= 2 ? e[e.Count - 2] : null;
					if (prz != null && prz.Jest("AS")) e.RemoveRange(e.Count - 2, 2);
					else if (prz != null && (ost.r == R.Slowo || ost.r == R.Nazwa || ost.r == R.Tekst) && prz.r != R.Znak && (prz.r != R.Slowo || !slowaKluczowe.Contains(prz.t) || prz.Jest("END")))
						e.RemoveAt(e.Count - 1);
					if (e.Count >= 3 && (e[0].r == R.Slowo || e[0].r == R.Nazwa) && e[1].Znak("=")) e.RemoveRange(0, 2);
					w.Add(Tekst(Odstepy(e)));
					e = new List<Tok>();
					if (i == b.Count || !b[i].Znak(",")) break;
				}
				else e.Add(b[i]);
			}
			return w;
		}

		static int Ranga(string typ)
		{
			switch (Typy.Nazwa(typ))
			{
				case "datetime": return 9;
				case "float": return 8;
				case "real": return 7;
				case "decimal": case "numeric": return 6;
				case "money": return 5;
				case "bigint": return 4;
				case "int": return 3;
				case "smallint": return 2;
				// tinyint gets no rank, so it counts below bit, whereas in SQL Server's type
				// precedence tinyint stands above bit.
				case "bit": return 1;
			}
			return 0;
		}

		/// <summary>SQL type of a computed column as SQL Server gives it</summary>
		internal static string TypWyrazenia(string wyr, Baza baza, DbDataReader r)
		{
			if (wyr == null) return null;
			List<Tok> b = Bez(Tokeny(wyr));
			if (b.Count == 0) return null;
			string f = b[0].t.ToUpperInvariant();
			if (b[0].r == R.Slowo && b.Count > 1 && b[1].Znak("("))
			{
				switch (f)
				{
					case "COUNT": return "int";
					case "COUNT_BIG": return "bigint";
					case "LEN": case "DATEPART": case "DATEDIFF": return "int";
					case "GETDATE": case "DATEADD": return "datetime";
					case "CONVERT":
						{
							int k = 2; string t = "";
							while (k < b.Count && !b[k].Znak(",")) t += b[k++].t;
							return t;
						}
					case "CAST":
						{
							int k = b.FindLastIndex(x => x.Jest("AS"));
							string t = "";
							for (int j = k + 1; j > 0 && j < b.Count; j++) t += b[j].t;
							t = t.Substring(0, Math.Max(0, t.LastIndexOf(')')));
							int o = t.IndexOf('(');
							if (o >= 0 && t.IndexOf(')') < 0) t = t.Substring(0, o);
							return t;
						}
					case "SUBSTRING": case "REPLACE": case "UPPER": case "LOWER": case "LTRIM": case "RTRIM": case "LEFT": case "RIGHT": return "nvarchar";
				}
			}
			if (b[0].Jest("CASE"))
			{
				int k = b.FindIndex(x => x.Jest("THEN"));
				if (k > 0)
				{
					List<Tok> c = new List<Tok>();
					for (int j = k + 1; j < b.Count && !b[j].Jest("WHEN") && !b[j].Jest("ELSE") && !b[j].Jest("END"); j++) c.Add(b[j]);
					return TypWyrazenia(Tekst(Odstepy(c)), baza, r);
				}
			}
			if (b.Count == 1 && b[0].r == R.Liczba) return b[0].t.Contains(".") ? "numeric" : "int";
			if (b.Exists(x => x.r == R.Tekst)) return "nvarchar";
			string najlepszy = null;
			Dictionary<string, string> kol = baza.Kolumny;
			for (int j = 0; j < b.Count; j++)
			{
				Tok t = b[j];
				if (t.r != R.Slowo && t.r != R.Nazwa) continue;
				if (j + 1 < b.Count && b[j + 1].Znak("(")) continue;
				string typ;
				if (j >= 2 && b[j - 1].Znak(".") && kol.TryGetValue(b[j - 2].t + "." + t.t, out typ)) { }
				else if (!kol.TryGetValue(t.t, out typ)) continue;
				if (najlepszy == null || Ranga(typ) > Ranga(najlepszy)) najlepszy = typ;
			}
			return najlepszy;
		}

		#endregion
	}

	/// <summary>DATEPART, DATEDIFF and DATEADD of SQL Server (a number given for a date counts days from 1900-01-01)</summary>
	internal static class Daty
	{
		internal static DateTime? Data(object x, out bool liczba)
		{
			liczba = x is long || x is double;
			if (x == null || x is DBNull) return null;
			if (liczba) return new DateTime(1900, 1, 1).AddDays(Convert.ToDouble(x));
			return Typy.Data(Convert.ToString(x, CultureInfo.InvariantCulture));
		}

		internal static string Czesc(object c)
		{
			switch (Convert.ToString(c).ToLowerInvariant())
			{
				case "year": case "yy": case "yyyy": return "year";
				case "month": case "mm": case "m": return "month";
				case "day": case "dd": case "d": return "day";
			}
			// Only year, month and day are recognized; SQL Server's other dateparts (hour, minute,
			// second, week, quarter and the rest) give this error here.
			throw new Exception("'" + c + "' is not a recognized datepart option.");
		}
	}

	[SqliteFunction(Name = "tsql_datepart", Arguments = 2, FuncType = FunctionType.Scalar)]
	internal class FunkcjaDatepart : SqliteFunction
	{
		public override object Invoke(object[] args)
		{
			bool l;
			DateTime? d = Daty.Data(args[1], out l);
			if (d == null) return DBNull.Value;
			DateTime x = d.Value;
			switch (Daty.Czesc(args[0]))
			{
				case "year": return (long)x.Year;
				case "month": return (long)x.Month;
				default: return (long)x.Day;
			}
		}
	}

	[SqliteFunction(Name = "tsql_datediff", Arguments = 3, FuncType = FunctionType.Scalar)]
	internal class FunkcjaDatediff : SqliteFunction
	{
		public override object Invoke(object[] args)
		{
			bool l;
			DateTime? d1 = Daty.Data(args[1], out l), d2 = Daty.Data(args[2], out l);
			if (d1 == null || d2 == null) return DBNull.Value;
			DateTime a = d1.Value, b = d2.Value;
			switch (Daty.Czesc(args[0]))
			{
				case "year": return (long)(b.Year - a.Year);
				case "month": return (long)((b.Year - a.Year) * 12 + b.Month - a.Month);
				default: return (long)(b.Date - a.Date).Days;
			}
		}
	}

	[SqliteFunction(Name = "tsql_dateadd", Arguments = 3, FuncType = FunctionType.Scalar)]
	internal class FunkcjaDateadd : SqliteFunction
	{
		public override object Invoke(object[] args)
		{
			bool liczba;
			DateTime? d = Daty.Data(args[2], out liczba);
			if (d == null || args[1] == null || args[1] is DBNull) return DBNull.Value;
			int n = Convert.ToInt32(args[1], CultureInfo.InvariantCulture);
			DateTime x = d.Value;
			switch (Daty.Czesc(args[0]))
			{
				case "year": x = x.AddYears(n); break;
				case "month": x = x.AddMonths(n); break;
				default: x = x.AddDays(n); break;
			}
			// a day counted from 1900-01-01 (the date part of a datetime) compares as a date
			if (liczba && x.TimeOfDay == TimeSpan.Zero) return x.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
			return Typy.Tekst(x);
		}
	}

	/// <summary>SQL Server's "+": joins two texts, adds anything else</summary>
	[SqliteFunction(Name = "tsql_plus", Arguments = 2, FuncType = FunctionType.Scalar)]
	internal class FunkcjaPlus : SqliteFunction
	{
		public override object Invoke(object[] args)
		{
			object a = args[0], b = args[1];
			if (a == null || a is DBNull || b == null || b is DBNull) return DBNull.Value;
			if (a is string && b is string) return (string)a + (string)b;
			// Binary values give NULL here, while SQL Server's "+" joins two binary values.
			if (a is byte[] || b is byte[]) return DBNull.Value;
			// Text that does not parse as a number is joined to a number here, so 'abc' + 1 gives
			// 'abc1'. SQL Server tries to convert the text to a number and fails with a conversion
			// error.
			if (a is string && !(b is string) && !Liczba((string)a)) return (string)a + Convert.ToString(b, CultureInfo.InvariantCulture);
			if (b is string && !(a is string) && !Liczba((string)b)) return Convert.ToString(a, CultureInfo.InvariantCulture) + (string)b;
			if (a is long && b is long) return (long)a + (long)b;
			return Convert.ToDouble(a, CultureInfo.InvariantCulture) + Convert.ToDouble(b, CultureInfo.InvariantCulture);
		}

		static bool Liczba(string s)
		{
			double d;
			return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d);
		}
	}

	/// <summary>Text compared as SQL Server's Polish_CI_AS: Polish order, case ignored</summary>
	[SqliteFunction(Name = "PL", FuncType = FunctionType.Collation)]
	internal class SortowaniePL : SqliteFunction
	{
		static readonly CompareInfo pl = new CultureInfo("pl-PL").CompareInfo;
		public override int Compare(string a, string b)
		{
			return pl.Compare(a.TrimEnd(' '), b.TrimEnd(' '), CompareOptions.IgnoreCase);
		}
	}

	/// <summary>LIKE without regard to case for every letter (SQLite's own folds only A-Z), with T-SQL's [..] sets</summary>
	[SqliteFunction(Name = "like", Arguments = 2, FuncType = FunctionType.Scalar)]
	internal class FunkcjaLike : SqliteFunction
	{
		static Dictionary<string, Regex> wzory = new Dictionary<string, Regex>();

		public override object Invoke(object[] args)
		{
			if (args[0] == null || args[0] is DBNull || args[1] == null || args[1] is DBNull) return DBNull.Value;
			string wzor = Convert.ToString(args[0], CultureInfo.InvariantCulture), tekst = Convert.ToString(args[1], CultureInfo.InvariantCulture);
			Regex r;
			lock (wzory)
			{
				if (!wzory.TryGetValue(wzor, out r))
				{
					StringBuilder b = new StringBuilder("^");
					for (int i = 0; i < wzor.Length; i++)
					{
						char c = wzor[i];
						if (c == '%') b.Append(".*");
						else if (c == '_') b.Append('.');
						else if (c == '[' && wzor.IndexOf(']', i + 1) > i + 1)
						{
							int j = wzor.IndexOf(']', i + 1);
							string zb = wzor.Substring(i + 1, j - i - 1);
							b.Append('[').Append(zb.StartsWith("^") ? "^" + Regex.Escape(zb.Substring(1)).Replace("\\-", "-") : Regex.Escape(zb).Replace("\\-", "-")).Append(']');
							i = j;
						}
						else b.Append(Regex.Escape(c.ToString()));
					}
					b.Append('$');
					r = new Regex(b.ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant);
					wzory[wzor] = r;
				}
			}
			return r.IsMatch(tekst) ? 1L : 0L;
		}
	}
}
