/*
 * Shows modal search dialogs over Evolution tables (GL accounts, bank accounts, cashbook batches,
 * customers, suppliers and agents) and returns the code picked, or the caller's default on Cancel.
 * Each lookup builds its SQL, opens it through a TSQLQuery on the application's connection, then
 * hands both the query and the SQL to frmSearchDialog with named columns. The GL, cashbook,
 * customer and supplier queries are cached in fields and reopened only when the branch changes
 * (for GL, also the account type) or the cached result is empty; the Get...LookupQuery methods
 * return those same cached objects. The GL and bank SQL differ for Evolution major versions below
 * 7.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

using landanix.Database;
using landanix.Utility2.Forms;


namespace EvbeVia
{
	public class PastelEvolutionLookups
	{
		#region Public Properties

		public TPastelEvolutionApplication PastelEvolutionApplication { get; }

		#endregion

		#region Private Fields

		/// <summary>
		/// Branch the cached cashbook query was last opened for; compared with the requested branch
		/// to decide whether to reopen it.
		/// </summary>
		private int _cashbookBatchLastBranchId;

		/// <summary>
		/// Created on first cashbook lookup and reused afterwards.
		/// </summary>
		private TSQLQuery _cashbookQuery;

		private int _customerLastBranchId;

		/// <summary>
		/// Cached customer query; LookupUserID replaces it and then sets it to null, so the next
		/// customer lookup rebuilds it.
		/// </summary>
		private TSQLQuery _customerQuery;
		
		/// <summary>
		/// Cached GL query shared by LookupGLAccountCode and GetGeneralLedgerLookupQuery;
		/// ResetGLQuery sets it to null.
		/// </summary>
		private TSQLQuery _generalLedgerAccountQuery;

		private int _generalLedgerLastBranchId;

		/// <summary>
		/// Account type used at the last GL open; together with the branch it decides whether
		/// cached rows can be reused.
		/// </summary>
		private string _generalLedgerLastAccountType;

		private int _supplierLastBranchId;

		private TSQLQuery _supplierQuery;

		#endregion

		#region Public Methods

		/// <summary>
		/// The application supplies the connection and the Evolution version that every lookup
		/// relies on.
		/// </summary>
		public PastelEvolutionLookups(TPastelEvolutionApplication pastelEvolutionApplication)
		{
			PastelEvolutionApplication = pastelEvolutionApplication;
		}

		#region General Ledger
		
		/// <summary>
		/// Makes the next GL lookup build a new TSQLQuery on the application's connection instead
		/// of reusing the cached one.
		/// </summary>
		public void ResetGLQuery()
		{
			_generalLedgerAccountQuery = null;
		}

		/// <summary>
		/// Ensures the cached GL query matches the type and branch, then shows a three-column
		/// dialog keyed on Code. On Cancel it returns defaultValue and leaves accDescription
		/// unchanged; otherwise it returns the chosen code and writes its description to
		/// accDescription.
		/// </summary>
		public string LookupGLAccountCode(string defaultValue, ref string accDescription, string pastelEvolutionAccountType, string layoutFileName, int branchId)
		{
			ConfigureGlLookupQuery(pastelEvolutionAccountType, branchId);

			var chooser = new frmSearchDialog("GL Account Code", _generalLedgerAccountQuery, GetLookupGLAccountCodeSQL(pastelEvolutionAccountType, branchId))
			{
				LayoutFileName = layoutFileName,
				Columns = new frmSearchDialog.ColumnInfo[3]
			};

			chooser.Columns[0].ColumnName = "Code";
			chooser.Columns[0].IsKeyField = true;
			chooser.Columns[0].IsVisible = true;

			chooser.Columns[1].ColumnName = "Description";
			chooser.Columns[1].IsKeyField = false;
			chooser.Columns[1].IsVisible = true;

			chooser.Columns[2].ColumnName = "Account Type";
			chooser.Columns[2].IsKeyField = false;
			chooser.Columns[2].IsVisible = true;

			if (chooser.ShowDialog() == DialogResult.Cancel) return defaultValue;

			var accCode = chooser.ResultAsString;
			// Read by the SQL column name Description, which both version variants of the GL query
			// return.
			accDescription = chooser.GetResultRowValue("Description");
			return accCode;
		}

		/// <summary>
		/// Reuses the cached rows only when branch and account type both equal the last open and
		/// rows exist; otherwise it reruns the SQL. For example, branch 2 "Bank" twice opens once,
		/// then branch 3 reopens; an empty result reopens on every call.
		/// </summary>
		private void ConfigureGlLookupQuery(string pastelEvolutionAccountType, int branchId)
		{
			if (_generalLedgerAccountQuery == null)
				_generalLedgerAccountQuery = new TSQLQuery("GLLookup", PastelEvolutionApplication.EvolutionDatabaseConnection);
			
			var sql = GetLookupGLAccountCodeSQL(pastelEvolutionAccountType, branchId);

			if (branchId == _generalLedgerLastBranchId && pastelEvolutionAccountType == _generalLedgerLastAccountType && _generalLedgerAccountQuery.Query.Rows.Count > 0)
				return;
			
			// The branch and type are recorded only after OpenQuery returns, so a failed open
			// leaves the previous markers in place.
			_generalLedgerAccountQuery.OpenQuery(sql);
			_generalLedgerLastBranchId = branchId;
			_generalLedgerLastAccountType = pastelEvolutionAccountType;
		}

		#endregion

		#region Cashbook
		
		/// <summary>
		/// Lists batches by description and returns the batch code, or defaultValue on Cancel; the
		/// cached rows are reused for the same branch when they are not empty.
		/// </summary>
		public string LookupCashbookCode(string defaultValue, string layoutFileName, int branchId)
		{
			if (_cashbookQuery == null)
				_cashbookQuery = new TSQLQuery("Table", PastelEvolutionApplication.EvolutionDatabaseConnection);

			// A batch shows when its branch is null, 0 or equal to branchId; for example, branchId
			// 4 keeps batches on branches null, 0 and 4.
			var sql = $"select cBatchNo Code, cBatchDesc Description from _btblCbBatches where IsNull(_btblCbBatches_iBranchID, 0) = 0 or _btblCbBatches_iBranchID = {branchId} order by cBatchDesc";

			if (branchId != _cashbookBatchLastBranchId || _cashbookQuery.Query.Rows.Count == 0)
			{
				_cashbookQuery.OpenQuery(sql);
				_cashbookBatchLastBranchId = branchId;
			}

			var chooser = new frmSearchDialog("Cashbook", _cashbookQuery, sql)
			{
				LayoutFileName = layoutFileName,
				Columns = new frmSearchDialog.ColumnInfo[2]
			};

			// Code is the key column and matches the cBatchNo alias in the SQL.
			chooser.Columns[0].ColumnName = "Code";
			chooser.Columns[0].IsKeyField = true;
			chooser.Columns[0].IsVisible = true;

			chooser.Columns[1].ColumnName = "Description";
			chooser.Columns[1].IsKeyField = false;
			chooser.Columns[1].IsVisible = true;

			if (chooser.ShowDialog() == DialogResult.Cancel) return defaultValue;

			return chooser.ResultAsString;
		}

		#endregion

		#region Utility

		/// <summary>
		/// Selects only active accounts at AccountLevel 0 or 2, and
		/// TPastelEvolutionAccountTypes.None drops the type filter. Below major version 7 the type
		/// is matched on Accounts.Account_Type with no branch filter. From 7 on, the type
		/// description comes from a left join to _etblGLAccountTypes, and accounts are limited to
		/// those with no branch or with branchId.
		/// </summary>
		private string GetLookupGLAccountCodeSQL(string pastelEvolutionAccountType, int branchId)
		{
			// Doubling single quotes keeps the type inside the SQL string literal; for example,
			// Debtor's becomes Debtor''s.
			var escapedAccountType = pastelEvolutionAccountType?.Replace("'", "''");

			if (PastelEvolutionApplication.EvolutionVersion().Major < 7)
				return $"select Master_Sub_Account, Description, Account_Type from Accounts " +
				       $"where " +
				       $" (AccountLevel = 0 or AccountLevel = 2) and " +
				       $"ActiveAccount = 1 " +
				       $"{(pastelEvolutionAccountType == TPastelEvolutionAccountTypes.None ? "" : $" and Account_Type = '{escapedAccountType}'")}";
			else
				return $"select Master_Sub_Account, Description, AccountTypes.cAccountTypeDescription Account_Type \r\n" +
				       $"  from Accounts \r\n" +
				       $"\t\tleft join _etblGLAccountTypes AccountTypes\r\n" +
				       $"\t\t\ton AccountTypes.idGLAccountType = Accounts.iAccountType\r\n" +
				       $"  where  " +
				       $"(AccountLevel = 0 or AccountLevel = 2) " +
				       $"and ActiveAccount = 1 " +
				       $"{(pastelEvolutionAccountType == TPastelEvolutionAccountTypes.None ? "" : $" and AccountTypes.cAccountTypeDescription = '{escapedAccountType}'")} " +
				       $"{$" and (IsNull(Accounts_iBranchID, 0) = 0 or Accounts_iBranchID = {branchId}) "}";
		}

		/// <summary>
		/// Opens a new, uncached bank account query on every call. It returns the picked code and
		/// sets AAccDescription, or returns ADefaultValue on Cancel with the description unchanged.
		/// </summary>
		public string LookupBankAccountCode(string ADefaultValue, ref string AAccDescription, string ALayoutFileName)
		{
			var bankAccountQuery = new TSQLQuery("BankLookup", PastelEvolutionApplication.EvolutionDatabaseConnection);

			var sql = GetLookupBankAccountCodeSQL();
			bankAccountQuery.OpenQuery(sql);

			var chooser = new frmSearchDialog("GL Account Code", bankAccountQuery, sql)
			{
				LayoutFileName = ALayoutFileName,
				Columns = new frmSearchDialog.ColumnInfo[3]
			};

			chooser.Columns[0].ColumnName = "Code";
			chooser.Columns[0].IsKeyField = true;
			chooser.Columns[0].IsVisible = true;

			chooser.Columns[1].ColumnName = "Description";
			chooser.Columns[1].IsKeyField = false;
			chooser.Columns[1].IsVisible = true;

			chooser.Columns[2].ColumnName = "Account Type";
			chooser.Columns[2].IsKeyField = false;
			chooser.Columns[2].IsVisible = true;

			if (chooser.ShowDialog() == DialogResult.Cancel) return ADefaultValue;

			var accCode = chooser.ResultAsString;
			AAccDescription = chooser.GetResultRowValue("Description");
			return accCode;
		}

		/// <summary>
		/// Bank accounts are typed 'Bank' below version 7 and 'Cash and Cash Equivalents' from
		/// version 7 on; neither variant filters by branch.
		/// </summary>
		private string GetLookupBankAccountCodeSQL()
		{
			if (PastelEvolutionApplication.EvolutionVersion().Major < 7)
				return "select Master_Sub_Account, Description, Account_Type from Accounts where Account_Type = 'Bank' and (AccountLevel = 0 or AccountLevel = 2) and ActiveAccount = 1";
			else
				return "select Master_Sub_Account, Description, AccountTypes.cAccountTypeDescription Account_Type \r\n" +
				       "\tfrom Accounts \r\n" +
				       "\t\tleft join _etblGLAccountTypes AccountTypes\r\n" +
				       "\t\t\ton AccountTypes.idGLAccountType = Accounts.iAccountType\r\n" +
				       "\twhere AccountTypes.cAccountTypeDescription = 'Cash and Cash Equivalents' and (AccountLevel = 0 or AccountLevel = 2) and ActiveAccount = 1";
		}

		/// <summary>
		/// Passes TPastelEvolutionAccountTypes.None, so accounts of every type are listed.
		/// </summary>
		public string LookupGLAccountCode(string defaultValue, ref string accDescription, string layoutFileName, int branchId)
		{
			return LookupGLAccountCode(defaultValue, ref accDescription, TPastelEvolutionAccountTypes.None, layoutFileName, branchId);
		}

		/// <summary>
		/// The dialog columns Account and AccName match the aliases in GetCustomerLookupSql.
		/// </summary>
		public string LookupCustomerAccountCode(string defaultValue, string layoutFileName, int branchId)
		{
			ConfigureCustomerLookupQuery(branchId);
			var chooser = new frmSearchDialog("Customer Account Code", _customerQuery, GetCustomerLookupSql(branchId))
			{
				LayoutFileName = layoutFileName,
				Columns = new frmSearchDialog.ColumnInfo[2]
			};

			chooser.Columns[0].ColumnName = "Account";
			chooser.Columns[0].IsKeyField = true;
			chooser.Columns[0].IsVisible = true;

			chooser.Columns[1].ColumnName = "AccName";
			chooser.Columns[1].IsKeyField = false;
			chooser.Columns[1].IsVisible = true;

			if (chooser.ShowDialog() == DialogResult.Cancel) return defaultValue;

			return chooser.ResultAsString;
		}

		/// <summary>
		/// Returns the shared cached object, so later calls for another branch reopen the same
		/// query the caller holds.
		/// </summary>
		public TSQLQuery GetCustomerLookupQuery(int branchId)
		{
			ConfigureCustomerLookupQuery(branchId);
			return _customerQuery;
		}

		public TSQLQuery GetSupplierLookupQuery(int branchId)
		{
			ConfigureSupplierLookupQuery(branchId);
			return _supplierQuery;
		}

		public TSQLQuery GetGeneralLedgerLookupQuery(string pastelEvolutionAccountType, int branchId)
		{
			ConfigureGlLookupQuery(pastelEvolutionAccountType, branchId);
			return _generalLedgerAccountQuery;
		}

		/// <summary>
		/// Reopens only when the branch differs from the last open or the cached result is empty.
		/// </summary>
		private void ConfigureCustomerLookupQuery(int branchId)
		{
			if (_customerQuery == null)
				_customerQuery = new TSQLQuery("Table", PastelEvolutionApplication.EvolutionDatabaseConnection);

			var sql = GetCustomerLookupSql(branchId);

			if (branchId == _customerLastBranchId && _customerQuery.Query.Rows.Count > 0) 
				return;

			_customerQuery.OpenQuery(sql);
			_customerLastBranchId = branchId;
		}

		private static string GetCustomerLookupSql(int branchId)
		{
			// Lists customers that are not on hold and that have no branch (null or 0) or the
			// given branch.
			return $"select Account, Name AS AccName from Client where (IsNull(Client_iBranchID, 0) = 0 or Client_iBranchID = {branchId}) and On_hold = 0";
		}

		/// <summary>
		/// Assigns a new agent query to _customerQuery, discarding any cached customer rows, and
		/// the finally block sets it to null even when the dialog throws. It returns
		/// ResultAsInteger of the hidden key column and writes cDisplayName to AUserName, or
		/// returns ADefaultValue on Cancel.
		/// </summary>
		public int LookupUserID(int ADefaultValue, ref string AUserName, string ALayoutFileName)
		{
			_customerQuery = new TSQLQuery("Table", PastelEvolutionApplication.EvolutionDatabaseConnection);
			if (_customerQuery.Query.Rows.Count == 0)
				
				_customerQuery.OpenQuery("select idAgents, cDisplayName from _rtblAgents where bAgentActive = 1");
			
			var chooser = new frmSearchDialog("Agents", _customerQuery, "select idAgents, cDisplayName from _rtblAgents where bAgentActive = 1")
			{
				LayoutFileName = ALayoutFileName,
				Columns = new frmSearchDialog.ColumnInfo[2]
			};

			chooser.Columns[0].ColumnName = "Agent";
			chooser.Columns[0].IsKeyField = true;
			// The key column stays hidden, so the user chooses by display name only.
			chooser.Columns[0].IsVisible = false;

			chooser.Columns[1].ColumnName = "Agent Name";
			chooser.Columns[1].IsKeyField = false;
			chooser.Columns[1].IsVisible = true;

			try
			{
				if (chooser.ShowDialog() == DialogResult.Cancel) return ADefaultValue;
				AUserName = chooser.GetResultRowValue("cDisplayName");
				return chooser.ResultAsInteger;
			}
			finally
			{
				_customerQuery = null;
			}
		}

		/// <summary>
		/// Mirrors the customer lookup against the Vendor table using the cached supplier query.
		/// </summary>
		public string LookupSupplierAccountCode(string ADefaultValue, string ALayoutFileName, int branchId )
		{
			ConfigureSupplierLookupQuery(branchId);
			var chooser = new frmSearchDialog("Supplier Account Code", _supplierQuery, GetSupplierLookupSql(branchId))
			{
				LayoutFileName = ALayoutFileName,
				Columns = new frmSearchDialog.ColumnInfo[2]
			};

			chooser.Columns[0].ColumnName = "Account";
			chooser.Columns[0].IsKeyField = true;
			chooser.Columns[0].IsVisible = true;

			chooser.Columns[1].ColumnName = "AccName";
			chooser.Columns[1].IsKeyField = false;
			chooser.Columns[1].IsVisible = true;

			if (chooser.ShowDialog() == DialogResult.Cancel) return ADefaultValue;

			return chooser.ResultAsString;
		}

		/// <summary>
		/// Same reuse rule as customers: it reopens when the branch changes or there are no cached
		/// rows.
		/// </summary>
		private void ConfigureSupplierLookupQuery(int branchId)
		{
			if (_supplierQuery == null)
				_supplierQuery = new TSQLQuery("Table", PastelEvolutionApplication.EvolutionDatabaseConnection);

			var sql = GetSupplierLookupSql(branchId);

			if (branchId == _supplierLastBranchId && _supplierQuery.Query.Rows.Count > 0) return;

			_supplierQuery.OpenQuery(sql);
			_supplierLastBranchId = branchId;
		}

		private static string GetSupplierLookupSql(int branchId)
		{
			// Lists suppliers that are not on hold and that have no branch (null or 0) or the
			// given branch.
			return $"select Account, Name AS AccName from Vendor where (IsNull(Vendor_iBranchID, 0) = 0 or Vendor_iBranchID = {branchId}) and On_hold = 0";
		}
		#endregion

		#region Cost Codes
		
		/// <summary>
		/// Runs a new query on each call for active projects with no branch or with branchId,
		/// stores ProjectCode, shows ProjectName, and replaces any existing columns with those two.
		/// </summary>
		public void LoadComboCostCodes(RepositoryItemLookUpEdit AItemLookUpEdit, int branchId)
		{
			var query = new TSQLQuery("Project", PastelEvolutionApplication.EvolutionDatabaseConnection);
			query.OpenQuery($"select * from Project where ActiveProject = 1 and (IsNull(Project_iBranchID, 0) = 0 or Project_iBranchID = {branchId})");

			AItemLookUpEdit.DataSource = query.Query;
			AItemLookUpEdit.ValueMember = "ProjectCode";
			AItemLookUpEdit.DisplayMember = "ProjectName";

			AItemLookUpEdit.Columns.Clear();
			AItemLookUpEdit.Columns.Add(new LookUpColumnInfo("ProjectCode", 30, "Project Code"));
			AItemLookUpEdit.Columns.Add(new LookUpColumnInfo("ProjectName", 100, "Project Name"));
		}
		#endregion
		#endregion
	}
}
