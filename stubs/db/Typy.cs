// Part of the SQL Server CE / SQL Server stand-in (stubs/db): the .NET types SQL Server gives for
// its column types (int -> Int32, bigint -> Int64, money/decimal -> Decimal, bit -> Boolean,
// datetime -> DateTime, image -> byte[], nvarchar/ntext -> String), applied to SQLite's values.
using System;
using System.Globalization;

namespace KontrolerDb
{
	internal static class Typy
	{
		/// <summary>Base name of an SQL type: "nvarchar(50)" -> "nvarchar"</summary>
		internal static string Nazwa(string typ)
		{
			typ = (typ ?? "").Trim().ToLowerInvariant();
			int i = typ.IndexOf('(');
			if (i >= 0) typ = typ.Substring(0, i).Trim();
			return typ;
		}

		internal static Type TypNet(string typ)
		{
			switch (Nazwa(typ))
			{
				case "int": case "integer": return typeof(int);
				case "bigint": return typeof(long);
				case "smallint": return typeof(short);
				case "tinyint": return typeof(byte);
				case "bit": return typeof(bool);
				case "money": case "smallmoney": case "decimal": case "numeric": return typeof(decimal);
				case "float": return typeof(double);
				case "real": return typeof(float);
				case "datetime": case "date": case "smalldatetime": return typeof(DateTime);
				case "image": case "varbinary": case "binary": case "blob": return typeof(byte[]);
				case "uniqueidentifier": return typeof(Guid);
				// Every other type name falls to String and DBTYPE_WVARCHAR here, unlike SQL
				// Server, which gives TimeSpan for time, DateTime for datetime2, DateTimeOffset
				// for datetimeoffset and byte[] for timestamp/rowversion.
				default: return typeof(string);
			}
		}

		internal static string NazwaOleDb(string typ)
		{
			switch (Nazwa(typ))
			{
				case "int": case "integer": return "DBTYPE_I4";
				case "bigint": return "DBTYPE_I8";
				case "smallint": return "DBTYPE_I2";
				case "tinyint": return "DBTYPE_UI1";
				case "bit": return "DBTYPE_BOOL";
				case "money": case "smallmoney": return "DBTYPE_CY";
				case "decimal": case "numeric": return "DBTYPE_NUMERIC";
				case "float": return "DBTYPE_R8";
				case "real": return "DBTYPE_R4";
				case "datetime": case "date": case "smalldatetime": return "DBTYPE_DBTIMESTAMP";
				case "image": case "varbinary": case "binary": case "blob": return "DBTYPE_BYTES";
				case "uniqueidentifier": return "DBTYPE_GUID";
				default: return "DBTYPE_WVARCHAR";
			}
		}

		/// <summary>Length of a text type: "nvarchar(50)" -> 50; 0 when none is given</summary>
		internal static int Rozmiar(string typ)
		{
			typ = typ ?? "";
			int i = typ.IndexOf('('), j = typ.IndexOf(')');
			int n;
			if (TypNet(typ) == typeof(string) && i > 0 && j > i && int.TryParse(typ.Substring(i + 1, j - i - 1).Split(',')[0].Trim(), out n)) return n;
			return 0;
		}

		/// <summary>The value SQLite gave, in the .NET type of the SQL type</summary>
		internal static object Wartosc(object v, string typ)
		{
			if (v == null || v is DBNull) return DBNull.Value;
			Type t = TypNet(typ);
			if (t.IsInstanceOfType(v)) return v;
			CultureInfo ci = CultureInfo.InvariantCulture;
			if (t == typeof(string))
			{
				if (v is DateTime) return ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss", ci);
				if (v is double) return ((double)v).ToString("R", ci);
				if (v is byte[]) return System.Text.Encoding.UTF8.GetString((byte[])v);
				return Convert.ToString(v, ci);
			}
			if (t == typeof(byte[]))
			{
				if (v is string) return System.Text.Encoding.UTF8.GetBytes((string)v);
				return v;
			}
			if (t == typeof(DateTime))
			{
				if (v is string) return Data((string)v);
				if (v is double || v is long) return new DateTime(1900, 1, 1).AddDays(Convert.ToDouble(v));
				return v;
			}
			if (t == typeof(bool))
			{
				if (v is string) { string s = ((string)v).Trim(); return s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase); }
				return Convert.ToDouble(v, ci) != 0;
			}
			if (t == typeof(Guid)) return new Guid(v.ToString());
			if (v is string) v = decimal.Parse(((string)v).Trim(), NumberStyles.Float, ci);
			if (v is bool) v = (bool)v ? 1 : 0;
			return Convert.ChangeType(v, t, ci);
		}

		static readonly string[] formaty = { "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-dd", "yyyyMMdd", "yyyy-MM-dd HH:mm", "yyyyMMdd HH:mm:ss" };

		internal static DateTime Data(string s)
		{
			DateTime d;
			if (DateTime.TryParseExact(s.Trim(), formaty, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) return d;
			return DateTime.Parse(s, CultureInfo.InvariantCulture);
		}

		/// <summary>Text form a date is stored in (sorts and compares like SQL Server's datetime)</summary>
		internal static string Tekst(DateTime d)
		{
			return d.Millisecond == 0 ? d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) : d.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
		}
	}
}
