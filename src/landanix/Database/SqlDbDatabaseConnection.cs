/*
 * Adapts the shared connection base class to SQL Server by creating SqlClient objects: the
 * connection, commands bound to it, parameters and TSQLQuery objects. Two static helpers build
 * connection strings, one with a SQL login and one with Windows integrated security, and both
 * stamp in the shared application name.
 */
using System;
using System.Data.SqlClient;
using System.Data.Common;

namespace landanix.Database
{
	public class SqlDbDatabaseConnection : TDBDatabaseConnection
	{
		/// <summary>
		/// The instance property reads and writes a static field, so setting it on any one
		/// connection changes the name that every later FormatConnectionString call puts in the
		/// string.
		/// </summary>
		public string ApplicationName { get => _ApplicationName; set => _ApplicationName = value; }

		private static String _ApplicationName = "Evreza Application";

		public SqlDbDatabaseConnection(string connectionString, TDatabaseType.DatabaseType databaseType)
            : base(connectionString, databaseType)
        {
        }

        public SqlDbDatabaseConnection(TDatabaseType.DatabaseType databaseType)
            : base(databaseType)
        {
        }

        protected override void CreateDBConnection()
        {
            DBConnection = new SqlConnection();
        }

        public override DbCommand CreateCommand(string sql)
        {
            // The cast holds because CreateDBConnection assigns a SqlConnection; any other
            // connection type here would raise InvalidCastException.
            return new SqlCommand(sql, (SqlConnection)DBConnection);
        }

        public static String FormatConnectionString(String ADatabaseName, String AServerName, String AUserName, String AUserPassword)
        {
            // Only the user name and password go through the builder, which quotes values
            // containing separators; null arguments become empty values.
            SqlConnectionStringBuilder credentials = new SqlConnectionStringBuilder();
            credentials.UserID = AUserName ?? string.Empty;
            credentials.Password = AUserPassword ?? string.Empty;
            return "Data Source=" + AServerName + ";Initial Catalog=" + ADatabaseName + 
                ";Application Name=" + _ApplicationName + 
                ";Persist Security Info=True;" + credentials.ConnectionString;
        }

        public static string FormatConnectionString(string ADatabaseName, string AServerName)
        {
            // Uses the Windows identity of the process instead of a user name and password, so no
            // credentials appear in the string.
            return "Data Source=" + AServerName + ";Initial Catalog=" + ADatabaseName + ";Application Name=" + _ApplicationName + ";Integrated Security=SSPI;";
        }

        public override TDBQuery CreateDBQuery(string queryName, TDBDatabaseConnection databaseConnection)
        {
            return new TSQLQuery(queryName, databaseConnection);
        }

        public override DbParameter CreateParameter(string name, object value)
        {
            return new SqlParameter(name, value);
        }
    }
}
