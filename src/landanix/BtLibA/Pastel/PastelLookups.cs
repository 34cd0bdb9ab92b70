/*
 * Fills WinForms combo boxes, DevExpress lookup editors and modal search dialogs with codes and
 * descriptions from accounting tables: ledger accounts, inventory items, customers, suppliers,
 * cost codes, users, tax types and GDC values. Every database query runs on the connection reached
 * through the application object passed to the constructor, and column names come from its
 * PastelFieldNames methods rather than literals. Five query fields are created on first use,
 * reused by later lookups, and closed together by Close, whereas the combo and Config_ methods
 * build a new query or table on each call and hand it to the control. Each Lookup method
 * configures its query, shows a two-column search dialog, and returns the caller's default when
 * the dialog is cancelled.
 */
using System;
using System.Collections.Generic;

namespace landanix.BtLibA.Pastel
{
    public class PastelLookups
    {
        #region Private members
        /// <summary>
        /// Cached queries behind the search dialogs and the Get...LookupQuery methods; each stays
        /// null until its Configure method or lookup first runs, then keeps its loaded rows between
        /// calls.
        /// </summary>
        private landanix.Database.TBtQuery _APQuery;
        private landanix.Database.TBtQuery _ARQuery;
        private landanix.Database.TBtQuery _CostCodeQuery;
        private landanix.Database.TBtQuery _GLQuery;
        private landanix.Database.TBtQuery _ICQuery;
        #endregion

        #region Public data members and property

        /// <summary>
        /// Reached through its nested PastelDatabaseConnection member, this supplies both the
        /// DatabaseConnection used to build every query and the PastelFieldNames that map logical
        /// fields to column names.
        /// </summary>
        public TPastelApplication PastelDatabaseConnection { get; }

        #endregion

        #region Public methods

        /// <summary>
        /// Only stores the application object; no query is created or opened here, so construction
        /// costs no database work.
        /// </summary>
        public PastelLookups(TPastelApplication APastelApplication)
        {
            PastelDatabaseConnection = APastelApplication;
        }

        /// <summary>
        /// Closes the five cached queries. A field is still null here if its lookup was never used,
        /// and queries built by the combo and Config_ methods are not reached from here.
        /// </summary>
        public void Close()
        {
            PastelDatabaseConnection.PastelDatabaseConnection.DatabaseConnection.CloseTDBQuery(_GLQuery);
            PastelDatabaseConnection.PastelDatabaseConnection.DatabaseConnection.CloseTDBQuery(_ICQuery);
            PastelDatabaseConnection.PastelDatabaseConnection.DatabaseConnection.CloseTDBQuery(_ARQuery);
            PastelDatabaseConnection.PastelDatabaseConnection.DatabaseConnection.CloseTDBQuery(_APQuery);
            PastelDatabaseConnection.PastelDatabaseConnection.DatabaseConnection.CloseTDBQuery(_CostCodeQuery);
        }

        /// <summary>
        /// Drops the cached ledger query without calling CloseTDBQuery on it, so the next
        /// ConfigureGeneralLedgerQuery builds and opens a new instance.
        /// </summary>
        public void ResetGLQuery()
        {
            _GLQuery = null;
        }

        /// <summary>
        /// Loads accounts by description and number from LedgerMaster. A category that casts to 0
        /// gives an empty filter, so all rows load; category 4 gives "@&lt;financial category
        /// field&gt; = 4". Unlike ConfigureGeneralLedgerQuery, no sub-account clause is added.
        /// </summary>
        public void LoadComboGLAccountCodes(System.Windows.Forms.ComboBox AComboBox, TPastelFinancialCategory AFinancialCategory)
        {
            landanix.Database.TbtDBControlConfiguration ControlConfiguration = new landanix.Database.TbtDBControlConfiguration(PastelDatabaseConnection.PastelDatabaseConnection.DatabaseConnection);
            ControlConfiguration.LoadCombo(AComboBox, 
                                                      PastelDatabaseConnection.PastelDatabaseConnection.PastelFieldNames.GL_AccDesc(), 
                                                      PastelDatabaseConnection.PastelDatabaseConnection.PastelFieldNames.GL_AccountNumber(), "LedgerMaster", 
                                                      (int)AFinancialCategory == 0 ? "" : "@" + PastelDatabaseConnection.PastelDatabaseConnection.PastelFieldNames.GL_FinancialCategory() + " = " + ((int)AFinancialCategory).ToString());
        }

