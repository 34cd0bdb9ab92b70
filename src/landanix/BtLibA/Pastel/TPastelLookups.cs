/*
 * Provides pick-lists for account, item, user, cost-code, tax-type and GDC values, either as modal
 * search dialogs or as DevExpress lookup editors bound to query results. Every database access
 * goes through the application object given to the constructor, which supplies both the connection
 * and the field-name provider used to build column names and search conditions. The dialog lookups
 * cache one query per kind in fields, so rows loaded on the first call are reused by later calls.
 * The editor-configuration and combo-loading methods build a new query or table on each call
 * instead. Close releases the cached queries.
 */
using System.Collections.Generic;
using landanix.Database;
using landanix.Utility2.Forms;
using landanix.Tools.StringHandling;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;

namespace landanix.BtLibA.Pastel
{
	public class TPastelLookups
	{
		/// <summary>
		/// Supplies the database connection, the field-name provider and the tax table; it is set
		/// once in the constructor.
		/// </summary>
		private TPastelApplication _PastelApplication;
		/// <summary>
		/// Cached dialog queries, one per lookup kind. Each is created the first time its lookup
		/// runs, is reused by later calls and is handed back to the connection by Close.
		/// </summary>
		private TBtQuery _GLQuery, _ICQuery, _ARQuery, _APQuery, _CostCodeQuery;

		/// <summary>
		/// Returns the application object passed to the constructor, not a connection object,
		/// despite the property name.
		/// </summary>
		public TPastelApplication PastelDatabaseConnection
		{
			get
			{
				return _PastelApplication;
			}
		}
		
		public TPastelLookups(TPastelApplication APastelApplication) : base()
		{
			_PastelApplication = APastelApplication;
		}

		/// <summary>
		/// Passes every cached query to the connection's close routine, including queries whose
		/// lookup has never run and whose field is therefore still null.
		/// </summary>
		public void Close()
		{
			_PastelApplication.PastelDatabaseConnection.DatabaseConnection.CloseTDBQuery(_GLQuery);
			_PastelApplication.PastelDatabaseConnection.DatabaseConnection.CloseTDBQuery(_ICQuery);
			_PastelApplication.PastelDatabaseConnection.DatabaseConnection.CloseTDBQuery(_ARQuery);
			_PastelApplication.PastelDatabaseConnection.DatabaseConnection.CloseTDBQuery(_APQuery);
			_PastelApplication.PastelDatabaseConnection.DatabaseConnection.CloseTDBQuery(_CostCodeQuery);
		}

		/// <summary>
		/// Drops the cached ledger query, so the next LookupGLAccountCode call builds a new one and
		/// reloads its rows.
		/// </summary>
		public void ResetGLQuery()
		{
			_GLQuery = null;
		}

		/// <summary>
		/// Fills a plain combo box from the ledger table, showing descriptions and keyed by account
		/// number. A category of 0 gives an empty filter; category 3, for example, gives
		/// "@&lt;category field&gt; = 3".
		/// </summary>
		public void LoadComboGLAccountCodes(ComboBox AComboBox, TPastelFinancialCategory AFinancialCategory)
		{
			TbtDBControlConfiguration tbtDBControlConfiguration = new TbtDBControlConfiguration(_PastelApplication.PastelDatabaseConnection.DatabaseConnection);

			tbtDBControlConfiguration.LoadCombo(AComboBox, _PastelApplication.PastelDatabaseConnection.PastelFieldNames.GL_AccDesc(), _PastelApplication.PastelDatabaseConnection.PastelFieldNames.GL_AccountNumber(),
				"LedgerMaster", ((int)AFinancialCategory == 0 ? "" : "@" + _PastelApplication.PastelDatabaseConnection.PastelFieldNames.GL_FinancialCategory() + " = " + ((int)AFinancialCategory).ToString()));
		}

