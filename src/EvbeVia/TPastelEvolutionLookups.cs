/*
 * Lets the user pick a GL, bank, customer, supplier or agent code from modal search dialogs over
 * the Evolution database connection, and fills a DevExpress lookup editor with active projects.
 * Each lookup gets a TSQLQuery, runs its select when the query holds no rows, sets the dialog's
 * column list with column 0 as the key, and returns the chosen key or, on Cancel, the caller's
 * default. The GL, customer and supplier queries are kept in fields, so later calls reuse rows
 * already loaded. The agent lookup borrows the customer field and clears it when done. The
 * database connection comes from the application object given to the constructor.
 */
using System;

using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;

namespace EvbeVia
{
    public class TPastelEvolutionLookups
    {
        TPastelEvolutionApplication _PastelEvolutionApplication;
        /// <summary>
        /// Cached queries that survive between calls. _ARQuery is also borrowed by LookupUserID,
        /// which sets it back to null afterwards.
        /// </summary>
        landanix.Database.TSQLQuery _GLQuery;
        landanix.Database.TSQLQuery _ARQuery;
        landanix.Database.TSQLQuery _APQuery;

        public TPastelEvolutionApplication PastelEvolutionApplication
        {
            get { return _PastelEvolutionApplication; }
        }

        /// <summary>
        /// Stores the application whose EvolutionDatabaseConnection every lookup in this class
        /// queries.
        /// </summary>
        public TPastelEvolutionLookups(TPastelEvolutionApplication APastelEvolutionApplication)
        {
            _PastelEvolutionApplication = APastelEvolutionApplication;
        }

        /// <summary>
        /// Dropping the cached GL query makes the next GL lookup build a new query and run its
        /// select again, picking up the account-type filter it is given.
        /// </summary>
        public void ResetGLQuery()
        {
            _GLQuery = null;
        }

