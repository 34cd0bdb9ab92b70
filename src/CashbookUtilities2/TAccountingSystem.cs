using System;
using System.Collections.Generic;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using EvbeVia;
using System.Data;
using landanix.Common;

namespace CashbookUtilities2
{
    /// <summary>
    /// Base class interfacing with a specific Pastel Accounting System
    /// </summary>
    public abstract class TAccountingSystem
    {
        /// <summary>
        /// OnWriteMessage is an event that can be assigned to receive messages from the BtLib
        /// </summary>
        private TWriteMessage _OnWriteMessage; // accessed from Parent (TCompany)
        /// <summary>
        /// returns a pointer to the Pastel Accounting System's database
        /// </summary>
        /// <returns></returns>
        public abstract landanix.Database.TDBBaseClass GetDatabaseConnection();
        // connect to the accounting system database
        public abstract bool TestDatabaseConnection();
        // get selected cashbooks from EXECash.CSV
        public abstract DataTable GetCashbooks();
        // get company name
        public abstract string GetCompanyName();
        // get accounting system transfer account
        public abstract string GetGLTransferAccount();
        // get GLAccount Description
        public abstract string GetGLAccountDescription(string AGLAccountNumber);
        // get ARAccount Description
        public abstract string GetARAccountDescription(string AARAccountNumber);
        // get APAccount Description
        public abstract string GetAPAccountDescription(string AAPAccountNumber);
        /// <summary>
        /// MaskGLAccountNumber returns a masked GLAccountNumber
        /// </summary>
        /// <param name="AUnMaskedGLAccountNumber"></param>
        /// <returns></returns>
        public abstract string MaskGLAccountNumber(string AUnMaskedGLAccountNumber);
        /// <summary>
        /// AutoCompleteGLAccountNumber returns a masked GLAccountNumber with mask segments missing are completed with the next accessable strlevel segment
        /// </summary>
        /// <param name="AGLAccountNumber"></param>
        /// <returns></returns>
        public abstract string AutoCompleteGLAccountNumber(string AGLAccountNumber);
        /// <summary>
        /// NomalizeItemDescription for those accounting systems that limit the length of descriptions - this method
        /// will strip out spaces in between words in theitem description
        /// </summary>
        /// <param name="AItemDescription"></param>
        /// <returns></returns>
        public abstract string NomalizeItemDescription(string AItemDescription);
        // fills a cashbook companydetail
        public abstract void LoadCompanyDetailsFromAccountingSystem();
        /// <summary>
        /// LookupGLAccountCode displays list of possible GLAccount Codes.
        /// </summary>
        /// <param name="ADefaultValue">default GL accountcode</param>
        /// <param name="AAccDescription">account description</param>
        /// <param name="ALayoutFileName">The name of the .xml file to store columns widths etc.</param>
        /// <returns>GL accountcode</returns>
        public abstract string LookupGLAccountCode(string ADefaultValue, ref string AAccDescription, string ALayoutFileName);
        /// <summary>
        /// LookupBankAccountCode displays list of possible Bankaccount Codes.
        /// </summary>
        public abstract string LookupBankAccountCode(string ADefaultValue, ref string AAccDescription, string ALayoutFileName);
        /// <summary>
        /// LookupCustomerAccountCode displays list of possible customer debtors account Codes.
        /// </summary>
        public abstract string LookupCustomerAccountCode(string ADefaultValue, string ALayoutFileName);
        /// <summary>
        /// LookupSupplierAccountCode displays list of possible supplier creditors account Codes.
        /// </summary>
        public abstract string LookupSupplierAccountCode(string ADefaultValue, string ALayoutFileName);
        /// <summary>
        /// LookupUserID displays list of possible Users of cash transfer system.
        /// </summary>
        public abstract int LookupUserID(int ADefaultValue, ref string AUserName, string ALayoutFileName);
        /// <summary>
        /// GetUserName queries accounting software for user name
        /// </summary>
        /// <param name="AUserID"></param>
        /// <returns></returns>
        public abstract string GetUserName(int AUserID);
        /// <summary>
        /// GetGLAccountNumberTaxDefaultRate gets the tax default rate associated with a GLAccountNumber
        /// </summary>
        /// <param name="AGLAccountNumber"></param>
        /// <returns></returns>
        public abstract TelneMex.TTAXPercentage GetGLAccountNumberTaxDefaultRate(string AGLAccountNumber);
        /// <summary>
        /// returns true if the account code passed is of the format required by the accounting system
        /// </summary>
        /// <param name="lAccountNumber"></param>
        /// <returns></returns>
        public abstract bool IsValidGLAccountNumber(string lAccountNumber);
        /// <summary>
        /// returns true if the account code passed is of the format required by the accounting system
        /// </summary>
        /// <param name="lAccountNumber"></param>
        /// <returns></returns>
        public abstract bool IsValidARAccountNumber(string lAccountNumber);
        /// <summary>
        /// returns true if the account code passed is of the format required by the accounting system
        /// </summary>
        /// <param name="lAccountNumber"></param>
        /// <returns></returns>
        public abstract bool IsValidAPAccountNumber(string lAccountNumber);
        /// <summary>
        /// LoadCostCodes loads cost codes into a lookup edit
        /// </summary>
        /// <param name="AItemLookUpEdit"></param>
        public abstract void LoadCostCodes(RepositoryItemLookUpEdit AItemLookUpEdit);
        /// <summary>
        /// LoadCustomers a shortlist of customer codes and names
        /// </summary>
        /// <param name="ACustomers">Dictionary of customer code and name</param>
        public abstract void LoadCustomers(Dictionary<string, string> ACustomers);
        /// <summary>
        /// LoadSuppliers loads a shortlist of supplier codes and names
        /// </summary>
        /// <param name="ASuppliers">Dictionary of supplier code and name</param>
        public abstract void LoadSuppliers(Dictionary<string, string> ASuppliers);
        /// <summary>
        /// ExportTransactions exports the transactions of a bank account to the accounting system
        /// </summary>
        /// <param name="ACurrentBankAccount"></param>
        /// <param name="ABatchSeq"></param>
        /// <returns>number of transactions exported</returns>
        public abstract int ExportTransactions(TBankAccount ACurrentBankAccount, int ABatchSeq);
        /// <summary>
        /// SetCurrentDirectory to program directory, cashbook needs this because TOLEDB can change it!
        /// </summary>
        public abstract void SetCurrentDirectory();