        /// <summary>
        /// Binds a new CostCodes query to a stand-alone LookUpEdit: the job code is stored as the
        /// value, the description is displayed, and two 100-wide columns replace any existing ones.
        /// </summary>
        public void LoadComboCostCodes(DevExpress.XtraEditors.LookUpEdit AItemLookUpEdit)
        {
            // Local query: it lives on only as the editor's data source and is not kept in
            // _CostCodeQuery, so Close does not reach it.
            landanix.Database.TBtQuery CostCodeQuery = new landanix.Database.TBtQuery(PastelDatabaseConnection.PastelDatabaseConnection.DatabaseConnection);

            CostCodeQuery.Open("CostCodes");
            AItemLookUpEdit.Properties.DataSource = CostCodeQuery.Query;

            AItemLookUpEdit.Properties.ValueMember = PastelDatabaseConnection.PastelDatabaseConnection.PastelFieldNames.JC_JobCode();
            AItemLookUpEdit.Properties.DisplayMember =  PastelDatabaseConnection.PastelDatabaseConnection.PastelFieldNames.JC_JCDesc();

            AItemLookUpEdit.Properties.Columns.Clear();
            AItemLookUpEdit.Properties.Columns.Add(
                new DevExpress.XtraEditors.Controls.LookUpColumnInfo(PastelDatabaseConnection.PastelDatabaseConnection.PastelFieldNames.JC_JobCode(), 100, "Cost Code"));
            AItemLookUpEdit.Properties.Columns.Add(
                new DevExpress.XtraEditors.Controls.LookUpColumnInfo( PastelDatabaseConnection.PastelDatabaseConnection.PastelFieldNames.JC_JCDesc(), 100, "Description"));
        }

        /// <summary>
        /// Same setup as the LookUpEdit overload, but applied to a repository item for grid cells,
        /// where the properties sit on the item itself rather than on a Properties object.
        /// </summary>
        public void LoadComboCostCodes(DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit AItemLookUpEdit)
        {
            landanix.Database.TBtQuery CostCodeQuery = new landanix.Database.TBtQuery(PastelDatabaseConnection.PastelDatabaseConnection.DatabaseConnection);

            CostCodeQuery.Open("CostCodes");
            AItemLookUpEdit.DataSource = CostCodeQuery.Query;

            AItemLookUpEdit.ValueMember = PastelDatabaseConnection.PastelDatabaseConnection.PastelFieldNames.JC_JobCode();
            AItemLookUpEdit.DisplayMember = PastelDatabaseConnection.PastelDatabaseConnection.PastelFieldNames.JC_JCDesc();

            AItemLookUpEdit.Columns.Clear();
            AItemLookUpEdit.Columns.Add(
                new DevExpress.XtraEditors.Controls.LookUpColumnInfo(PastelDatabaseConnection.PastelDatabaseConnection.PastelFieldNames.JC_JobCode(), 100, "Cost Code"));
            AItemLookUpEdit.Columns.Add(
                new DevExpress.XtraEditors.Controls.LookUpColumnInfo(PastelDatabaseConnection.PastelDatabaseConnection.PastelFieldNames.JC_JCDesc(), 100, "Description"));
        }