        /// <summary>
        /// When rows were loaded by an earlier call, they are shown again and lSQL is not re-run,
        /// so the account-type filter only applies when the cached query is new or empty.
        /// AAccDescription changes only when the user confirms a row.
        /// </summary>
        public string LookupGLAccountCode(string ADefaultValue, ref string AAccDescription, string APastelEvolutionAccountType, string ALayoutFileName)
        {
            if (_GLQuery == null)
            {
                _GLQuery = new landanix.Database.TSQLQuery("GLLookup", _PastelEvolutionApplication.EvolutionDatabaseConnection);
            }

            String lSQL = "select Master_Sub_Account, Description, Account_Type from Accounts " +
                " where " +
                " (AccountLevel = 0 or AccountLevel = 2) and ActiveAccount = 1 " +
                (APastelEvolutionAccountType == TPastelEvolutionAccountTypes.None ? "" : " and Account_Type = '" + (APastelEvolutionAccountType ?? "").Replace("'", "''") + "'");

            if (_GLQuery.Query.Rows.Count == 0)
            {
                _GLQuery.OpenQuery(lSQL);
            }
            sr.Utility2.Forms.frmSearchDialog lSearchDlg = new sr.Utility2.Forms.frmSearchDialog("GL Account Code", _GLQuery, lSQL);
            lSearchDlg.LayoutFileName = ALayoutFileName;
            // The three entries match the three selected columns in order: Master_Sub_Account,
            // Description, Account_Type. Column 0 is flagged as the key field.
            lSearchDlg.Columns = new sr.Utility2.Forms.frmSearchDialog.ColumnInfo[3];
            lSearchDlg.Columns[0].ColumnName = "Code";
            lSearchDlg.Columns[0].IsKeyField = true;
            lSearchDlg.Columns[0].IsVisible = true;
            lSearchDlg.Columns[1].ColumnName = "Description";
            lSearchDlg.Columns[1].IsKeyField = false;
            lSearchDlg.Columns[1].IsVisible = true;
            lSearchDlg.Columns[2].ColumnName = "Account Type";
            lSearchDlg.Columns[2].IsKeyField = false;
            lSearchDlg.Columns[2].IsVisible = true;

            // On Cancel the default comes back unchanged and AAccDescription keeps the value the
            // caller passed in.
            if (lSearchDlg.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
            {
                return ADefaultValue;
            }
            string lResult;
            lResult = lSearchDlg.ResultAsString;
            // The description is read by its database column name from the row the user picked.
            AAccDescription = lSearchDlg.GetResultRowValue("Description");
            return lResult;
        }

        /// <summary>
        /// Same dialog as the GL lookup, but the select is fixed to Bank accounts. It runs through
        /// a query object that is not kept in a field, so the bank list is not reused on later
        /// calls.
        /// </summary>
        public string LookupBankAccountCode(string ADefaultValue, ref string AAccDescription, string ALayoutFileName)
        {
            if (_GLQuery == null)
            {
                _GLQuery = new landanix.Database.TSQLQuery("GLLookup", _PastelEvolutionApplication.EvolutionDatabaseConnection);
            }
            String lSQL = "select Master_Sub_Account, Description, Account_Type from Accounts " +
                " where Account_Type = 'Bank' and" +
                " (AccountLevel = 0 or AccountLevel = 2) and ActiveAccount = 1 ";
            landanix.Database.TSQLQuery lBankQuery = new landanix.Database.TSQLQuery("GLLookup", _PastelEvolutionApplication.EvolutionDatabaseConnection);
            if (lBankQuery.Query.Rows.Count == 0)
            {
                lBankQuery.OpenQuery(lSQL);
            }
            sr.Utility2.Forms.frmSearchDialog lSearchDlg = new sr.Utility2.Forms.frmSearchDialog("GL Account Code", lBankQuery, lSQL);
            lSearchDlg.LayoutFileName = ALayoutFileName;
            lSearchDlg.Columns = new sr.Utility2.Forms.frmSearchDialog.ColumnInfo[3];
            lSearchDlg.Columns[0].ColumnName = "Code";
            lSearchDlg.Columns[0].IsKeyField = true;
            lSearchDlg.Columns[0].IsVisible = true;
            lSearchDlg.Columns[1].ColumnName = "Description";
            lSearchDlg.Columns[1].IsKeyField = false;
            lSearchDlg.Columns[1].IsVisible = true;
            lSearchDlg.Columns[2].ColumnName = "Account Type";
            lSearchDlg.Columns[2].IsKeyField = false;
            lSearchDlg.Columns[2].IsVisible = true;

            if (lSearchDlg.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
            {
                return ADefaultValue;
            }
            string lResult;
            lResult = lSearchDlg.ResultAsString;
            AAccDescription = lSearchDlg.GetResultRowValue("Description");
            return lResult;
        }

        /// <summary>
        /// Unfiltered GL lookup: passing None leaves out the Account_Type clause.
        /// </summary>
        public string LookupGLAccountCode(string ADefaultValue, ref string AAccDescription, string ALayoutFileName)
        {
            return LookupGLAccountCode( ADefaultValue, ref AAccDescription, TPastelEvolutionAccountTypes.None, ALayoutFileName);
        }

        /// <summary>
        /// Shows the Client table's Account and Name. Name is aliased to AccName so that the dialog
        /// column names match the result columns.
        /// </summary>
        public string LookupCustomerAccountCode(string ADefaultValue, string ALayoutFileName)
        {
            if (_ARQuery == null)
            {
                _ARQuery = new landanix.Database.TSQLQuery("Table", _PastelEvolutionApplication.EvolutionDatabaseConnection);
            }
            // Rows are loaded only once per cached query; a later call reuses them without going
            // back to the database.
            if (_ARQuery.Query.Rows.Count == 0)
            {
                _ARQuery.OpenQuery("select Account, Name AS AccName from Client");
            }
            sr.Utility2.Forms.frmSearchDialog lSearchDlg = new sr.Utility2.Forms.frmSearchDialog("Customer Account Code", _ARQuery,
                "select Account, Name AS AccName from Client");
            lSearchDlg.LayoutFileName = ALayoutFileName;
            lSearchDlg.Columns = new sr.Utility2.Forms.frmSearchDialog.ColumnInfo[2];
            lSearchDlg.Columns[0].ColumnName = "Account";
            lSearchDlg.Columns[0].IsKeyField = true;
            lSearchDlg.Columns[0].IsVisible = true;
            lSearchDlg.Columns[1].ColumnName = "AccName";
            lSearchDlg.Columns[1].IsKeyField = false;
            lSearchDlg.Columns[1].IsVisible = true;

            if (lSearchDlg.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
            {
                return ADefaultValue;
            }
            return lSearchDlg.ResultAsString;
        }

        /// <summary>
        /// Returns the chosen agent's integer id and sets AUserName to its display name. On Cancel
        /// it returns ADefaultValue and leaves AUserName untouched.
        /// </summary>
        public int LookupUserID(int ADefaultValue, ref string AUserName, string ALayoutFileName)
        {
            // The shared _ARQuery field is replaced on every call, so agent rows never mix with
            // rows the customer lookup loaded.
            _ARQuery = new landanix.Database.TSQLQuery("Table", _PastelEvolutionApplication.EvolutionDatabaseConnection);
            if (_ARQuery.Query.Rows.Count == 0)
            {
                _ARQuery.OpenQuery("select idAgents, cDisplayName from _rtblAgents where bAgentActive = 1");
            }
            sr.Utility2.Forms.frmSearchDialog lSearchDlg = new sr.Utility2.Forms.frmSearchDialog("Agents", _ARQuery,
                "select idAgents, cDisplayName from _rtblAgents where bAgentActive = 1");
            lSearchDlg.LayoutFileName = ALayoutFileName;
            lSearchDlg.Columns = new sr.Utility2.Forms.frmSearchDialog.ColumnInfo[2];
            lSearchDlg.Columns[0].ColumnName = "Agent";
            lSearchDlg.Columns[0].IsKeyField = true;
            // The id column stays the key but is hidden, so the user sees only agent names.
            lSearchDlg.Columns[0].IsVisible = false;
            lSearchDlg.Columns[1].ColumnName = "Agent Name";
            lSearchDlg.Columns[1].IsKeyField = false;
            lSearchDlg.Columns[1].IsVisible = true;

            try
            {
                if (lSearchDlg.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                {
                    return ADefaultValue;
                }
                // The name is read by the select's column name, cDisplayName, not by the dialog
                // caption.
                AUserName = lSearchDlg.GetResultRowValue("cDisplayName");
                return lSearchDlg.ResultAsInteger;
            }
            finally
            {
                // Clearing the field on every exit, Cancel included, makes the next customer
                // lookup build a fresh Client query. Without it, that lookup would find a
                // non-empty query and show agents.
                _ARQuery = null;
            }
        }

        /// <summary>
        /// Same flow as the customer lookup, over the Vendor table, with its own cached _APQuery.
        /// </summary>
        public string LookupSupplierAccountCode(string ADefaultValue, string ALayoutFileName)
        {
            if (_APQuery == null)
            {
                _APQuery = new landanix.Database.TSQLQuery("Table", _PastelEvolutionApplication.EvolutionDatabaseConnection);
            }
            if (_APQuery.Query.Rows.Count == 0)
            {
                _APQuery.OpenQuery("select Account, Name AS AccName from Vendor");
            }
            sr.Utility2.Forms.frmSearchDialog lSearchDlg = new sr.Utility2.Forms.frmSearchDialog("Supplier Account Code", _APQuery,
                "select Account, Name AS AccName from Vendor");
            lSearchDlg.LayoutFileName = ALayoutFileName;
            lSearchDlg.Columns = new sr.Utility2.Forms.frmSearchDialog.ColumnInfo[2];
            lSearchDlg.Columns[0].ColumnName = "Account";
            lSearchDlg.Columns[0].IsKeyField = true;
            lSearchDlg.Columns[0].IsVisible = true;
            lSearchDlg.Columns[1].ColumnName = "AccName";
            lSearchDlg.Columns[1].IsKeyField = false;
            lSearchDlg.Columns[1].IsVisible = true;

            if (lSearchDlg.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
            {
                return ADefaultValue;
            }
            return lSearchDlg.ResultAsString;

        }

        /// <summary>
        /// Binds the editor to the active rows of Project. The stored value is ProjectCode and
        /// ProjectName is shown. A new query runs on every call, so the list is read fresh each
        /// time.
        /// </summary>
        public void LoadComboCostCodes(RepositoryItemLookUpEdit AItemLookUpEdit)
        {
            landanix.Database.TSQLQuery lQuery = new landanix.Database.TSQLQuery("Project", _PastelEvolutionApplication.EvolutionDatabaseConnection);

            lQuery.OpenQuery("select * from Project where ActiveProject = 1");

            AItemLookUpEdit.DataSource = lQuery.Query;
            AItemLookUpEdit.ValueMember = "ProjectCode";
            AItemLookUpEdit.DisplayMember = "ProjectName";

            // Clearing before adding keeps repeated calls from stacking duplicate columns. The
            // widths 30 and 100 give the name column more room than the code.
            AItemLookUpEdit.Columns.Clear();
            AItemLookUpEdit.Columns.Add(new LookUpColumnInfo("ProjectCode", 30, "Project Code"));
            AItemLookUpEdit.Columns.Add(new LookUpColumnInfo("ProjectName", 100, "Project Name"));
        }

    }
}
