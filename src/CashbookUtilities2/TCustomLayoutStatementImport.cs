using CashbookUtilities2.ImportLogic;

namespace CashbookUtilities2
{
    // Capitec, BoE and Generic bank accounts have no statement layout of their own: their statements come in through the
    // custom layout (Date, Description, Amount[, Reference, Account Number]) that BankStatementImport reads when CustomImport is set.
    public class TCustomLayoutStatementImport : BankStatementImport
    {
        public TCustomLayoutStatementImport(string AFileName) : base(AFileName) { }

        protected override void InitClass()
        {
            // Five columns: Date, Description, Amount, Reference, Account Number.
            NumberOfColumns = 5;
        }

        /// <summary>
        /// Left empty on purpose: this class sets no delimiter.
        /// </summary>
        protected override void SetImportDelimeter() { }

        protected override void ExtractTransactions()
        {
            // Nothing is parsed here. The count reflects what the base custom import has already
            // added.
            WriteMessage($"{FTransactions.Count} Transactions extracted.");
        }
    }
}