        /// <summary>
        /// Lets TbtDBControlConfiguration load the grid lookup from CostCodes with no filter, then
        /// renames the view columns. This needs LoadCombo to have created columns named after the
        /// job-code and description fields, or the indexer lookups below find nothing.
        /// </summary>
        public void LoadComboCostCodes(DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit AComboBox)
        {
            landanix.Database.TbtDBControlConfiguration ControlConfiguration = new landanix.Database.TbtDBControlConfiguration(PastelDatabaseConnection.PastelDatabaseConnection.DatabaseConnection);
            ControlConfiguration.LoadCombo(AComboBox, PastelDatabaseConnection.PastelDatabaseConnection.PastelFieldNames.JC_JCDesc(),
                                                      PastelDatabaseConnection.PastelDatabaseConnection.PastelFieldNames.JC_JobCode(),
                                                      "CostCodes",
                                                      "");
            AComboBox.View.Columns[PastelDatabaseConnection.PastelDatabaseConnection.PastelFieldNames.JC_JobCode()].Caption = "Cost Code";
            AComboBox.View.Columns[PastelDatabaseConnection.PastelDatabaseConnection.PastelFieldNames.JC_JCDesc()].Caption = "Description";
        }

        /// <summary>
        /// Returns the chosen account number and writes its description to AAccDescription. On
        /// Cancel the default is returned and AAccDescription keeps whatever value the caller
        /// passed in.
        /// </summary>
        public string LookupGLAccountCode(string ADefaultValue, ref string AAccDescription, TPastelFinancialCategory AFinancialCategory, string ALayoutFileName)
        {
            // Must run first: it creates or refreshes _GLQuery before the dialog is built on it.
            ConfigureGeneralLedgerQuery(AFinancialCategory);

            landanix.Utility2.Forms.frmSearchDialog SearchDialog = new landanix.Utility2.Forms.frmSearchDialog("GL Account Code",
                                                                                                   _GLQuery, "");
            SearchDialog.LayoutFileName = ALayoutFileName;
            SearchDialog.Columns = new landanix.Utility2.Forms.frmSearchDialog.ColumnInfo[2];
            SearchDialog.Columns[0].ColumnName = "Code";
            SearchDialog.Columns[0].IsKeyField = true;
            SearchDialog.Columns[0].IsVisible = true;
            SearchDialog.Columns[1].ColumnName = "Description";
            SearchDialog.Columns[1].IsKeyField = false;
            SearchDialog.Columns[1].IsVisible = true;

            // Only an explicit Cancel falls back to the default; any other dialog result goes on
            // to read the selection.
            if (SearchDialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) return ADefaultValue;

            string AccountCode = SearchDialog.ResultAsString;
            // The description comes from the selected row by its field name, not from the dialog's
            // key result.
            AAccDescription = SearchDialog.GetResultRowValue(PastelDatabaseConnection.PastelDatabaseConnection.PastelFieldNames.GL_AccDesc());

            return AccountCode;
        }

        /// <summary>
        /// Prepares the shared ledger query so it lists only accounts whose sub-account count is 0,
        /// optionally narrowed to one financial category. It reopens only when needed, so repeated
        /// lookups with the same category reuse the loaded rows.
        /// </summary>
        private void ConfigureGeneralLedgerQuery(TPastelFinancialCategory financialCategory)
        {
            if (null == _GLQuery)
                _GLQuery = new landanix.Database.TBtQuery(PastelDatabaseConnection.PastelDatabaseConnection.DatabaseConnection);

            _GLQuery.QueryName = "LedgerMaster";
            // Saved before the condition is overwritten so the reopen test below can tell whether
            // the filter changed.
            string LLastSearchCondition = _GLQuery.SearchCondition;
            // Category 0 gives "@<sub-accounts field> = 0 " with a trailing space; category 3
            // gives "@<sub-accounts field> = 0  & @<category field> = 3", using & to join the
            // clauses.
            _GLQuery.SearchCondition = string.Format("@{0} = 0 {1}", 
                                                            PastelDatabaseConnection.PastelDatabaseConnection.PastelFieldNames.GL_NumberSubAccs(),
                                                            (int) financialCategory == 0 ? "" : " & @" + PastelDatabaseConnection.PastelDatabaseConnection.PastelFieldNames.GL_FinancialCategory() + " = " + ((int)financialCategory).ToString());

            // The field list is rebuilt on every call; changing only the fields does not trigger a
            // reopen below.
            _GLQuery.FieldNames.Clear();
            _GLQuery.FieldNames.Add(PastelDatabaseConnection.PastelDatabaseConnection.PastelFieldNames.GL_AccountNumber());
            _GLQuery.FieldNames.Add( PastelDatabaseConnection.PastelDatabaseConnection.PastelFieldNames.GL_AccDesc());

            // Reopens when nothing is loaded or the filter differs from the last one. A filter
            // that matches no rows leaves the query empty, so each later call queries again.
            if (0 == _GLQuery.Query.Rows.Count || LLastSearchCondition != _GLQuery.SearchCondition)
                _GLQuery.Open();
        }

