/*
 * Defines the accounting-system type codes with their per-type limits, and a factory that picks
 * the accounting, fiscal-calendar and tax-table classes from a company's AccountingSystemId. It
 * also provides a cashbook batch exporter. The public ExportTransactions opens a bank account's
 * tblTransaction rows: all unposted rows when batchSeq is 0, or one existing batch's rows
 * otherwise. For a new batch it creates a tblBatch row, lets the subclass convert rows into export
 * records, writes the edited rows back through an OleDb update command, then writes the files and
 * saves the bank account's next reference. PastelCashbookBatch splits records into receipts and
 * payments, caps each side at MaxLinesInBatch, and limits exports to 75 when activation is not
 * confirmed.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using CashbookUtilities2.Model;
using CashbookUtilities2.Properties;
using CashbookUtilities2.Tools;
using EvbeVia;
using TelneMex;
using ZalviNix;
using landanix.BtLibA.Pastel;
using landanix.Common;
using landanix.Database;
using landanix.ImportExport;

namespace CashbookUtilities2.AccountingSystem
{
    /// <summary>
    /// Holds the ast values stored as a company's AccountingSystemId, which are 1 to 4 and 30, plus
    /// a separate set of mod values that are distinct powers of two.
    /// </summary>
    public static class AccountingSystemType
    {
        public const Byte astNone = 0;
        public const Byte astPastelPartner9 = 1;
        public const Byte astPastelXpress9 = 2;
        public const Byte astPastelPartner8 = 3;
        public const Byte astPastelXpress8 = 4;
        public const Byte astPastelEvolution = 30;

        public const Byte modPastelPartner = 1;
        public const Byte modPastelXpressStartup = 2;
        public const Byte modPastelXpress = 4;
        public const Byte modPastelEvolution = 8;

        /// <summary>
        /// Only the astPastelEvolution code counts as a SQL database; every other id, including
        /// astNone, returns false.
        /// </summary>
        public static bool IsSQLDatabase(int AAccountingSystemID)
        { return AAccountingSystemID == astPastelEvolution; }

        /// <summary>
        /// Maps each known ast code to its icon resource as a Bitmap; astNone and unknown ids fall
        /// through to null, so callers get no image for them.
        /// </summary>
        public static Bitmap AccoutingSystemImage(int AAccountingSystemID)
        {
            switch (AAccountingSystemID)
            {
                case astPastelPartner9: return Resources.Partner2007.ToBitmap();
                case astPastelPartner8: return Resources.Partner2005.ToBitmap();
                case astPastelXpress9: return Resources.xpress2007.ToBitmap();
                case astPastelXpress8: return Resources.xpress2005.ToBitmap();
                case astPastelEvolution: return Resources.Evolution.ToBitmap();
            }
            return null;
        }

        /// <summary>
        /// astPastelEvolution allows 35 description characters; every other id, unknown ones
        /// included, gets 36.
        /// </summary>
        public static int MaxDescriptionLength(int AAccountingSystemID)
        { return AAccountingSystemID == astPastelEvolution ? 35 : 36; }

        /// <summary>
        /// astPastelEvolution allows 15-character references; all other ids get 8, the same limit
        /// PastelCashbookBatch checks before export.
        /// </summary>
        public static Int32 MaxReferenceLength(int AAccountingSystemID)
        { return AAccountingSystemID == astPastelEvolution ? 15 : 8; }
    }

    /// <summary>
    /// Each method dispatches on company.AccountingSystemId: the four Partner and Xpress codes
    /// share one implementation, astPastelEvolution has its own, and any other value yields null.
    /// </summary>
    public static class AccountingSystemFactory
    {
        public static AccountingSystemBase CreateAccountingSystem(Company company)
        {
            switch (company.AccountingSystemId)
            {
                case AccountingSystemType.astPastelPartner8:
                case AccountingSystemType.astPastelXpress8:
                case AccountingSystemType.astPastelPartner9:
                case AccountingSystemType.astPastelXpress9:
                    return new PastelAccounting(company);
                case AccountingSystemType.astPastelEvolution:
                    return new PastelEvolution(company);

            }
            return null;
        }

        public static TAccountingFiscalCalendar CreateAccountingFiscalCalendar(Company company)
        {
            switch (company.AccountingSystemId)
            {
                case AccountingSystemType.astPastelPartner8:
                case AccountingSystemType.astPastelXpress8:
                case AccountingSystemType.astPastelPartner9:
                case AccountingSystemType.astPastelXpress9:
                    // company.AccountingSystem is read only inside a matching case, so a company
                    // with an unknown id gets null without that property being touched.
                    return new TPastelAccountingFiscalCalendar(company.AccountingSystem.GetDatabaseConnection());
                case AccountingSystemType.astPastelEvolution:
                    return new TPastelEvolutionFiscalCalendar(company.AccountingSystem.GetDatabaseConnection());
            }
            return null;
        }

        public static TAccountingTAXTable CreateTAccountingTaxTable(Company company)
        {
            switch (company.AccountingSystemId)
            {
                case AccountingSystemType.astPastelPartner8:
                case AccountingSystemType.astPastelXpress8:
                case AccountingSystemType.astPastelPartner9:
                case AccountingSystemType.astPastelXpress9:
                    // Uses the same dispatch as the fiscal calendar; the tax table is built over
                    // the accounting system's own database connection.
                    return new PastelAccountingTaxTable(company.AccountingSystem.GetDatabaseConnection());
                case AccountingSystemType.astPastelEvolution:
                    return new PastelEvolutionTaxTable(company.AccountingSystem.GetDatabaseConnection());
            }
            return null;
        }
    }

    /// <summary>
    /// Acts as a template for exporting one bank account's cashbook rows. The public
    /// ExportTransactions handles the query, batch creation, reference numbering, write-back and
    /// file output. Subclasses supply the per-row conversion (the abstract ExportTransactions
    /// overload), the emptiness check and the file writer.
    /// </summary>
    public abstract class AccountingSystemCashbookBatch
    {
        protected readonly BankAccount _BankAccount;

        public AccountingSystemCashbookBatch(BankAccount bankAccount)
        {
            _BankAccount = bankAccount;
        }

        protected abstract void ExportRecords(string fileName);

        protected abstract bool HasTransactionsToExport();

        protected abstract void ExportTransactions(TOLEDBQuery query, bool isReExport, int maxExportRecordsAllowed);

        /// <summary>
        /// Holds the tblBatch identity of the batch being exported. It comes from the argument on a
        /// re-export or from CreateNewBatch on a new export, and is reset to 0 when nothing was
        /// added.
        /// </summary>
        protected int _BatchSeq;

        public int BatchSeq
        {
            get { return _BatchSeq; }
        }

        /// <summary>
        /// Reset to false at the start of each export that has rows.
        /// </summary>
        protected bool _HasErrors;

        public bool HasErrors
        {
            get { return _HasErrors; }
        }

        /// <summary>
        /// A subclass sets this when a payment or receipt side exceeds MaxLinesInBatch; the base
        /// class never clears it, so it stays true for later exports on the same instance.
        /// </summary>
        protected bool _MaxBatchCountReached;

        public bool MaxBatchCountReached
        {
            get { return _MaxBatchCountReached; }
        }

        /// <summary>
        /// Raised only after records were written and the next reference was saved.
        /// </summary>
        public EventHandler OnAfterExport { get; set; }

        public TWriteMessage OnWriteMessage { get; set; }

        /// <summary>
        /// Messages go to the optional OnWriteMessage callback; with no subscriber they are
        /// dropped.
        /// </summary>
        protected void WriteMessage(string AMessage)
        {
            if (OnWriteMessage != null) OnWriteMessage(AMessage);
        }

        /// <summary>
        /// Inserts a tblBatch row for the file name, bank account and company and returns its
        /// identity, which becomes _BatchSeq and is stamped on each exported row.
        /// </summary>
        private int CreateNewBatch(string fileName)
        {
            return _BankAccount.Company.AccessDatabaseConnection.ExecuteQueryIdentity("insert into tblBatch (FileName, BankAccountSeq, CompanyGuid) " +
                                               $"values ({_BankAccount.Company.AccessDatabaseConnection.SQLFormatString(fileName)}, {_BankAccount.BankAccountSeq}, " +
                                               $"{_BankAccount.Company.AccessDatabaseConnection.SQLFormatGUID(_BankAccount.Company.CompanyGuid)})");
        }

        /// <summary>
        /// A batchSeq of 0 starts a new batch over all unposted rows; a positive value re-exports
        /// rows already tagged with that batch without writing them back. The query is closed and
        /// the progress bar reset even if the export throws.
        /// </summary>
        public void ExportTransactions(string fileName, int batchSeq)
        {
            TOLEDBQuery query = NewTransactionQuery();
            try
            {
                if (IsNewBatch(batchSeq))
                {
                    GetAllUnpostedTransactions(query);
                }
                else
                {
                    _BatchSeq = batchSeq;
                    GetBatchTransactions(batchSeq, query);
                }
                // Only a positive batchSeq is treated as a re-export.
                ExportTransactions(query, fileName, batchSeq > 0);
            }
            finally
            {
                query.CloseQuery();
                _BankAccount.Company.ProgressBarTools.UpdateProgressBar(0);
            }
        }

        private void GetAllUnpostedTransactions(TOLEDBQuery query)
        {
            // Selects rows of this bank account that are not held, not yet sent and not split;
            // these form the new batch.
            query.OpenQuery($"select * from tblTransaction where BankAccountSeq={_BankAccount.BankAccountSeq} and Hold=0 and SentToAccountingSystem=0 and IsSplit=0");
        }

        private static void GetBatchTransactions(int batchSeq, TOLEDBQuery query)
        {
            // A re-export selects by batch alone, whatever the Hold or SentToAccountingSystem
            // values.
            query.OpenQuery($"select * from tblTransaction where BatchSeq={batchSeq}");
        }

        private static bool IsNewBatch(int batchSeq)
        {
            return batchSeq == 0;
        }

        private TOLEDBQuery NewTransactionQuery()
        {
            return new TOLEDBQuery("lCBTransactions", _BankAccount.Company.AccessDatabaseConnection);
        }

        /// <summary>
        /// Running reference counter, seeded from the bank account's NextReference for a new batch
        /// and written back after a successful export.
        /// </summary>
        private int _nextReference;

        /// <summary>
        /// Keeps an existing reference. A blank one is built from P for negative amounts or R
        /// otherwise (zero included), plus the counter padded to seven digits, and the counter then
        /// advances. Example: counter 42 with amount -10 gives P0000042 and leaves the counter at
        /// 43.
        /// </summary>
        protected string GetNextReference(string transactionReference, double amount)
        {
            if (string.IsNullOrEmpty(transactionReference))
            {
                string referenceChar = amount < 0 ? "P" : "R";
                return referenceChar + _nextReference++.ToString("0000000");
            }
            return transactionReference;
        }

        /// <summary>
        /// Returns -1, meaning no cap, when TestActivation2 passes. Otherwise it returns 75 minus
        /// the count already held in GlobalState, clamped at 0. Example: 60 already exported gives
        /// 15; 80 gives 0 and resets the stored count to 75.
        /// </summary>
        private static int GetMaxExportRecords()
        {
            var processActivation = ProcessActivationFactory.New();
            if (processActivation.TestActivation2()) return -1;
            int maxExportRecordsAllowed = 75 - GlobalState.NumberOfTransactionsExported;

            if (maxExportRecordsAllowed < 0)
            {
                maxExportRecordsAllowed = 0;
                GlobalState.NumberOfTransactionsExported = 75;
            }
            return maxExportRecordsAllowed;
        }

        /// <summary>
        /// Order matters here. The update command must exist before rows are edited and Update
        /// runs, and the batch row must exist so _BatchSeq can be stamped on rows. Rows are written
        /// back before the files are written and the counter saved.
        /// </summary>
        private void ExportTransactions(TOLEDBQuery query, string fileName, bool isReExport)
        {
            // With no rows a message is shown and nothing else happens: no batch row is created
            // and _BatchSeq keeps its previous value.
            if (HasNoTransactions(query)) return;
            _HasErrors = false;

            AddQueryUpdateCommand(query);
            if (!isReExport)
            {
                _BatchSeq = CreateNewBatch(fileName);
                _nextReference = _BankAccount.NextReference;
            }
            InitProgressBar(query);
            int maxExportRecordsAllowed = GetMaxExportRecords();
            // The subclass converts rows and, for new batches, edits BatchSeq,
            // SentToAccountingSystem, Period and Reference in the in-memory table.
            ExportTransactions(query, isReExport, maxExportRecordsAllowed);
            // Only new batches push the edited rows to tblTransaction; a re-export leaves the
            // stored rows as they were.
            if (!isReExport)
            {
                ((OleDbDataAdapter) query.DataAdapter).Update(query.Query);
            }

            // If the subclass added nothing, for example because every row had a blank account,
            // _BatchSeq is cleared to 0. No files are written and the counter is not saved.
            if (!HasTransactionsToExport())
            {
                WriteMessage("No transactions were added to the export list.");
                _BatchSeq = 0;
            }
            else
            {
                ExportRecords(fileName);
                SaveNextreference(isReExport);
                if (OnAfterExport != null)
                    OnAfterExport(this, new EventArgs());
            }
        }

        /// <summary>
        /// Parameters are added in the same order as the ? placeholders because OleDb binds them by
        /// position.
        /// </summary>
        private static void AddQueryUpdateCommand(TOLEDBQuery query)
        {
            query.UpdateCommand.CommandText =
                "update tblTransaction set SentToAccountingSystem=?, BatchSeq=?, Period=?, Reference=? where TransactionSeq=?";
            var parameters = ((OleDbCommand) query.UpdateCommand).Parameters;
            AddIntParameter(parameters, "SentToAccountingSystem");
            AddIntParameter(parameters, "BatchSeq");
            AddIntParameter(parameters, "Period");
            AddVarCharParameter(parameters, "Reference", 20);
            AddIntParameter(parameters, "TransactionSeq");
        }

        /// <summary>
        /// Returns true when the query is empty, after logging the message and also showing it in a
        /// modal message box.
        /// </summary>
        private bool HasNoTransactions(TOLEDBQuery query)
        {
            bool result = query.RecordCount > 0;
            if (!result)
            {
                WriteMessage("The are no transactions to export for this Bank Account.");
                MessageBox.Show("The are no transactions to export for this Bank Account.");
                return true;
            }
            return false;
        }

        /// <summary>
        /// On re-export nothing was seeded from the bank account, so its NextReference is left
        /// unchanged.
        /// </summary>
        private void SaveNextreference(bool isReExport)
        {
            if (!isReExport)
            {
                _BankAccount.NextReference = _nextReference;
                _BankAccount.Save();
            }
        }

        /// <summary>
        /// The progress range is the row count; the subclass advances it by row index and the
        /// public ExportTransactions resets it to 0 in its finally block.
        /// </summary>
        private void InitProgressBar(TOLEDBQuery query)
        {
            _BankAccount.Company.ProgressBarTools.InitProgressBar(0, query.Query.Rows.Count);
        }

        /// <summary>
        /// The parameter name doubles as the source column, so during Update the adapter reads each
        /// value from the changed row's same-named column.
        /// </summary>
        private static void AddIntParameter(OleDbParameterCollection parameters, string columnName, int size = 0)
        {
            parameters.Add(columnName, OleDbType.Integer, size, columnName);
        }

        private static void AddVarCharParameter(OleDbParameterCollection parameters, string columnName, int size = 0)
        {
            parameters.Add(columnName, OleDbType.VarChar, size, columnName);
        }
    }

    /// <summary>
    /// Collects converted rows in _PastelCashbookTransactions and writes them to four CSV files,
    /// split into receipts or payments and current or last-year periods.
    /// </summary>
    public class PastelCashbookBatch : AccountingSystemCashbookBatch
    {
        private readonly List<TPastelCashbookTransaction> _PastelCashbookTransactions = new List<TPastelCashbookTransaction>();

        public PastelCashbookBatch(BankAccount bankAccount) : base(bankAccount)
        {
        }

        /// <summary>
        /// Walks rows in order, counting payments (negative) and receipts (positive) separately.
        /// The row that pushes a side past MaxLinesInBatch is not exported; it marks that side
        /// full, later rows of that sign are skipped, and the loop ends once both sides are full.
        /// Zero amounts count toward neither limit. Example: with MaxLinesInBatch 2 and amounts -5,
        /// -6, -7, +8, rows -5, -6 and +8 are exported, while -7 marks payments full.
        /// </summary>
        protected override void ExportTransactions(TOLEDBQuery query, bool isReExport, int maxExportRecordsAllowed)
        {// Payment vars
            int batchPaymentsCount = 0;
            int batchTotalPayments = 0;

            // Receipt Vars
            int batchReceiptsCount = 0;
            int batchTotalReceipts = 0;

            // booleans
            bool paymentBatchFull = false;
            bool receiptBatchFull = false;

            // Counts only rows actually added, which is what the demo allowance is compared
            // against.
            int exportControlCount = 0;
            for (int i = 0; i < query.Query.Rows.Count; i++)
            {
                // An allowance of -1 means no cap. Otherwise the loop stops once that many rows
                // were added, or at once when the allowance is 0, and the global count is pinned
                // at 75.
                if (maxExportRecordsAllowed >= 0 && exportControlCount >= maxExportRecordsAllowed)
                {
                    GlobalState.NumberOfTransactionsExported = 75;
                    MessageBox.Show($"The maximum number of transactions of {75} that you are allowed to export in the DEMO mode has been reached.",
                        "DEMO MODE", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                }
                _BankAccount.Company.ProgressBarTools.UpdateProgressBar(i);
                var pastelCashbookTransaction = new TPastelCashbookTransaction
                {
                    AccountNumber = query.FieldAsStr(i, "AccountNumber"),
                    Description = PastelCashbook.FormatTransactionDescription(query.FieldAsStr(i, "Description")),
                    Amount = query.FieldAsDouble(i, "Amount")
                };

                // Rows without an account number are logged and skipped before the batch-full
                // checks, so they count toward no limit and are never stamped with the batch.
                if (pastelCashbookTransaction.AccountNumber.Length == 0)
                {
                    WriteMessage("Ignored (Account Number is blank) [Description: " + pastelCashbookTransaction.Description + "] [Amount: " + pastelCashbookTransaction.Amount.ToString("c") + "]");
                    continue;
                }
                if (paymentBatchFull && receiptBatchFull)
                {
                    break;
                }
                if (paymentBatchFull && pastelCashbookTransaction.Amount < 0)
                {
                    continue;
                }
                if (receiptBatchFull && pastelCashbookTransaction.Amount > 0)
                {
                    continue;
                }
                // Counts rise before the limit test, so the overflowing row is the one that brings
                // a count to MaxLinesInBatch + 1.
                if (pastelCashbookTransaction.Amount < 0) batchPaymentsCount++;
                if (pastelCashbookTransaction.Amount > 0) batchReceiptsCount++;
                if (pastelCashbookTransaction.Amount < 0 && batchPaymentsCount > _BankAccount.Company.MaxLinesInBatch)
                {
                    WriteMessage("Maximum Number of lines for a batch (" + _BankAccount.Company.MaxLinesInBatch.ToString() + ") has been reached for the Payments batch. No more transactions will be added to this batch.");
                    _MaxBatchCountReached = true;
                    paymentBatchFull = true;
                }
                else if (pastelCashbookTransaction.Amount > 0 && batchReceiptsCount > _BankAccount.Company.MaxLinesInBatch)
                {
                    WriteMessage("Maximum Number of lines for a batch (" + _BankAccount.Company.MaxLinesInBatch.ToString() + ") has been reached for the Receipts batch. No more transactions will be added to this batch.");
                    _MaxBatchCountReached = true;
                    receiptBatchFull = true;
                }
                else
                {
                    // Only a new export tags the row with the batch and marks it sent; the base
                    // class writes these edits to the database through Update.
                    if (!isReExport)
                    {
                        query.Query.Rows[i]["BatchSeq"] = _BatchSeq;
                        query.Query.Rows[i]["SentToAccountingSystem"] = 1;
                    }
                    pastelCashbookTransaction.TransactionSeq = query.FieldAsInt(i, "TransactionSeq");
                    pastelCashbookTransaction.TrnDate = query.FieldAsDateTime(i, "TrnDate");
                    // A stored period of 0 is replaced with the fiscal calendar's period for the
                    // transaction date; the row's Period column is changed only when the value
                    // differs.
                    pastelCashbookTransaction.Period = query.FieldAsInt(i, "Period") == 0 ? _BankAccount.Company.AccountingSystem.FiscalCalendar.GetPeriodForDate(pastelCashbookTransaction.TrnDate) : query.FieldAsInt(i, "Period");
                    if (query.FieldAsInt(i, "Period").CompareTo(pastelCashbookTransaction.Period) != 0) query.Query.Rows[i]["Period"] = pastelCashbookTransaction.Period;
                    // A stored GDC of T is exported as G; any other code passes through unchanged.
                    pastelCashbookTransaction.GDC = query.FieldAsStr(i, "GDC") == "T" ? "G" : query.FieldAsStr(i, "GDC");
                    pastelCashbookTransaction.Reference = GetNextReference(query.FieldAsStr(i, "Reference"),
                        pastelCashbookTransaction.Amount);
                    // Generated references are 8 characters, so this throws only for a longer
                    // stored reference or a counter above 9999999. The exception ends the export
                    // before any row is written back.
                    if (pastelCashbookTransaction.Reference.Length > 8)
                        throw new Exception(
                            $"The reference \"{pastelCashbookTransaction.Reference}\" has more than 8 characters. Pastel only allows up to 8 characters.");
                    // The Reference column is overwritten only when it differs, for example when a
                    // blank stored reference was just generated.
                    if (pastelCashbookTransaction.Reference.CompareTo(query.Query.Rows[i]["Reference"].ToString()) != 0) query.Query.Rows[i]["Reference"] = pastelCashbookTransaction.Reference;
                    pastelCashbookTransaction.TaxType = query.FieldAsInt(i, "TaxType");
                    pastelCashbookTransaction.TaxAmount = query.FieldAsDouble(i, "TaxAmount");
                    pastelCashbookTransaction.OpenItem = "";
                    pastelCashbookTransaction.CostCode = query.FieldAsStr(i, "CostCode");
                    // The bank account's GL account is the contra account for every line; both
                    // exchange rates are fixed at 1 and HomeAmount copies Amount.
                    pastelCashbookTransaction.ContraAccount = _BankAccount.GLAccountNumber;
                    pastelCashbookTransaction.ExchangeRate = 1;
                    pastelCashbookTransaction.BankEchangeRate = 1;
                    pastelCashbookTransaction.BatchID = 0;
                    pastelCashbookTransaction.DiscountTaxType = 0;
                    pastelCashbookTransaction.DiscountAmount = 0;
                    pastelCashbookTransaction.HomeAmount = pastelCashbookTransaction.Amount;
                    _PastelCashbookTransactions.Add(pastelCashbookTransaction);
                    exportControlCount++;

                    WriteMessage("Exported: [Description: " + pastelCashbookTransaction.Description + "][Ref: " + pastelCashbookTransaction.Reference + "][Amount: " + pastelCashbookTransaction.Amount.ToString("c") + "]");
                }
            }
            // Adds this run's count to the global demo tally only when a positive allowance
            // applied; with no cap (-1) the tally is left alone.
            if (maxExportRecordsAllowed > 0 && GlobalState.NumberOfTransactionsExported < 75) GlobalState.NumberOfTransactionsExported += exportControlCount;
        }

        /// <summary>
        /// All four files share the base name and a five-digit batch number, so batch 12 gives
        /// fileName_Receipts_00012.csv. Export is called on each file whether or not it received
        /// records.
        /// </summary>
        protected override void ExportRecords(string fileName)
        {
            var importExportCSVFileReceipts = new TImportExportCSVFile($"{fileName}_Receipts_{BatchSeq:00000}.csv");
            var importExportCSVFilePayments = new TImportExportCSVFile($"{fileName}_Payments_{BatchSeq:00000}.csv");
            var importExportCSVFileReceiptsLastYear = new TImportExportCSVFile($"{fileName}_Receipts__LastYear_{BatchSeq:00000}.csv");
            var importExportCSVFilePaymentsLastYear = new TImportExportCSVFile($"{fileName}_Payments__LastYear_{BatchSeq:00000}.csv");
            bool isReceipt = false;
            foreach (TPastelCashbookTransaction pastelCashbookTransaction in _PastelCashbookTransactions)
            {
                // A row is a receipt when its GDC maps to gdcD, or to gdcG or gdcT with a positive
                // amount. Every other row, including G or T rows with zero or negative amounts,
                // goes to payments.
                isReceipt = (TGDC.GDCCharToGDC(pastelCashbookTransaction.GDC) == TGDC.GDC.gdcD)
                    || ((pastelCashbookTransaction.Amount > 0) && (TGDC.GDCCharToGDC(pastelCashbookTransaction.GDC) == TGDC.GDC.gdcG))
                    || ((pastelCashbookTransaction.Amount > 0) && (TGDC.GDCCharToGDC(pastelCashbookTransaction.GDC) == TGDC.GDC.gdcT));
                
                // Positive periods go to the current files; zero or negative periods go to the
                // LastYear files.
                if (pastelCashbookTransaction.Period > 0)
                {
                    if (isReceipt) AddExportRecord(importExportCSVFileReceipts, pastelCashbookTransaction);
                    else AddExportRecord(importExportCSVFilePayments, pastelCashbookTransaction);
                }
                else
                {
                    if (isReceipt) AddExportRecord(importExportCSVFileReceiptsLastYear, pastelCashbookTransaction);
                    else AddExportRecord(importExportCSVFilePaymentsLastYear, pastelCashbookTransaction);
                }
            }
            importExportCSVFileReceipts.Export();
            importExportCSVFilePayments.Export();
            importExportCSVFileReceiptsLastYear.Export();
            importExportCSVFilePaymentsLastYear.Export();
        }

        private void AddExportRecord(TImportExportCSVFile AImportExportCSVFile, TPastelCashbookTransaction APastelCashbookTransaction)
        {
            // Field order defines the CSV columns. The period is written as its absolute value, so
            // -3 becomes 3. Amount, TaxAmount, DiscountAmount and HomeAmount are negated, so a
            // -100 payment is written as 100 and a 50 receipt as -50.
            AImportExportCSVFile.AddExportRecord(new object[]
                                                         {
                                                             (Math.Abs(APastelCashbookTransaction.Period)),
                                                             APastelCashbookTransaction.TrnDate,
                                                             APastelCashbookTransaction.GDC,
                                                             APastelCashbookTransaction.AccountNumber,
                                                             APastelCashbookTransaction.Reference,
                                                             APastelCashbookTransaction.Description,
                                                             -APastelCashbookTransaction.Amount,
                                                             APastelCashbookTransaction.TaxType,
                                                             -APastelCashbookTransaction.TaxAmount,
                                                             APastelCashbookTransaction.OpenItem,
                                                             APastelCashbookTransaction.CostCode,
                                                             APastelCashbookTransaction.ContraAccount,
                                                             APastelCashbookTransaction.ExchangeRate,
                                                             APastelCashbookTransaction.BankEchangeRate,
                                                             APastelCashbookTransaction.BatchID,
                                                             APastelCashbookTransaction.DiscountTaxType,
                                                             -APastelCashbookTransaction.DiscountAmount,
                                                             -APastelCashbookTransaction.HomeAmount
                                                         });
        }

        protected override bool HasTransactionsToExport()
        {
            return _PastelCashbookTransactions.Count > 0;
        }
    }

    /// <summary>
    /// Plain holder pairing a query with the names of its account-code and description fields.
    /// </summary>
    public class LookupEditDescriptor
    {
        public String AccountCodeFieldName;
        public String DescriptionFieldName;
        public TDBQueryBaseClass Query;
    }

}
