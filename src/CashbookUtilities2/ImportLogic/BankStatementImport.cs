/*
 * Abstract base for the bank statement readers. Subclasses supply InitClass, the delimiter and the
 * extraction from records. Import or ImportOFX fills FTransactions. ProcessStatement then keeps
 * transactions that pass the amount filter and are new or confirmed, applies auto allocations,
 * numbers references and inserts them under a single new tblImportBatch row. The caller must set
 * DatabaseConnection and BankAccount before ProcessStatement. NextAutoReferenceNumber,
 * LastResetDate and BankAccount.LastTransactionDate are updated in place for the caller to read
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using CashbookUtilities2.Model;
using CashbookUtilities2.Model.Mapping;
using landanix.Database;
using landanix.ImportExport;
using landanix.Tools.StringConverter;
using OFXRead;

namespace CashbookUtilities2.ImportLogic
{
    // Base of the bank statement importers: reads the file (CSV reader of landanix.ImportExport, OFX reader, custom layout),
    // the bank's importer extracts FTransactions, ProcessStatement writes them into tblImportBatch and tblTransaction.
    public abstract class BankStatementImport : TImportExportCSVFile
    {
        /// <summary>
        /// Extracted transactions in file order. Nothing clears this list, so a second extraction
        /// appends to the first.
        /// </summary>
        protected List<TStatementTransaction> FTransactions = new List<TStatementTransaction>();

        public BankAccount BankAccount { get; set; }
        public TOLEDBDatabaseConnection DatabaseConnection { get; set; }
        public DateTime ExpirationDate { get; set; }
        public DateTime TransactionImportDate { get; set; }
        public bool UseReferenceAsCustomerCode { get; set; }
        public bool CustomImport { get; set; }
        public bool RefAndAccountImportLayout { get; set; }
        public bool OFXImport { get; set; }
        public bool PromptForDuplicates { get; set; }
        public bool MustMapARAccounts { get; set; }
        public bool MustMapAPAccounts { get; set; }
        public ImportAmountFilter ImportAmountFilter { get; set; }
        public TPrefixType PrefixType { get; set; }
        public string ReceiptsReferencePrefix { get; set; } = "";
        public string PaymentsReferencePrefix { get; set; } = "";
        public int NextAutoReferenceNumber { get; set; }
        public bool MustResetNextReferenceNumberInNewMonth { get; set; }
        public bool MustResetNextReferenceNumberDaily { get; set; }
        public DateTime LastResetDate { get; set; }

        /// <summary>
        /// InitClass runs from the base constructor, before any subclass constructor body has run.
        /// </summary>
        protected BankStatementImport() { InitClass(); }
        protected BankStatementImport(string fileName) : base(fileName) { InitClass(); }

        protected abstract void InitClass();
        protected abstract void SetImportDelimeter();
        protected abstract void ExtractTransactions();
        protected virtual void FindFirstTransactionRecord() { }

        public override void Import()
        {
            // Custom layouts are always comma separated, whatever the bank's importer would use.
            if (CustomImport) Delimiter = new[] { ',' };
            else SetImportDelimeter();
            base.Import();
            ProgressBarTools.InitProgressBar(0, RecordCount());
            // Extraction starts at the first record. Importers that override
            // FindFirstTransactionRecord can skip leading rows first.
            First();
            if (CustomImport) ExtractCustomTransactions();
            else
            {
                FindFirstTransactionRecord();
                ExtractTransactions();
            }
        }

        public void ImportOFX()
        {
            // Reads the file directly instead of through the CSV reader. Only date, amount and
            // trimmed description are filled in.
            var ofx = new ImportOfx(false);
            ofx.ReadFile(FileName);
            foreach (OfxTransaction transaction in ofx.OFXTransactions)
                FTransactions.Add(new TStatementTransaction { TrnDate = transaction.TrnDate, Amount = transaction.Amount, Description = transaction.Description.Trim() });
            WriteMessage($"{FTransactions.Count} Transactions extracted.");
        }

        // Custom layout: Date, Description, Amount[, Reference, Account Number]; rows without a date (headings) are skipped.
        private void ExtractCustomTransactions()
        {
            // The longer layout puts Reference in column 3 and Account Number in column 4. Both
            // layouts use a single signed amount column.
            if (RefAndAccountImportLayout) ExtractColumns(0, 1, 2, -1, 3, 4);
            else ExtractColumns(0, 1, 2);
            WriteMessage($"{FTransactions.Count} Transactions extracted.");
        }

        // From the current record on, each row whose date column holds a date. The amount column is signed; with a credit
        // column (money in) it holds the money out.
        protected void ExtractColumns(int dateColumn, int descriptionColumn, int amountColumn, int creditColumn = -1, int referenceColumn = -1, int accountColumn = -1)
        {
            for (; !EOF; Next())
            {
                // Reading runs from the current record to EOF. Rows whose date does not parse,
                // such as headings and blank lines, are skipped.
                DateTime date = ParseDate(Cell(dateColumn));
                if (date == DateTime.MinValue) continue;
                double amount = ParseAmount(Cell(amountColumn));
                // Debit and credit columns become one signed amount. Amount 150.00 with credit
                // 0.00 gives -150.00; amount 0.00 with credit 200.00 gives 200.00.
                if (creditColumn >= 0) amount = ParseAmount(Cell(creditColumn)) - amount;
                FTransactions.Add(new TStatementTransaction
                    { TrnDate = date, Amount = amount, Description = Cell(descriptionColumn), Reference = Cell(referenceColumn), AccountNumber = Cell(accountColumn) });
            }
        }

        /// <summary>
        /// A negative column gives an empty string, so optional columns default to empty text.
        /// </summary>
        protected string Cell(int column) => column < 0 ? "" : GetCellValue(CurrentRecord, column).Trim();

        /// <summary>
        /// An eight-digit year-month-day form is tried first, then the current culture's formats.
        /// The time part is dropped, and DateTime.MinValue signals a value that is not a date.
        /// </summary>
        protected static DateTime ParseDate(string value) =>
            DateTime.TryParseExact(value.Trim(), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date) ||
            DateTime.TryParse(value.Trim(), out date) ? date.Date : DateTime.MinValue;

        /// <summary>
        /// Spaces are removed first, so a space-grouped amount like "1 234.50" reaches the
        /// converter as "1234.50".
        /// </summary>
        protected static double ParseAmount(string value) => TStringConverter.StringToDouble(value.Replace(" ", ""));

        public void ProcessStatement()
        {
            List<TStatementTransaction> transactions = FTransactions.Where(IsInAmountFilter).ToList();
            // The counts are derived by subtraction. With 10 extracted, 2 filtered out and 7 kept
            // after the duplicate step, duplicates is 10 - 2 - 7 = 1.
            int filtered = FTransactions.Count - transactions.Count;
            // Each transaction is checked against rows already in the database, before any of this
            // file's rows are inserted, so repeats within the same file are not caught.
            transactions = transactions.Where(t => !IsDuplicate(t) || ImportDuplicate(t)).ToList();
            int duplicates = FTransactions.Count - filtered - transactions.Count;
            // Original descriptions are captured before MapTransactions can rewrite them. They are
            // stored as Description2, the column IsDuplicate compares against, so a later
            // re-import still matches.
            string[] originalDescriptions = transactions.Select(t => Left(t.Description, 150)).ToArray();
            MapTransactions(transactions);

            // No batch row is created when nothing is left to import; the 0 is then unused.
            int importBatchSeq = transactions.Count == 0 ? 0 : DatabaseConnection.ExecuteQueryIdentity(
                $"insert into tblImportBatch (DateCreated, BankAccountSeq, CompanyGuid) values ({DatabaseConnection.FmtSQLServerDateDMY(DateTime.Now, true)}, " +
                $"{BankAccount.BankAccountSeq}, {DatabaseConnection.SQLFormatGUID(BankAccount.Company.CompanyGuid)})");
            for (int i = 0; i < transactions.Count; i++)
            {
                AssignReference(transactions[i]);
                InsertTransaction(transactions[i], originalDescriptions[i], importBatchSeq);
                // LastTransactionDate only moves forward, and it is not saved here.
                if (transactions[i].TrnDate > BankAccount.LastTransactionDate) BankAccount.LastTransactionDate = transactions[i].TrnDate;
            }

            if (filtered > 0) WriteMessage($"{filtered} Transactions left out by the amount filter.");
            if (duplicates > 0) WriteMessage($"{duplicates} Duplicate transactions not imported.");
            WriteMessage($"{transactions.Count} Transactions imported.");
        }

        /// <summary>
        /// All keeps everything, DepositsOnly keeps amounts above zero, and any other value keeps
        /// amounts below zero. A zero amount therefore passes only with All.
        /// </summary>
        private bool IsInAmountFilter(TStatementTransaction transaction) =>
            ImportAmountFilter == ImportAmountFilter.All ||
            (ImportAmountFilter == ImportAmountFilter.DepositsOnly ? transaction.Amount > 0 : transaction.Amount < 0);

        private string WhereBankAccount => $"CompanyGuid={DatabaseConnection.SQLFormatGUID(BankAccount.Company.CompanyGuid)} and BankAccountSeq={BankAccount.BankAccountSeq}";

        /// <summary>
        /// A duplicate has the same company, bank account, date, exact amount and first 150
        /// characters of the original description.
        /// </summary>
        private bool IsDuplicate(TStatementTransaction transaction) =>
            DatabaseConnection.RecordExists("tblTransaction", $"{WhereBankAccount} and TrnDate={DatabaseConnection.FmtSQLServerDateDMY(transaction.TrnDate)} " +
                $"and Amount={FormatAmount(transaction.Amount)} and Description2={DatabaseConnection.SQLFormatString(Left(transaction.Description, 150))}");

        /// <summary>
        /// When PromptForDuplicates is off this returns false without asking, so duplicates are
        /// dropped silently and only counted.
        /// </summary>
        private bool ImportDuplicate(TStatementTransaction t) =>
            PromptForDuplicates && MessageBox.Show($"This transaction has been imported before:\r\n\r\n{t.TrnDate:dd/MM/yyyy}  {t.Amount:0.00}  {t.Description}\r\n\r\nImport it again?",
                @"Duplicate transaction", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;

        // Auto allocations at import; customer (D) and supplier (C) allocations only when the import maps them.
        private void MapTransactions(List<TStatementTransaction> transactions)
        {
            // One row is built per transaction, in the same order, so table row i maps back to
            // transactions[i] after MapDataTable. IsAllocated starts true when an account number
            // is already present.
            var table = new DataTable();
            foreach (string column in new[] { "Description", "GDC", "AccountNumber" }) table.Columns.Add(column);
            table.Columns.Add("Amount", typeof(double));
            table.Columns.Add("Hold", typeof(bool));
            table.Columns.Add("IsAllocated", typeof(bool));
            table.Columns.Add("TaxType", typeof(int));
            table.Columns.Add("TaxAmount", typeof(double));
            foreach (TStatementTransaction t in transactions)
                table.Rows.Add(t.Description, t.GDC, t.AccountNumber, t.Amount, t.Hold, t.AccountNumber.Length > 0, t.TaxType, t.TaxAmount);
            new MapStatementTransactions { DatabaseConnection = DatabaseConnection, Company = BankAccount.Company, BankAccount = BankAccount }.MapDataTable(table);
            for (int i = 0; i < transactions.Count; i++)
            {
                DataRow row = table.Rows[i];
                TStatementTransaction t = transactions[i];
                t.Description = (string)row["Description"];
                t.Hold = (bool)row["Hold"];
                string gdc = (string)row["GDC"];
                // Description and Hold are always taken from the mapping. The allocation itself is
                // skipped when GDC did not change, or when mapping chose a customer (D) or
                // supplier (C) that this import does not map. For example, a "D" result with
                // MustMapARAccounts off leaves GDC, account and tax untouched.
                if (gdc == t.GDC || (gdc == "D" && !MustMapARAccounts) || (gdc == "C" && !MustMapAPAccounts)) continue;
                t.GDC = gdc;
                t.AccountNumber = (string)row["AccountNumber"];
                t.TaxType = (int)row["TaxType"];
                t.TaxAmount = (double)row["TaxAmount"];
            }
        }

        private void AssignReference(TStatementTransaction transaction)
        {
            if (PrefixType == TPrefixType.None) return;
            // Daily reset wins when both flags are set: any change of calendar day from
            // LastResetDate restarts the count. Monthly reset triggers on a change of year or
            // month. Transactions are handled in file order, so an unsorted file can reset more
            // than once.
            bool resetDue = MustResetNextReferenceNumberDaily ? transaction.TrnDate.Date != LastResetDate.Date
                : MustResetNextReferenceNumberInNewMonth && (transaction.TrnDate.Year != LastResetDate.Year || transaction.TrnDate.Month != LastResetDate.Month);
            if (resetDue)
            {
                NextAutoReferenceNumber = 1;
                LastResetDate = transaction.TrnDate.Date;
            }
            // The payments prefix is used only with PaymentsAndReceipts and a negative amount; all
            // other cases use the receipts prefix. With prefix "R" and counter 7, the reference is
            // "R7" and the counter moves to 8.
            string prefix = PrefixType == TPrefixType.PaymentsAndReceipts && transaction.Amount < 0 ? PaymentsReferencePrefix : ReceiptsReferencePrefix;
            transaction.Reference = prefix + NextAutoReferenceNumber++;
        }

        private void InsertTransaction(TStatementTransaction t, string originalDescription, int importBatchSeq)
        {
            TOLEDBDatabaseConnection db = DatabaseConnection;
            // Rows go in with BatchSeq 0, Period 0, not sent and not split. Hold is stored as -1
            // or 0. Description is cut to 150 characters, account number to 41 and reference to
            // 20.
            db.ExecuteQuery("insert into tblTransaction (CompanyGuid, BankAccountSeq, BatchSeq, ImportBatchSeq, TrnDate, Period, Amount, Description, " +
                            "Description2, GDC, AccountNumber, Reference, CostCode, TaxType, TaxAmount, Hold, SentToAccountingSystem, TransactionType, IsSplit, " +
                            $"ParentAsTransactionSeq) values ({db.SQLFormatGUID(BankAccount.Company.CompanyGuid)}, {BankAccount.BankAccountSeq}, 0, {importBatchSeq}, " +
                            $"{db.FmtSQLServerDateDMY(t.TrnDate)}, 0, {FormatAmount(t.Amount)}, {db.SQLFormatString(Left(t.Description, 150))}, " +
                            $"{db.SQLFormatString(originalDescription)}, {db.SQLFormatString(t.GDC)}, {db.SQLFormatString(Left(t.AccountNumber, 41))}, " +
                            $"{db.SQLFormatString(Left(t.Reference, 20))}, \"\", {t.TaxType}, {FormatAmount(t.TaxAmount)}, {(t.Hold ? -1 : 0)}, 0, {t.TransactionType}, 0, 0)");
        }

        /// <summary>
        /// The round-trip format with the invariant culture always writes a '.' decimal point, and
        /// it keeps the exact value that the Amount equality test in IsDuplicate compares against.
        /// </summary>
        private static string FormatAmount(double amount) => amount.ToString("R", CultureInfo.InvariantCulture);
        /// <summary>
        /// Returns the first length characters, or the whole string when it is shorter.
        /// </summary>
        private static string Left(string value, int length) => value.Length > length ? value.Substring(0, length) : value;
    }
}
