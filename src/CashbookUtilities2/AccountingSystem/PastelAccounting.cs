/*
 * Implements the accounting-system adapter for Pastel company data. It creates one
 * TPastelApplication per instance for the company's database path and version, reads ledger,
 * customer and supplier records through it with TBtQuery and field lookups, and hands interactive
 * lookups to its PastelLookups helper. Account descriptions go through the base class cache under
 * prefixes "G", "D" and "C". Exporting asks the user for a folder, connects the company's Access
 * database and lets PastelCashbookBatch write the file. Several members use the application object
 * without creating it, so they rely on an earlier call such as GetDatabaseConnection, GetCashbooks
 * or TestDatabaseConnection.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using landanix.Database;
using landanix.BtLibA.Pastel;
using TelneMex;
using CashbookUtilities2.Model;
using CashbookUtilities2.Tools;

namespace CashbookUtilities2.AccountingSystem
{
  public class PastelAccounting : AccountingSystemBase
  {
    TPastelApplication _accountingApplication;

    /// <summary>
    /// Seven matches the zero padding applied in AutoCompleteGlAccountNumber.
    /// </summary>
    public PastelAccounting(Company company) : base(company)
    {
      MaxGlAccountNumberLength = 7;
    }

    public override TDBBaseClass GetDatabaseConnection()
    {
      CreateAccountingApplication();
      return _accountingApplication.PastelDatabaseConnection;
    }

    /// <summary>
    /// True only for the two Partner editions. The Xpress editions map to the same versions in
    /// PastelVersion but pass false here.
    /// </summary>
    bool IsPastelPartner(int accountingSystemId) => accountingSystemId == AccountingSystemType.astPastelPartner9 || accountingSystemId == AccountingSystemType.astPastelPartner8;

    /// <summary>
    /// Maps the company's system id to v9 or v8; any other id gives vNone.
    /// </summary>
    TPastelVersion PastelVersion(int AAccountingSystemID)
    {
      switch (Company.AccountingSystemId)
      {
        case AccountingSystemType.astPastelPartner9:
        case AccountingSystemType.astPastelXpress9:
          return TPastelVersion.v9;
        case AccountingSystemType.astPastelPartner8:
        case AccountingSystemType.astPastelXpress8:
          return TPastelVersion.v8;
        default:
          return TPastelVersion.vNone;
      }
    }

    /// <summary>
    /// Runs at most once per instance: later calls return at once, so a changed database path or
    /// system id is not picked up. The message callback is attached only if the connection already
    /// exists when the application is built.
    /// </summary>
    void CreateAccountingApplication()
    {
      if (_accountingApplication != null)
        return;

      _accountingApplication = new TPastelApplication(Company.DatabasePath,
        PastelVersion(Company.AccountingSystemId),
        IsPastelPartner(Company.AccountingSystemId));

      if (_accountingApplication.PastelDatabaseConnection.DatabaseConnection != null)
        _accountingApplication.PastelDatabaseConnection.DatabaseConnection.OnWriteMessage += OnWriteMessage;
    }


    /// <summary>
    /// Selects LedgerMaster rows whose sub-account count is 0 and whose financial category is Bank,
    /// fetching only account number and description. The result is then reshaped into the base
    /// class Cashbooks table.
    /// </summary>
    public override DataTable GetCashbooks()
    {
      CreateAccountingApplication();

      var sqlQuery = new TBtQuery(_accountingApplication.PastelDatabaseConnection.DatabaseConnection);
      sqlQuery.Open("LedgerMaster", string.Format("@{0} = 0 & @{1} = {2}",
        _accountingApplication.PastelDatabaseConnection.PastelFieldNames.GL_NumberSubAccs(),
        _accountingApplication.PastelDatabaseConnection.PastelFieldNames.GL_FinancialCategory(),
        (int)TPastelFinancialCategory.Bank),
        _accountingApplication.PastelDatabaseConnection.PastelFieldNames.GL_AccountNumber(),
        _accountingApplication.PastelDatabaseConnection.PastelFieldNames.GL_AccDesc());

      DataTable cashbooks = CreateCashbooksDataTable(sqlQuery.Query,
        _accountingApplication.PastelDatabaseConnection.PastelFieldNames.GL_AccountNumber(),
        _accountingApplication.PastelDatabaseConnection.PastelFieldNames.GL_AccDesc());

      return cashbooks;
    }

    /// <summary>
    /// The application is created before the path check, so it exists even when this returns false.
    /// A missing connection is created from the database path before IsConnectionOK is asked.
    /// </summary>
    public override bool TestDatabaseConnection()
    {
      CreateAccountingApplication();

      if (!TBtDatabase.IsDataPathValid(Company.DatabasePath))
        return false;

      if (_accountingApplication.PastelDatabaseConnection.DatabaseConnection == null)
        _accountingApplication.PastelDatabaseConnection.CreateDatabaseConnection(Company.DatabasePath);

      return _accountingApplication.PastelDatabaseConnection.DatabaseConnection.IsConnectionOK();
    }

    /// <summary>
    /// Uses the connection directly, so the application must already have been created by another
    /// member.
    /// </summary>
    public override string GetCompanyName()
    {
      return _accountingApplication.PastelDatabaseConnection.DatabaseConnection.GetFieldFromTableAsStr(
        "LedgerParameters",
        _accountingApplication.PastelDatabaseConnection.PastelFieldNames.GL_CompanyName(), "");
    }

    public override string GetGLTransferAccount()
    {
      var result = _accountingApplication.PastelDatabaseConnection.DatabaseConnection.GetFieldFromTableAsStr(
        "LedgerParameters",
        _accountingApplication.PastelDatabaseConnection.PastelFieldNames.GL_TransferAcc(), "");

      // A blank parameter field falls back to a fixed seven-digit account.
      if (result.Length == 0)
        result = "9990000";

      return result;
    }

    /// <summary>
    /// Every account reports branch 0 here.
    /// </summary>
    public override int GetGlAccountBranchId(string glAccountNumber) => 0;

    /// <summary>
    /// Both getters read through the existing connection, so the application must be created before
    /// this runs.
    /// </summary>
    public override void LoadCompanyDetailsFromAccountingSystem()
    {
      Company.CompanyName = GetCompanyName();
      Company.TransferGlAccountNumber = GetGLTransferAccount();
    }

    /// <summary>
    /// The branch id is not used. The descriptor pairs the customer number and description field
    /// names with the query from PastelLookups; the supplier and ledger versions below follow the
    /// same shape.
    /// </summary>
    public override LookupEditDescriptor GetCustomerLookupQuery(int branchId)
    {
      CreateAccountingApplication();
      return new LookupEditDescriptor
      {
        AccountCodeFieldName = _accountingApplication.PastelDatabaseConnection.PastelFieldNames.AR_AccountNumber(),
        DescriptionFieldName = _accountingApplication.PastelDatabaseConnection.PastelFieldNames.AR_AccDesc(),
        Query = _accountingApplication.PastelLookups.GetCustomerLookupQuery()
      };
    }

    public override LookupEditDescriptor GetSupplierLookupQuery(int branchId)
    {
      CreateAccountingApplication();
      return new LookupEditDescriptor
      {
        AccountCodeFieldName = _accountingApplication.PastelDatabaseConnection.PastelFieldNames.AP_AccountNumber(),
        DescriptionFieldName = _accountingApplication.PastelDatabaseConnection.PastelFieldNames.AP_AccDesc(),
        Query = _accountingApplication.PastelLookups.GetSupplierLookupQuery()
      };
    }

    public override LookupEditDescriptor GetGeneralLedgerLookupQuery(int branchId)
    {
      CreateAccountingApplication();
      return new LookupEditDescriptor
      {
        AccountCodeFieldName = _accountingApplication.PastelDatabaseConnection.PastelFieldNames.GL_AccountNumber(),
        DescriptionFieldName = _accountingApplication.PastelDatabaseConnection.PastelFieldNames.GL_AccDesc(),
        Query = _accountingApplication.PastelLookups.GetGeneralLedgerLookupQuery()
      };
    }

    /// <summary>
    /// Restricts the lookup to Bank-category ledger accounts. The layout file name gets a "pas"
    /// prefix, e.g. "Lookup.xml" becomes "pasLookup.xml".
    /// </summary>
    public override string LookupBankAccountCode(string defaultValue, ref string accDescription,
      string layoutFileName)
    {
      CreateAccountingApplication();

      var result = _accountingApplication.PastelLookups.LookupGLAccountCode(
        defaultValue, ref accDescription, TPastelFinancialCategory.Bank, "pas" + layoutFileName);

      return result;
    }

    /// <summary>
    /// Works like LookupBankAccountCode but without the Bank category filter; branchId is not used.
    /// </summary>
    public override string LookupGlAccountCode(string defaultValue,
      ref string accDescription, string layoutFileName, int branchId)
    {
      CreateAccountingApplication();
      var result = _accountingApplication.PastelLookups.LookupGLAccountCode(
        defaultValue, ref accDescription, "pas" + layoutFileName);

      return result;
    }

    public override string LookupCashbookCode(string defaultValue, string layoutFileName, int branchId)
      => string.Empty; //Pastel has no concept of a Cashbook

    /// <summary>
    /// Empty input returns "" without touching the database, and a cache hit returns early.
    /// Otherwise the description is read with the filter "@" + account field + " = " + number and
    /// stored under prefix "G". If no connection exists, "" is returned and nothing is cached.
    /// </summary>
    public override string GetGlAccountDescription(string glAccountNumber)
    {
      if (glAccountNumber.Length == 0)
        return "";

      CreateAccountingApplication();

      var result = GetAccountDescriptionFromCache("G", glAccountNumber);
      if (result.Length > 0)
        return result;

      if (_accountingApplication.PastelDatabaseConnection.DatabaseConnection != null)
      {
        result = _accountingApplication.PastelDatabaseConnection.DatabaseConnection.GetFieldFromTableAsStr(
          "LedgerMaster",
          _accountingApplication.PastelDatabaseConnection.PastelFieldNames.GL_AccDesc(),
          "@" + _accountingApplication.PastelDatabaseConnection.PastelFieldNames.GL_AccountNumber() + " = " +
          glAccountNumber);

        AddAccountDescriptionToCache("G", glAccountNumber, result);
      }

      return result;
    }

    /// <summary>
    /// Follows the same cache-then-query flow as the ledger version, but against CustomerMaster
    /// under prefix "D". It neither creates the application nor checks the connection, so both must
    /// already exist.
    /// </summary>
    public override string GetArAccountDescription(string arAccountNumber)
    {
      if (arAccountNumber.Length == 0)
        return "";

      var result = GetAccountDescriptionFromCache("D", arAccountNumber);
      if (result.Length > 0)
        return result;


      result = _accountingApplication.PastelDatabaseConnection.DatabaseConnection.GetFieldFromTableAsStr(
        "CustomerMaster",
        _accountingApplication.PastelDatabaseConnection.PastelFieldNames.AR_AccDesc(),
        "@" + _accountingApplication.PastelDatabaseConnection.PastelFieldNames.AR_AccountNumber() + " = " +
        arAccountNumber);

      AddAccountDescriptionToCache("D", arAccountNumber, result);

      return result;
    }

    /// <summary>
    /// The supplier counterpart reads SupplierMaster under prefix "C", with the same need for an
    /// existing connection.
    /// </summary>
    public override string GetApAccountDescription(string apAccountNumber)
    {
      if (apAccountNumber.Length == 0)
        return "";

      var result = GetAccountDescriptionFromCache("C", apAccountNumber);
      if (result.Length > 0)
        return result;

      result = _accountingApplication.PastelDatabaseConnection.DatabaseConnection.GetFieldFromTableAsStr(
        "SupplierMaster",
        _accountingApplication.PastelDatabaseConnection.PastelFieldNames.AP_AccDesc(),
        "@" + _accountingApplication.PastelDatabaseConnection.PastelFieldNames.AP_AccountNumber() + " = " +
        apAccountNumber);

      AddAccountDescriptionToCache("C", apAccountNumber, result);

      return result;
    }

    /// <summary>
    /// Inserts a slash after the fourth character, e.g. "1000000" becomes "1000/000" and "1000"
    /// becomes "1000/". Shorter input is returned as is.
    /// </summary>
    public override string MaskGlAccountNumber(string unMaskedGLAccountNumber)
    {
      if (unMaskedGLAccountNumber.Length < 4)
        return unMaskedGLAccountNumber;

      return unMaskedGLAccountNumber.Insert(4, "/");
    }

    /// <summary>
    /// Right-pads with zeros to seven characters, e.g. "105" becomes "1050000". Input of seven or
    /// more characters comes back unchanged.
    /// </summary>
    public override string AutoCompleteGlAccountNumber(string agLAccountNumber)
    {
      if (agLAccountNumber.Length == 7)
        return agLAccountNumber;

      return agLAccountNumber.PadRight(7, '0');
    }

    public override string NomalizeItemDescription(string itemDescription) => TPastelApplication.NomalizeItemDescription(itemDescription);

    public override TTAXPercentage GetGlAccountNumberTaxDefaultRate(string glAccountNumber)
      => _accountingApplication.GetGLAccountTaxDefaults(glAccountNumber);

    /// <summary>
    /// Adds each customer account number as both key and value and skips numbers already present,
    /// so entries supplied by the caller are kept.
    /// </summary>
    public override void LoadCustomers(System.Collections.Generic.Dictionary<string, string> customers)
    {
      var sqlQuery = new TBtQuery(_accountingApplication.PastelDatabaseConnection.DatabaseConnection);
      sqlQuery.Open("CustomerMaster", "", _accountingApplication.PastelDatabaseConnection.PastelFieldNames.AR_AccountNumber());

      string code = "";

      foreach (DataRow rowI in sqlQuery.Query.Rows)
      {
        code = sqlQuery.FieldAsStr(rowI, _accountingApplication.PastelDatabaseConnection.PastelFieldNames.AR_AccountNumber());

        if (!customers.ContainsKey(code))
          customers.Add(code, code);
      }
    }

    /// <summary>
    /// Supplier counterpart of LoadCustomers, reading SupplierMaster.
    /// </summary>
    public override void LoadSuppliers(System.Collections.Generic.Dictionary<string, string> suppliers)
    {
      var sqlQuery = new TBtQuery(_accountingApplication.PastelDatabaseConnection.DatabaseConnection);
      sqlQuery.Open("SupplierMaster", "", _accountingApplication.PastelDatabaseConnection.PastelFieldNames.AP_AccountNumber());

      string code = "";

      foreach (DataRow rowI in sqlQuery.Query.Rows)
      {
        code = sqlQuery.FieldAsStr(rowI, _accountingApplication.PastelDatabaseConnection.PastelFieldNames.AP_AccountNumber());

        if (!suppliers.ContainsKey(code))
          suppliers.Add(code, code);
      }
    }

    /// <summary>
    /// Leaves the current data path alone when the company folder does not exist.
    /// </summary>
    public override void SetCurrentDirectory()
    {
      if (!System.IO.Directory.Exists(Company.DatabasePath))
        return;

      TBtDatabase.SetDataPath(Company.DatabasePath);
    }

    public override string LookupCustomerAccountCode(string defaultValue,
      string layoutFileName, int branchId) =>
      _accountingApplication.PastelLookups.LookupCustomerAccountCode(defaultValue, layoutFileName);

    public override string LookupSupplierAccountCode(string ADefaultValue,
      string ALayoutFileName, int branchId) =>
      _accountingApplication.PastelLookups.LookupSupplierAccountCode(ADefaultValue, ALayoutFileName);

    public override bool IsValidGlAccountNumber(string AAccountNumber, int branchId) =>
      _accountingApplication.PastelDatabaseConnection.IsValidGLAccountNumber(AAccountNumber);

    public override bool IsValidArAccountNumber(string AAccountNumber, int branchId) =>
      _accountingApplication.PastelDatabaseConnection.IsValidARAccountNumber(AAccountNumber);

    public override bool IsValidApAccountNumber(string AAccountNumber, int branchId) =>
      _accountingApplication.PastelDatabaseConnection.IsValidAPAccountNumber(AAccountNumber);

    public override void LoadCostCodes(RepositoryItemLookUpEdit itemLookUpEdit, int branchId)

    {
      _accountingApplication.PastelLookups.LoadComboCostCodes(itemLookUpEdit);
    }


    /// <summary>
    /// Returns an empty string when the dialog is cancelled. The folder picked last time is kept
    /// per bank account in the registry, under a key starting with its BankAccountSeq, and is
    /// offered as the starting folder.
    /// </summary>
    string GetExportFileName(BankAccount ACurrentBankAccount)
    {
      var fileName = "";

      var dlgCSVExportLocation = new FolderBrowserDialog
      {
        RootFolder = Environment.SpecialFolder.MyComputer,
        SelectedPath = RegistryHelperFunctions.GetRegistryStringValue(
            ACurrentBankAccount.BankAccountSeq + "_dlgExportSaveInitialDirectory", "")
      };

      // The file name is fixed as "CB_" plus the bank account's FileNameSegment; the user chooses
      // only the folder.
      var initialFileName = "CB_" + ACurrentBankAccount.FileNameSegment;

      if (dlgCSVExportLocation.ShowDialog() != DialogResult.OK)
        return fileName;

      fileName = System.IO.Path.Combine(dlgCSVExportLocation.SelectedPath, initialFileName);

      // GetDirectoryName of the combined path gives back the selected folder, and that folder is
      // what gets saved.
      RegistryHelperFunctions.SetRegistryStringValue(ACurrentBankAccount.BankAccountSeq + "_dlgExportSaveInitialDirectory",
        System.IO.Path.GetDirectoryName(fileName));

      return fileName;
    }

    /// <summary>
    /// Returns the batch sequence from PastelCashbookBatch on success, or 0 when the user cancels
    /// or the export throws. Once the outer try is entered, the finally block disconnects the
    /// Access database on every path, including the returns inside the try and a failure in
    /// Connect.
    /// </summary>
    public override int ExportTransactions(BankAccount bankAccount, int batchSeq)
    {
      var fileName = GetExportFileName(bankAccount);
      if (fileName.Length == 0)
        return 0;

      var cashbookBatch = new PastelCashbookBatch(bankAccount);

      try
      {
        cashbookBatch.OnWriteMessage += WriteMessage;
        AccessDatabaseConnection.Connect();

        WriteMessage("------------------------------------------------------------------------");
        WriteMessage("Start Export");
        try
        {
          cashbookBatch.ExportTransactions(fileName, batchSeq);
          return cashbookBatch.BatchSeq;
        }
        catch (Exception E)
        {
          WriteMessage("ERROR during export: " + E);
          return 0;
        }
      }
      finally
      {
        AccessDatabaseConnection.Disconnect();

        // The line-limit notice depends only on the batch's flag. Because it sits in finally, it
        // is logged and shown even after a failed export.
        if (cashbookBatch.MaxBatchCountReached)
        {
          var message = "Max Lines per Batch (" +
                        bankAccount.Company.MaxLinesInBatch +
                        ") was reached. Only the first " +
                        bankAccount.Company.MaxLinesInBatch +
                        " transactions were exported.";
          WriteMessage(message);
          MessageBox.Show(message, "Export", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        WriteMessage("Export Completed");
        WriteMessage("------------------------------------------------------------------------");
      }
    }

    public override int LookupUserId(int defaultValue, ref string userName, string layoutFileName) =>
      _accountingApplication.PastelLookups.LookupUserID(defaultValue, ref userName, layoutFileName);

    /// <summary>
    /// Returns "" when no connection exists. Otherwise it reads the Description of the AccountUser
    /// row whose ID matches.
    /// </summary>
    public override string GetUserName(int userId)
    {
      var expression = "@ID = " + userId;
      if (_accountingApplication.PastelDatabaseConnection.DatabaseConnection == null)
        return "";

      return _accountingApplication.PastelDatabaseConnection.DatabaseConnection.GetFieldFromTableAsStr(
        "AccountUser", "Description", expression);
    }
  }
}
