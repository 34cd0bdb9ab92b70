using CashbookUtilities2.ImportLogic;

namespace CashbookUtilities2
{
    // Mercantile Bank statements (CSV): Date,Description,Debit,Credit,Balance (debit = money out). Rows without a date are skipped.
    public class TMercantileBankStatementImport : BankStatementImport
    {
        public TMercantileBankStatementImport() { }
        public TMercantileBankStatementImport(string AFileName) : base(AFileName) { }

        protected override void InitClass()
        {
            // Five cells per row; the balance is the fifth and is not read.
            NumberOfColumns = 5;
        }

        protected override void SetImportDelimeter() { }

        protected override void ExtractTransactions()
        {
            // Indexes follow the layout above: date 0, description 1, debit 2, credit 3.
            ExtractColumns(0, 1, 2, 3);
            WriteMessage($"{FTransactions.Count} Transactions extracted.");
        }
    }
}
