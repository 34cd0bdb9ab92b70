/*
 * Yes/No prompts that guard destructive cashbook actions. Most of them return true when the user
 * backs out, so a caller can write "if (prompt) return;". ConfirmAction is the exception and
 * returns true on Yes. Deleting all transactions adds a second step in which the user must type
 * YES.
 */
using System;
using System.Windows.Forms;
using BellaZo;

namespace CashbookUtilities2.Extensions
{
    public static class ConfirmationFunctions
    {
        /// <summary>
        /// Returns true on No, which tells the caller to stop.
        /// </summary>
        public static bool UserDoesNotWantToRunAutoAllocation() => MessageBox.Show("Are you sure that you want to apply the Auto Allocations to the current Transactions?" +
            "\r\n\r\nThis process cannot be undone once completed.\r\n\r\nOnly Transactions that have not been allocated will be affected. All Descriptions will be updated where rules apply."
            , "Confirmation",
            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No;

        public static bool ConfirmAction(string message)
        {
            return MessageBox.Show(message, "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// Lowercases the typed text and compares it ordinally, so "YES", "Yes" and "yes" all pass,
        /// while " yes" with a leading space fails.
        /// </summary>
        private static bool UserDidNotEnterYesInTheBox(frmTextPrompt frmTextPrompt) => string.Compare(frmTextPrompt.SelectedValue.ToLower(), "yes", StringComparison.Ordinal) != 0;

        public static bool NoDoNotDeleteAllTransactions()
        {
            if (MessageBox.Show(
                    "Are you sure that you want to delete ALL the Transactions? This includes transactions already sent to the Accounting System.\r\n\r\nIMPORTANT: Once all transactions have been deleted this program cannot prevent duplicate transactions from being sent to the Accounting System.\r\n\r\nThis process cannot be undone once completed.",
                    "Delete Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return true;

            var frmTextPrompt = new frmTextPrompt { LabelText = "Please type YES to continue" };

            // The text prompt only appears after a Yes. Cancel, or any text other than yes, counts
            // as declining and returns true.
            return frmTextPrompt.ShowDialog() == DialogResult.Cancel || UserDidNotEnterYesInTheBox(frmTextPrompt);

        }

        public static bool NoDoNotDeleteCurrentTransactions()
        {
            return MessageBox.Show("Are you sure that you want to delete the current Transactions?\r\n\r\nThis process cannot be undone once completed.", "Delete Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No;
        }
    }
}