		/// <summary>
		/// Binds the editor straight to a new, unfiltered CostCodes query. The editor stores the
		/// job code, shows the description and lists both in 100-wide columns.
		/// </summary>
		public void LoadComboCostCodes(RepositoryItemLookUpEdit AItemLookUpEdit)
		{
			TBtQuery query = new TBtQuery(_PastelApplication.PastelDatabaseConnection.DatabaseConnection);
			query.Open("CostCodes");

			AItemLookUpEdit.DataSource = query.Query;
			AItemLookUpEdit.ValueMember = _PastelApplication.PastelDatabaseConnection.PastelFieldNames.JC_JobCode();
			AItemLookUpEdit.DisplayMember = _PastelApplication.PastelDatabaseConnection.PastelFieldNames.JC_JCDesc();

			AItemLookUpEdit.Columns.Clear();
			AItemLookUpEdit.Columns.Add(new LookUpColumnInfo(_PastelApplication.PastelDatabaseConnection.PastelFieldNames.JC_JobCode(), 100, "Cost Code"));
			AItemLookUpEdit.Columns.Add(new LookUpColumnInfo(_PastelApplication.PastelDatabaseConnection.PastelFieldNames.JC_JCDesc(), 100, "Description"));
		}
        
		/// <summary>
		/// Grid-lookup variant. LoadCombo receives the description field before the code field, the
		/// same order LoadComboGLAccountCodes uses.
		/// </summary>
		public void LoadComboCostCodes(RepositoryItemGridLookUpEdit AComboBox)
        {
            TbtDBControlConfiguration tbtDBControlConfiguration = new TbtDBControlConfiguration(_PastelApplication.PastelDatabaseConnection.DatabaseConnection);

            tbtDBControlConfiguration.LoadCombo(AComboBox, _PastelApplication.PastelDatabaseConnection.PastelFieldNames.JC_JCDesc(), _PastelApplication.PastelDatabaseConnection.PastelFieldNames.JC_JobCode(), "CostCodes", "");
            // These caption lines rely on the view already holding columns named after the two
            // field names.
            AComboBox.View.Columns[_PastelApplication.PastelDatabaseConnection.PastelFieldNames.JC_JobCode()].Caption = "Cost Code";
            AComboBox.View.Columns[_PastelApplication.PastelDatabaseConnection.PastelFieldNames.JC_JCDesc()].Caption = "Description";
        }

