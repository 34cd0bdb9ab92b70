using System.Data.SqlClient;
using System.Data.Common;

namespace landanix.Database
{
    /// <summary>
    /// This classs provides a subclass of the TDBDatabaseConnection that supports SQL Server connections
    /// </summary>
    public class TSQLDBDatabaseConnection : TDBDatabaseConnection
    {
        #region Class Variables
        /// <summary>
        /// This class variable holds the string that is supplied any time a connection is made to the database
        /// </summary>
        private static string _ApplicationName = "Evreza Application";
        #endregion
        #region Constructor(s)
        /// <summary>
        /// Class constructor 
        /// </summary>
        /// <param name="AConnectionString">The connection string to use when connecting to the database</param>
        /// <param name="ADBDatabaseType">The DBDatabaseType of the database we are connecting to</param>
        public TSQLDBDatabaseConnection(string AConnectionString, TDatabaseType.DatabaseType ADBDatabaseType)
            : base(AConnectionString, ADBDatabaseType)
        { 
        }
        public TSQLDBDatabaseConnection(TDatabaseType.DatabaseType ADBDatabaseType)
            : base(ADBDatabaseType)
        { 
        }
        #endregion
        #region Class Properties
        /// <summary>
        /// This property supplies a string that is sent to the database by each TSQLDBDatabaseConnection everytime a connection is made to the database
        /// </summary>
        public string ApplicationName
        {
            get { return _ApplicationName; }
            // The field is static, so setting this on one connection changes it for every instance
            // and for both FormatConnectionString overloads.
            set { _ApplicationName = value; }
        }
        #endregion
        #region Protected Methods
        /// <summary>
        /// This method creates the DBConnection property that is used, persistantly, to connect to the database indicated by the ConnectionString property
        /// </summary>
        protected override void CreateDBConnection()
        {
            DBConnection = new SqlConnection();
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// This method is not currently implemented
        /// </summary>
        public void BeginTransaction()
        { 
        }
        /// <summary>
        /// This method is not currently implemented
        /// </summary>
        public void RollBackTransaction()
        { 
        }
        /// <summary>
        /// This method is not currently implemented
        /// </summary>
        public void CommitTransaction()
        { 
        }
        /// <summary>
        /// This method returns a DBCommand appropriate for the database type
        /// </summary>
        public override DbCommand CreateCommand(string ASQL)
        {
            // The command runs on the shared DBConnection rather than on a connection of its own.
            return new SqlCommand(ASQL, (SqlConnection)DBConnection);
        }
        /// <summary>
        /// This method returns a string properly formatted as a connection string for this type of connection
        /// </summary>
        public static string FormatConnectionString(string ADatabaseName, string AServerName, string AUserName, string AUserPassword)
        {
            SqlConnectionStringBuilder credentials = new SqlConnectionStringBuilder();
            // The builder's UserID and Password setters reject null, hence the empty-string
            // fallback. The builder also quotes special characters in them.
            credentials.UserID = AUserName ?? string.Empty;
            credentials.Password = AUserPassword ?? string.Empty;
            // Server and database names are concatenated as given. Persist Security Info=True
            // keeps the password readable in the open connection's ConnectionString. Example:
            // "Stock", "SRV01", "app", "pw" give "Data Source=SRV01;Initial
            // Catalog=Stock;Application Name=" plus ApplicationName plus ";Persist Security
            // Info=True;User ID=app;Password=pw".
            return "Data Source=" + AServerName + ";Initial Catalog=" + ADatabaseName
                + ";Application Name=" + _ApplicationName
                + ";Persist Security Info=True;" + credentials.ConnectionString;
        }
        /// <summary>
        /// This method returns a string properly formatted as a connection string for this type of connection
        /// </summary>
        public static string FormatConnectionString(string ADatabaseName, string AServerName)
        {
            // Uses Windows authentication of the current process, so no user or password is sent.
            return "Data Source=" + AServerName + ";Initial Catalog=" + ADatabaseName
                + ";Application Name=" + _ApplicationName + ";Integrated Security=SSPI;";
        }
        /// <summary>
        /// This method created a DBQuery to use to search against the database indicated by the DBConnection parameter
        /// </summary>
        public override TDBQuery CreateDBQuery(string AQueryName, TDBDatabaseConnection ADatabaseConnection)
        {
            // The query is bound to ADatabaseConnection, which need not be this instance.
            return new TSQLQuery(AQueryName, ADatabaseConnection);
        }
        #endregion
    }
}
