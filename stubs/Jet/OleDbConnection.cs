// Stand-in for the Microsoft Jet OLE DB engine (Access) over SQLite: the connection. The Data Source of the
// OLE DB connection string names the database file (a SQLite file that keeps the .mdb name the program gives).
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : DbConnection
    {
        private string _connectionString = "";
        internal SqliteConnection Sqlite;
        internal SqliteConnection Engine => Sqlite ?? throw new InvalidOperationException("The connection is not open.");

        public override string ConnectionString { get => _connectionString; set => _connectionString = value ?? ""; }
        public override string DataSource => new DbConnectionStringBuilder { ConnectionString = _connectionString }.TryGetValue("Data Source", out object path) ? (string)path : "";
        public override string Database => "";
        public override string ServerVersion => "04.00.0000";
        public override ConnectionState State => Sqlite == null ? ConnectionState.Closed : ConnectionState.Open;

        public override void Open()
        {
            if (Sqlite != null) throw new InvalidOperationException("The connection is already open.");
            var connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = DataSource, FailIfMissing = true, BinaryGUID = false }.ToString());
            connection.Open();
            Sqlite = connection;
        }

        public override void Close()
        {
            Sqlite?.Dispose();
            Sqlite = null;
        }

        public override DataTable GetSchema(string collectionName) => Engine.GetSchema(collectionName);
        public override void ChangeDatabase(string databaseName) => throw new NotSupportedException();
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => Engine.BeginTransaction(isolationLevel);
        protected override DbCommand CreateDbCommand() => new OleDbCommand("", this);

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }
    }
}