		/// <summary>
		/// Shows a modal search over ledger accounts whose sub-account count field is 0, optionally
		/// narrowed to one financial category. It returns the chosen code, or ADefaultValue if the
		/// user cancels.
		/// </summary>
		public string LookupGLAccountCode(string ADefaultValue, ref string AAccDescription, TPastelFinancialCategory AFinancialCategory, string ALayoutFileName)
		{
			if (_GLQuery == null)
				_GLQuery = new TBtQuery(_PastelApplication.PastelDatabaseConnection.DatabaseConnection);

			_GLQuery.QueryName = "LedgerMaster";
			// The previous condition is saved before it is overwritten, so the code can tell
			// whether the cached rows were loaded under a different filter.
			string LLastSearchCondition = _GLQuery.SearchCondition;
			// The base filter always requires the sub-account count field to be 0. A non-zero
			// category appends " & @<category field> = <n>": category 2, for example, adds " &
			// @<category field> = 2", while category 0 adds nothing.
			_GLQuery.SearchCondition = TStringHandling.Format("@{0} = 0 {1}",
				_PastelApplication.PastelDatabaseConnection.PastelFieldNames.GL_NumberSubAccs(), 
				((int)AFinancialCategory == 0 ? "" : " & @" + _PastelApplication.PastelDatabaseConnection.PastelFieldNames.GL_FinancialCategory() + " = " + ((int)AFinancialCategory).ToString()));

			// The field list is rebuilt on every call, so each open returns exactly the account
			// number and description, in that order.
			_GLQuery.FieldNames.Clear();
			_GLQuery.FieldNames.Add(_PastelApplication.PastelDatabaseConnection.PastelFieldNames.GL_AccountNumber());
			_GLQuery.FieldNames.Add(_PastelApplication.PastelDatabaseConnection.PastelFieldNames.GL_AccDesc());

			// The query reopens when nothing is loaded yet or when the filter has changed. Two
			// calls with category 2 reuse the cached rows, but a following call with category 0
			// changes the condition and forces a reload.
			if (_GLQuery.Query.Rows.Count == 0 || LLastSearchCondition != _GLQuery.SearchCondition)
				_GLQuery.Open();
				
			frmSearchDialog frmSearchDialog = new frmSearchDialog("GL Account Code", _GLQuery, "");
			frmSearchDialog.LayoutFileName = ALayoutFileName;
			// Two column descriptors are used, one per selected field. The first is the key column
			// whose value becomes the result string.
			frmSearchDialog.Columns = new frmSearchDialog.ColumnInfo[2];

			frmSearchDialog.Columns[0].ColumnName	= "Code";
			frmSearchDialog.Columns[0].IsKeyField	= true;
			frmSearchDialog.Columns[0].IsVisible	= true;

			frmSearchDialog.Columns[1].ColumnName	= "Description";
			frmSearchDialog.Columns[1].IsKeyField	= false;
			frmSearchDialog.Columns[1].IsVisible	= true;

			// On cancel, AAccDescription keeps whatever the caller passed in. It is overwritten
			// only when a row is chosen.
			if (frmSearchDialog.ShowDialog() == DialogResult.Cancel)
				return ADefaultValue;
			else
			{
				string result = frmSearchDialog.ResultAsString;
				// The description is read from the chosen row by the same field name used in the
				// field list.
				AAccDescription = frmSearchDialog.GetResultRowValue(_PastelApplication.PastelDatabaseConnection.PastelFieldNames.GL_AccDesc());

				return result;
			}
		}

		/// <summary>
		/// Shortcut that skips the category filter by passing None to the full overload.
		/// </summary>
		public string LookupGLAccountCode(string ADefaultValue, ref string AAccDescription, string ALayoutFileName)
		{
			return LookupGLAccountCode(ADefaultValue, ref AAccDescription, TPastelFinancialCategory.None, ALayoutFileName);
		}

		/// <summary>
		/// Modal search over Inventory codes and descriptions with no filter. It returns the chosen
		/// code, or ADefaultValue if the user cancels.
		/// </summary>
		public string LookupItemCode(string ADefaultValue, string ALayoutFileName)
		{
			if (_ICQuery == null)
				_ICQuery = new TBtQuery(_PastelApplication.PastelDatabaseConnection.DatabaseConnection);
				
			_ICQuery.QueryName = "Inventory";
			// With a fixed empty condition, the only trigger for a reload is an empty cached
			// result. Rows loaded once are shown again on later calls.
			_ICQuery.SearchCondition = "";

			_ICQuery.FieldNames.Clear();
			_ICQuery.FieldNames.Add(_PastelApplication.PastelDatabaseConnection.PastelFieldNames.IC_ItemCode());
			_ICQuery.FieldNames.Add(_PastelApplication.PastelDatabaseConnection.PastelFieldNames.IC_ItemDesc());

			if (_ICQuery.Query.Rows.Count == 0)
				_ICQuery.Open();
				
			frmSearchDialog frmSearchDialog = new frmSearchDialog("Stock Item Code", _ICQuery, "");
			frmSearchDialog.LayoutFileName = ALayoutFileName;
			frmSearchDialog.Columns = new frmSearchDialog.ColumnInfo[2];

			frmSearchDialog.Columns[0].ColumnName	= "Code";
			frmSearchDialog.Columns[0].IsKeyField	= true;
			frmSearchDialog.Columns[0].IsVisible	= true;

			frmSearchDialog.Columns[1].ColumnName	= "Description";
			frmSearchDialog.Columns[1].IsKeyField	= false;
			frmSearchDialog.Columns[1].IsVisible	= true;

			if (frmSearchDialog.ShowDialog() == DialogResult.Cancel)
				return ADefaultValue;
			else
				return frmSearchDialog.ResultAsString;
		}