        /// <summary>
        /// Passes TPastelFinancialCategory.None, so no category clause is added only when that
        /// value casts to 0.
        /// </summary>
        public string LookupGLAccountCode(string ADefaultValue, ref string AAccDescription, string ALayoutFileName) => LookupGLAccountCode(ADefaultValue, ref AAccDescription, TPastelFinancialCategory.None, ALayoutFileName);
        
        /// <summary>
        /// Shows the cached Inventory query by item code and description, and returns the chosen
        /// code or the default on Cancel.
        /// </summary>
        public string LookupItemCode(string ADefaultValue, string ALayoutFileName)
        {
            if (null == _ICQuery)
                _ICQuery = new landanix.Database.TBtQuery(PastelDatabaseConnection.PastelDatabaseConnection.DatabaseConnection);

            _ICQuery.QueryName = "Inventory";
            // The condition is reset to empty on every call, so no earlier filter carries over
            // into this lookup.
            _ICQuery.SearchCondition = "";

            _ICQuery.FieldNames.Clear();
            _ICQuery.FieldNames.Add(PastelDatabaseConnection.PastelDatabaseConnection.PastelFieldNames.IC_ItemCode());
            _ICQuery.FieldNames.Add(PastelDatabaseConnection.PastelDatabaseConnection.PastelFieldNames.IC_ItemDesc());

            // Rows are fetched only while the query is empty; after the first load, later lookups
            // show the same rows until the query is closed.
            if (0 == _ICQuery.Query.Rows.Count)
                _ICQuery.Open();

            landanix.Utility2.Forms.frmSearchDialog SearchDialog = new landanix.Utility2.Forms.frmSearchDialog("Stock Item Code",
                                                                                                               _ICQuery, "");
            SearchDialog.LayoutFileName = ALayoutFileName;
            SearchDialog.Columns = new landanix.Utility2.Forms.frmSearchDialog.ColumnInfo[2];
            SearchDialog.Columns[0].ColumnName = "Code";
            SearchDialog.Columns[0].IsKeyField = true;
            SearchDialog.Columns[0].IsVisible = true;
            SearchDialog.Columns[1].ColumnName = "Description";
            SearchDialog.Columns[1].IsKeyField = false;
            SearchDialog.Columns[1].IsVisible = true;

            if (SearchDialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) return ADefaultValue;

            return SearchDialog.ResultAsString;
        }

        /// <summary>
        /// Customer counterpart of LookupSupplierAccountCode: it shows the shared _ARQuery and
        /// returns the chosen account number, or defaultValue on Cancel.
        /// </summary>
        public string LookupCustomerAccountCode(string defaultValue, string layoutFileName)
        {
            ConfigureCustomerQuery();

            landanix.Utility2.Forms.frmSearchDialog SearchDialog = new landanix.Utility2.Forms.frmSearchDialog("Customer Account Code",
                                                                                                               _ARQuery, "");
            SearchDialog.LayoutFileName = layoutFileName;
            SearchDialog.Columns = new landanix.Utility2.Forms.frmSearchDialog.ColumnInfo[2];
            SearchDialog.Columns[0].ColumnName = "Code";
            SearchDialog.Columns[0].IsKeyField = true;
            SearchDialog.Columns[0].IsVisible = true;
            SearchDialog.Columns[1].ColumnName = "Description";
            SearchDialog.Columns[1].IsKeyField = false;
            SearchDialog.Columns[1].IsVisible = true;

            if (SearchDialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) return defaultValue;
            return SearchDialog.ResultAsString;
        }

