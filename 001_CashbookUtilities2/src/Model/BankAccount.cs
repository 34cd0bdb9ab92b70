using System;
using landanix.Database;

namespace CashbookUtilities2.Model;

public class BankAccount
{
    public BankAccount(Company company)
    {
        Company = company;
    }

    public Company Company { get; }
    public TOLEDBDatabaseConnection AccessDatabaseConnection => Company.AccessDatabaseConnection;
    public Bank Bank => new Bank(AccessDatabaseConnection) { BankSeq = BankSeq };
    public string BankName => Bank.BankName;

    public int BankAccountSeq { get; set; }
    public int BankSeq { get; set; }
    public string AccountName { get; set; } = "";
    public string AccountNumber { get; set; } = "";
    public string GLAccountNumber { get; set; } = "";
    public string LinkedCashbook { get; set; } = "";
    public string FileNameSegment { get; set; } = "";
    public int NextReference { get; set; }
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

    private string FormatDate(DateTime date) => date == DateTime.MinValue ? "null" : AccessDatabaseConnection.FmtSQLServerDateDMY(date);
}