		/// <summary>
		/// Modal search over CustomerMaster account numbers and descriptions. It follows the same
		/// caching and cancel rules as LookupItemCode.
		/// </summary>
		public string LookupCustomerAccountCode(string ADefaultValue, string ALayoutFileName)
		{
			if (_ARQuery == null)
				_ARQuery = new TBtQuery(_PastelApplication.PastelDatabaseConnection.DatabaseConnection);
				
			_ARQuery.QueryName = "CustomerMaster";
			_ARQuery.SearchCondition = "";

			_ARQuery.FieldNames.Clear();
			_ARQuery.FieldNames.Add(_PastelApplication.PastelDatabaseConnection.PastelFieldNames.AR_AccountNumber());
			_ARQuery.FieldNames.Add(_PastelApplication.PastelDatabaseConnection.PastelFieldNames.AR_AccDesc());

			// A reload happens only when the cached query holds no rows, for example on the first
			// call or after an earlier open returned nothing.
			if (_ARQuery.Query.Rows.Count == 0)
				_ARQuery.Open();
				
			frmSearchDialog frmSearchDialog = new frmSearchDialog("Customer Account Code", _ARQuery, "");
			frmSearchDialog.LayoutFileName = ALayoutFileName;
			frmSearchDialog.Columns = new frmSearchDialog.ColumnInfo[2];

			frmSearchDialog.Columns[0].ColumnName	= "Code";
			frmSearchDialog.Columns[0].IsKeyField	= true;
			frmSearchDialog.Columns[0].IsVisible	= true;

			frmSearchDialog.Columns[1].ColumnName	= "Description";
			frmSearchDialog.Columns[1].IsKeyField	= false;
			frmSearchDialog.Columns[1].IsVisible	= true;

			if (frmSearchDialog.ShowDialog() == DialogResult.Cancel)
				return ADefaultValue;
			else
				return frmSearchDialog.ResultAsString;
		}

		/// <summary>
		/// Modal search over AccountUser rows with ID up to 99. It returns the chosen ID as an
		/// integer, or ADefaultValue if the user cancels.
		/// </summary>
		public int LookupUserID(int ADefaultValue, ref string AUserName, string ALayoutFileName)
		{
			// Unlike the other dialog lookups, this query is not cached: a new one is created and
			// opened on every call and is never stored in a field.
			TBtQuery userQuery = new TBtQuery(_PastelApplication.PastelDatabaseConnection.DatabaseConnection);

			// The requested columns are named literally as ID and Description rather than through
			// the field-name provider.
			userQuery.Open("AccountUser", " @ID <= 99 ", new string[]{"ID", "Description"});

			frmSearchDialog frmSearchDialog = new frmSearchDialog("Users", userQuery, "");
			frmSearchDialog.LayoutFileName = ALayoutFileName;
			frmSearchDialog.Columns = new frmSearchDialog.ColumnInfo[2];

			frmSearchDialog.Columns[0].ColumnName	= "User ID";
			frmSearchDialog.Columns[0].IsKeyField	= true;
			frmSearchDialog.Columns[0].IsVisible	= true;

			frmSearchDialog.Columns[1].ColumnName	= "User Name";
			frmSearchDialog.Columns[1].IsKeyField	= false;
			frmSearchDialog.Columns[1].IsVisible	= true;

			if (frmSearchDialog.ShowDialog() == DialogResult.Cancel)
				return ADefaultValue;
			else
			{
				// AUserName is set only when a user is chosen, so a cancel leaves the caller's
				// value unchanged.
				AUserName = frmSearchDialog.GetResultRowValue("Description");
				return frmSearchDialog.ResultAsInteger;
			}
		}

