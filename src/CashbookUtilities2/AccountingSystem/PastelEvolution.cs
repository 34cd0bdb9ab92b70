/*
 * Connects the cashbook utilities to a Pastel Evolution company database by implementing the
 * AccountingSystemBase operations on top of one lazily created TPastelEvolutionApplication. Most
 * methods first call CreateAccountingApplication. They then run SQL or lookup dialogs through that
 * object's database connection or its PastelEvolutionLookups. Messages from the Evolution
 * connection and from the exporter are forwarded to the base class's message handling. Account
 * descriptions and branch ids are cached, so repeated requests for the same account skip the
 * database. Exports are handed to PastelEvolutionCashbookBatch between connecting and
 * disconnecting the Access database.
 */
using System.Collections.Generic;
using CashbookUtilities2.Extensions;
using CashbookUtilities2.ImportLogic;
using DevExpress.XtraEditors.Repository;
using landanix.Common;
using landanix.Database;
using System;
using System.Data;
using TelneMex;
using BellaZo;
using CashbookUtilities2.Model;
using CashbookUtilities2.DataAccess.Evolution;
using EvbeVia;

namespace CashbookUtilities2.AccountingSystem
{
    public class PastelEvolution : AccountingSystemBase
    {
        public PastelEvolution(Company company) : base(company)
        {
            // Allows GL account numbers of up to 40 characters for this accounting system.
            MaxGlAccountNumberLength = 40;
        }

        /// <summary>
        /// Only CreateAccountingApplication sets this, so it stays null until the first method that
        /// calls it; after that the same instance and connection are reused for the object's
        /// lifetime.
        /// </summary>
        public EvbeVia.TPastelEvolutionApplication AccountingApplication { get; private set; }


        /// <summary>
        /// Ensures the application exists, then returns its own connection object rather than a new
        /// one, so callers share it with every other method here.
        /// </summary>
        public override TDBBaseClass GetDatabaseConnection()
        {
            CreateAccountingApplication();
            return AccountingApplication.EvolutionDatabaseConnection;
        }

        private void CreateAccountingApplication()
        {
            // Returning early once the application exists means the handler below is attached only
            // once; a second subscription would duplicate every message.
            if (AccountingApplication != null)
                return;

            // Built from the company's server, database and credentials as they are at first use;
            // only TestDatabaseConnection later rebuilds the connection string from the current
            // Company values.
            AccountingApplication = new EvbeVia.TPastelEvolutionApplication(Company.ServerName, Company.DatabaseName, Company.UserName, Company.UserPassword);
            AccountingApplication.EvolutionDatabaseConnection.OnWriteMessage += EvolutionDatabaseConnection_OnWriteMessage;
        }

        private void EvolutionDatabaseConnection_OnWriteMessage(string message)
        {
            // The null-conditional invoke drops messages instead of throwing when nothing is
            // subscribed.
            OnWriteMessage?.Invoke(message);
        }

        public override DataTable GetCashbooks()
        {
            CreateAccountingApplication();
            var query = new TSQLQuery("Cashbooks", AccountingApplication.EvolutionDatabaseConnection);
            query.OpenQuery(GetListCashbooksSQL());
            // The two column names tell CreateCashbooksDataTable which result columns hold the
            // account code and the description.
            return CreateCashbooksDataTable(query.Query, "Master_Sub_Account", "Description");
        }

        private string GetListCashbooksSQL()
        {
            // Before major version 7, bank accounts are picked by Account_Type 'Bank'. From 7 on,
            // the account type is joined from _etblGLAccountTypes and matched by its description
            // 'Cash and Cash Equivalents'. For example, version 6.x uses the first query and 7.x
            // the second; both keep only active accounts at level 0 or 2.
            if (AccountingApplication.EvolutionVersion().Major < 7)
                return "select Master_Sub_Account, Description from Accounts where Account_Type = 'Bank' and (AccountLevel = 0 or AccountLevel = 2) and ActiveAccount = 1";
            else
                return "select Master_Sub_Account, Description\r\n" +
                       "\tfrom Accounts\r\n" +
                       "\t\tleft join _etblGLAccountTypes AccountTypes\r\n" +
                       "\t\t\ton AccountTypes.idGLAccountType = Accounts.iAccountType\r\n" +
                       "\twhere AccountTypes.cAccountTypeDescription = 'Cash and Cash Equivalents' and (AccountLevel = 0 or AccountLevel = 2) and ActiveAccount = 1";
        }

