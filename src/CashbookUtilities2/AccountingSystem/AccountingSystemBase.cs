/*
 * Provides the shared base for accounting-system adapters. Each instance is bound to one company,
 * builds its fiscal calendar and tax table through AccountingSystemFactory on first use, caches
 * account descriptions per ledger prefix, and forwards log text to a message callback taken from
 * the company. Subclasses implement the abstract lookup, validation, loading and export members.
 * They use the protected helpers to fill the description cache and to reshape their cashbook query
 * into a common four-column table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DevExpress.XtraEditors.Repository;
using landanix.Common;
using landanix.Database;
using TelneMex;
using CashbookUtilities2.Model;

namespace CashbookUtilities2.AccountingSystem
{
  public abstract class AccountingSystemBase
  {
    /// <summary>
    /// Keys join a ledger prefix and an account number, e.g. prefix "G" and account "1000000" give
    /// "G_1000000", so the same number in different ledgers stays separate. Entries are never
    /// removed or replaced while the instance lives.
    /// </summary>
    readonly Dictionary<string, string> _accountDescriptionCache = new Dictionary<string, string>();

    TAccountingFiscalCalendar _fiscalCalendar;
    TAccountingTAXTable _taxTable;
    /// <summary>
    /// Stays 0 unless a subclass sets it in its constructor; the Pastel adapter sets 7.
    /// </summary>
    public byte MaxGlAccountNumberLength = 0;

    public TOLEDBDatabaseConnection AccessDatabaseConnection => Company.AccessDatabaseConnection;

    public Company Company { get; }

    /// <summary>
    /// Built from the factory on first read for this company. Assigning null makes the next read
    /// build a fresh one.
    /// </summary>
    public TAccountingFiscalCalendar FiscalCalendar
    {
      get { return _fiscalCalendar ?? (_fiscalCalendar = AccountingSystemFactory.CreateAccountingFiscalCalendar(Company)); }
      set { _fiscalCalendar = value; }
    }

    public TWriteMessage OnWriteMessage { get; set; }

    /// <summary>
    /// Follows the same lazy pattern as FiscalCalendar, using the factory's tax table builder.
    /// </summary>
    public TAccountingTAXTable TaxTable
    {
      get { return _taxTable ?? (_taxTable = AccountingSystemFactory.CreateTAccountingTaxTable(Company)); }
      set { _taxTable = value; }
    }
    public abstract TDBBaseClass GetDatabaseConnection();
    public abstract bool TestDatabaseConnection();
    public abstract DataTable GetCashbooks();
    public abstract string GetCompanyName();
    public abstract string GetGLTransferAccount();
    public abstract int GetGlAccountBranchId(string glAccountNumber);

    public abstract string GetGlAccountDescription(string glAccountNumber);

    public abstract string GetArAccountDescription(string arAccountNumber);

    public abstract string GetApAccountDescription(string apAccountNumber);


    public abstract string MaskGlAccountNumber(string unMaskedGlAccountNumber);

    public abstract string AutoCompleteGlAccountNumber(string agLAccountNumber);

    public abstract string NomalizeItemDescription(string itemDescription);


    /// <summary>
    /// The company's callback is copied once here, so replacing Company.OnWriteMessage later does
    /// not reach this object; assign OnWriteMessage directly for that.
    /// </summary>
    protected AccountingSystemBase(Company company)
    {
      Company = company;
      OnWriteMessage = Company.OnWriteMessage;
    }


    /// <summary>
    /// Returns an empty string on a miss, so an entry cached with an empty description looks the
    /// same as no entry and callers will query again.
    /// </summary>
    protected string GetAccountDescriptionFromCache(string gdc, string accountNumber)
    {
      string accountDescription;
      return _accountDescriptionCache.TryGetValue(gdc + "_" + accountNumber, out accountDescription) ? accountDescription : "";
    }

    /// <summary>
    /// The first value stored for a key wins. Later calls with the same prefix and account number
    /// are ignored rather than throwing from Dictionary.Add.
    /// </summary>
    protected void AddAccountDescriptionToCache(string gdc, string accountNumber, string accountDescription)
    {
      if (_accountDescriptionCache.ContainsKey(gdc + "_" + accountNumber))
        return;

      _accountDescriptionCache.Add(gdc + "_" + accountNumber, accountDescription);
    }

    public abstract void LoadCompanyDetailsFromAccountingSystem();

    public abstract LookupEditDescriptor GetCustomerLookupQuery(int branchId);

    public abstract LookupEditDescriptor GetGeneralLedgerLookupQuery(int branchId);

    public abstract LookupEditDescriptor GetSupplierLookupQuery(int branchId);

    public abstract string LookupGlAccountCode(string defaultValue,
      ref string accDescription,
      string layoutFileName,
      int branchId);

    public abstract string LookupBankAccountCode(string defaultValue,
      ref string accDescription,
      string layoutFileName);

    public abstract string LookupCashbookCode(string defaultValue,
      string layoutFileName, int branchId);

    public abstract string LookupCustomerAccountCode(
      string defaultValue,
      string layoutFileName,
      int branchId);

    public abstract string LookupSupplierAccountCode(
      string defaultValue,
      string layoutFileName,
      int branchId);

    public abstract int LookupUserId(int defaultValue, ref string userName,
      string layoutFileName);

    public abstract string GetUserName(int userId);


    public abstract TTAXPercentage GetGlAccountNumberTaxDefaultRate(
      string glAccountNumber);

    public abstract bool IsValidGlAccountNumber(string accountNumber, int branchId);

    public abstract bool IsValidArAccountNumber(string accountNumber, int branchId);

    public abstract bool IsValidApAccountNumber(string accountNumber, int branchId);

    public abstract void
      LoadCostCodes(RepositoryItemLookUpEdit itemLookUpEdit, int branchId);

    public abstract void LoadCustomers(Dictionary<string, string> customers);

    public abstract void LoadSuppliers(Dictionary<string, string> suppliers);

    public abstract int ExportTransactions(BankAccount bankAccount, int batchSeq);

    public abstract void SetCurrentDirectory();

    /// <summary>
    /// Copies only the two named columns from each source row and leaves the source table
    /// unchanged. Every new row starts with BankSeq 0 and AddCashbook false.
    /// </summary>
    protected DataTable CreateCashbooksDataTable(DataTable cashbooks,
      string glAccountFieldName, string glAccountDescriptionFieldName)
    {
      var dataTable = new DataTable("Cashbooks");

      dataTable.Columns.Add(new DataColumn("GLAccountCode", Type.GetType("System.String")));
      dataTable.Columns.Add(new DataColumn("Description", Type.GetType("System.String")));
      dataTable.Columns.Add(new DataColumn("BankSeq", Type.GetType("System.Int32")));
      dataTable.Columns.Add(new DataColumn("AddCashbook", Type.GetType("System.Boolean")));

      foreach (DataRow rowI in cashbooks.Rows)
        dataTable.Rows.Add(rowI[glAccountFieldName], rowI[glAccountDescriptionFieldName], 0, false);

      return dataTable;
    }

    /// <summary>
    /// Drops the message silently when no callback is set.
    /// </summary>
    protected void WriteMessage(string message)
    {
      if (OnWriteMessage != null) OnWriteMessage(message);
    }
  }
}