		/// <summary>
		/// Modal search over SupplierMaster account numbers and descriptions, with the same caching
		/// and cancel rules as the customer lookup.
		/// </summary>
		public string LookupSupplierAccountCode(string ADefaultValue, string ALayoutFileName)
		{
			if (_APQuery == null)
				_APQuery = new TBtQuery(_PastelApplication.PastelDatabaseConnection.DatabaseConnection);
				
			_APQuery.QueryName = "SupplierMaster";
			_APQuery.SearchCondition = "";

			_APQuery.FieldNames.Clear();
			_APQuery.FieldNames.Add(_PastelApplication.PastelDatabaseConnection.PastelFieldNames.AP_AccountNumber());
			_APQuery.FieldNames.Add(_PastelApplication.PastelDatabaseConnection.PastelFieldNames.AP_AccDesc());

			if (_APQuery.Query.Rows.Count == 0)
				_APQuery.Open();
				
			frmSearchDialog frmSearchDialog = new frmSearchDialog("Supplier Account Code", _APQuery, "");
			frmSearchDialog.LayoutFileName = ALayoutFileName;
			frmSearchDialog.Columns = new frmSearchDialog.ColumnInfo[2];

			frmSearchDialog.Columns[0].ColumnName	= "Code";
			frmSearchDialog.Columns[0].IsKeyField	= true;
			frmSearchDialog.Columns[0].IsVisible	= true;

			frmSearchDialog.Columns[1].ColumnName	= "Description";
			frmSearchDialog.Columns[1].IsKeyField	= false;
			frmSearchDialog.Columns[1].IsVisible	= true;

			if (frmSearchDialog.ShowDialog() == DialogResult.Cancel)
				return ADefaultValue;
			else
				return frmSearchDialog.ResultAsString;
		}

		/// <summary>
		/// Modal search over CostCodes job codes and descriptions. The rows are cached in their own
		/// field, separate from the queries opened by the two LoadComboCostCodes overloads.
		/// </summary>
		public string LookupCostCode(string ADefaultValue, string ALayoutFileName)
		{
			if (_CostCodeQuery == null)
				_CostCodeQuery = new TBtQuery(_PastelApplication.PastelDatabaseConnection.DatabaseConnection);
				
			_CostCodeQuery.QueryName = "CostCodes";
			_CostCodeQuery.SearchCondition = "";

			_CostCodeQuery.FieldNames.Clear();
			_CostCodeQuery.FieldNames.Add(_PastelApplication.PastelDatabaseConnection.PastelFieldNames.JC_JobCode());
			_CostCodeQuery.FieldNames.Add(_PastelApplication.PastelDatabaseConnection.PastelFieldNames.JC_JCDesc());

			// Reloads only when the cached cost-code query holds no rows.
			if (_CostCodeQuery.Query.Rows.Count == 0)
				_CostCodeQuery.Open();
				
			frmSearchDialog frmSearchDialog = new frmSearchDialog("Cost/Job Code", _CostCodeQuery, "");
			frmSearchDialog.LayoutFileName = ALayoutFileName;
			frmSearchDialog.Columns = new frmSearchDialog.ColumnInfo[2];

			frmSearchDialog.Columns[0].ColumnName	= "Code";
			frmSearchDialog.Columns[0].IsKeyField	= true;
			frmSearchDialog.Columns[0].IsVisible	= true;

			frmSearchDialog.Columns[1].ColumnName	= "Description";
			frmSearchDialog.Columns[1].IsKeyField	= false;
			frmSearchDialog.Columns[1].IsVisible	= true;

			if (frmSearchDialog.ShowDialog() == DialogResult.Cancel)
				return ADefaultValue;
			else
				return frmSearchDialog.ResultAsString;
		}