        public override bool TestDatabaseConnection()
        {
            CreateAccountingApplication();
            // Rebuilds the connection string from the current Company values before checking, so a
            // test run after editing the server or credentials uses the new settings, not the ones
            // given at creation.
            AccountingApplication.EvolutionDatabaseConnection.ConnectionString =
                AccountingApplication.ConnectionString(Company.ServerName, Company.DatabaseName, Company.UserName, Company.UserPassword);
            return AccountingApplication.EvolutionDatabaseConnection.IsConnectionOK();
        }

        public override string GetCompanyName()
        {
            CreateAccountingApplication();
            // Reads Name from the Entities table with an empty filter.
            return AccountingApplication.EvolutionDatabaseConnection.GetFieldFromTableAsStr("Entities", "Name", "");
        }

        /// <summary>
        /// Always empty for Evolution, so LoadCompanyDetailsFromAccountingSystem stores an empty
        /// transfer account.
        /// </summary>
        public override string GetGLTransferAccount() => string.Empty;

        /// <summary>
        /// Static, so all instances share it; the key includes server and database, so the same
        /// account number in two companies gets separate entries.
        /// </summary>
        private static readonly Dictionary<string, int> BranchIdCache = new Dictionary<string, int>();

        public override int GetGlAccountBranchId(string glAccountNumber)
        {
            // Example: server 'SRV', database 'Demo' and account '1000' give the key
            // 'SRV|Demo|1000'.
            var cacheKey = Company.ServerName + "|" + Company.DatabaseName + "|" + glAccountNumber;
            if (BranchIdCache.ContainsKey(cacheKey))
                return BranchIdCache[cacheKey];

            CreateAccountingApplication();

            var result = AccountingApplication.EvolutionDatabaseConnection.GetFieldFromTableAsInt("Accounts", "Accounts_iBranchID",
                "where Master_Sub_Account = " + AccountingApplication.EvolutionDatabaseConnection.SQLFormatString(glAccountNumber));
            // Whatever the query returns is kept for as long as the static dictionary lives, so a
            // later branch change in Evolution is not seen by this cache.
            BranchIdCache.Add(cacheKey, result);
            return result;
        }

        public override void LoadCompanyDetailsFromAccountingSystem()
        {
            Company.CompanyName = GetCompanyName();
            Company.TransferGlAccountNumber = GetGLTransferAccount();
        }

        public override LookupEditDescriptor GetCustomerLookupQuery(int branchId)
        {
            CreateAccountingApplication();
            // AccountCodeFieldName and DescriptionFieldName must name columns of the query that
            // PastelEvolutionLookups builds for the given branch.
            return new LookupEditDescriptor
            {
                AccountCodeFieldName = "Account",
                DescriptionFieldName = "AccName",
                Query = AccountingApplication.PastelEvolutionLookups.GetCustomerLookupQuery(branchId)
            };
        }

        public override LookupEditDescriptor GetSupplierLookupQuery(int branchId)
        {
            CreateAccountingApplication();
            return new LookupEditDescriptor
            {
                AccountCodeFieldName = "Account",
                DescriptionFieldName = "AccName",
                Query = AccountingApplication.PastelEvolutionLookups.GetSupplierLookupQuery(branchId)
            };
        }

        public override LookupEditDescriptor GetGeneralLedgerLookupQuery(int branchId)
        {
            CreateAccountingApplication();
            // Same shape as the customer lookup, but over GL accounts, with
            // TPastelEvolutionAccountTypes.None passed as the account type.
            return new LookupEditDescriptor
            {
                AccountCodeFieldName = "Master_Sub_Account",
                DescriptionFieldName = "Description",
                Query = AccountingApplication.PastelEvolutionLookups.GetGeneralLedgerLookupQuery(TPastelEvolutionAccountTypes.None, branchId)
            };
        }

        public override string LookupBankAccountCode(string defaultValue, ref string accDescription, string layoutFileName)
        {
            CreateAccountingApplication();
            // The layout name gets an 'evo' prefix, so 'Bank.xml' becomes 'evoBank.xml'; the
            // customer, supplier and user lookups below pass the name unchanged.
            return AccountingApplication.PastelEvolutionLookups.LookupBankAccountCode(defaultValue, ref accDescription, "evo" + layoutFileName);
        }

