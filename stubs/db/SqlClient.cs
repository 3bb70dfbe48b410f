// Stand-in for the System.Data.SqlClient classes the program names (no SQL Server runs here): the
// connection and command used for file blobs on an "svr" database, served like SQLOLEDB by the
// OleDb stand-in (a catalog is an SQLite file in the server folder, see Baza.cs).
using System;
using System.Data.OleDb;

namespace System.Data.SqlClient
{
	public class SqlConnection : OleDbConnection
	{
		public SqlConnection() { }
		public SqlConnection(string connectionString) : base(connectionString) { }
	}

	public class SqlCommand : OleDbCommand
	{
		public SqlCommand() { }
		public SqlCommand(string cmdText) : base(cmdText) { }
		public SqlCommand(string cmdText, SqlConnection connection) : base(cmdText, connection) { }
	}
}
