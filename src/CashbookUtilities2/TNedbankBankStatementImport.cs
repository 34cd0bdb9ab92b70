/*
 * Reads one bank's statement files through BankStatementImport with the default delimiter. The
 * account's statement layout chooses whether the amount comes from one signed column or from
 * separate debit and credit columns.
 */
using CashbookUtilities2.ImportLogic;

namespace CashbookUtilities2
{
    // Nedbank statements. CSV: Date,Description,Amount,Balance. NedInform (ASCII): Date,Description,Debit,Credit,Balance
    // (debit = money out). Rows without a date are skipped.
    public class TNedbankBankStatementImport : BankStatementImport
    {
        public TNedbankBankStatementImport() { }
        public TNedbankBankStatementImport(string AFileName) : base(AFileName) { }

        protected override void InitClass()
        {
            NumberOfColumns = 4;
        }

        protected override void SetImportDelimeter() { }

        protected override void ExtractTransactions()
        {
            // The NedInform layout adds column 3 as the credit column next to the debit column 2;
            // the CSV layout has one signed amount in column 2.
            if ((Bank.TNedbankLayoutType)BankAccount.BankStatementLayout == Bank.TNedbankLayoutType.ltNedinformASCII) ExtractColumns(0, 1, 2, 3);
            else ExtractColumns(0, 1, 2);
            WriteMessage($"{FTransactions.Count} Transactions extracted.");
        }
    }
}
