/*
 * Holds one tblCompany row keyed by CompanyGuid, together with the database connection and
 * accounting system id fixed at construction. Load fills the properties from the matching row, and
 * Save writes them back, creating the GUID and the row first when either is missing. The server,
 * database, user name and password go through PasswordEncryptor on both paths. The table therefore
 * holds their encrypted form while the properties hold plain text. The accounting system object is
 * built from this company on first use and then reused.
 */
using System;
using CashbookUtilities2.AccountingSystem;
using landanix.Common;
using landanix.Database;
using landanix.Tools;
using RadiusCSharp.Core.Tools;

namespace CashbookUtilities2.Model;

public class Company
{
    private AccountingSystemBase _accountingSystem;

    public Company(byte accountingSystemId, TOLEDBDatabaseConnection accessDatabaseConnection)
    {
        AccountingSystemId = accountingSystemId;
        AccessDatabaseConnection = accessDatabaseConnection;
    }

    public TOLEDBDatabaseConnection AccessDatabaseConnection { get; }
    public byte AccountingSystemId { get; }
    /// <summary>
    /// Built by AccountingSystemFactory on first read and cached in _accountingSystem; nothing here
    /// clears that field, so every later read returns the same object.
    /// </summary>
    public AccountingSystemBase AccountingSystem => _accountingSystem ??= AccountingSystemFactory.CreateAccountingSystem(this);
    public TWriteMessage OnWriteMessage { get; set; }
    public TProgressBarTools ProgressBarTools { get; } = new TProgressBarTools();

    public Guid CompanyGuid { get; set; }
    public string CompanyName { get; set; } = "";
    public string TransferGlAccountNumber { get; set; } = "";
    public string DatabasePath { get; set; } = "";
    public string ServerName { get; set; } = "";
    public string DatabaseName { get; set; } = "";
    public string UserName { get; set; } = "";
    public string UserPassword { get; set; } = "";
    public int UserId { get; set; }
    /// <summary>
    /// A UserId of zero or less gives null; for example, UserId 7 gives 7 and UserId 0 gives null.
    /// </summary>
    public int? EvolutionAgentId => UserId > 0 ? UserId : null;
    public bool HideBlockedAccountsInLookup { get; set; }
    public int MaxLinesInBatch { get; set; }
    public byte ZeroRatedTaxType { get; set; }

    /// <summary>
    /// Shared by Load, the existence check and the update, so all three address the same row.
    /// </summary>
    private string WhereCompany => $"CompanyGuid={AccessDatabaseConnection.SQLFormatGUID(CompanyGuid)}";

    public void Load()
    {
        var query = new TOLEDBQuery("tblCompany", AccessDatabaseConnection);
        query.OpenQuery($"select * from tblCompany where {WhereCompany}");
        // With no matching row, every property keeps its current value.
        if (query.RecordCount == 0) return;
        CompanyName = query.FieldAsStr(0, "CompanyName");
        TransferGlAccountNumber = query.FieldAsStr(0, "TransferGLAccountNumber");
        DatabasePath = query.FieldAsStr(0, "DatabasePath");
        // These four columns are decrypted on read and encrypted again in Save, so a property that
        // is edited and saved round-trips through the same pair.
        ServerName = PasswordEncryptor.DecryptString(query.FieldAsStr(0, "ServerName"));
        DatabaseName = PasswordEncryptor.DecryptString(query.FieldAsStr(0, "DatabaseName"));
        UserName = PasswordEncryptor.DecryptString(query.FieldAsStr(0, "UserName"));
        UserPassword = PasswordEncryptor.DecryptString(query.FieldAsStr(0, "UserPassword"));
        UserId = query.FieldAsInt(0, "UserID");
        HideBlockedAccountsInLookup = query.FieldAsBool(0, "HideBlockedAccountsInLookup");
        MaxLinesInBatch = query.FieldAsInt(0, "MaxLinesInBatch");
        ZeroRatedTaxType = query.FieldAsByte(0, "ZeroRatedTaxType");
    }

    public void Save()
    {
        TOLEDBDatabaseConnection db = AccessDatabaseConnection;
        // An empty GUID marks a new company, so one is generated before the existence check; after
        // Save, CompanyGuid is always set.
        if (CompanyGuid == Guid.Empty) CompanyGuid = Guid.NewGuid();
        // The row is inserted holding only its key when absent, so the update below works for new
        // and existing companies alike.
        if (!db.RecordExists("tblCompany", WhereCompany))
            db.ExecuteQuery($"insert into tblCompany (CompanyGuid) values ({db.SQLFormatGUID(CompanyGuid)})");
        db.ExecuteQuery($"update tblCompany set CompanyName={db.SQLFormatString(CompanyName)}, " +
                        $"TransferGLAccountNumber={db.SQLFormatString(TransferGlAccountNumber)}, " +
                        $"DatabasePath={db.SQLFormatString(DatabasePath)}, " +
                        $"ServerName={db.SQLFormatString(PasswordEncryptor.EncryptString(ServerName))}, " +
                        $"DatabaseName={db.SQLFormatString(PasswordEncryptor.EncryptString(DatabaseName))}, " +
                        $"UserName={db.SQLFormatString(PasswordEncryptor.EncryptString(UserName))}, " +
                        $"UserPassword={db.SQLFormatString(PasswordEncryptor.EncryptString(UserPassword))}, " +
                        $"AccountingSystemID={AccountingSystemId}, UserID={UserId}, " +
                        $"HideBlockedAccountsInLookup={(HideBlockedAccountsInLookup ? -1 : 0)}, " +
                        $"MaxLinesInBatch={MaxLinesInBatch}, ZeroRatedTaxType={ZeroRatedTaxType} where {WhereCompany}");
    }
}