        /// <summary>
        /// Returns the same cached object the customer dialog uses, so a caller holding it shares
        /// state with later lookups, and the next ConfigureCustomerQuery resets its condition and
        /// field list.
        /// </summary>
        public landanix.Database.TDBQueryBaseClass GetCustomerLookupQuery()
        {
            ConfigureCustomerQuery();
            return _ARQuery;
        }

        /// <summary>
        /// Shares _APQuery with LookupSupplierAccountCode in the same way as the customer query
        /// getter.
        /// </summary>
        public landanix.Database.TDBQueryBaseClass GetSupplierLookupQuery()
        {
            ConfigureSupplierQuery();
            return _APQuery;
        }

        /// <summary>
        /// Always configures the ledger query without a category filter. If the previous lookup
        /// used a category, the condition changes and the query reopens.
        /// </summary>
        public landanix.Database.TDBQueryBaseClass GetGeneralLedgerLookupQuery()
        {
            ConfigureGeneralLedgerQuery(TPastelFinancialCategory.None);
            return _GLQuery;
        }

        /// <summary>
        /// Creates _ARQuery on first use, points it at CustomerMaster with no filter and two
        /// fields, and opens it only while it holds no rows.
        /// </summary>
        private void ConfigureCustomerQuery()
        {
            if (null == _ARQuery)
                _ARQuery = new landanix.Database.TBtQuery(PastelDatabaseConnection.PastelDatabaseConnection.DatabaseConnection);

            _ARQuery.QueryName = "CustomerMaster";
            _ARQuery.SearchCondition = "";

            _ARQuery.FieldNames.Clear();
            _ARQuery.FieldNames.Add(PastelDatabaseConnection.PastelDatabaseConnection.PastelFieldNames.AR_AccountNumber());
            _ARQuery.FieldNames.Add(PastelDatabaseConnection.PastelDatabaseConnection.PastelFieldNames.AR_AccDesc());

            if (0 == _ARQuery.Query.Rows.Count)
                _ARQuery.Open();
        }

        /// <summary>
        /// Uses a new query each call, so the user list is always read fresh and never cached. On
        /// OK the chosen row's Description is written to AUserName and its ID is returned as an
        /// integer; on Cancel, AUserName is left as the caller passed it.
        /// </summary>
        public int LookupUserID(int ADefaultValue, ref string AUserName, string ALayoutFileName)
        {
            landanix.Database.TBtQuery UserQuery = new landanix.Database.TBtQuery(PastelDatabaseConnection.PastelDatabaseConnection.DatabaseConnection);

            // Only users with an ID of 99 or less are listed; the ID and Description columns are
            // named literally here instead of coming from PastelFieldNames.
            UserQuery.Open("AccountUser", " @ID <= 99 ", new string[] { "ID", "Description" });

            landanix.Utility2.Forms.frmSearchDialog SearchDialog = new landanix.Utility2.Forms.frmSearchDialog("Users",
                                                                                                               UserQuery, "");
            SearchDialog.LayoutFileName = ALayoutFileName;
            SearchDialog.Columns = new landanix.Utility2.Forms.frmSearchDialog.ColumnInfo[2];
            SearchDialog.Columns[0].ColumnName = "User ID";
            SearchDialog.Columns[0].IsKeyField = true;
            SearchDialog.Columns[0].IsVisible = true;
            SearchDialog.Columns[1].ColumnName = "User Name";
            SearchDialog.Columns[1].IsKeyField = false;
            SearchDialog.Columns[1].IsVisible = true;

            if (SearchDialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) return ADefaultValue;

            AUserName = SearchDialog.GetResultRowValue("Description");
            return SearchDialog.ResultAsInteger;
        }

