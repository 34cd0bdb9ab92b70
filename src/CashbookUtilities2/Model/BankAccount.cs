/*
 * Holds one tblBankAccount row in memory and reaches the database only through the owning
 * Company's AccessDatabaseConnection. Load reads the row named by BankAccountSeq, so that key must
 * be set first. Save writes every field back and first creates the row when the key is zero or
 * less. The batch queries return TResult, so callers get either a DataTable or the caught
 * exception and never a throw. Re-exporting a batch and opening a separate transaction both go
 * through Company.AccountingSystem.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CashbookUtilities2.AccountingSystem;
using landanix.Database;
using landanix.Tools.FunctionObjects;

namespace CashbookUtilities2.Model;

public class BankAccount
{
    public BankAccount(Company company)
    {
        Company = company;
    }

    public Company Company { get; }
    public TOLEDBDatabaseConnection AccessDatabaseConnection => Company.AccessDatabaseConnection;
    /// <summary>
    /// A new Bank is built on every read with only BankSeq set, so nothing is cached between reads
    /// of Bank or BankName.
    /// </summary>
    public Bank Bank => new Bank(AccessDatabaseConnection) { BankSeq = BankSeq };
    public string BankName => Bank.BankName;

    /// <summary>
    /// Key used by Load and Save; zero or less means the account is not stored yet, and Save
    /// replaces it with the new identity.
    /// </summary>
    public int BankAccountSeq { get; set; }
    public int BankSeq { get; set; }
    public string AccountName { get; set; } = "";
    public string AccountNumber { get; set; } = "";
    public string GLAccountNumber { get; set; } = "";
    public string LinkedCashbook { get; set; } = "";
    public string FileNameSegment { get; set; } = "";
    public int NextReference { get; set; }
    /// <summary>
    /// Stored as a byte, and each bank's import class casts it to its own layout enum, so the same
    /// number means a different layout for each bank.
    /// </summary>
    public byte BankStatementLayout { get; set; }
    public DateTime LastTransactionDate { get; set; }
    public int ImportReferencePrefixType { get; set; }
    public string ImportReceiptsReferencePrefix { get; set; } = "";
    public string ImportPaymentReferencePrefix { get; set; } = "";
    public int ImportNextAutoReferenceNumber { get; set; }
    public bool ImportResetNextReferenceNumberInNewMonth { get; set; }
    public bool ImportResetNextReferenceNumberDaily { get; set; }
    public DateTime ImportLastResetDate { get; set; }
    public int ImportAmountFilter { get; set; }

    public string PrintText() => $"{AccountName} ({AccountNumber})";

    /// <summary>
    /// Reads the first matching row; when none matches it returns at once and leaves every property
    /// unchanged rather than reset, so a missing account passes silently.
    /// </summary>
    public void Load()
    {
        var query = new TOLEDBQuery("tblBankAccount", AccessDatabaseConnection);
        query.OpenQuery($"select * from tblBankAccount where BankAccountSeq={BankAccountSeq}");
        if (query.RecordCount == 0) return;
        BankSeq = query.FieldAsInt(0, "BankSeq");
        AccountName = query.FieldAsStr(0, "AccountName");
        AccountNumber = query.FieldAsStr(0, "AccountNumber");
        GLAccountNumber = query.FieldAsStr(0, "GLAccountNumber");
        LinkedCashbook = query.FieldAsStr(0, "LinkedCashbook");
        FileNameSegment = query.FieldAsStr(0, "FileNameSegment");
        NextReference = query.FieldAsInt(0, "NextReference");
        BankStatementLayout = query.FieldAsByte(0, "BankStatementLayout");
        LastTransactionDate = query.FieldAsDateTime(0, "LastTransactionDate");
        ImportReferencePrefixType = query.FieldAsInt(0, "ImportReferencePrefixType");
        ImportReceiptsReferencePrefix = query.FieldAsStr(0, "ImportReceiptsReferencePrefix");
        ImportPaymentReferencePrefix = query.FieldAsStr(0, "ImportPaymentReferencePrefix");
        ImportNextAutoReferenceNumber = query.FieldAsInt(0, "ImportNextAutoReferenceNumber");
        ImportResetNextReferenceNumberInNewMonth = query.FieldAsBool(0, "ImportResetNextReferenceNumberInNewMonth");
        ImportResetNextReferenceNumberDaily = query.FieldAsBool(0, "ImportResetNextReferenceNumberDaily");
        ImportLastResetDate = query.FieldAsDateTime(0, "ImportLastResetDate");
        ImportAmountFilter = query.FieldAsInt(0, "ImportAmountFilter");
    }

    /// <summary>
    /// A new row is inserted with only CompanyGuid, and its identity is read back as the key. The
    /// single update that follows then writes all fields for new and existing rows alike, with true
    /// stored as -1 and false as 0.
    /// </summary>
    public void Save()
    {
        TOLEDBDatabaseConnection db = AccessDatabaseConnection;
        if (BankAccountSeq <= 0)
            BankAccountSeq = db.ExecuteQueryIdentity($"insert into tblBankAccount (CompanyGuid) values ({db.SQLFormatGUID(Company.CompanyGuid)})");
        db.ExecuteQuery($"update tblBankAccount set BankSeq={BankSeq}, AccountName={db.SQLFormatString(AccountName)}, " +
                        $"AccountNumber={db.SQLFormatString(AccountNumber)}, GLAccountNumber={db.SQLFormatString(GLAccountNumber)}, " +
                        $"LinkedCashbook={db.SQLFormatString(LinkedCashbook)}, FileNameSegment={db.SQLFormatString(FileNameSegment)}, " +
                        $"NextReference={NextReference}, BankStatementLayout={BankStatementLayout}, " +
                        $"LastTransactionDate={FormatDate(LastTransactionDate)}, ImportReferencePrefixType={ImportReferencePrefixType}, " +
                        $"ImportReceiptsReferencePrefix={db.SQLFormatString(ImportReceiptsReferencePrefix)}, " +
                        $"ImportPaymentReferencePrefix={db.SQLFormatString(ImportPaymentReferencePrefix)}, " +
                        $"ImportNextAutoReferenceNumber={ImportNextAutoReferenceNumber}, " +
                        $"ImportResetNextReferenceNumberInNewMonth={(ImportResetNextReferenceNumberInNewMonth ? -1 : 0)}, " +
                        $"ImportResetNextReferenceNumberDaily={(ImportResetNextReferenceNumberDaily ? -1 : 0)}, " +
                        $"ImportLastResetDate={FormatDate(ImportLastResetDate)}, ImportAmountFilter={ImportAmountFilter} " +
                        $"where BankAccountSeq={BankAccountSeq}");
    }

    /// <summary>
    /// Lists this account's batches in BatchSeq order as a two-column string table for display. A
    /// DateCreated that isn't a DateTime, such as DBNull, shows as an empty string; any other date
    /// is shown as day/month/year hours:minutes.
    /// </summary>
    public TResult<DataTable> GetExportedBatches()
    {
        try
        {
            DataTable batches = AccessDatabaseConnection.GetDataTable($"select BatchSeq, DateCreated from tblBatch where BankAccountSeq={BankAccountSeq} order by BatchSeq");
            var result = new DataTable("Batches");
            result.Columns.Add("Batch Id", typeof(string));
            result.Columns.Add("Batch Date", typeof(string));
            foreach (DataRow row in batches.Rows)
                result.Rows.Add(row["BatchSeq"].ToString(), row["DateCreated"] is DateTime date ? date.ToString("dd/MM/yyyy HH:mm") : "");
            return TResult<DataTable>.Success(result);
        }
        catch (Exception exception)
        {
            return TResult<DataTable>.Failure(exception);
        }
    }

    /// <summary>
    /// Picks rows by BatchSeq alone, without filtering on BankAccountSeq, and returns them as the
    /// database gives them.
    /// </summary>
    public TResult<DataTable> GetTransactionsToBeReExported(int batchSeq)
    {
        try
        {
            return TResult<DataTable>.Success(AccessDatabaseConnection.GetDataTable(
                $"select TrnDate, Reference, Description, GDC, AccountNumber, TaxType, TaxAmount, Amount from tblTransaction where BatchSeq={batchSeq}"));
        }
        catch (Exception exception)
        {
            return TResult<DataTable>.Failure(exception);
        }
    }

    /// <summary>
    /// Hands this account and the batch to the accounting system's own ExportTransactions and
    /// passes its int result straight back.
    /// </summary>
    public int ReExportTransactions(AccountingSystemBase accountingSystem, int batchSeq) => accountingSystem.ExportTransactions(this, batchSeq);

    /// <summary>
    /// Opens a new SqlConnection on the accounting system's connection string and begins a
    /// transaction on it, so work under it runs apart from the accounting system's own connection.
    /// The returned transaction, and the connection behind it, belong to the caller. Any failure,
    /// including a failed cast to TDBDatabaseConnection, comes back as a Failure.
    /// </summary>
    public TResult<IDbTransaction> CreateOpenSeperateTransaction()
    {
        try
        {
            var connection = new SqlConnection(((TDBDatabaseConnection)Company.AccountingSystem.GetDatabaseConnection()).ConnectionString);
            connection.Open();
            return TResult<IDbTransaction>.Success(connection.BeginTransaction());
        }
        catch (Exception exception)
        {
            return TResult<IDbTransaction>.Failure(exception);
        }
    }

    /// <summary>
    /// DateTime.MinValue is written as SQL null, and any other date goes through
    /// FmtSQLServerDateDMY. A property that was never set is therefore stored as null.
    /// </summary>
    private string FormatDate(DateTime date) => date == DateTime.MinValue ? "null" : AccessDatabaseConnection.FmtSQLServerDateDMY(date);
}