        public override string LookupCashbookCode(string defaultValue, string layoutFileName, int branchId)
        {
            CreateAccountingApplication();
            return AccountingApplication.PastelEvolutionLookups.LookupCashbookCode(defaultValue, "evo" + layoutFileName, branchId);
        }

        public override string LookupGlAccountCode(string defaultValue, ref string accDescription, string layoutFileName, int branchId)
        {
            CreateAccountingApplication();
            return AccountingApplication.PastelEvolutionLookups.LookupGLAccountCode(defaultValue, ref accDescription, "evo" + layoutFileName, branchId);
        }

        public override string GetGlAccountDescription(string glAccountNumber)
        {
            // An empty account number returns an empty description without touching the cache or
            // the database.
            if (glAccountNumber.Length == 0)
                return "";

            var result = GetAccountDescriptionFromCache("G", glAccountNumber);
            // An empty cached value counts as a miss, so an account whose description is empty is
            // queried again on every call.
            if (result.Length > 0)
                return result;

            CreateAccountingApplication();

            result = AccountingApplication.EvolutionDatabaseConnection.GetFieldFromTableAsStr("Accounts", "Description",
                "where Master_Sub_Account = " + AccountingApplication.EvolutionDatabaseConnection.SQLFormatString(glAccountNumber));
            // Cached under type 'G', while the AR and AP methods use 'D' and 'C', so equal numbers
            // in different ledgers do not collide.
            AddAccountDescriptionToCache("G", glAccountNumber, result);
            return result;
        }

        public override string GetArAccountDescription(string arAccountNumber)
        {
            if (arAccountNumber.Length == 0)
                return "";

            var result = GetAccountDescriptionFromCache("D", arAccountNumber);
            if (result.Length > 0)
                return result;

            CreateAccountingApplication();

            // ISNULL falls back to cAccDescription when Name is null; the third argument names the
            // AccName alias whose value is read back.
            result = AccountingApplication.EvolutionDatabaseConnection.GetFieldFromTableAsStr("Client", "ISNULL(Name, cAccDescription) AS AccName", "AccName",
                "where Account = " + AccountingApplication.EvolutionDatabaseConnection.SQLFormatString(arAccountNumber));
            AddAccountDescriptionToCache("D", arAccountNumber, result);
            return result;
        }

        public override string GetApAccountDescription(string apAccountNumber)
        {
            if (apAccountNumber.Length == 0)
                return "";

            var result = GetAccountDescriptionFromCache("C", apAccountNumber);
            if (result.Length > 0)
                return result;

            CreateAccountingApplication();

            result = AccountingApplication.EvolutionDatabaseConnection.GetFieldFromTableAsStr("Vendor", "ISNULL(Name, cAccDescription) AS AccName", "AccName",
                "where Account = " + AccountingApplication.EvolutionDatabaseConnection.SQLFormatString(apAccountNumber));
            AddAccountDescriptionToCache("C", apAccountNumber, result);
            return result;
        }

        /// <summary>
        /// These three return their input unchanged for Evolution.
        /// </summary>
        public override string MaskGlAccountNumber(string unMaskedGLAccountNumber) => unMaskedGLAccountNumber;

        public override string
            AutoCompleteGlAccountNumber(string agLAccountNumber) =>
            agLAccountNumber;

        public override string NomalizeItemDescription(string itemDescription) => itemDescription;

        public override TTAXPercentage GetGlAccountNumberTaxDefaultRate(string glAccountNumber)
        {
            CreateAccountingApplication();
            // The account number is ignored, so every account gets the same application-wide tax
            // defaults.
            return AccountingApplication.GetGlAccountTaxDefaults();
        }

        public override void LoadCustomers(Dictionary<string, string> customers)
        {
            CreateAccountingApplication();

            var query = new TSQLQuery("Client", AccountingApplication.EvolutionDatabaseConnection);
            try
            {
                // Only account codes are read, and each code is stored as both key and value.
                query.OpenQuery("select Account from Client");
                // Returning inside the try still runs the finally, so the query is also closed
                // when the table is empty.
                if (query.RecordCount == 0)
                    return;

                var account = "";
                foreach (DataRow row in query.Query.Rows)
                {
                    account = query.FieldAsStr(row, "Account");
                    // Merges into the caller's dictionary: codes already present, including
                    // duplicates from the query, are skipped so Add does not throw.
                    if (!customers.ContainsKey(account))
                        customers.Add(account, account);
                }
            }
            finally
            {
                query.CloseQuery();
            }
        }

