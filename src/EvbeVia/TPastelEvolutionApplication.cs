/*
 * Connects to a SQL Server company database and answers lookups against it. It builds the
 * connection string from the given credentials, resolves codes in the Accounts, Client, Vendor and
 * Project tables to record ids, and maps a cashbook line type to a module number. Lookups and
 * version information are created on first use and kept for the life of the object.
 */
using landanix.Database;
using TelneMex;

namespace EvbeVia
{
	public class TPastelEvolutionApplication
	{
		#region Private Fields

		private EvolutionVersionInfo _evolutionVersion;

		private PastelEvolutionLookups _pastelEvolutionLookups;

		#endregion

		#region Public Properties

		public SqlDbDatabaseConnection EvolutionDatabaseConnection { get; }

		/// <summary>
		/// Created on first access and then reused; it is handed this object so it can share the
		/// same connection.
		/// </summary>
		public PastelEvolutionLookups PastelEvolutionLookups => _pastelEvolutionLookups ?? (_pastelEvolutionLookups = new PastelEvolutionLookups(this));

		#endregion

		#region Public Methods

		public TPastelEvolutionApplication(string serverName, string databaseName, string userName, string userPassword)
		{
			EvolutionDatabaseConnection = new SqlDbDatabaseConnection(ConnectionString(serverName, databaseName, userName, userPassword), TDatabaseType.DatabaseType.dbt_MSSQL);
		}

		public string ConnectionString(string serverName, string databaseName, string userName, string userPassword)
		{
			// A null, empty or whitespace user name picks the overload without a user name and
			// password; otherwise both are passed.
			return string.IsNullOrWhiteSpace(userName)
				? SqlDbDatabaseConnection.FormatConnectionString(databaseName, serverName)
				: SqlDbDatabaseConnection.FormatConnectionString(databaseName, serverName, userName, userPassword);
		}

		public EvolutionVersionInfo EvolutionVersion()
		{
			// The version is read only once; later calls return the cached object even if the
			// database changes.
			return _evolutionVersion ?? (_evolutionVersion = new EvolutionVersionInfo(EvolutionDatabaseConnection.GetFieldFromTableAsStr("_etblVersion", "cVersion", "")));
		}

		/// <summary>
		/// No account is given, so there is no default tax type (TaxType -1).
		/// </summary>
		public TTAXPercentage GetGlAccountTaxDefaults()
		{
			return new TTAXPercentage { TaxType = -1 };
		}

		/// <summary>
		/// An id of zero or less counts as not found.
		/// </summary>
		public bool IsValidGLAccountNumber(string accountNumber) => GetGLAccountNumberID(accountNumber) > 0;

		public bool IsValidARAccountNumber(string accountNumber) => GetARAccountNumberID(accountNumber) > 0;

		public bool IsValidAPAccountNumber(string accountNumber) => GetAPAccountNumberID(accountNumber) > 0;

		public int GetGLAccountNumberID(string accountNumber) => GetID("Accounts", "AccountLink", "Master_Sub_Account", accountNumber);

		public int GetARAccountNumberID(string accountNumber) => GetID("Client", "DCLink", "Account", accountNumber);

		public int GetAPAccountNumberID(string accountNumber) => GetID("Vendor", "DCLink", "Account", accountNumber);

		public int GetProjectID(string costCode) => GetID("Project", "ProjectLink", "ProjectCode", costCode);

		/// <summary>
		/// Cashbook batch line module: 0 General Ledger, 1 Accounts Receivable (D), 2 Accounts Payable (C).
		/// </summary>
		public int GetModuleID(string gdc)
		{
			// A null or unknown code, such as "G", falls to the default and gives 0.
			switch (gdc)
			{
				case "D":
					return 1;
				case "C":
					return 2;
				default:
					return 0;
			}
		}

		#endregion

		#region Private Methods

		private int GetID(string tableName, string idFieldName, string codeFieldName, string code)
		{
			// Only the code value goes through SQLFormatString. The table and field names go into
			// the SQL as they stand, so they must stay the fixed names passed above.
			return EvolutionDatabaseConnection.GetFieldFromTableAsInt(tableName, idFieldName, "where " + codeFieldName + " = " + EvolutionDatabaseConnection.SQLFormatString(code));
		}

		#endregion
	}
}
