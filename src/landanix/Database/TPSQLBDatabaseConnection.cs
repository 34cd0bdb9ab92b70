/*
 * Declares a connection subclass for its database type whose constructors pass the connection
 * string and database type on to the shared base class.
 */
using System;
using System.Data.Common;

namespace landanix.Database
{
    public class TPSQLBDatabaseConnection : TDBDatabaseConnection
    {
        /// <summary>
        /// Hands both arguments to the base constructor, which is expected to store the connection
        /// string for later use.
        /// </summary>
        public TPSQLBDatabaseConnection(string connectionString, TDatabaseType.DatabaseType databaseType)
            : base(connectionString, databaseType)
        {
        }

        public TPSQLBDatabaseConnection(TDatabaseType.DatabaseType databaseType)
            : base(databaseType)
        {
        }

        protected override void CreateDBConnection()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        public override DbCommand CreateCommand(string sql)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override TDBQuery CreateDBQuery(string queryName, TDBDatabaseConnection databaseConnection)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public static String FormatConnectionString(String ADatabaseName, String AServerName)
        {
            return "";
        }

        public override DbParameter CreateParameter(string name, object value)
        {
            throw new NotImplementedException();
        }
    }
}
