// Stand-in for System.Data.OleDb (Mono has no OLE DB: "OleDb is not implemented"). The providers
// the program names (Microsoft.SQLSERVER.CE.OLEDB.3.5 for an "sdf" file, SQLOLEDB for an "svr"
// server) are served by SQLite through Mono.Data.Sqlite; see Baza.cs (files, connections) and
// Tlumacz.cs (the T-SQL / SQL CE the program sends, translated for SQLite).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	/// <summary>
	/// OleDbConnection opens a shared Baza through Baza.Otworz and releases it on Close, after
	/// closing its readers and rolling back its open transaction; OleDbTransaction is a savepoint
	/// on that Baza. OleDbCommand passes itself to Baza.Czytaj or Baza.Wykonaj and registers each
	/// reader with both the connection and the Baza, so closing or vacuuming can close the readers
	/// first. The adapter and command builder use ? placeholders, and the builder hooks RowUpdating
	/// through the adapter's internal event.
	/// </summary>
	public class OleDbConnection : DbConnection
	{
		string conStr = "";
		ConnectionState stan = ConnectionState.Closed;
		internal KontrolerDb.Baza baza;
		internal List<OleDbDataReader> czytniki = new List<OleDbDataReader>();
		internal OleDbTransaction transakcja;

		public OleDbConnection() { }
		public OleDbConnection(string connectionString) { conStr = connectionString ?? ""; }

		public override string ConnectionString { get { return conStr; } set { conStr = value ?? ""; } }
		public override string Database { get { return baza != null ? baza.Katalog : KontrolerDb.Baza.Opis(conStr).Katalog; } }
		public override string DataSource { get { return KontrolerDb.Baza.Opis(conStr).Serwer; } }
		/// <summary>
		/// Gives the SQLite library version rather than a server's version string.
		/// </summary>
		public override string ServerVersion { get { return "SQLite " + SqliteConnection.SQLiteVersion; } }
		public override ConnectionState State { get { return stan; } }

		public override void Open()
		{
			if (stan == ConnectionState.Open) throw new InvalidOperationException("The connection is already open.");
			baza = KontrolerDb.Baza.Otworz(conStr);
			stan = ConnectionState.Open;
		}

		public override void Close()
		{
			foreach (OleDbDataReader r in czytniki.ToArray()) r.Close();
			czytniki.Clear();
			// an open transaction ends with the connection
			if (transakcja != null && baza != null) { try { transakcja.Rollback(); } catch { } }
			if (baza != null) baza.Zwolnij();
			baza = null;
			stan = ConnectionState.Closed;
		}

		/// <summary>
		/// Unlike OleDbConnection, which switches to the named database, this always throws
		/// NotSupportedException.
		/// </summary>
		public override void ChangeDatabase(string databaseName) { throw new NotSupportedException(); }

		public new OleDbTransaction BeginTransaction() { return BeginTransaction(IsolationLevel.ReadCommitted); }
		public new OleDbTransaction BeginTransaction(IsolationLevel isolationLevel)
		{
			return (OleDbTransaction)BeginDbTransaction(isolationLevel);
		}
		/// <summary>
		/// Unlike OleDbConnection, which throws when a transaction is already pending, a second
		/// call here starts a nested savepoint, and the connection keeps only the newest; the
		/// isolation level is only reported, with no effect on SQLite.
		/// </summary>
		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
		{
			if (stan != ConnectionState.Open) throw new InvalidOperationException("The connection is closed.");
			return transakcja = new OleDbTransaction(this, isolationLevel);
		}

		public new OleDbCommand CreateCommand() { return new OleDbCommand("", this); }
		protected override DbCommand CreateDbCommand() { return CreateCommand(); }

		internal KontrolerDb.Baza Baza
		{
			get
			{
				if (stan != ConnectionState.Open || baza == null) throw new InvalidOperationException("ExecuteReader requires an open and available Connection. The connection's current state is closed.");
				return baza;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && stan == ConnectionState.Open) Close();
			base.Dispose(disposing);
		}
	}

	public class OleDbTransaction : DbTransaction
	{
		OleDbConnection polaczenie;
		IsolationLevel poziom;
		string punkt;
		bool zakonczona;

		internal OleDbTransaction(OleDbConnection con, IsolationLevel level)
		{
			polaczenie = con;
			poziom = level;
			punkt = con.Baza.TransakcjaStart();
		}

		public new OleDbConnection Connection { get { return zakonczona ? null : polaczenie; } }
		protected override DbConnection DbConnection { get { return Connection; } }
		public override IsolationLevel IsolationLevel { get { return poziom; } }

		public override void Commit()
		{
			if (zakonczona) throw new InvalidOperationException("This OleDbTransaction has completed; it is no longer usable.");
			zakonczona = true;
			if (polaczenie.transakcja == this) polaczenie.transakcja = null;
			polaczenie.Baza.TransakcjaKoniec(punkt, true);
		}

		public override void Rollback()
		{
			if (zakonczona) throw new InvalidOperationException("This OleDbTransaction has completed; it is no longer usable.");
			zakonczona = true;
			if (polaczenie.transakcja == this) polaczenie.transakcja = null;
			polaczenie.Baza.TransakcjaKoniec(punkt, false);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && !zakonczona && polaczenie.State == ConnectionState.Open)
			{
				try { Rollback(); } catch { }
			}
			base.Dispose(disposing);
		}
	}

	public class OleDbCommand : DbCommand, ICloneable
	{
		string tekst = "";
		OleDbConnection polaczenie;
		OleDbTransaction transakcja;
		OleDbParameterCollection parametry = new OleDbParameterCollection();

		public OleDbCommand() { }
		public OleDbCommand(string cmdText) { tekst = cmdText ?? ""; }
		public OleDbCommand(string cmdText, OleDbConnection connection) { tekst = cmdText ?? ""; polaczenie = connection; }
		public OleDbCommand(string cmdText, OleDbConnection connection, OleDbTransaction transaction) { tekst = cmdText ?? ""; polaczenie = connection; transakcja = transaction; }

		public override string CommandText { get { return tekst; } set { tekst = value ?? ""; } }
		public override int CommandTimeout { get; set; } = 30;
		public override CommandType CommandType { get; set; } = CommandType.Text;
		public override bool DesignTimeVisible { get; set; }
		public override UpdateRowSource UpdatedRowSource { get; set; } = UpdateRowSource.Both;

		public new OleDbConnection Connection { get { return polaczenie; } set { polaczenie = value; } }
		protected override DbConnection DbConnection { get { return polaczenie; } set { polaczenie = (OleDbConnection)value; } }
		public new OleDbTransaction Transaction { get { return transakcja; } set { transakcja = value; } }
		protected override DbTransaction DbTransaction { get { return transakcja; } set { transakcja = (OleDbTransaction)value; } }
		public new OleDbParameterCollection Parameters { get { return parametry; } }
		protected override DbParameterCollection DbParameterCollection { get { return parametry; } }

		public new OleDbParameter CreateParameter() { return new OleDbParameter(); }
		protected override DbParameter CreateDbParameter() { return CreateParameter(); }

		/// <summary>
		/// Both do nothing here, unlike OleDbCommand, which tries to cancel a running command and
		/// prepares the command on the data source.
		/// </summary>
		public override void Cancel() { }
		public override void Prepare() { }

		KontrolerDb.Baza Baza
		{
			get
			{
				if (polaczenie == null) throw new InvalidOperationException("ExecuteReader: Connection property has not been initialized.");
				return polaczenie.Baza;
			}
		}

		public new OleDbDataReader ExecuteReader() { return ExecuteReader(CommandBehavior.Default); }
		public new OleDbDataReader ExecuteReader(CommandBehavior behavior)
		{
			// Unlike OleDbCommand, the Transaction property is never checked against the
			// connection's pending transaction, so a command without it still runs.
			OleDbDataReader r = new OleDbDataReader(Baza.Czytaj(this, behavior), polaczenie, behavior);
			polaczenie.czytniki.Add(r);
			Baza.czytniki.Add(r);
			return r;
		}
		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return ExecuteReader(behavior); }

		public override int ExecuteNonQuery() { return Baza.Wykonaj(this); }

		public override object ExecuteScalar()
		{
			using (OleDbDataReader r = ExecuteReader())
			{
				if (r.Read() && r.FieldCount > 0) return r.GetValue(0);
				return null;
			}
		}

		public object Clone()
		{
			OleDbCommand k = new OleDbCommand(tekst, polaczenie, transakcja);
			k.CommandType = CommandType;
			k.CommandTimeout = CommandTimeout;
			k.UpdatedRowSource = UpdatedRowSource;
			foreach (OleDbParameter p in parametry) k.Parameters.Add((OleDbParameter)((ICloneable)p).Clone());
			return k;
		}
	}

	public class OleDbParameter : DbParameter, ICloneable
	{
		string nazwa = "";
		string kolumna = "";
		object wartosc;

		public OleDbParameter() { }
		public OleDbParameter(string name, object value) { nazwa = name ?? ""; wartosc = value; }
		public override DbType DbType { get; set; } = DbType.String;
		public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
		public override bool IsNullable { get; set; }
		public override string ParameterName { get { return nazwa; } set { nazwa = value ?? ""; } }
		public override int Size { get; set; }
		public override string SourceColumn { get { return kolumna; } set { kolumna = value ?? ""; } }
		public override bool SourceColumnNullMapping { get; set; }
		public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
		public override object Value { get { return wartosc; } set { wartosc = value; } }
		public override void ResetDbType() { DbType = DbType.String; }

		public object Clone()
		{
			OleDbParameter p = new OleDbParameter(nazwa, wartosc);
			p.DbType = DbType; p.Direction = Direction; p.IsNullable = IsNullable;
			p.Size = Size; p.SourceColumn = kolumna; p.SourceColumnNullMapping = SourceColumnNullMapping; p.SourceVersion = SourceVersion;
			return p;
		}
	}

	public class OleDbParameterCollection : DbParameterCollection
	{
		List<OleDbParameter> lista = new List<OleDbParameter>();
		object zamek = new object();

		public OleDbParameter Add(OleDbParameter value) { lista.Add(value); return value; }
		public OleDbParameter AddWithValue(string parameterName, object value) { return Add(new OleDbParameter(parameterName, value)); }

		public new OleDbParameter this[int index] { get { return lista[index]; } set { lista[index] = value; } }
		public new OleDbParameter this[string name] { get { return lista[IndexOf(name)]; } set { lista[IndexOf(name)] = value; } }

		public override int Add(object value) { lista.Add((OleDbParameter)value); return lista.Count - 1; }
		public override void AddRange(Array values) { foreach (object o in values) Add(o); }
		public override void Clear() { lista.Clear(); }
		public override bool Contains(object value) { return lista.Contains((OleDbParameter)value); }
		public override bool Contains(string value) { return IndexOf(value) >= 0; }
		public override void CopyTo(Array array, int index) { ((ICollection)lista).CopyTo(array, index); }
		public override int Count { get { return lista.Count; } }
		public override IEnumerator GetEnumerator() { return lista.GetEnumerator(); }
		public override int IndexOf(object value) { return lista.IndexOf((OleDbParameter)value); }
		public override int IndexOf(string parameterName)
		{
			for (int i = 0; i < lista.Count; i++)
				if (string.Equals(lista[i].ParameterName, parameterName, StringComparison.OrdinalIgnoreCase)) return i;
			return -1;
		}
		public override void Insert(int index, object value) { lista.Insert(index, (OleDbParameter)value); }
		public override bool IsFixedSize { get { return false; } }
		public override bool IsReadOnly { get { return false; } }
		public override bool IsSynchronized { get { return false; } }
		public override void Remove(object value) { lista.Remove((OleDbParameter)value); }
		public override void RemoveAt(int index) { lista.RemoveAt(index); }
		public override void RemoveAt(string parameterName) { lista.RemoveAt(IndexOf(parameterName)); }
		protected override DbParameter GetParameter(int index) { return lista[index]; }
		protected override DbParameter GetParameter(string parameterName) { return lista[IndexOf(parameterName)]; }
		protected override void SetParameter(int index, DbParameter value) { lista[index] = (OleDbParameter)value; }
		protected override void SetParameter(string parameterName, DbParameter value) { lista[IndexOf(parameterName)] = (OleDbParameter)value; }
		public override object SyncRoot { get { return zamek; } }
	}

	public class OleDbDataAdapter : DbDataAdapter
	{
		public OleDbDataAdapter() { }
		public OleDbDataAdapter(OleDbCommand selectCommand) { SelectCommand = selectCommand; }
		public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection) { SelectCommand = new OleDbCommand(selectCommandText, selectConnection); }
		public OleDbDataAdapter(string selectCommandText, string selectConnectionString) { SelectCommand = new OleDbCommand(selectCommandText, new OleDbConnection(selectConnectionString)); }

		public new OleDbCommand SelectCommand { get { return (OleDbCommand)base.SelectCommand; } set { base.SelectCommand = value; } }
		public new OleDbCommand InsertCommand { get { return (OleDbCommand)base.InsertCommand; } set { base.InsertCommand = value; } }
		public new OleDbCommand UpdateCommand { get { return (OleDbCommand)base.UpdateCommand; } set { base.UpdateCommand = value; } }
		public new OleDbCommand DeleteCommand { get { return (OleDbCommand)base.DeleteCommand; } set { base.DeleteCommand = value; } }

		internal event EventHandler<RowUpdatingEventArgs> Aktualizacja;
		protected override void OnRowUpdating(RowUpdatingEventArgs value)
		{
			if (Aktualizacja != null) Aktualizacja(this, value);
		}
	}

	public class OleDbCommandBuilder : DbCommandBuilder
	{
		public OleDbCommandBuilder() { QuotePrefix = "["; QuoteSuffix = "]"; }
		public OleDbCommandBuilder(OleDbDataAdapter adapter) : this() { DataAdapter = adapter; }

		public new OleDbDataAdapter DataAdapter { get { return (OleDbDataAdapter)base.DataAdapter; } set { base.DataAdapter = value; } }
		public new OleDbCommand GetInsertCommand() { return (OleDbCommand)base.GetInsertCommand(); }
		public new OleDbCommand GetUpdateCommand() { return (OleDbCommand)base.GetUpdateCommand(); }
		public new OleDbCommand GetDeleteCommand() { return (OleDbCommand)base.GetDeleteCommand(); }

		/// <summary>
		/// Does nothing here, unlike OleDbCommandBuilder, which sets each parameter's provider
		/// type, size and precision from the schema.
		/// </summary>
		protected override void ApplyParameterInfo(DbParameter parameter, DataRow row, StatementType statementType, bool whereClause) { }
		protected override string GetParameterName(int parameterOrdinal) { return "p" + parameterOrdinal; }
		protected override string GetParameterName(string parameterName) { return parameterName; }
		protected override string GetParameterPlaceholder(int parameterOrdinal) { return "?"; }

		OleDbDataAdapter podpiety;
		protected override void SetRowUpdatingHandler(DbDataAdapter adapter)
		{
			OleDbDataAdapter a = (OleDbDataAdapter)adapter;
			if (a == podpiety) { a.Aktualizacja -= Aktualizacja; podpiety = null; }
			else { a.Aktualizacja += Aktualizacja; podpiety = a; }
		}

		void Aktualizacja(object sender, RowUpdatingEventArgs e) { RowUpdatingHandler(e); }
	}
}
