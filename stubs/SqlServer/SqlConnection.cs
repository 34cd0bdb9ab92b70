// Stand-in for Microsoft SQL Server (the SqlClient provider) over SQLite: the connection. Data Source and Initial Catalog
// name a SQLite file on this machine: <folder>/<Data Source>/<Initial Catalog>.db, where <folder> is the registry value
// SqlServerDataFolder under HKCU\Software\Evreza\Cashbook Utility 2, else <My Documents>/Evreza/SQL Server. No such file:
// Open fails, as SQL Server's does for a database it cannot open. User, password and the other settings are not checked.
using System.Data.Common;
using System.Data.SqliteStandIn;
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace System.Data.SqlClient
{
    public sealed class SqlConnection : StandInConnection
    {
        public SqlConnection() { }
        public SqlConnection(string connectionString) { ConnectionString = connectionString; }

        public override string DataSource => Setting("Data Source", "Server");
        public override string Database => Setting("Initial Catalog", "Database");
        public override string ServerVersion => "15.00.2000";
        protected override DbCommand CreateDbCommand() => new SqlCommand("", this);

        protected override string DatabaseFile()
        {
            string folder;
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Evreza\Cashbook Utility 2"))
                folder = key?.GetValue("SqlServerDataFolder") as string;
            if (string.IsNullOrEmpty(folder))
                folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Evreza", "SQL Server");
            string file = Path.Combine(folder, PathSafe(DataSource), PathSafe(Database) + ".db");
            if (!File.Exists(file))
                throw new InvalidOperationException($"Cannot open database \"{Database}\" requested by the login. The login failed. (No database file {file})");
            return file;
        }

        private static string PathSafe(string name) => Regex.Replace(name, @"[\\/:*?""<>|\x00-\x1f]", "_");
    }
}