        /// <summary>
        /// Shows the shared supplier query and returns the chosen account number, or defaultValue
        /// when the dialog is cancelled.
        /// </summary>
        public string LookupSupplierAccountCode(string defaultValue, string layoutFileName)
        {
            ConfigureSupplierQuery();

            landanix.Utility2.Forms.frmSearchDialog SearchDialog = new landanix.Utility2.Forms.frmSearchDialog("Supplier Account Code",
                                                                                                               _APQuery, "");
            SearchDialog.LayoutFileName = layoutFileName;
            SearchDialog.Columns = new landanix.Utility2.Forms.frmSearchDialog.ColumnInfo[2];
            SearchDialog.Columns[0].ColumnName = "Code";
            SearchDialog.Columns[0].IsKeyField = true;
            SearchDialog.Columns[0].IsVisible = true;
            SearchDialog.Columns[1].ColumnName = "Description";
            SearchDialog.Columns[1].IsKeyField = false;
            SearchDialog.Columns[1].IsVisible = true;

            if (SearchDialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) return defaultValue;

            return SearchDialog.ResultAsString;
        }

        /// <summary>
        /// Same lazy create, reset and open-if-empty pattern as ConfigureCustomerQuery, applied to
        /// SupplierMaster and the supplier account fields.
        /// </summary>
        private void ConfigureSupplierQuery()
        {
            if (null == _APQuery)
                _APQuery = new landanix.Database.TBtQuery(PastelDatabaseConnection.PastelDatabaseConnection.DatabaseConnection);

            _APQuery.QueryName = "SupplierMaster";
            _APQuery.SearchCondition = "";

            _APQuery.FieldNames.Clear();
            _APQuery.FieldNames.Add(PastelDatabaseConnection.PastelDatabaseConnection.PastelFieldNames.AP_AccountNumber());
            _APQuery.FieldNames.Add(PastelDatabaseConnection.PastelDatabaseConnection.PastelFieldNames.AP_AccDesc());

            if (0 == _APQuery.Query.Rows.Count)
                _APQuery.Open();
        }

        /// <summary>
        /// Unlike the cost-code combo loaders, this keeps its query in _CostCodeQuery so repeated
        /// lookups reuse the loaded rows and Close can release it.
        /// </summary>
        public string LookupCostCode(string ADefaultValue, string ALayoutFileName)
        {
            if (null == _CostCodeQuery)
                _CostCodeQuery = new landanix.Database.TBtQuery(PastelDatabaseConnection.PastelDatabaseConnection.DatabaseConnection);

            _CostCodeQuery.QueryName = "CostCodes";
            _CostCodeQuery.SearchCondition = "";

            _CostCodeQuery.FieldNames.Clear();
            _CostCodeQuery.FieldNames.Add(PastelDatabaseConnection.PastelDatabaseConnection.PastelFieldNames.JC_JobCode());
            _CostCodeQuery.FieldNames.Add(PastelDatabaseConnection.PastelDatabaseConnection.PastelFieldNames.JC_JCDesc());

            if (0 == _CostCodeQuery.Query.Rows.Count)
                _CostCodeQuery.Open();

            landanix.Utility2.Forms.frmSearchDialog SearchDialog = new landanix.Utility2.Forms.frmSearchDialog("Cost/Job Code",
                                                                                                   _CostCodeQuery, "");
            SearchDialog.LayoutFileName = ALayoutFileName;
            SearchDialog.Columns = new landanix.Utility2.Forms.frmSearchDialog.ColumnInfo[2];
            SearchDialog.Columns[0].ColumnName = "Code";
            SearchDialog.Columns[0].IsKeyField = true;
            SearchDialog.Columns[0].IsVisible = true;
            SearchDialog.Columns[1].ColumnName = "Description";
            SearchDialog.Columns[1].IsKeyField = false;
            SearchDialog.Columns[1].IsVisible = true;

            if (SearchDialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) return ADefaultValue;
            return SearchDialog.ResultAsString;
        }

