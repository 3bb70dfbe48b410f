// Stand-in for System.Data.OleDb.OleDbDataReader: reads an SQLite result (see OleDb.cs) and hands
// each value over in the .NET type SQL Server gives for the column's SQL type (Typy.cs).
using System;
using System.Collections;
using System.Data;
using System.Data.Common;

namespace System.Data.OleDb
{
	public class OleDbDataReader : DbDataReader
	{
		KontrolerDb.Wynik wynik;
		OleDbConnection polaczenie;
		CommandBehavior zachowanie;
		bool zamkniety;

		internal OleDbDataReader(KontrolerDb.Wynik w, OleDbConnection con, CommandBehavior behavior)
		{
			wynik = w;
			polaczenie = con;
			zachowanie = behavior;
		}

		/// <summary>
		/// Depth is fixed at 0 here, whereas the OleDb class reports how deeply the current row is
		/// nested in a chaptered (hierarchical) rowset.
		/// </summary>
		public override int Depth { get { return 0; } }
		public override int FieldCount { get { return wynik.Zrodlo.FieldCount; } }
		public override bool HasRows { get { return wynik.Zrodlo.HasRows; } }
		public override bool IsClosed { get { return zamkniety; } }
		public override int RecordsAffected { get { return wynik.Zrodlo.RecordsAffected; } }

		public override object this[int ordinal] { get { return GetValue(ordinal); } }
		public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }

		public override void Close()
		{
			if (zamkniety) return;
			zamkniety = true;
			wynik.Zamknij();
			polaczenie.czytniki.Remove(this);
			if (polaczenie.baza != null) polaczenie.baza.czytniki.Remove(this);
			if ((zachowanie & CommandBehavior.CloseConnection) != 0) polaczenie.Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) Close();
			base.Dispose(disposing);
		}

		public override bool Read()
		{
			if (zamkniety) throw new InvalidOperationException("Invalid attempt to call Read when reader is closed.");
			return wynik.Zrodlo.Read();
		}

		public override bool NextResult() { return wynik.Nastepny(); }

		public override string GetName(int ordinal) { return wynik.Zrodlo.GetName(ordinal); }
		/// <summary>
		/// Only a case-insensitive search is made, and the first match wins. The OleDb class tries
		/// an exact, case-sensitive match first, so it can tell apart two columns whose names
		/// differ only in case.
		/// </summary>
		public override int GetOrdinal(string name)
		{
			for (int i = 0; i < FieldCount; i++)
				if (string.Equals(GetName(i), name, StringComparison.OrdinalIgnoreCase)) return i;
			throw new IndexOutOfRangeException(name);
		}

		public override string GetDataTypeName(int ordinal) { return KontrolerDb.Typy.NazwaOleDb(wynik.Typ(ordinal)); }
		public override Type GetFieldType(int ordinal) { return KontrolerDb.Typy.TypNet(wynik.Typ(ordinal)); }

		public override object GetValue(int ordinal)
		{
			return KontrolerDb.Typy.Wartosc(wynik.Zrodlo.GetValue(ordinal), wynik.Typ(ordinal));
		}

		public override int GetValues(object[] values)
		{
			int n = Math.Min(values.Length, FieldCount);
			for (int i = 0; i < n; i++) values[i] = GetValue(i);
			return n;
		}

		public override bool IsDBNull(int ordinal) { return wynik.Zrodlo.IsDBNull(ordinal); }

		public override bool GetBoolean(int ordinal) { return (bool)GetValue(ordinal); }
		public override byte GetByte(int ordinal) { return Convert.ToByte(GetValue(ordinal)); }
		public override char GetChar(int ordinal) { return GetString(ordinal)[0]; }
		public override DateTime GetDateTime(int ordinal) { return (DateTime)GetValue(ordinal); }
		public override decimal GetDecimal(int ordinal) { return (decimal)GetValue(ordinal); }
		public override double GetDouble(int ordinal) { return (double)GetValue(ordinal); }
		public override float GetFloat(int ordinal) { return (float)GetValue(ordinal); }
		public override Guid GetGuid(int ordinal) { return (Guid)GetValue(ordinal); }
		public override short GetInt16(int ordinal) { return (short)GetValue(ordinal); }
		public override int GetInt32(int ordinal) { return (int)GetValue(ordinal); }
		public override long GetInt64(int ordinal) { return (long)GetValue(ordinal); }
		public override string GetString(int ordinal) { return (string)GetValue(ordinal); }

		public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
		{
			byte[] b = (byte[])GetValue(ordinal);
			if (buffer == null) return b.Length;
			int n = (int)Math.Max(0, Math.Min(length, b.Length - dataOffset));
			Array.Copy(b, dataOffset, buffer, bufferOffset, n);
			return n;
		}

		public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
		{
			string s = GetString(ordinal);
			if (buffer == null) return s.Length;
			int n = (int)Math.Max(0, Math.Min(length, s.Length - dataOffset));
			s.CopyTo((int)dataOffset, buffer, bufferOffset, n);
			return n;
		}

		public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }

		public override DataTable GetSchemaTable()
		{
			DataTable t = wynik.Zrodlo.GetSchemaTable();
			if (t == null) return null;
			for (int i = 0; i < t.Rows.Count && i < FieldCount; i++)
			{
				string typ = wynik.Typ(i);
				t.Rows[i]["DataType"] = KontrolerDb.Typy.TypNet(typ);
				int rozmiar = KontrolerDb.Typy.Rozmiar(typ);
				if (rozmiar > 0) t.Rows[i]["ColumnSize"] = rozmiar;
			}
			return t;
		}
	}
}
