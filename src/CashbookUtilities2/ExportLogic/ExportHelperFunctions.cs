/*
 * Extension methods that start exports for a bank account from the UI. One runs an export through
 * the accounting system and reports the batch number in a message box. The other opens the
 * re-export dialog with the connection and account that dialog needs.
 */
using System.Windows.Forms;
using CashbookUtilities2.AccountingSystem;
using CashbookUtilities2.Forms;
using CashbookUtilities2.Model;
using landanix.Database;

namespace CashbookUtilities2.ExportLogic
{
    public static class ExportHelperFunctions
    {
        public static int ExportTransactions(this BankAccount bankAccount,
            AccountingSystemBase accountingSystem)
        {
            int batchNumber = 0;

            // The report sits in finally, so a message appears even when ExportTransactions
            // throws. In that case batchNumber is still 0, so "No Export done." is shown and the
            // exception then continues to the caller.
            try
            {
                batchNumber = accountingSystem.ExportTransactions(bankAccount, 0);
            }
            finally
            {
                if (batchNumber == 0)
                {
                    MessageBox.Show("No Export done.", "Export", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("Export Complete.                           \r\n\r\nBatch Number: " + batchNumber +
                                    "\r\n\r\n", "Export", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

            return batchNumber;
        }
        public static void ReExportTransactionBatch
            (
            this BankAccount bankAccount,
            TOLEDBDatabaseConnection databaseConnection
            )
        {
            using (var ReExportBatch = new FrmReExportBatch
            {
                DatabaseConnection = databaseConnection,
                BankAccount = bankAccount
            })
            {
                ReExportBatch.ShowDialog();
            }
        }
    }
}
