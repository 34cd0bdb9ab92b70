/*
 * Reads one bank's statement files through BankStatementImport with the default delimiter. The
 * account's layout picks which columns hold the date, description and amount, and for the
 * record-typed layout it also picks which rows count.
 */
using CashbookUtilities2.ImportLogic;

namespace CashbookUtilities2
{
    // Standard Bank statements. CSV: record-typed rows, the HIST rows read as HIST,yyyymmdd,,Amount,Description,...
    // Business (CSV): Date,Description,Amount,Balance. CSV (SAP): Account,Date,Description,Amount. Rows without a date are skipped.
    public class TStandardBankBankStatementImport : BankStatementImport
    {
        public TStandardBankBankStatementImport() { }
        public TStandardBankBankStatementImport(string AFileName) : base(AFileName) { }

        protected override void InitClass()
        {
            NumberOfColumns = 4;
        }

        protected override void SetImportDelimeter() { }

        protected override void ExtractTransactions()
        {
            switch ((Bank.TStandardBankLayoutType)BankAccount.BankStatementLayout)
            {
                case Bank.TStandardBankLayoutType.ltNormal:
                    // Record-typed files mix several row kinds, so every row whose trimmed first
                    // field isn't HIST is removed before First() and extraction. The date then
                    // comes from field 1, the description from field 4 and the amount from field
                    // 3.
                    FTextData.RemoveAll(row => row[0].Trim() != "HIST");
                    First();
                    ExtractColumns(1, 4, 3);
                    break;
                case Bank.TStandardBankLayoutType.ltCSVSAP:
                    // The SAP layout starts with an account column, so each index is one higher
                    // than in the business layout.
                    ExtractColumns(1, 2, 3);
                    break;
                default:
                    ExtractColumns(0, 1, 2);
                    break;
            }
            WriteMessage($"{FTransactions.Count} Transactions extracted.");
        }
    }
}
