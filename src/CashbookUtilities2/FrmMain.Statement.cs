/*
 * Drives the main form's bank-statement side: switching between the companies page and the
 * statement page, enabling menus to match, and editing the statement grid's transaction rows. Each
 * row has a GDC code that decides how its account number is checked and described: "G" general
 * ledger, "D" receivable, "C" payable, and "T" transfer, which is locked to the company's transfer
 * GL account. Edited or added rows are written back through tblTransactionTableAdapter by
 * Row_tblTransaction_Changed unless the shared _isFilling flag is set. Bulk operations set that
 * flag so rows are not saved one by one, and then save or refresh afterwards. Delete,
 * import-batch, auto-allocation and export commands act on the current bank account and reload the
 * data afterwards.
 */
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;

using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Export;
using DevExpress.Data;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using DevExpress.XtraTab;
using landanix.Tools;
using System.Linq;
using landanix.Database;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Utils;

using CashbookUtilities2.Tools;
using CashbookUtilities2.Model;
using CashbookUtilities2.Model.Mapping;
using CashbookUtilities2.Forms;

using CashbookUtilities2.ExportLogic;
using CashbookUtilities2.Extensions;
using CashbookUtilities2.Helpers;
using CashbookUtilities2.Interfaces;


namespace CashbookUtilities2
{
    public partial class FrmMain : DevExpress.XtraEditors.XtraForm, ILicenseDescriptor
    {
        /// <summary>
        /// Lookup repository editors keyed by string; the field is readonly, so the dictionary is
        /// created once with the form and never replaced.
        /// </summary>
        private readonly IDictionary<string, DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit> riLookupEdits
            = new Dictionary<string, DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit>();

        #region Constructors and Destructors
        public FrmMain()
        {
            // The registry helper is initialised before the designer components are built.
            RegistryHelperFunctions.Initialise();

            InitializeComponent();
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                SaveGridLayouts();
            }
            catch
            {
                // Allow the user to close the form even if this fails.
            }
        }
        #endregion

        #region Bank Statements
        /// <summary>
        /// When the database cannot be reached, the tab control is forced back to page 0 and the
        /// bars are not updated.
        /// </summary>
        private void tcMain_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            if (!AccountingSystem.TestDatabaseConnection())
            {
                ShowMessageFunctions.ShowError("Unable to connect to the database. Please verify that the database information is correct.");
                tcMain.SelectedTabPageIndex = 0;
                return;
            }
            // Any page other than index 0 is treated as the statement and opens it; returning to
            // page 0 removes the tab control's context menu.
            if (tcMain.SelectedTabPageIndex != 0)
                OpenStatement();
            else
                tcMain.ContextMenuStrip = null;

