using System;
using System.Data.Odbc;
using System.Data.Common;


namespace landanix.Database
{
    /// <summary>
    /// This class provides a subclass of the TDBDatabaseConnection that supports ODBC connections
    /// </summary>
    public class TODBCDatabaseConnection : TDBDatabaseConnection
    {
        #region Constructor(s)
        /// <summary>
        /// Class constructor 
        /// </summary>
        /// <param name="AConnectionString">The connection string to use when connecting to the database</param>
        /// <param name="ADBDatabaseType">The DBDatabaseType of the database we are connecting to</param>
        public TODBCDatabaseConnection(string AConnectionString, TDatabaseType.DatabaseType ADBDatabaseType)
            : base(AConnectionString, ADBDatabaseType)
        { 
        }
        public TODBCDatabaseConnection(TDatabaseType.DatabaseType ADBDatabaseType)
            : base(ADBDatabaseType)
        { 
        }
        #endregion
        #region Override Methods
        /// <summary>
        /// This method creates the DBConnection property that is used, persistantly, to connect to the database indicated by the ConnectionString property
        /// </summary>
        protected override void CreateDBConnection()
        {
            // Creates the ODBC connection object only; it is neither given a connection string nor
            // opened here.
            DBConnection = new OdbcConnection();
        }
        /// <summary>
        /// This method returns a formatted connection string suitable for connecting to the database indicated by the ADSN parameter
        /// </summary>
        public static string FormatConnectionString(string ADSN, string AUserName, string APassword)
        {
            // The builder quotes any value containing separators such as ';' or '=', so each
            // argument stays a single value. Assigning null to a key removes that key rather than
            // setting it.
            OdbcConnectionStringBuilder builder = new OdbcConnectionStringBuilder();
            builder["dsn"] = ADSN;
            builder["UID"] = AUserName;
            builder["PWD"] = APassword;
            return builder.ConnectionString;
        }
        /// <summary>
        /// This method created a DBQuery to use to search against the database indicated by the DBConnection parameter
        /// </summary>
        public override TDBQuery CreateDBQuery(string AQueryName, TDBDatabaseConnection ADatabaseConnection)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// This method returns a DBCommand appropriate for the database type
        /// </summary>
        public override DbCommand CreateCommand(string ASQL)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion
    }
}