		/// <summary>
		/// Binds a grid editor to a new ledger query that keeps only rows whose sub-account count
		/// field is 0, the same base filter as LookupGLAccountCode but with no category. The cell
		/// stores the account number and displays the description.
		/// </summary>
		public void Config_GLRepositoryItemLookUpEdit(RepositoryItemLookUpEdit ARepositoryItemLookUpEdit)
		{
			TBtQuery query = new TBtQuery(_PastelApplication.PastelDatabaseConnection.DatabaseConnection);
			query.Open("LedgerMaster", "@" + _PastelApplication.PastelDatabaseConnection.PastelFieldNames.GL_NumberSubAccs() + " = 0", 
				new string[] {_PastelApplication.PastelDatabaseConnection.PastelFieldNames.GL_AccountNumber(), 
				_PastelApplication.PastelDatabaseConnection.PastelFieldNames.GL_AccDesc()});
				
			ARepositoryItemLookUpEdit.DataSource = query.Query;
			ARepositoryItemLookUpEdit.DisplayMember = _PastelApplication.PastelDatabaseConnection.PastelFieldNames.GL_AccDesc();
			ARepositoryItemLookUpEdit.ValueMember = _PastelApplication.PastelDatabaseConnection.PastelFieldNames.GL_AccountNumber();
			// The popup is 300 wide, enough for the 80-wide code column plus the 200-wide
			// description column.
			ARepositoryItemLookUpEdit.PopupWidth = 300;

			// The columns are cleared first so that repeated calls on the same editor do not stack
			// duplicate columns.
			ARepositoryItemLookUpEdit.Columns.Clear();
			LookUpColumnInfo col = new LookUpColumnInfo(_PastelApplication.PastelDatabaseConnection.
				PastelFieldNames.GL_AccountNumber(), "Account Code", 80, FormatType.Custom, "", true, HorzAlignment.Default, ColumnSortOrder.None);
			ARepositoryItemLookUpEdit.Columns.AddRange(new LookUpColumnInfo[2] {col,
				new LookUpColumnInfo(_PastelApplication.PastelDatabaseConnection.
				PastelFieldNames.GL_AccDesc(), "Description", 200, FormatType.None, "", true, HorzAlignment.Default, ColumnSortOrder.None)});
		}

		/// <summary>
		/// Same binding pattern as the ledger editor, but for every CustomerMaster row with no
		/// filter. It stores the account number and shows the description.
		/// </summary>
		public void Config_ARRepositoryItemLookUpEdit(RepositoryItemLookUpEdit ARepositoryItemLookUpEdit)
		{
			TBtQuery query = new TBtQuery(_PastelApplication.PastelDatabaseConnection.DatabaseConnection);
			query.Open("CustomerMaster", "", new string[2] {_PastelApplication.PastelDatabaseConnection.
				PastelFieldNames.AR_AccountNumber(),
				_PastelApplication.PastelDatabaseConnection.
				PastelFieldNames.AR_AccDesc()});

			ARepositoryItemLookUpEdit.DataSource = query.Query;
			ARepositoryItemLookUpEdit.DisplayMember =  _PastelApplication.PastelDatabaseConnection.PastelFieldNames.AR_AccDesc();
			ARepositoryItemLookUpEdit.ValueMember =  _PastelApplication.PastelDatabaseConnection.PastelFieldNames.AR_AccountNumber();
			ARepositoryItemLookUpEdit.PopupWidth = 300;

			ARepositoryItemLookUpEdit.Columns.Clear();
			ARepositoryItemLookUpEdit.Columns.AddRange(new LookUpColumnInfo[2] {new LookUpColumnInfo(_PastelApplication.PastelDatabaseConnection.
				PastelFieldNames.AR_AccountNumber(), "Account Code", 80, FormatType.None, "", true, HorzAlignment.Default, ColumnSortOrder.None),
				new LookUpColumnInfo(_PastelApplication.PastelDatabaseConnection.
				PastelFieldNames.AR_AccDesc(), "Description", 200, FormatType.None, "", true, HorzAlignment.Default, ColumnSortOrder.None)});
		}