        /// <summary>
        /// Binds grid cells to a new ledger query holding only accounts whose sub-account count is
        /// 0, with no category filter. It is read fresh on each call and is not one of the cached
        /// queries.
        /// </summary>
        public void Config_GLRepositoryItemLookUpEdit(DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit ARepositoryItemLookUpEdit)
        {
            landanix.Database.TBtQuery GLLookupQuery = new landanix.Database.TBtQuery(PastelDatabaseConnection.PastelDatabaseConnection.DatabaseConnection);
            GLLookupQuery.Open("LedgerMaster", "@" + PastelDatabaseConnection.PastelDatabaseConnection.PastelFieldNames.GL_NumberSubAccs() + " = 0", 
                new string[] { PastelDatabaseConnection.PastelDatabaseConnection.PastelFieldNames.GL_AccountNumber(),  PastelDatabaseConnection.PastelDatabaseConnection.PastelFieldNames.GL_AccDesc()});

            ARepositoryItemLookUpEdit.DataSource = GLLookupQuery.Query;
            ARepositoryItemLookUpEdit.DisplayMember =  PastelDatabaseConnection.PastelDatabaseConnection.PastelFieldNames.GL_AccDesc();
            ARepositoryItemLookUpEdit.ValueMember = PastelDatabaseConnection.PastelDatabaseConnection.PastelFieldNames.GL_AccountNumber();

            // The 300-wide popup fits the 80-wide code column plus the 200-wide description
            // column.
            ARepositoryItemLookUpEdit.PopupWidth = 300;

            ARepositoryItemLookUpEdit.Columns.Clear();
            // The longer constructor spells out the defaults: custom format type with an empty
            // format string, visible, default alignment and no sort order.
            var col0 = new DevExpress.XtraEditors.Controls.LookUpColumnInfo(PastelDatabaseConnection.PastelDatabaseConnection.PastelFieldNames.GL_AccountNumber(), "Account Code", 80, DevExpress.Utils.FormatType.Custom, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None);
            ARepositoryItemLookUpEdit.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {col0,
                                                                new DevExpress.XtraEditors.Controls.LookUpColumnInfo( PastelDatabaseConnection.PastelDatabaseConnection.PastelFieldNames.GL_AccDesc() , "Description", 200)});
        }