            EnableDisableBars();
        }

        private void tcMain_SelectedPageChanging(object sender, TabPageChangingEventArgs e)
        {
            // The bank check runs on every page change, whichever page is the target, and a
            // missing bank cancels the switch.
            bool isBankAssigned = IsBankAssigned();

            if (!isBankAssigned)
                ShowMessageFunctions.ShowError("The selected Bank Account does not have a Bank assigned to it. Please assign a bank before opening the statement.");

            e.Cancel = !isBankAssigned;
        }

        /// <summary>
        /// Company menus need the companies page plus a compatible selected company; the
        /// bank-account menu also needs the bank-accounts sub-page. Every statement command is
        /// enabled whenever the main page is not the companies page. For example, on the companies
        /// page with a compatible company but another sub-page selected, mniCompanies is enabled
        /// and mniBankAccounts is disabled.
        /// </summary>
        private void EnableDisableBars()
        {
            bool isCompanyTab = tcMain.SelectedTabPage == tabCompanies;
            bool isBankTab = tcCompanyObjects.SelectedTabPage == tabBankAccounts;

            bool haveCompanySelection = isCompanyTab && IsSelectedCompanyCompatible();
            bool isStatementActive = !isCompanyTab;

            mniCompanies.Enabled = haveCompanySelection;
            mniBankAccounts.Enabled = haveCompanySelection & isBankTab;
            mniStatement.Enabled = isStatementActive;

            tsbExpandCollapsAllCompanies.Enabled = haveCompanySelection;

            tsbSplitTransaction.Enabled = isStatementActive;
            tsbExportTransactions.Enabled = isStatementActive;
            tsbHoldAllTransactions.Enabled = isStatementActive;
            tsbUnHoldAllTransactions.Enabled = isStatementActive;
            tsbShowSentToAccountingSystem.Enabled = isStatementActive;
            tsbExportTransactions.Enabled = isStatementActive;
            tsbImportBankStatement.Enabled = isStatementActive;
            tsbAllocateSelectedRows.Enabled = isStatementActive;
            tsslAccountDescription.Visible = isStatementActive;
        }
        #endregion

        #region UI Events

        /// <summary>
        /// An empty GDC fails the check, and focus moves to the GDC column so the user can fill it
        /// in.
        /// </summary>
        private bool EnsureGdcSelected()
        {
            var gdc = GetSelectedGdc();

            if (gdc.Length > 0)
                return true;

            System.Windows.Forms.MessageBox.Show("Please select the GDC value first.", "Error",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Warning);
            gvStatement.FocusedColumn = gvStatement.Columns["GDC"];
            return false;
        }

        /// <summary>
        /// Transfer rows ("T") get their account from the company setup, so a manual account lookup
        /// is refused for them.
        /// </summary>
        private bool EnsureSelectedGdcNotTransfer()
        {
            var gdc = GetSelectedGdc();

            if (gdc != "T")
                return true;

            System.Windows.Forms.MessageBox.Show("You cannot assign an Account Number to a transfer" +
             " transaction. The Transfer Account Number defined in the Company Setup will be used." +
             "\r\n\r\nIf you need to assign your own Account Number for this transaction use" +
             " the General Ledger transaction type.", "Information",
              System.Windows.Forms.MessageBoxButtons.OK,
              System.Windows.Forms.MessageBoxIcon.Information);

            return false;
        }

        /// <summary>
        /// Both guards must pass before the lookup. The lookup starts from the row's current
        /// account number and the bank account's branch. Its result is written back to the row and
        /// used to pick a default tax type.
        /// </summary>
        private void edtAccountCode_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (!EnsureGdcSelected()) return;
            if (!EnsureSelectedGdcNotTransfer()) return;

            var accountDescription = "";

            var accountNumberColumn = gvStatement.Columns["AccountNumber"];
            var foundAccountNumber = LookupAccountCode(GetSelectedGdc(),
                gvStatement.GetFocusedRowCellValue(accountNumberColumn).ToString(),
                ref accountDescription, CurrentBankAccountBranchId);

            gvStatement.SetFocusedRowCellValue(accountNumberColumn, foundAccountNumber);

            SetDefaultTaxType(foundAccountNumber);
        }
        #endregion

        #region Grid Events

        private void mniAllocateSelectedRows_Click(object sender, EventArgs e)
        {
            if (!TransactionSelected()) return;

            try
            {
                // While _isFilling is true, Row_tblTransaction_Changed skips per-row saves during
                // the bulk allocation. The flag is cleared in finally even if Allocate throws.
                _isFilling = true;
                AllocateSelectedRowsHelper.Allocate(gvStatement, CurrentCompany(), tblTransactionTableAdapter, dsMain, CurrentBankAccountBranchId);
            }
            finally
            {
                _isFilling = false;
            }
        }

        private void mniPrint_Click(object sender, EventArgs e)
        {
            // Requires the grid to be bound through a BindingSource whose DataSource is a
            // dsCompany dataset; any other binding makes these casts throw.
            var tblTransactionDataTable = ((dsCompany)((System.Windows.Forms.BindingSource)gvStatement.DataSource)
                .DataSource).tblTransaction;
            PrintReportHelper.PrintReport(tblTransactionDataTable, gvStatement, 
                this.LookAndFeel, CurrentCompany(), CurrentBankAccount);
        }

        private void mniShowSentToAccountingSystem_CheckStateChanged(object sender, EventArgs e)
        {
            // A Tag of 1 marks a change made by the sibling toolbar button's handler, so it is not
            // echoed back. Without it the two handlers would keep setting each other.
            if (mniShowSentToAccountingSystem.Tag != null && (int)mniShowSentToAccountingSystem.Tag == 1)
                return;

            // The toolbar button's Tag is raised while its Checked is set, so its own handler
            // returns at once; the Tag is then set back to 0.
            tsbShowSentToAccountingSystem.Tag = 1;
            tsbShowSentToAccountingSystem.Checked = mniShowSentToAccountingSystem.Checked;
            tsbShowSentToAccountingSystem.Tag = 0;
        }

        private void tsbShowSentToAccountingSystem_CheckStateChanged(object sender, EventArgs e)
        {
            // Mirror of the menu handler: a Tag of 1 means the menu item is already driving this
            // change.
            if (tsbShowSentToAccountingSystem.Tag != null && (int)tsbShowSentToAccountingSystem.Tag == 1)
                return;

            mniShowSentToAccountingSystem.Tag = 1;
            mniShowSentToAccountingSystem.Checked = tsbShowSentToAccountingSystem.Checked;
            mniShowSentToAccountingSystem.Tag = 0;
        }

        private void gvStatement_RowStyle(object sender, RowStyleEventArgs e)
        {
            // Negative handles are not data rows, so they keep the default style.
            if (e.RowHandle < 0)
                return;

            var row = gvStatement.GetDataRow(e.RowHandle);

            var isAllocated = (bool) row["IsAllocated"];
            if (!isAllocated)
                return;

            // Allocated rows get grey text; UseBackColor is switched off so the background stays
            // at its default.
            e.Appearance.ForeColor = Color.Gray;
            e.Appearance.Options.UseForeColor = true;
            e.Appearance.Options.UseBackColor = false;
        }

        private void btnImportExport_Click(object sender, EventArgs e)
        {
            // The flag stays set only while the dialog is open and is cleared in finally. The
            // dialog receives the live auto-allocation table.
            _isImportExportAutoAllocations = true;
            try
            {
                var f = new frmImportExportAutoAllocations();
                f.AutoAllocation = this.dsMain.tblAutoAllocation;
                f.ShowDialog();
            }
            finally
            {
                _isImportExportAutoAllocations = false;
            }
        }

        private void mniHoldUnHoldSelected_Click(object sender, EventArgs e)
        {
            // Selected handles are turned into DataRowView objects before any edit, so the rows to
            // toggle are fixed up front. The active filter is switched off during the edits and
            // restored afterwards.
            var selectedRows = gvStatement.GetSelectedRows().Select(h => (DataRowView)gvStatement.GetRow(h)).ToList();
            var filterEnabled = gvStatement.ActiveFilterEnabled;
            gvStatement.ActiveFilterEnabled = false;

            foreach (var rowView in selectedRows)
            {
                // The Hold value is read as text, converted to a bool and inverted. Rows whose
                // view is null are skipped.
                if (rowView != null)
                    rowView.Row["Hold"] = !landanix.Tools.StringConverter.TStringConverter.StringToBool(rowView.Row["Hold"].ToString());
            }

            gvStatement.ActiveFilterEnabled = filterEnabled;
        }

        private void tsbHoldAllTransactions_Click(object sender, EventArgs e)
        {
            // Every row in the table is set, including rows hidden by the grid filter. _isFilling
            // is not set here, so Row_tblTransaction_Changed, where attached, saves after each
            // change.
            foreach (DataRow row in dsMain.tblTransaction)
                row["Hold"] = true;
        }

        private void tsbUnHoldAllTransactions_Click(object sender, EventArgs e)
        {
            // Same as holding all, with Hold cleared on every row in the table.
            foreach (DataRow row in dsMain.tblTransaction)
                row["Hold"] = false;
        }

        private static bool AccountsPayableTransaction(string gdcValue) => gdcValue == "C";

        private static bool AccountsReceivableTransaction(string gdcValue) => gdcValue == "D";

        /// <summary>
        /// Transfer rows count as general ledger, so their descriptions come from the GL lookup.
        /// </summary>
        private static bool GeneralLedgerTransaction(string gdcValue) =>
            gdcValue == "G" || gdcValue == "T";

        private string GetFocusedStatementRowAccountNumber() => gvStatement.GetFocusedRowCellValue("AccountNumber").ToString();

        private string GetFocusedStatementRowGdcValue()
        {
            var gdc = string.Empty;

            // A null cell leaves the result empty rather than throwing.
            if (gvStatement.GetFocusedRowCellValue("GDC") != null)
                gdc = gvStatement.GetFocusedRowCellValue("GDC").ToString();

            return gdc;
        }

        /// <summary>
        /// Removes every transaction for the account and company, including ones already sent to
        /// the accounting system, together with all of their import batches.
        /// </summary>
        private void DeleteAllTransactionsFromTheSelectedBankAccount()
        {
            var databaseConnection = GetAccessDBConnection();

            databaseConnection.ExecuteQuery(
                            $@"delete from tblTransaction where BankAccountSeq={CurrentBankAccount.BankAccountSeq}
                             and CompanyGuid={databaseConnection.SQLFormatGUID(CurrentBankAccount.Company.CompanyGuid)}");
            databaseConnection.ExecuteQuery(
                          $@"delete from tblImportBatch where BankAccountSeq={CurrentBankAccount.BankAccountSeq} 
                             and CompanyGuid={databaseConnection.SQLFormatGUID(CurrentBankAccount.Company.CompanyGuid)}");
        }

        private void gvStatement_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // The status text is cleared first, so it stays empty on any early return.
            tsslAccountDescription.Text = string.Empty;

            if (NoFocusedStatementTransactionRow()) return;

            var gdcValue = GetFocusedStatementRowGdcValue();
            if (string.IsNullOrEmpty(gdcValue)) return;

            var accountNumber = GetFocusedStatementRowAccountNumber();
            if (string.IsNullOrEmpty(accountNumber)) return;

            var company = CurrentCompany();

            // The description source is chosen by GDC; a code outside G, T, D and C leaves the
            // text empty.
            if(GeneralLedgerTransaction(gdcValue))
                tsslAccountDescription.Text = company.AccountingSystem.GetGlAccountDescription(accountNumber);
            else if (AccountsReceivableTransaction(gdcValue))
                tsslAccountDescription.Text = company.AccountingSystem.GetArAccountDescription(accountNumber);
            else if (AccountsPayableTransaction(gdcValue))
                tsslAccountDescription.Text = company.AccountingSystem.GetApAccountDescription(accountNumber);
        }

        private void mniDeleteCurrentTransactions_Click(object sender, EventArgs e)
        {
            // Nothing is deleted unless the user confirms. Data is reloaded afterwards so the grid
            // matches the database.
            if (ConfirmationFunctions.NoDoNotDeleteCurrentTransactions()) return;

            DeleteCurrentTransactionsForSelectedBankAccount();
            RefreshTransactionData();
        }

        private void DeleteCurrentTransactionsForSelectedBankAccount()
        {
            var databaseConnection = GetAccessDBConnection();

            // Only transactions not yet sent to the accounting system are removed, but every
            // import batch for the account and company is deleted.
            databaseConnection.ExecuteQuery(
                $@"delete from tblTransaction where BankAccountSeq={CurrentBankAccount.BankAccountSeq}
                                 and CompanyGuid={databaseConnection.SQLFormatGUID(CurrentBankAccount.Company.CompanyGuid)}
                                                and SentToAccountingSystem=0");
            databaseConnection.ExecuteQuery(
                $@"delete from tblImportBatch where BankAccountSeq={CurrentBankAccount.BankAccountSeq} 
                                 and CompanyGuid={databaseConnection.SQLFormatGUID(CurrentBankAccount.Company.CompanyGuid)}");
        }

        private void mniDeleteImportedBatch_Click(object sender, EventArgs e)
        {
            // The dialog gets its own connection and the current account. Data is reloaded after
            // it closes, whatever the user chose.
            var deleteImportedBatchFrame = new frmDeleteImportedBatch
                                               {
                                                   DatabaseConnection = GetAccessDBConnection(),
                                                   BankAccount = CurrentBankAccount
                                               };

            deleteImportedBatchFrame.ShowDialog();

            RefreshTransactionData();
        }

        private void mniDeleteAllTransactions_Click(object sender, EventArgs e)
        {
            // Confirmation guard, then the unconditional delete and a reload.
            if (ConfirmationFunctions.NoDoNotDeleteAllTransactions()) return;

            DeleteAllTransactionsFromTheSelectedBankAccount();
            RefreshTransactionData();
        }

        /// <summary>
        /// A negative handle means no data row is focused, for example an empty grid or a group
        /// row.
        /// </summary>
        private bool NoFocusedStatementTransactionRow() => gvStatement.FocusedRowHandle < 0;

        private void mniApplyAutoAllocations_Click(object sender, EventArgs e)
        {
            if (ConfirmationFunctions.UserDoesNotWantToRunAutoAllocation()) return;

            try
            {
                // _isFilling suppresses a save per row while MapDataTable changes many rows. The
                // table is instead saved once in finally.
                _isFilling = true;

                var mapStatementTransactions = new MapStatementTransactions
                {
                    DatabaseConnection = GetAccessDBConnection(),
                    Company = CurrentCompany(),
                    BankAccount = this.CurrentBankAccount
                };

                // Auto filters are enabled before mapping and reset in finally, so they are
                // restored even when mapping throws.
                EnableAutoFiltersForAllBands();
                mapStatementTransactions.MapDataTable(dsMain.tblTransaction);
            }
            finally
            {
                _isFilling = false;
                // The whole table is written back once, after the flag is cleared, even if mapping
                // failed partway.
                tblTransactionTableAdapter.Update(dsMain.tblTransaction);
                ResetAutoFiltersForAllBands();
            }
        }

        #endregion

        #region Call backs
        private void edtAccountCode_Validating(object sender, CancelEventArgs e)
        {
            var accountCode = ((BaseEdit)sender).EditValue.ToString();

            // An empty account code passes validation without looking at the GDC.
            if (accountCode.Length == 0) return;

            var gdcValue = gvStatement.GetFocusedRowCellValue("GDC").ToString();
            var accountNumberIsValid = false;

            // GL codes may be auto-completed and written back to the cell first. Receivable and
            // payable codes are checked against the bank account's branch.
            if (gdcValue == "G") accountNumberIsValid = ValidateGLAccountNumber(ref accountCode);
            else if (gdcValue == "D") accountNumberIsValid = CurrentCompany().AccountingSystem.IsValidArAccountNumber(accountCode, CurrentBankAccountBranchId);
            else if (gdcValue == "C") accountNumberIsValid = CurrentCompany().AccountingSystem.IsValidApAccountNumber(accountCode, CurrentBankAccountBranchId);
            else
            {
                if (gdcValue == "T")
                {
                    // For transfers, only the company's transfer GL account is accepted. Any other
                    // text is replaced with it and the edit is cancelled.
                    if (((TextEdit)sender).Text.CompareTo(CurrentCompany().TransferGlAccountNumber) == 0)
                        return;

                    System.Windows.Forms.MessageBox.Show("This is a Transfer transaction. You cannot change the account number." +
                                                         "\r\n\r\nIf you need to assign your own Account Code please change the" +
                                                         " GDC to General Ledger.", "Error",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Warning);
                    gvStatement.SetFocusedRowCellValue(gvStatement.Columns["AccountNumber"], CurrentCompany().TransferGlAccountNumber);
                    e.Cancel = true;
                    return;
                }

                System.Windows.Forms.MessageBox.Show("Please select the line type in the GDC Column.", "Error",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);
                // An unknown or empty GDC clears the account and cancels. Execution then continues
                // to the invalid-number message below, since accountNumberIsValid is still false.
                gvStatement.SetFocusedRowCellValue(gvStatement.Columns["AccountNumber"], "");
                e.Cancel = true;
            }

            if (accountNumberIsValid) return;

            System.Windows.Forms.MessageBox.Show("The specified Account Number is not valid.", "Error",
                System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Warning);
            e.Cancel = true;
        }

        /// <summary>
        /// Codes shorter than the system's maximum GL length are auto-completed and written into
        /// the focused row before validation. For example, with a maximum of 7, a 4-character entry
        /// is completed first. A valid number also sets the default tax type.
        /// </summary>
        private bool ValidateGLAccountNumber(ref string accountNumber)
        {
            if (accountNumber.Length < CurrentCompany().AccountingSystem.MaxGlAccountNumberLength)
            {
                accountNumber = CurrentCompany().AccountingSystem.AutoCompleteGlAccountNumber(accountNumber);
                gvStatement.SetFocusedRowCellValue(gvStatement.Columns["AccountNumber"], accountNumber);
            }
            var accountNumberIsValid = CurrentCompany().AccountingSystem.IsValidGlAccountNumber(accountNumber, CurrentBankAccountBranchId);

            if (accountNumberIsValid)
                SetDefaultTaxType(accountNumber);

            return accountNumberIsValid;
        }

        /// <summary>
        /// New rows are stamped with the current company and bank account, so saved rows belong to
        /// the open statement.
        /// </summary>
        private void Row_tblTransaction_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            e.Row["CompanyGuid"] = CurrentCompanyGuid();
            e.Row["BankAccountSeq"] = CurrentBankAccountSeq();
        }

        private void Row_tblTransaction_Changed(object sender, DataRowChangeEventArgs e)
        {
            // Bulk operations set _isFilling to avoid one save per row.
            if (_isFilling) return;

            // Only edits and additions trigger a save of the whole table; other row actions are
            // not saved here.
            if(e.Action == DataRowAction.Change || e.Action == DataRowAction.Add)
                tblTransactionTableAdapter.Update(dsMain.tblTransaction);
        }

        private void edtGDC_Validating(object sender, CancelEventArgs e)
        {
            var lookUpEdit = (LookUpEdit)sender;

            var gdcValue = lookUpEdit.EditValue.ToString();

            // Choosing transfer fills in the company's transfer GL account; other GDC values leave
            // the account unchanged.
            if (gdcValue == "T")
                gvStatement.SetFocusedRowCellValue(gvStatement.Columns["AccountNumber"],
                    CurrentCompany().TransferGlAccountNumber);
        }

        private void edtTaxType_QueryPopUp(object sender, CancelEventArgs e)
        {
            var gdcValue = gvStatement.GetFocusedRowCellValue("GDC").ToString();

            // Tax applies only to general-ledger rows. For any other GDC, tax type and amount are
            // set to 0, the popup is cancelled and the first item is selected.
            if (gdcValue != "G")
            {
                gvStatement.SetFocusedRowCellValue(gvStatement.Columns["TaxType"], 0);
                gvStatement.SetFocusedRowCellValue(gvStatement.Columns["TaxAmount"], 0);
                
                e.Cancel = true;
                ((LookUpEdit)sender).ItemIndex = 0;

                System.Windows.Forms.MessageBox.Show("You may only assign a TAX Type to a General Ledger transaction!",
                    "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        private void edtTaxType_CloseUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e)
        {
            // Values that are not int are ignored and the editor's normal close behaviour applies.
            if (!(e.Value is int)) return;

            e.AcceptValue = true;

            // The tax amount is recomputed from the row's Amount, read as text and converted to a
            // float, using the chosen tax type.
            gvStatement.SetFocusedRowCellValue(gvStatement.Columns["TaxType"], (int)e.Value);
            gvStatement.SetFocusedRowCellValue(gvStatement.Columns["TaxAmount"],
                this.AccountingSystem.TaxTable.CalcTaxPortion(
                    landanix.Tools.StringConverter.TStringConverter.StringToFloat(
                    gvStatement.GetFocusedRowCellValue(gvStatement.Columns["Amount"]).ToString()), (int)e.Value, true));
        }

        #endregion

        private void mniExportTransactions_Click(object sender, EventArgs e)
        {
            // The export limit applies only when the program is not activated; activated copies
            // skip it.
            if (!ActivationHelperFunctions.CheckActivated(this))
                if (ExportTransactionLimitReached)
                    return;

            if (!CheckHasTransactions()) return;

            if (!CheckHasGlAccountCode()) return;

            var result = System.Windows.Forms.MessageBox.Show("Are you sure that you want to export the current Bank's allocated transactions?", "Export Transactions",
                System.Windows.Forms.MessageBoxButtons.YesNo,
                System.Windows.Forms.MessageBoxIcon.Question);
            if (result == System.Windows.Forms.DialogResult.No)
                return;

            // The count starts at 0, so if ExportTransactions throws, the finally block does not
            // reload the data.
            var numberOfTransactionsExported = 0;
            try
            {
                numberOfTransactionsExported = ExportHelperFunctions.ExportTransactions(this.CurrentBankAccount,
                    this.AccountingSystem);
            }
            finally
            {
                // Data is reloaded only when at least one transaction was exported.
                if(numberOfTransactionsExported != 0)
                    RefreshTransactionData();
            }
        }

        private bool CheckHasTransactions()
        {
            // RowCount counts rows in the grid view, so a filter that hides every row is treated
            // as no transactions.
            if (gvStatement.RowCount > 0)
                return true;

            System.Windows.Forms.MessageBox.Show("There are no transactions for this Bank statement.", "Error",
                System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Warning);
            return false;
        }

        private void mniReExportBatch_Click(object sender, EventArgs e)
        {
            // Delegates entirely to the helper, using the current account and a fresh connection.
            ExportHelperFunctions.ReExportTransactionBatch(CurrentBankAccount, GetAccessDBConnection());
        }

        private bool CheckHasGlAccountCode()
        {
            // An empty GL account code on the bank account blocks export.
            if (CurrentBankAccount.GLAccountNumber.Length > 0)
                return true;

            System.Windows.Forms.MessageBox.Show("The selected bank account does not have a GL Account code assigned to it. Please assign the GL Account code before exporting the transactions.", "Error",
                System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Warning);

            // The user is taken to the bank-accounts page with the GL account column focused and
            // its editor open, ready to enter the code.
            tcMain.SelectedTabPage = tabCompanies;
            tcCompanyObjects.SelectedTabPage = tabBankAccounts;
            cvBankAccount.FocusedColumn = colGLAccountNumber;
            cvBankAccount.ShowEditor();

            return false;
        }

        #region Components
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Designer-created components are disposed only on an explicit dispose, before the base
        /// form's cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
