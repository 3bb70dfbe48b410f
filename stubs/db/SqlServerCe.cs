// Stand-in for System.Data.SqlServerCe (SQL Server Compact is a Windows library): the engine that
// creates and shrinks an "sdf" file, and the native connection/command the program uses for file
// blobs. The "sdf" file is an SQLite file (see Baza.cs); the work goes through the OleDb stand-in.
using System;
using System.Data.OleDb;

namespace System.Data.SqlServerCe
{
	public class SqlCeConnection : OleDbConnection
	{
		public SqlCeConnection() { }
		public SqlCeConnection(string connectionString) : base(connectionString) { }
	}

	public class SqlCeCommand : OleDbCommand
	{
		public SqlCeCommand() { }
		public SqlCeCommand(string commandText) : base(commandText) { }
		public SqlCeCommand(string commandText, SqlCeConnection connection) : base(commandText, connection) { }
	}

	public class SqlCeEngine : IDisposable
	{
		public SqlCeEngine() { }
		public SqlCeEngine(string connectionString) { LocalConnectionString = connectionString; }

		public string LocalConnectionString { get; set; }

		/// <summary>Creates a new, empty database file</summary>
		public void CreateDatabase() { KontrolerDb.Baza.UtworzPlik(LocalConnectionString); }

		/// <summary>Reclaims the free space of the file</summary>
		public void Shrink() { KontrolerDb.Baza.Kompaktuj(LocalConnectionString); }

		public void Dispose() { }
	}
}
