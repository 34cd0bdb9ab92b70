/*
 * Reads one bank's statement files through BankStatementImport. The layout stored on the bank
 * account chooses the delimiter and which columns hold the date, description and amount.
 */
using CashbookUtilities2.ImportLogic;

namespace CashbookUtilities2
{
    // ABSA statements. ASCII*: Date*Description*Amount*Balance. CSV: Date,Description,Amount,Balance.
    // Debit orders (CTL): Action Date,Reference,Name,Amount (collections, reference kept). Rows without a date are skipped.
    public class TABSABankStatementImport : BankStatementImport
    {
        public TABSABankStatementImport() { }
        public TABSABankStatementImport(string AFileName) : base(AFileName) { }

        private Bank.TABSALayoutType LayoutType => (Bank.TABSALayoutType)BankAccount.BankStatementLayout;

        protected override void InitClass()
        {
            NumberOfColumns = 4;
        }

        protected override void SetImportDelimeter()
        {
            // Only the star-separated layout splits on '*'; every other layout, the debit order
            // file included, splits on commas.
            Delimiter = new[] { LayoutType == Bank.TABSALayoutType.ltNormalStarSeparated ? '*' : ',' };
        }

        protected override void ExtractTransactions()
        {
            // The debit order file takes the date from column 0, the name from 2 and the amount
            // from 3. It passes -1 where the debit/credit layouts give a credit column, and column
            // 1 as the reference. Other layouts read date, description and amount from the first
            // three columns.
            if (LayoutType == Bank.TABSALayoutType.ltDebitOrderCtlFile) ExtractColumns(0, 2, 3, -1, 1);
            else ExtractColumns(0, 1, 2);
            WriteMessage($"{FTransactions.Count} Transactions extracted.");
        }
    }
}