        // cache of account descriptions
        private Dictionary<string, string> _AccountDescriptionCache = new Dictionary<string, string>();
        /// <summary>
        /// GetAccountDescriptionFromCache returns an account description from the in-memory account description cachey
        /// </summary>
        /// <param name="AGDC"></param>
        /// <param name="AAccountNumber"></param>
        /// <returns></returns>
        protected string GetAccountDescriptionFromCache(string AGDC, string AAccountNumber)
        {
            string lAccountDescription = "";
            // The key is the GDC and account number joined by an underscore, e.g. "G" and
            // "1000/000" give "G_1000/000". A miss returns "" rather than the null that
            // TryGetValue leaves in the out value, so callers cannot tell a miss from a cached
            // empty description.
            if (!_AccountDescriptionCache.TryGetValue(AGDC + "_" + AAccountNumber, out lAccountDescription)) return ""; // not in cache
            return lAccountDescription;
        }

        /// <summary>
        /// AddAccountDescriptionToCache adds a account description to the in-memory account codes cache - only those account codes/descriptions used in the cashbook
        /// will be in the cache.
        /// </summary>
        /// <param name="AGDC"></param>
        /// <param name="AAccountNumber"></param>
        /// <param name="AAccountDescription"></param>
        protected void AddAccountDescriptionToCache(string AGDC, string AAccountNumber, string AAccountDescription)
        {
            // only one account code can exist - check first
            if (_AccountDescriptionCache.ContainsKey(AGDC + "_" + AAccountNumber)) return;
            // add account code to cache
            _AccountDescriptionCache.Add(AGDC + "_" + AAccountNumber, AAccountDescription);
        }