        /// <summary>
        /// Same binding as the ledger version, read from CustomerMaster with no filter.
        /// </summary>
        public void Config_ARRepositoryItemLookUpEdit(DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit ARepositoryItemLookUpEdit)
        {
            landanix.Database.TBtQuery ARLookupQuery = new landanix.Database.TBtQuery(PastelDatabaseConnection.PastelDatabaseConnection.DatabaseConnection);
            ARLookupQuery.Open("CustomerMaster", "", new string[] { PastelDatabaseConnection.PastelDatabaseConnection.PastelFieldNames.AR_AccountNumber(),  PastelDatabaseConnection.PastelDatabaseConnection.PastelFieldNames.AR_AccDesc()});

            ARepositoryItemLookUpEdit.DataSource = ARLookupQuery.Query;
            ARepositoryItemLookUpEdit.DisplayMember =  PastelDatabaseConnection.PastelDatabaseConnection.PastelFieldNames.AR_AccDesc();
            ARepositoryItemLookUpEdit.ValueMember = PastelDatabaseConnection.PastelDatabaseConnection.PastelFieldNames.AR_AccountNumber();

            ARepositoryItemLookUpEdit.PopupWidth = 300;

            ARepositoryItemLookUpEdit.Columns.Clear();
            ARepositoryItemLookUpEdit.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { 
                                                                new DevExpress.XtraEditors.Controls.LookUpColumnInfo(PastelDatabaseConnection.PastelDatabaseConnection.PastelFieldNames.AR_AccountNumber(), "Account Code", 80),
                                                                new DevExpress.XtraEditors.Controls.LookUpColumnInfo( PastelDatabaseConnection.PastelDatabaseConnection.PastelFieldNames.AR_AccDesc(), "Description", 200)});
        }

        /// <summary>
        /// Same binding again for SupplierMaster, with account number as the value and description
        /// as the display.
        /// </summary>
        public void Config_APRepositoryItemLookUpEdit(DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit ARepositoryItemLookUpEdit)
        {
            landanix.Database.TBtQuery APLookupQuery = new landanix.Database.TBtQuery(PastelDatabaseConnection.PastelDatabaseConnection.DatabaseConnection);
            APLookupQuery.Open("SupplierMaster", "",
                new string[] { PastelDatabaseConnection.PastelDatabaseConnection.PastelFieldNames.AP_AccountNumber(),  PastelDatabaseConnection.PastelDatabaseConnection.PastelFieldNames.AP_AccDesc() });

            ARepositoryItemLookUpEdit.DataSource = APLookupQuery.Query;
            ARepositoryItemLookUpEdit.DisplayMember =  PastelDatabaseConnection.PastelDatabaseConnection.PastelFieldNames.AP_AccDesc();
            ARepositoryItemLookUpEdit.ValueMember = PastelDatabaseConnection.PastelDatabaseConnection.PastelFieldNames.AP_AccountNumber();

            ARepositoryItemLookUpEdit.PopupWidth = 300;

            ARepositoryItemLookUpEdit.Columns.Clear();
            ARepositoryItemLookUpEdit.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[]{ 
                                                                new DevExpress.XtraEditors.Controls.LookUpColumnInfo(PastelDatabaseConnection.PastelDatabaseConnection.PastelFieldNames.AP_AccountNumber(), "Account Code", 80),
                                                                new DevExpress.XtraEditors.Controls.LookUpColumnInfo( PastelDatabaseConnection.PastelDatabaseConnection.PastelFieldNames.AP_AccDesc(), "Description", 200)});
        }

        /// <summary>
        /// The data comes from the application's tax table rather than a query; TaxType is stored
        /// while only the description column is shown in the popup.
        /// </summary>
        public void Config_colMapTaxType(DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit ARepositoryItemLookUpEdit)
        {
            ARepositoryItemLookUpEdit.DataSource = PastelDatabaseConnection.TAXTable.TaxTableAsDataTable();
            ARepositoryItemLookUpEdit.DisplayMember =  "Description";
            ARepositoryItemLookUpEdit.ValueMember = "TaxType";

            ARepositoryItemLookUpEdit.PopupWidth = 300;

            ARepositoryItemLookUpEdit.Columns.Clear();
            ARepositoryItemLookUpEdit.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { 
                                                                new DevExpress.XtraEditors.Controls.LookUpColumnInfo( "Description", "Description", 200)});
        }

        /// <summary>
        /// Binds the GDC value with its description as display; the popup and its single column are
        /// both 75 wide.
        /// </summary>
        public void Config_colMapGDC(DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit ARepositoryItemLookUpEdit)
        {
            ARepositoryItemLookUpEdit.DataSource = TelneMex.TGDC.GDCAsDataTable();
            ARepositoryItemLookUpEdit.DisplayMember =  "Description";
            ARepositoryItemLookUpEdit.ValueMember = "GDC";

            ARepositoryItemLookUpEdit.PopupWidth = 75;

            ARepositoryItemLookUpEdit.Columns.Clear();
            ARepositoryItemLookUpEdit.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { 
                                                                new DevExpress.XtraEditors.Controls.LookUpColumnInfo( "Description", "Description", 75)});
        }
        #endregion
    }
}
