/*
 * Adapts the shared connection base class to OLE DB by creating an OleDbConnection, commands bound
 * to it, OleDbParameter objects and TOLEDBQuery objects. Static helpers build provider-based
 * connection strings, with a shortcut for Access files through the Jet 4.0 provider.
 */
using System;
using System.Data.Common;
using System.Data.OleDb;
using landanix.Database;

namespace landanix.Database
{
    public class TOLEDBDatabaseConnection : TDBDatabaseConnection
    {
        public const String cMicrsoftJetDataProvider = "Microsoft.Jet.OLEDB.4.0";

        /// <summary>
        /// Passes an existing connection to the base class instead of letting it create one.
        /// </summary>
        public TOLEDBDatabaseConnection(DbConnection ADBConnection, TDatabaseType.DatabaseType databaseType)
            : base(ADBConnection, databaseType)
        {
        }

        public TOLEDBDatabaseConnection(string connectionString, TDatabaseType.DatabaseType databaseType)
            : base(connectionString, databaseType)
        {
        }

        public TOLEDBDatabaseConnection(TDatabaseType.DatabaseType databaseType)
            : base(databaseType)
        {
        }

        protected override void CreateDBConnection()
        {
            DBConnection = new OleDbConnection();
        }

        public override DbCommand CreateCommand(string sql)
        {
            // The cast holds only while DBConnection is an OleDbConnection, as CreateDBConnection
            // makes it.
            return new OleDbCommand(sql, (OleDbConnection)DBConnection);
        }

        public static String FormatConnectionString(String AProvider, String ADataSource)
        {
            // For example, provider "Microsoft.Jet.OLEDB.4.0" and source "data.mdb" give
            // "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=data.mdb;Persist Security
            // Info=False;Mode=3; ".
            return "Provider=" + AProvider + ";Data Source=" + ADataSource + ";Persist Security Info=False;Mode=3; ";
        }

        public static String FormatMSAccessConnectionString(String ADataSource)
        {
            return FormatConnectionString(cMicrsoftJetDataProvider, ADataSource);
        }

        public override TDBQuery CreateDBQuery(string queryName, TDBDatabaseConnection databaseConnection)
        {
            return new TOLEDBQuery(queryName, databaseConnection);
        }

        public override DbParameter CreateParameter(string name, object value)
        {
            return new OleDbParameter(name, value);
        }
    }
}