        /// <summary>
        /// This is a property rather than an event, so assigning it replaces all existing handlers
        /// instead of adding one.
        /// </summary>
        public TWriteMessage OnWriteMessage
        {
            get { return _OnWriteMessage; }
            set { _OnWriteMessage = value; }
        }
        // accounting fiscal calendar
        private TelneMex.TAccountingFiscalCalendar _FiscalCalendar;
        // accounting TAX Code and Percentage
        private TelneMex.TAccountingTAXTable _TAXTable;
        /// <summary>
        /// maximum length of a general ledgers account
        /// </summary>
        public byte MaxGLAccountNumberLength; // the maximum allowed GLAccountNumber length for this accounting system
        // private record for accounting system pointer
        private TCompany _Company;
        public TelneMex.TAccountingFiscalCalendar FiscalCalendar
        {
            get 
            {
                if (_FiscalCalendar == null)
                {
                    // This is created lazily because the factory calls
                    // _Company.AccountingSystem.GetDatabaseConnection(), and that property is only
                    // set after this object is constructed. Touching this getter from a derived
                    // constructor would fail. For an unknown AccountingSystemID the factory
                    // returns null, so each later get tries again.
                    _FiscalCalendar = TAccountingSystemFactory.CreateTAccountingFiscalCalendar(_Company);
                } 
                return _FiscalCalendar; 
            }
            // Setting null makes the next get rebuild the calendar through the factory.
            set { _FiscalCalendar = value; }
        }

        public TelneMex.TAccountingTAXTable TAXTable
        {
            get
            {
                if (_TAXTable == null)
                {
                    // This is lazy for the same reason as FiscalCalendar: the factory needs
                    // _Company.AccountingSystem, which is set only after construction. A null
                    // result is retried on the next get.
                    _TAXTable = TAccountingSystemFactory.CreateTAccountingTAXTable(_Company);
                }
                return _TAXTable;
            }
            // Setting null makes the next get rebuild the table through the factory.
            set { _TAXTable = value; }
        }

        public TCompany Company
        {
            get { return _Company; }
        }

        public landanix.Database.TOLEDBDatabaseConnection AccessDatabaseConnection
        {
            // Every read goes through the company, so a replaced company connection is picked up
            // without anything cached here.
            get { return _Company.AccessDatabaseConnection; }
        }

        public TAccountingSystem(TCompany ACompany)
        {
            _Company = ACompany;
            // OnWriteMessage is a plain property, so += reads the still-null field, combines it
            // with the company's handler and stores the result. This copies whichever handler the
            // company has now; handlers assigned to the company later are not seen here. If the
            // company has none, WriteMessage drops every message. A null ACompany throws here.
            this.OnWriteMessage += _Company.OnWriteMessage;
        }

        /// <summary>
        /// WriteMessage writes a message to the interface
        /// </summary>
        /// <param name="AMessage"></param>
        protected void WriteMessage(string AMessage)
        {
            // With no handler assigned, messages are discarded silently.
            if (_OnWriteMessage != null) _OnWriteMessage(AMessage);
        }

        /// <summary>
        /// CreateCashbooksDataTable with standard column names based on Pastel's cash book table columns
        /// </summary>
        /// <returns></returns>
        protected DataTable CreateCashbooksDataTable(DataTable ACashbooks, string AGLAccountFieldName, string AGLAccountDescriptionFieldName)
        {
            DataTable DT = new DataTable("Cashbooks");
            DT.Columns.Add(new DataColumn("GLAccountCode", System.Type.GetType("System.String")));
            DT.Columns.Add(new DataColumn("Description", System.Type.GetType("System.String")));
            DT.Columns.Add(new DataColumn("BankSeq", System.Type.GetType("System.Int32")));
            DT.Columns.Add(new DataColumn("AddCashbook", System.Type.GetType("System.Boolean")));
            foreach (DataRow dr in ACashbooks.Rows)
            {
                // The source column names are parameters, so any table whose columns hold a code
                // and a description can be used. Every row starts with BankSeq 0 and AddCashbook
                // false, in source row order. A field name missing from ACashbooks throws instead
                // of adding a partial row.
                DT.Rows.Add(dr[AGLAccountFieldName],dr[AGLAccountDescriptionFieldName],0,false);
            }
            return DT;
        }

    }
}
