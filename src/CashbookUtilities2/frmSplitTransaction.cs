/*
 * Lets the user break one bank-statement transaction into several lines in an editable grid, and
 * saves them only when they add up to the original amount. The caller must set BankAccount and
 * OriginalTransaction before the form loads, because Load reads both. On load, the form hooks
 * defaults for new rows, sets up the lookup editors from the company's accounting system, fills
 * the transaction table and shows the original's date, reference, description and amount. While
 * editing, the account number, tax type and amount editors validate the focused row and recompute
 * its tax. The Amount footer shows the split total and what remains, and enables Save only when
 * nothing remains; Save writes the new rows, then marks the original as split.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using SortCode;
using landanix.Tools.DateTimeTools;
using landanix.Tools.Enums;
using landanix.Tools.StringConverter;
using TelneMex;
using NSCLDatabaseCommon;
using NSCLDatabase.TableRow;

namespace CashbookUtilities2
{
    public partial class frmSplitTransaction : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Supplies the company, accounting system and transfer account used for lookups,
        /// validation and new-row defaults; it must be set before Load, since ConfigStatementGrid
        /// reads it straight away.
        /// </summary>
        private TBankAccount _BankAccount = null;
        /// <summary>
        /// The row being split: it feeds the header labels, the footer comparison and the defaults
        /// for each new row, and Save sets its IsSplit flag; it must be non-null before Load.
        /// </summary>
        private DataRow _OriginalTransaction = null;

        /// <summary>
        /// Set to true only for the duration of the table fill in RefreshTransactionData.
        /// </summary>
        private Boolean _IsFilling = false;

        #region "Properties"

        public TBankAccount BankAccount
        {
            get { return _BankAccount; }
            set { _BankAccount = value; }
        }

        public DataRow OriginalTransaction
        {
            get { return _OriginalTransaction; }
            set { _OriginalTransaction = value; }
        }

        #endregion

        #region "Construction & Destruction"

        public frmSplitTransaction()
        {
            InitializeComponent();
        }

        #endregion

        #region "Event Handlers"

        /// <summary>
        /// The table's row handlers are attached before OpenStatement fills the table, and the
        /// header labels are filled last from the original row.
        /// </summary>
        private void frmSplitTransaction_Load(object sender, EventArgs e)
        {
            dsCompany.tblTransaction.RowChanged += new DataRowChangeEventHandler(Row_tblTransaction_Changed);
            dsCompany.tblTransaction.TableNewRow += new DataTableNewRowEventHandler(Row_tblTransaction_TableNewRow);
            OpenStatement();

            PopulateOriginalTransaction();

        } // frmSplitTransaction_Load

        private void PopulateOriginalTransaction()
        {
            // TrnDate is cast directly to DateTime, so the original row must hold a real date
            // here. Amount is parsed from its string form and shown in the current culture's
            // currency format.
            lblOriginalTransactionDate.Text = "Date: " + TDateTimeTools.DateTimeAsStringDMY((DateTime)_OriginalTransaction["TrnDate"], false);
            lblOriginalTransactionDescription.Text = "Description: " + _OriginalTransaction["Description"].ToString();
            lblOriginalTransactionReference.Text = "Ref.: " + _OriginalTransaction["Reference"].ToString();
            lblOriginalTransactionAmount.Text = "Amount: " + TStringConverter.StringToDouble(_OriginalTransaction["Amount"].ToString()).ToString("c");
        }

        /// <summary>
        /// Each new grid row inherits the parent link, import batch, date, period, reference and
        /// cost code from the original, so every split line stays tied to it. BatchSeq, IsSplit,
        /// TransactionType and SentToAccountingSystem start at 0, which leaves description and
        /// amount for the user.
        /// </summary>
        private void Row_tblTransaction_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            e.Row["CompanyGuid"] = _BankAccount.Company.CompanyGuid;
            e.Row["BankAccountSeq"] = _BankAccount.BankAccountSeq;
            e.Row["BatchSeq"] = 0;
            e.Row["IsSplit"] = 0;
            e.Row["TransactionType"] = 0;
            e.Row["ImportBatchSeq"] = _OriginalTransaction["ImportBatchSeq"];
            e.Row["SentToAccountingSystem"] = 0;
            e.Row["ParentAsTransactionSeq"] = _OriginalTransaction["TransactionSeq"];
            e.Row["TrnDate"] = _OriginalTransaction["TrnDate"];
            e.Row["Period"] = _OriginalTransaction["Period"];
            e.Row["Reference"] = _OriginalTransaction["Reference"];
            e.Row["CostCode"] = _OriginalTransaction["CostCode"];
        }

        private void Row_tblTransaction_Changed(object sender, DataRowChangeEventArgs e)
        {
        } // Row_tblTransaction_Changed

        #endregion

        #region "General Methods"

        /// <summary>
        /// Editors and column settings are configured before the data is loaded into the grid.
        /// </summary>
        private void OpenStatement()
        {
            ConfigStatementGrid(gvSplitTransaction);

            RefreshTransactionData();
        }

        private void RefreshTransactionData()
        {
            _IsFilling = true;

            // The adapter has ClearBeforeFill set in the designer, so this fill replaces whatever
            // the table already held.
            tblTransactionTableAdapter.Fill(dsCompany.tblTransaction, -1, (byte)0);

            _IsFilling = false;
        }

        private void ConfigStatementGrid(DevExpress.XtraGrid.Views.Grid.GridView gvStatement)
        {
            // This ID decides column visibility, field lengths and the cost-code caption below.
            byte AccountingSystemID = _BankAccount.Company.AccountingSystemID;

            // Each lookup is loaded only while its DataSource is still null, so a repeated call
            // keeps the lists already bound.
            if (edtGDC.DataSource == null) TGDC.LoadItemLookUpEdit(edtGDC);
            if (edtTaxType.DataSource == null) _BankAccount.Company.AccountingSystem.TAXTable.LoadItemLookUpEdit(edtTaxType);

            // The Period column is hidden only when the ID is 30.
            gvStatement.Columns["Period"].Visible = (AccountingSystemID != 30);

            // Cater for the number of characters allowed in the Description & Reference fields
            // of the destination accounting system.
            edtDescription.MaxLength = (AccountingSystemID == 30) ? 35 : 36;
            // For example, with ID 30 Description allows 35 characters and Reference 15; any other
            // ID gives 36 and 8.
            edtReference.MaxLength = (AccountingSystemID == 30) ? 15 : 8;

            // Cost Code / Project
            if (edtCostCode.DataSource == null)
            {
                _BankAccount.Company.AccountingSystem.LoadCostCodes(edtCostCode);
                // Because this sits inside the null check, the caption is chosen only on the call
                // that first loads the cost codes.
                gvStatement.Columns["CostCode"].Caption = (AccountingSystemID == 30) ? "Project" : "Cost Code";
            }

            // Transaction Types.
            if (edtTransactionType.DataSource == null) TStatementTransactions.Config_colTransactionType(edtTransactionType);
        }

        /// <summary>
        /// For the Amount column, the footer reads "split total / remaining". For example, an
        /// original of 100.00 with lines summing to 60.00 shows 60.00 / 40.00 in currency format.
        /// Save is enabled only when the difference is exactly zero, and it is re-evaluated each
        /// time this footer cell is drawn.
        /// </summary>
        private void gvSplitTransaction_CustomDrawFooterCell(object sender, DevExpress.XtraGrid.Views.Grid.FooterCellCustomDrawEventArgs e)
        {
            if (e.Column.FieldName.CompareTo("Amount") == 0)
            {
                Double OriginalAmount = TStringConverter.StringToDouble(_OriginalTransaction["Amount"].ToString());
                Double SplitAmount = TStringConverter.StringToDouble(e.Column.SummaryItem.SummaryValue.ToString());

                e.Info.DisplayText = SplitAmount.ToString("c") + " / " + (OriginalAmount - SplitAmount).ToString("c");

                btnSave.Enabled = (Math.Abs(OriginalAmount - SplitAmount) == 0);
            }
        }

        /// <summary>
        /// Maps the GDC code to a lookup. T returns an empty string, D runs the customer lookup and
        /// C the supplier lookup. Any other value falls to the general ledger lookup, which is the
        /// only branch that can fill ADescription.
        /// </summary>
        private String LookupAccountCode(String AGDC, String ACurrentValue, ref String ADescription)
        {

            if (AGDC == "T") // Transfer
            {
                return "";
            }
            else if (AGDC == "D") // Debtors
            {
                return _BankAccount.Company.AccountingSystem.LookupCustomerAccountCode(ACurrentValue, "");
            }
            else if (AGDC == "C") // Creditors
            {
                return _BankAccount.Company.AccountingSystem.LookupSupplierAccountCode(ACurrentValue, "");
            }
            else // G - General Ledger
            {
                return _BankAccount.Company.AccountingSystem.LookupGLAccountCode(ACurrentValue, ref ADescription, "");
            }
        }

        #endregion


        #region "edtAccountNumber"

        /// <summary>
        /// The plus button, which also answers F5, needs a GDC on the focused row. An empty GDC
        /// moves focus to that column, and T is refused because transfers use the company transfer
        /// account. Otherwise the looked-up code replaces the cell value.
        /// </summary>
        private void edtAccountNumber_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            String GDC = gvSplitTransaction.GetFocusedRowCellValue("GDC").ToString();
            if (GDC.Length == 0)
            {
                MessageBox.Show("Please select the GDC value first.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                gvSplitTransaction.FocusedColumn = gvSplitTransaction.Columns["GDC"];
                return;
            }

            if (GDC == "T")
            {
                MessageBox.Show("You cannot assign an Account Number to a transfer transaction. The Transfer Account Number defined in the Company Setup will be used.\r\n\r\nIf you need to assign your own Account Number for this transaction use the General Ledger transaction type.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            String Description = "";
            DevExpress.XtraGrid.Columns.GridColumn AccountNumberColumn = gvSplitTransaction.Columns["AccountNumber"];
            String AccountNumber = LookupAccountCode(GDC, gvSplitTransaction.GetFocusedRowCellValue(AccountNumberColumn).ToString(), ref Description);

            gvSplitTransaction.SetFocusedRowCellValue(AccountNumberColumn, AccountNumber);

            // Here the default tax type is applied for D and C rows too, whereas Validating
            // applies it only to valid G numbers.
            SetDefaultTaxType(AccountNumber);
        }

        /// <summary>
        /// An empty value passes without checks. For G, input shorter than the maximum length is
        /// auto-completed and written back before the validity test. D and C are checked against
        /// the receivable and payable ledgers. For an unrecognised GDC, the cell is cleared and the
        /// else branch shows its message, then control falls through to the invalid-number message
        /// below as well.
        /// </summary>
        private void edtAccountNumber_Validating(object sender, CancelEventArgs e)
        {
            String AccountNumber = ((DevExpress.XtraEditors.TextEdit)sender).EditValue.ToString();
            if (AccountNumber.Length == 0) return;

            String GDC = gvSplitTransaction.GetFocusedRowCellValue("GDC").ToString();

            Boolean AccountNumberValid = false;
            if (GDC == "G") // General Ledger
            {
                if (AccountNumber.Length < _BankAccount.Company.AccountingSystem.MaxGLAccountNumberLength)
                {
                    AccountNumber = _BankAccount.Company.AccountingSystem.AutoCompleteGLAccountNumber(AccountNumber);
                    gvSplitTransaction.SetFocusedRowCellValue(gvSplitTransaction.Columns["AccountNumber"], AccountNumber);
                }
                AccountNumberValid = (_BankAccount.Company.AccountingSystem.IsValidGLAccountNumber(AccountNumber));
                if (AccountNumberValid) SetDefaultTaxType(AccountNumber);
            }
            else if (GDC == "D") // Debtors
            {
                AccountNumberValid = _BankAccount.Company.AccountingSystem.IsValidARAccountNumber(AccountNumber);
            }
            else if (GDC == "C") // Creditors
            {
                AccountNumberValid = _BankAccount.Company.AccountingSystem.IsValidAPAccountNumber(AccountNumber);
            }
            else if (GDC == "T") // Transfer
            {
                // A transfer row is accepted only if the editor's Text equals the company transfer
                // account; any other value is reset to that account and the edit is cancelled.
                if (((DevExpress.XtraEditors.TextEdit)sender).Text.CompareTo(_BankAccount.Company.TransferGLAccountNumber) == 0) return; //Do Nothing

                MessageBox.Show("This is a Transfer transaction. You cannot change the account number. If you need to assign your own Account Code please change the GDC to General Ledger.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                gvSplitTransaction.SetFocusedRowCellValue(gvSplitTransaction.Columns["AccountNumber"], _BankAccount.Company.TransferGLAccountNumber);
                e.Cancel = true;
                return; // DONE
            }
            else
            {
                MessageBox.Show("Please select the line type in the GDC Column.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                e.Cancel = true;
                gvSplitTransaction.SetFocusedRowCellValue(gvSplitTransaction.Columns["AccountNumber"], "");
            }

            if (!AccountNumberValid)
            {
                MessageBox.Show("The specified Account Number is not valid.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// A tax type of -1 means the account has no default, and the row is left unchanged.
        /// Otherwise the type is stored and TaxAmount is computed from the focused row's current
        /// Amount.
        /// </summary>
        private void SetDefaultTaxType(String AAccountNumber)
        {
            TelneMex.TTAXPercentage TaxRate = _BankAccount.Company.AccountingSystem.GetGLAccountNumberTaxDefaultRate(AAccountNumber);
            if (TaxRate.TaxType == -1) return;
            gvSplitTransaction.SetFocusedRowCellValue(gvSplitTransaction.Columns["TaxType"], TaxRate.TaxType);

            gvSplitTransaction.SetFocusedRowCellValue(gvSplitTransaction.Columns["TaxAmount"],
                                                      _BankAccount.Company.AccountingSystem.TAXTable.CalcTAXPortion(TStringConverter.StringToFloat(gvSplitTransaction.GetFocusedRowCellValue(gvSplitTransaction.Columns["Amount"]).ToString()), TaxRate.TaxType, true));
        }
        #endregion

        #region "edtTaxType"

        /// <summary>
        /// A null value, meaning nothing was picked, is ignored. Otherwise the value is stored as
        /// an int and the tax is recomputed from the row's current Amount.
        /// </summary>
        private void edtTaxType_CloseUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e)
        {
            if (e.Value == null) return;
            e.AcceptValue = true;

            gvSplitTransaction.SetFocusedRowCellValue(gvSplitTransaction.Columns["TaxType"], (int)e.Value);
            CalculateTaxAmount((int)e.Value);
        }

        /// <summary>
        /// Taking the amount as a parameter lets edtAmount_Validating pass the value still in the
        /// editor, before it is committed to the row.
        /// </summary>
        private void CalculateTaxAmount(int ATaxType, Single AAmount)
        {
            gvSplitTransaction.SetFocusedRowCellValue(gvSplitTransaction.Columns["TaxAmount"],
                                                       _BankAccount.Company.AccountingSystem.TAXTable.CalcTAXPortion(AAmount,
                                                                                                                      ATaxType,
                                                                                                                      true));
        }

        private void CalculateTaxAmount(int ATaxType)
        {
            CalculateTaxAmount(ATaxType,
                                TStringConverter.StringToFloat(gvSplitTransaction.GetFocusedRowCellValue(gvSplitTransaction.Columns["Amount"]).ToString()));
        }

        /// <summary>
        /// Tax types are allowed only on G rows. For any other GDC the popup is cancelled, TaxType
        /// and TaxAmount are reset to 0 and the lookup index is set to 0 before the message is
        /// shown.
        /// </summary>
        private void edtTaxType_QueryPopUp(object sender, CancelEventArgs e)
        {
            String GDC = gvSplitTransaction.GetFocusedRowCellValue("GDC").ToString();
            if (GDC != "G") // General Ledger
            {
                gvSplitTransaction.SetFocusedRowCellValue(gvSplitTransaction.Columns["TaxType"], 0); // Clear old value.
                gvSplitTransaction.SetFocusedRowCellValue(gvSplitTransaction.Columns["TaxAmount"], 0); // Clear old value.
                e.Cancel = true;
                ((DevExpress.XtraEditors.LookUpEdit)sender).ItemIndex = 0;
                MessageBox.Show("You may only assign a TAX Type to a General Ledger transaction!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        #endregion

        /// <summary>
        /// The amount is read from the editor rather than the cell, because the new value is not
        /// yet in the row. Rows with an empty TaxType skip the recalculation. The (int)(byte) cast
        /// unboxes, so the TaxType cell must hold a byte at this point.
        /// </summary>
        private void edtAmount_Validating(object sender, CancelEventArgs e)
        {
            Single Amount = TStringConverter.StringToFloat(((DevExpress.XtraEditors.SpinEdit)sender).EditValue.ToString());
            if (gvSplitTransaction.GetFocusedRowCellValue(gvSplitTransaction.Columns["TaxType"]).ToString().Length == 0) return;
            CalculateTaxAmount((int)(byte)gvSplitTransaction.GetFocusedRowCellValue(gvSplitTransaction.Columns["TaxType"]), Amount);
        
        }

        /// <summary>
        /// Description is copied into Description2 on every row in the table before the split lines
        /// are written. The original is flagged IsSplit and updated through the same adapter only
        /// after that first Update returns, so an exception there leaves it unflagged. Setting
        /// DialogResult closes the form with OK.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {

            foreach (DataRow row in dsCompany.tblTransaction.Rows)
            {
                row["Description2"] = row["Description"];
            }

            tblTransactionTableAdapter.Update(dsCompany.tblTransaction);

            _OriginalTransaction["IsSplit"] = true;
            tblTransactionTableAdapter.Update(_OriginalTransaction);

            DialogResult = DialogResult.OK;
        }
    } // frmSplitTransaction
} // CashbookUtilities2
