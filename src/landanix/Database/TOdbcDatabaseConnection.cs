/*
 * Adapts the shared connection base class to ODBC by creating an OdbcConnection and OdbcParameter
 * objects, with a static helper that builds a DSN-based connection string.
 */
using System;
using System.Data.Common;
using System.Data.Odbc;

namespace landanix.Database
{
    public class TOdbcDatabaseConnection : TDBDatabaseConnection
    {
        public TOdbcDatabaseConnection(string connectionString, TDatabaseType.DatabaseType databaseType)
            : base(connectionString, databaseType)
        {
        }

        public TOdbcDatabaseConnection(TDatabaseType.DatabaseType databaseType)
            : base(databaseType)
        {
        }

        protected override void CreateDBConnection()
        {
            DBConnection = new OdbcConnection();
        }

        public static String FormatConnectionString(String dsn, String userName, String password)
        {
            // The builder quotes values that contain separators, so a password with a semicolon
            // stays one value.
            OdbcConnectionStringBuilder builder = new OdbcConnectionStringBuilder();
            builder["dsn"] = dsn;
            builder["UID"] = userName;
            builder["PWD"] = password;
            // For example, DSN "Sales", user "u" and password "p" give a string holding dsn=Sales,
            // UID=u and PWD=p.
            return builder.ConnectionString;
        }
        public override TDBQuery CreateDBQuery(string queryName, TDBDatabaseConnection databaseConnection)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override DbCommand CreateCommand(string sql)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override DbParameter CreateParameter(string name, object value)
        {
            // ODBC parameters are matched by position, so the name given here is kept but does not
            // bind the value by name.
            return new OdbcParameter(name, value);
        }
    }
}
