/*
 * Lets the user split one bank transaction into several rows that must add up to the original
 * amount. The caller sets BankAccount, BranchId and OriginalTransaction before showing the form,
 * because Load uses them to configure the grid, fill the table and show the original's header.
 * Every new row in tblTransaction is given defaults from the original transaction, or from the
 * last row added. The grid's editors check account numbers and keep tax amounts in line with the
 * chosen tax type and amount. The Amount footer shows the split total and the amount left over,
 * and Save is enabled only when nothing is left; Save then writes the rows through the table
 * adapter.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

using TelneMex;

using landanix.Tools.StringConverter;
using landanix.Tools.DateTimeTools;

using CashbookUtilities2.Tools;
using CashbookUtilities2.Model;

namespace CashbookUtilities2.Forms
{
    public partial class frmSplitTransaction : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Supplies the company, its accounting system and its tax table, which most handlers here
        /// rely on.
        /// </summary>
        public BankAccount BankAccount { get; set; }
        /// <summary>
        /// Passed to every account lookup, account check and cost-code load.
        /// </summary>
        public int BranchId { get; set; }
        /// <summary>
        /// The row being split, read but not written until Save. It must be set before Load, which
        /// reads its TrnDate, Amount, Description and Reference.
        /// </summary>
        public DataRow OriginalTransaction { get; set; }

        /// <summary>
        /// Set to true only while RefreshTransactionData is filling the table.
        /// </summary>
        private bool _IsFilling = false;

        public frmSplitTransaction()
        {
            InitializeComponent();

        }

        /// <summary>
        /// The handlers are attached before OpenStatement fills the table, so they are in place
        /// before any row is loaded or created.
        /// </summary>
        private void frmSplitTransaction_Load(object sender, EventArgs e)
        {
            dsCompany.tblTransaction.RowChanged +=
                new DataRowChangeEventHandler(Row_tblTransaction_Changed);
            dsCompany.tblTransaction.TableNewRow +=
                new DataTableNewRowEventHandler(Row_tblTransaction_TableNewRow);
            OpenStatement();
            PopulateOriginalTransaction();
        }
        private void PopulateOriginalTransaction()
        {
            // TrnDate is cast directly to DateTime, so the original row must hold a date there.
            lblOriginalTransactionDate.Text = "Date: " + ((DateTime)OriginalTransaction["TrnDate"]).DateTimeAsStringDMY(false);
            lblOriginalTransactionDescription.Text = "Description: " + OriginalTransaction["Description"]?.ToString();
            lblOriginalTransactionReference.Text = "Ref.: " + OriginalTransaction["Reference"]?.ToString();
            // The amount goes through its string form to a double and is shown in the current
            // culture's currency format.
            lblOriginalTransactionAmount.Text = "Amount: " + OriginalTransaction["Amount"].ToString().StringToDouble().ToString("c");
        }
        /// <summary>
        /// Raised by tblTransaction.NewRow before the row is added to the table. Keys, batch
        /// fields, the parent link and the date, period, reference and cost code always come from
        /// the original; the remaining fields come from CopyFromRow.
        /// </summary>
        private void Row_tblTransaction_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            e.Row["CompanyGuid"] = BankAccount.Company.CompanyGuid;
            e.Row["BankAccountSeq"] = BankAccount.BankAccountSeq;
            e.Row["BatchSeq"] = 0;
            e.Row["IsSplit"] = 0;
            e.Row["TransactionType"] = 0;
            e.Row["ImportBatchSeq"] = OriginalTransaction["ImportBatchSeq"];
            e.Row["SentToAccountingSystem"] = 0;
            e.Row["ParentAsTransactionSeq"] = OriginalTransaction["TransactionSeq"];
            e.Row["TrnDate"] = OriginalTransaction["TrnDate"];
            e.Row["Period"] = OriginalTransaction["Period"];
            e.Row["Reference"] = OriginalTransaction["Reference"];
            e.Row["CostCode"] = OriginalTransaction["CostCode"];
            // Because the new row isn't in Rows yet, the last row is the previous split. For
            // example, adding three rows to an empty table: row 1 copies the original, row 2
            // copies row 1, and row 3 copies row 2.
            DataRow prevRow = ThisIsTheFirstSplitRow()
                                    ? OriginalTransaction
                                    : dsCompany.tblTransaction.Rows[dsCompany.tblTransaction.Rows.Count - 1];
            CopyFromRow(prevRow, e.Row);
        }
        /// <summary>
        /// Counts rows already in the table, so the row being created is not included.
        /// </summary>
        private bool ThisIsTheFirstSplitRow()
        {
            return dsCompany.tblTransaction.Rows.Count == 0;
        }
        private void Row_tblTransaction_Changed(object sender, DataRowChangeEventArgs e)
        {
        }
        /// <summary>
        /// Amount is not copied, so each new split starts without the previous row's amount.
        /// TaxAmount is reset to 0 so no stale tax carries over.
        /// </summary>
        private void CopyFromRow(DataRow fromDataRow, DataRow toDataRow)
        {
            toDataRow["Description"] = fromDataRow["Description"];
            toDataRow["GDC"] = fromDataRow["GDC"];
            toDataRow["AccountNumber"] = fromDataRow["AccountNumber"];
            toDataRow["TaxType"] = fromDataRow["TaxType"];
            toDataRow["TaxAmount"] = 0;
            toDataRow["TransactionType"] = fromDataRow["TransactionType"];
        }
        private void OpenStatement()
        {
            ConfigStatementGrid(gvSplitTransaction);
            RefreshTransactionData();
        }
        private void RefreshTransactionData()
        {
            // _IsFilling brackets the Fill call and is false again once it returns.
            _IsFilling = true;

            tblTransactionTableAdapter.Connection.ConnectionString = ApplicationConnectionStringFunctions.ApplicationConnectionString;
            // The designer sets ClearBeforeFill, so the table is emptied before the fixed
            // arguments -1 and 0 are used to load it.
            tblTransactionTableAdapter.Fill(dsCompany.tblTransaction, -1, (byte)0);
            _IsFilling = false;
        }
        /// <summary>
        /// Each lookup editor is loaded only while its DataSource is still null, so a second call
        /// doesn't reload the lists.
        /// </summary>
        private void ConfigStatementGrid(GridView gvStatement)
        {
            byte AccountingSystemId = BankAccount.Company.AccountingSystemId;

            if (edtGDC.DataSource == null) TGDC.LoadItemLookUpEdit(edtGDC);
            if (edtTaxType.DataSource == null) BankAccount.Company.AccountingSystem.TaxTable.LoadItemLookUpEdit(edtTaxType);

            // For Pastel Evolution the Period column is hidden, and Description and Reference
            // allow 35 and 15 characters; other systems allow 36 and 8.
            gvStatement.Columns["Period"].Visible = (AccountingSystemId != AccountingSystem.AccountingSystemType.astPastelEvolution);
            edtDescription.MaxLength = (AccountingSystemId != AccountingSystem.AccountingSystemType.astPastelEvolution) ? 36 : 35;
            edtReference.MaxLength = (AccountingSystemId != AccountingSystem.AccountingSystemType.astPastelEvolution) ? 8 : 15;

            if (edtCostCode.DataSource == null)
            {
                BankAccount.Company.AccountingSystem.LoadCostCodes(edtCostCode, BranchId);
                // The caption is set only on the first cost-code load, inside the same null check.
                gvStatement.Columns["CostCode"].Caption = (AccountingSystemId != AccountingSystem.AccountingSystemType.astPastelEvolution) ? "Cost Code" : "Project";
            }

            if (edtTransactionType.DataSource == null) StatementTransactions.Config_colTransactionType(edtTransactionType);
        }

        /// <summary>
        /// Only the Amount footer is redrawn. Example: original 1000.00 with splits 600 + 300 shows
        /// "900.00 / 100.00" in currency format and disables Save. After another 100 split it shows
        /// a remainder of 0 and Save is enabled.
        /// </summary>
        private void gvSplitTransaction_CustomDrawFooterCell(object sender, FooterCellCustomDrawEventArgs e)
        {
            if (e.Column.FieldName.CompareTo("Amount") == 0)
            {
                double BeforeSum = OriginalTransaction["Amount"].ToString().StringToDouble();
                double AfterSum = e.Column.SummaryItem.SummaryValue.ToString().StringToDouble();

                e.Info.DisplayText = AfterSum.ToString("c") + " / " + (BeforeSum - AfterSum).ToString("c");
                // The exact zero test runs whenever the footer is drawn, so Save's enabled state
                // follows each repaint of the sum.
                btnSave.Enabled = Math.Abs(BeforeSum - AfterSum) == 0;
            }
        }

        /// <summary>
        /// GDC selects the lookup: "T" gives an empty code, "D" customer, "C" supplier, and
        /// anything else the general ledger lookup, the only one that fills ADescription.
        /// </summary>
        private String LookupAccountCode(String AGDC, String ACurrentValue, ref String ADescription, int branchId)
        {
            if (AGDC == "T")
                return "";
            else if (AGDC == "D")
                return BankAccount.Company.AccountingSystem.LookupCustomerAccountCode(ACurrentValue, "", branchId);
            else if (AGDC == "C")
                return BankAccount.Company.AccountingSystem.LookupSupplierAccountCode(ACurrentValue, "", branchId);
            else
                return BankAccount.Company.AccountingSystem.LookupGlAccountCode(ACurrentValue, ref ADescription, "", branchId);
        }

        /// <summary>
        /// Opens the account picker for the focused row, which needs a GDC other than "T"; the
        /// picked code is written to the cell and its default tax type is applied.
        /// </summary>
        private void edtAccountNumber_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            String description, accountNumber;
            String GDC = gvSplitTransaction.GetFocusedRowCellValue("GDC").ToString();
            if (GDC.Length == 0)
            {  // prompt user to supply default GDC
                MessageBox.Show("Please select the GDC value first.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Moves focus to the GDC column so the user can fill it in before trying the
                // picker again.
                gvSplitTransaction.FocusedColumn = gvSplitTransaction.Columns["GDC"];
            }
            else
                if (GDC == "T")
            { // You can't edit this value for a transfer transaction
                MessageBox.Show("You cannot assign an Account Number to a transfer transaction. " +
                                "The Transfer Account Number defined in the Company Setup will be used.\r\n\r\n" +
                                "If you need to assign your own Account Number for this transaction use the General Ledger transaction type.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            { // Invoke Account Code picklist
                description = "";
                var acctNumberColumn = gvSplitTransaction.Columns["AccountNumber"];
                accountNumber = LookupAccountCode(GDC,
                                       gvSplitTransaction.GetFocusedRowCellValue(acctNumberColumn).ToString(),
                                       ref description,
                                       BranchId);
                gvSplitTransaction.SetFocusedRowCellValue(acctNumberColumn, accountNumber);
                SetDefaultTaxType(accountNumber);
            }
        }

        /// <summary>
        /// Setting e.Cancel keeps the editor open until a valid account is entered.
        /// </summary>
        private void edtAccountNumber_Validating(object sender, CancelEventArgs e)
        {
            var accountNumberEdit = (TextEdit)sender;
            String accountNumber = accountNumberEdit.EditValue.ToString();
            if (accountNumber.Length == 0)
                return; // blank is ok! will use the default

            String GDC = gvSplitTransaction.GetFocusedRowCellValue("GDC").ToString();
            bool IsValid = false;
            if (GDC == "G")
            {
                // A shortened GL number is completed by the accounting system and written back to
                // the cell before it is checked.
                if (accountNumber.Length < BankAccount.Company.AccountingSystem.MaxGlAccountNumberLength)
                {
                    accountNumber = BankAccount.Company.AccountingSystem.AutoCompleteGlAccountNumber(accountNumber);
                    gvSplitTransaction.SetFocusedRowCellValue(gvSplitTransaction.Columns["AccountNumber"], accountNumber);
                }
                IsValid = BankAccount.Company.AccountingSystem.IsValidGlAccountNumber(accountNumber, BranchId);
                if (IsValid) SetDefaultTaxType(accountNumber);
            }
            else
                if (GDC == "D")
                IsValid = BankAccount.Company.AccountingSystem.IsValidArAccountNumber(accountNumber, BranchId);
            else
                    if (GDC == "C")
                IsValid = BankAccount.Company.AccountingSystem.IsValidApAccountNumber(accountNumber, BranchId);
            else
                        if (GDC == "T")
            { // the account MUST equal the transfer account number
                // This compares the editor's Text, while the other branches use its EditValue.
                if (accountNumberEdit.Text.CompareTo(BankAccount.Company.TransferGlAccountNumber) == 0)
                    return; // accept the control entry
                else
                {
                    MessageBox.Show("This is a Transfer transaction. You cannot change the account number. " +
                                    "If you need to assign your own Account Code please change the GDC to General Ledger.",
                                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // The cell is reset to the company transfer account before validation is
                    // cancelled.
                    gvSplitTransaction.SetFocusedRowCellValue(gvSplitTransaction.Columns["AccountNumber"],
                                                              BankAccount.Company.TransferGlAccountNumber);
                    e.Cancel = true;
                    return;
                }
            }
            else
            { // Prompt user to enter valid GDC value
                MessageBox.Show("Please select the line type in the GDC Column.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
                gvSplitTransaction.SetFocusedRowCellValue(gvSplitTransaction.Columns["AccountNumber"], "");
            }
            if (!IsValid)
            {
                MessageBox.Show("The specified Account Number is not valid.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// A TaxType of -1 from the account's default rate leaves the row's tax type and tax amount
        /// as they were.
        /// </summary>
        private void SetDefaultTaxType(String AAccountNumber)
        {
            TTAXPercentage taxPercentage = BankAccount.Company.AccountingSystem.GetGlAccountNumberTaxDefaultRate(AAccountNumber);
            if (taxPercentage.TaxType == -1)
                return;
            var taxTypeColumn = gvSplitTransaction.Columns["TaxType"];
            gvSplitTransaction.SetFocusedRowCellValue(taxTypeColumn, taxPercentage.TaxType);
            var taxAmountColumn = gvSplitTransaction.Columns["TaxAmount"];
            // The tax portion is worked out from the Amount already stored in the focused row.
            gvSplitTransaction.SetFocusedRowCellValue(taxAmountColumn,
                BankAccount.Company.AccountingSystem.TaxTable.CalcTaxPortion(
                    gvSplitTransaction.GetFocusedRowCellValue(gvSplitTransaction.Columns["Amount"]).ToString().StringToFloat(),
                    taxPercentage.TaxType, true));
        }

        /// <summary>
        /// A null value means nothing was chosen, so the row is left unchanged.
        /// </summary>
        private void edtTaxType_CloseUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e)
        {
            if (e.Value == null)
                return;
            e.AcceptValue = true;
            var taxTypeColumn = gvSplitTransaction.Columns["TaxType"];
            gvSplitTransaction.SetFocusedRowCellValue(taxTypeColumn, (int)e.Value);
            CalculateTaxAmount((int)e.Value);
        }

        /// <summary>
        /// Takes the amount as an argument so a caller can pass a value that is not yet in the row.
        /// </summary>
        private void CalculateTaxAmount(int ATaxType, float AAmount)
        {
            var taxAmountColumn = gvSplitTransaction.Columns["TaxAmount"];
            gvSplitTransaction.SetFocusedRowCellValue(taxAmountColumn,
                BankAccount.Company.AccountingSystem.TaxTable.CalcTaxPortion(AAmount, ATaxType, true));
        }

        /// <summary>
        /// Uses the Amount currently stored in the focused row.
        /// </summary>
        private void CalculateTaxAmount(int ATaxType)
        {
            CalculateTaxAmount(ATaxType, gvSplitTransaction.GetFocusedRowCellValue(gvSplitTransaction.Columns["Amount"]).ToString().StringToFloat());
        }

        /// <summary>
        /// For any row whose GDC is not "G", the tax type and amount are set to 0 and the dropdown
        /// doesn't open.
        /// </summary>
        private void edtTaxType_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            String GDC = gvSplitTransaction.GetFocusedRowCellValue("GDC").ToString();
            if (GDC != "G")
            {
                var taxTypeColumn = gvSplitTransaction.Columns["TaxType"];
                gvSplitTransaction.SetFocusedRowCellValue(taxTypeColumn, 0);

                var taxAmountColumn = gvSplitTransaction.Columns["TaxAmount"];
                gvSplitTransaction.SetFocusedRowCellValue(taxAmountColumn, 0);

                e.Cancel = true;
                ((LookUpEdit)sender).ItemIndex = 0;
                MessageBox.Show("You may only assign a TAX Type to a General Ledger transaction!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }



        /// <summary>
        /// The amount comes from the editor, not the cell, because the new value isn't posted to
        /// the row until validation passes.
        /// </summary>
        private void edtAmount_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            float amount = ((SpinEdit)sender).EditValue.ToString().StringToFloat();
            var taxTypeColumn = gvSplitTransaction.Columns["TaxType"];
            String taxType = gvSplitTransaction.GetFocusedRowCellValue(taxTypeColumn).ToString();
            // An empty cell, including DBNull, whose ToString is empty, means no tax type, so
            // there is nothing to work out.
            if (taxType.Length == 0)
                return; // if no tax type is selected, can't calc tax
            // The cell holds a boxed byte, so it is unboxed as byte before widening to int.
            CalculateTaxAmount((int)(byte)gvSplitTransaction.GetFocusedRowCellValue(taxTypeColumn), amount);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Each split row's Description2 is set to its Description before the rows are written.
            foreach (DataRow dr in dsCompany.tblTransaction.Rows)
                dr["Description2"] = dr["Description"];
            // Only this form's tblTransaction is passed to Update.
            tblTransactionTableAdapter.Update(dsCompany.tblTransaction);
            // The original row is marked as split and its changes are accepted in its own table,
            // which this form does not send to the database.
            OriginalTransaction["IsSplit"] = true;
            if (OriginalTransaction.RowState == DataRowState.Unchanged)
                OriginalTransaction.SetModified();
            OriginalTransaction.AcceptChanges();
            // Setting DialogResult to OK closes the modal form and reports success to the caller.
            DialogResult = DialogResult.OK;
        }

        private void btnAddRows_Click(object sender, EventArgs e)
        {
            // The spin editor allows whole numbers from 1 to 200. Each NewRow raises TableNewRow,
            // so each added row takes its defaults from the row added just before it.
            for(int i = 0; i < edtAddRowCount.Value; i++)
            {
                DataRow newDataRow = dsCompany.tblTransaction.NewRow();
                dsCompany.tblTransaction.Rows.Add(newDataRow);
            }
        }
    }
}