        public override void LoadSuppliers(Dictionary<string, string> suppliers)
        {
            CreateAccountingApplication();

            var query = new TSQLQuery("Vendor", AccountingApplication.EvolutionDatabaseConnection);
            try
            {
                // Same pattern as LoadCustomers, but over the Vendor table.
                query.OpenQuery("select Account from Vendor");
                if (query.RecordCount == 0)
                    return;

                var account = "";
                foreach (DataRow row in query.Query.Rows)
                {
                    account = query.FieldAsStr(row, "Account");
                    if (!suppliers.ContainsKey(account))
                        suppliers.Add(account, account);
                }
            }
            finally
            {
                query.CloseQuery();
            }
        }

        public override void SetCurrentDirectory()
        {
            // no need to set current directory
        }

        public override string LookupCustomerAccountCode(string defaultValue, string layoutFileName, int branchId)
        {
            CreateAccountingApplication();
            return AccountingApplication.PastelEvolutionLookups.LookupCustomerAccountCode(defaultValue, layoutFileName, branchId);
        }

        public override string LookupSupplierAccountCode(string ADefaultValue, string ALayoutFileName, int branchId)
        {
            CreateAccountingApplication();
            return AccountingApplication.PastelEvolutionLookups.LookupSupplierAccountCode(ADefaultValue, ALayoutFileName, branchId);
        }

        /// <summary>
        /// These three validators pass only the account number; branchId is not used.
        /// </summary>
        public override bool IsValidGlAccountNumber(string accountNumber, int branchId)
            => AccountingApplication.IsValidGLAccountNumber(accountNumber);
        public override bool IsValidArAccountNumber(string accountNumber, int branchId)
            => AccountingApplication.IsValidARAccountNumber(accountNumber);
        public override bool IsValidApAccountNumber(string accountNumber, int branchId)
            => AccountingApplication.IsValidAPAccountNumber(accountNumber);

        public override void LoadCostCodes(RepositoryItemLookUpEdit itemLookUpEdit, int branchId)
        {
            AccountingApplication.PastelEvolutionLookups.LoadComboCostCodes(itemLookUpEdit, branchId);
        }

        public override int ExportTransactions(BankAccount bankAccount, int batchSeq)
        {
            var exporter = new PastelEvolutionCashbookBatch(bankAccount);
            try
            {
                // Exporter messages go to the same WriteMessage log as the banners written here.
                exporter.OnWriteMessage += WriteMessage;

                // Connect sits inside the outer try, so Disconnect and the closing banner still
                // run if connecting or exporting fails.
                AccessDatabaseConnection.Connect();
                WriteMessage("------------------------------------------------------------------------");
                WriteMessage("Start Export");

                try
                {
                    exporter.ExportTransactions("Evolution", batchSeq);
                    // Returns the sequence the exporter ended with rather than the batchSeq passed
                    // in.
                    return exporter.BatchSeq;
                }
                catch (Exception e)
                {
                    // The full exception text goes to the log while the user is shown only its
                    // message, and 0 is returned in place of a batch sequence.
                    WriteMessage("ERROR during export: " + e);
                    ShowMessageFunctions.ShowError(e.Message);
                    return 0;
                }
            }
            finally
            {
                AccessDatabaseConnection.Disconnect();
                // Also written after a failure, so 'Export Completed' follows any error message in
                // the log.
                WriteMessage("Export Completed");
                WriteMessage("------------------------------------------------------------------------");
            }
        }

        public override int LookupUserId(int defaultValue, ref string userName, string layoutFileName)
        {
            CreateAccountingApplication();
            return AccountingApplication.PastelEvolutionLookups.LookupUserID(defaultValue, ref userName, layoutFileName);
        }

        public override string GetUserName(int userId)
        {
            CreateAccountingApplication();
            // userId is an int, so it is concatenated into the filter directly; the result is the
            // agent's cDisplayName.
            return AccountingApplication.EvolutionDatabaseConnection.GetFieldFromTableAsStr("_rtblAgents", "cDisplayName", "where idAgents = " + userId);
        }
    }
}
