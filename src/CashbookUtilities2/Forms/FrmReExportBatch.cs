/*
 * Dialog for sending an already exported batch to the accounting system again. On load it fills
 * the batch lookup with the bank account's exported batches, so BankAccount must be set before the
 * form is shown. Leaving the lookup validates the choice and loads that batch's transactions into
 * the grid; changing the choice clears the grid. The Re-Export button first writes batch
 * permissions in a separate committed transaction for companies that IsPastelEvolutionCompany
 * accepts. It then re-exports the batch and closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TelneMex;
using CashbookUtilities2.AccountingSystem;
using CashbookUtilities2.Model;
using landanix.Database;
using EvbeVia;
using CashbookUtilities2.Extensions.EvolutionDapper;
using CashbookUtilities2.DataAccess.Evolution;
using landanix.Tools.FunctionObjects;
using RadiusCSharp.Core.Databases;
using CashbookUtilities2.Extensions;

namespace CashbookUtilities2.Forms
{
    public partial class FrmReExportBatch : DevExpress.XtraEditors.XtraForm
    {
        public FrmReExportBatch()
        {
            InitializeComponent();
            this.lueBatch.Validating +=
                new System.ComponentModel.CancelEventHandler(this.lueBatch_Validating);
            this.lueBatch.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.lueBatch_EditValueChanging);
        }

        #region Properties
        public TOLEDBDatabaseConnection DatabaseConnection { get; set; }

        public DataTable BatchTable { get; set; }

        public BankAccount BankAccount { get; set; }

        public Company Company => BankAccount.Company;

        public EvolutionDatabase EvolutionDatabase { get; set; }

        public DataTable TransactionTable { get; set; }

        /// <summary>
        /// Reads the data row behind the lookup's selection, so a batch must be selected.
        /// </summary>
        public DataRow CurrentBatchRow => ((DataRowView)this.lueBatch.GetSelectedDataRow()).Row;

        /// <summary>
        /// The batch id sits in the first column as a string; for example, "1042" becomes 1042.
        /// </summary>
        public int CurrentBatchId => Convert.ToInt32((string)CurrentBatchRow[0]);
        #endregion region Properties

        private void FrmReExportBatch_Load(object sender, EventArgs e)
        {
            LoadBatches();
            this.lueBatch.Select();
            this.Icon = TelneMex.Helpers.GetIcon();
        }

        /// <summary>
        /// On an error the form stays open with an empty lookup. When there are no batches, Close
        /// is called but the method carries on, so the empty table is still bound.
        /// </summary>
        private void LoadBatches()
        {
            TResult<DataTable> exportedBatches = BankAccount
                .GetExportedBatches();

            if (exportedBatches.Error.ErrorOccured)
            {
                MessageBox.Show($"Error occured: {exportedBatches.Error.ErrorDescription}", "Error Occured", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else if (exportedBatches.Value.Rows.Count == 0)
            {
                MessageBox.Show("No exported batches found for the specified bank account.!", "Information",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            }

            BatchTable = exportedBatches.Value;

            TBaseX.LoadItemLookUpEdit(this.lueBatch, exportedBatches.Value, "Batch Id", "Batch Date", 110, "Batch Id");
        }

        /// <summary>
        /// Called from validation once a batch is selected, so CurrentBatchId has a row to read.
        /// </summary>
        private void LoadTransactionsForBatch()
        {
            TransactionTable = BankAccount.GetTransactionsToBeReExported
                (CurrentBatchId).Value;

            this.dGridViewReExport.DataSource = TransactionTable;
        }

        private bool IsValidBatchId()
        {

            if (this.lueBatch.GetSelectedDataRow() == null)
            {
                ErrorControl(this.lueBatch, "Please select a valid batch to re-export.", this.errorProvider1);
                return false;
            }

            return true;
        }

        #region UI
        /// <summary>
        /// Focuses the control first, so the user lands on the field that shows the error icon.
        /// </summary>
        private static void ErrorControl(Control ctl, string strErrorMessage, ErrorProvider ep)
        {
            ctl.Focus();
            ep.SetError(ctl, strErrorMessage);
        }

        #endregion UI

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Permissions are written and committed before the re-export starts, so they stay in place
        /// even if the re-export throws. The success message counts the rows in TransactionTable.
        /// </summary>
        private void btnExecute_Click(object sender, EventArgs e)
        {
            if (!CreateBatchPermissions(CurrentBatchId))
            {
                MessageBox.Show("Error occurred while creating batch permissions.Process cancelled.");
                return;
            }

            try
            {
                int exportResult = this.BankAccount
                    .ReExportTransactions(this.Company.AccountingSystem, CurrentBatchId);

                MessageBox.Show($"Re-Export Complete.\r\n" +
                    $"\r\n" +
                    $"Batch Number: {CurrentBatchId}.\r\n" +
                    $"\r\n" +
                    $"{this.TransactionTable.Rows.Count} re-exported!", "Export");

                this.Close();
            }
            catch(Exception ex)
            {
                MessageBox.Show($"ERROR: {ex.Message}", "Export Failed");
            }

        }

        /// <summary>
        /// Companies that are not Evolution companies need no permissions and return true at once.
        /// For the others, the work runs on a separate transaction that is committed only after
        /// CreateBatchPermissions succeeds. Any exception is reported and returns false.
        /// </summary>
        private bool CreateBatchPermissions(int batchId)
        {
            if (BankAccount.Company.IsPastelEvolutionCompany() == false) return true;

            TResult<IDbTransaction> transaction = BankAccount.CreateOpenSeperateTransaction();
            if (transaction.Error.ErrorOccured)
            {
                // Something went wrong Abort Process.
                ErrorHandling.HandleErrorDefault(transaction.Error);
                return false;
            }
            var database = new EvolutionDatabase((System.Data.Common.DbConnection)transaction.Value.Connection);

            try
            {
                var databaseTransaction = new EvolutionDatabaseTransaction(database.Connection, (System.Data.Common.DbTransaction)transaction.Value);
                // A company with no agent id passes 0 in its place.
                AgentBatchPermissionsFunctions.CreateBatchPermissions(databaseTransaction, Company
                    .EvolutionAgentId.GetValueOrDefault(), batchId);

                transaction.Value.Commit();
            }
            catch (Exception ex)
            {
                ErrorHandling.HandleErrorCreateBatchPermissions(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Clears the current table's rows in place before the value changes, so the grid does not
        /// keep showing another batch's transactions. TransactionTable is null before the first
        /// load.
        /// </summary>
        private void lueBatch_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            TransactionTable?.Rows.Clear();
            dGridViewReExport.DataSource = TransactionTable;
        }

        /// <summary>
        /// Cancelling keeps focus in the lookup until a batch is chosen. A valid choice reloads the
        /// transactions each time the lookup validates.
        /// </summary>
        private void lueBatch_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!IsValidBatchId())
            {
                e.Cancel = true;
                return;
            }
            LoadTransactionsForBatch();
        }
    }
}
