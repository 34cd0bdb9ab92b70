// Stand-in for the Microsoft Jet OLE DB engine (Access) over SQLite: the connection. The Data Source of the
// OLE DB connection string names the database file (a SQLite file that keeps the .mdb name the program gives).
using System.Data.Common;
using System.Data.SqliteStandIn;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : StandInConnection
    {
        public override string DataSource => Setting("Data Source");
        public override string Database => "";
        public override string ServerVersion => "04.00.0000";
        protected override string DatabaseFile() => DataSource;
        protected override DbCommand CreateDbCommand() => new OleDbCommand("", this);
    }
}