		/// <summary>
		/// Same binding pattern for every SupplierMaster row: it stores the account number and
		/// shows the description in a 300-wide popup.
		/// </summary>
		public void Config_APRepositoryItemLookUpEdit(RepositoryItemLookUpEdit ARepositoryItemLookUpEdit)
		{
			TBtQuery query = new TBtQuery(_PastelApplication.PastelDatabaseConnection.DatabaseConnection);
			query.Open("SupplierMaster", "", new string[2] {_PastelApplication.PastelDatabaseConnection.
				PastelFieldNames.AP_AccountNumber(),
				_PastelApplication.PastelDatabaseConnection.
				PastelFieldNames.AP_AccDesc()});

			ARepositoryItemLookUpEdit.DataSource = query.Query;
			ARepositoryItemLookUpEdit.DisplayMember =  _PastelApplication.PastelDatabaseConnection.
				PastelFieldNames.AP_AccDesc();
			ARepositoryItemLookUpEdit.ValueMember =  _PastelApplication.PastelDatabaseConnection.
				PastelFieldNames.AP_AccountNumber();
			ARepositoryItemLookUpEdit.PopupWidth = 300;

			// Clearing before AddRange keeps exactly two popup columns, code and description,
			// after each call.
			ARepositoryItemLookUpEdit.Columns.Clear();
			ARepositoryItemLookUpEdit.Columns.AddRange(new LookUpColumnInfo[2] {new LookUpColumnInfo(_PastelApplication.PastelDatabaseConnection.
				PastelFieldNames.AP_AccountNumber(), "Account Code", 80, FormatType.None, "", true, HorzAlignment.Default, ColumnSortOrder.None),
				new LookUpColumnInfo(_PastelApplication.PastelDatabaseConnection.
				PastelFieldNames.AP_AccDesc(), "Description", 200, FormatType.None, "", true, HorzAlignment.Default, ColumnSortOrder.None)});
		}

		/// <summary>
		/// Binds the editor to the application's tax table converted to a DataTable. It stores the
		/// TaxType column but shows only Description, so the popup lists a single column.
		/// </summary>
		public void Config_colMapTaxType(RepositoryItemLookUpEdit ARepositoryItemLookUpEdit)
		{
			// A new DataTable is requested on each call, so the editor sees the tax table as it
			// stands at configuration time.
			ARepositoryItemLookUpEdit.DataSource = _PastelApplication.TAXTable.TaxTableAsDataTable();
			ARepositoryItemLookUpEdit.DisplayMember = "Description";
			ARepositoryItemLookUpEdit.ValueMember = "TaxType";
			ARepositoryItemLookUpEdit.PopupWidth = 300;

			ARepositoryItemLookUpEdit.Columns.Clear();
			LookUpColumnInfo col = new LookUpColumnInfo("Description", "Description", 200, FormatType.None, "", true, HorzAlignment.Default, ColumnSortOrder.None);
			ARepositoryItemLookUpEdit.Columns.AddRange(new LookUpColumnInfo[1] { col});
		}

		/// <summary>
		/// Binds the editor to the table returned by TelneMex.TGDC.GDCAsDataTable, storing the GDC
		/// column and showing Description. Popup and column are both 75 wide, since there is only
		/// one column to fit.
		/// </summary>
		public void Config_colMapGDC(RepositoryItemLookUpEdit ARepositoryItemLookUpEdit)
		{
			ARepositoryItemLookUpEdit.DataSource = TelneMex.TGDC.GDCAsDataTable();
			ARepositoryItemLookUpEdit.DisplayMember = "Description";
			ARepositoryItemLookUpEdit.ValueMember = "GDC";
			ARepositoryItemLookUpEdit.PopupWidth = 75;

			ARepositoryItemLookUpEdit.Columns.Clear();
			LookUpColumnInfo col = new LookUpColumnInfo("Description", "Description", 75, FormatType.None, "", true, HorzAlignment.Default, ColumnSortOrder.None);
			ARepositoryItemLookUpEdit.Columns.AddRange(new LookUpColumnInfo[1] { col});
		}
	}
}
