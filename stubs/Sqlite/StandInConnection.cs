// Shared by the stand-ins for Microsoft Jet OLE DB (stubs/Jet) and Microsoft SQL Server (stubs/SqlServer) over SQLite:
// the connection to the SQLite file that the stand-in's connection string names, and its transaction.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqliteStandIn
{
    public abstract class StandInConnection : DbConnection
    {
        private string _connectionString = "";
        internal SqliteConnection Sqlite;
        internal SqliteConnection Engine => Sqlite ?? throw new InvalidOperationException("The connection is not open.");

        public override string ConnectionString { get => _connectionString; set => _connectionString = value ?? ""; }
        public override ConnectionState State => Sqlite == null ? ConnectionState.Closed : ConnectionState.Open;

        // The SQLite file to open; fails as the real engine does when there is no such database.
        protected abstract string DatabaseFile();

        protected string Setting(params string[] keys)
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = _connectionString };
            foreach (string key in keys)
                if (builder.TryGetValue(key, out object value)) return (string)value;
            return "";
        }

        public override void Open()
        {
            if (Sqlite != null) throw new InvalidOperationException("The connection is already open.");
            var connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = DatabaseFile(), FailIfMissing = true, BinaryGUID = false }.ToString());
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
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => new StandInTransaction(this, Engine.BeginTransaction(isolationLevel));

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }
    }

    // A transaction whose Connection is the stand-in's connection, as the program casts it back.
    internal sealed class StandInTransaction : DbTransaction
    {
        private readonly StandInConnection _connection;
        private readonly DbTransaction _engine;

        internal StandInTransaction(StandInConnection connection, DbTransaction engine) { _connection = connection; _engine = engine; }

        protected override DbConnection DbConnection => _connection;
        public override IsolationLevel IsolationLevel => _engine.IsolationLevel;
        public override void Commit() => _engine.Commit();
        public override void Rollback() => _engine.Rollback();
    }
}
