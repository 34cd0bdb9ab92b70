/*
 * Connects the cashbook to a Pastel accounting database through one TPastelApplication, which is
 * created on first use. It lists cash-book GL accounts, reads the company name and transfer
 * account, and looks up account descriptions through a per-type cache. It also validates account
 * numbers, loads customer and supplier codes, and runs the interactive lookups. It can export a
 * batch of transactions to a file in a folder the user picks. Several members use
 * _AccountingApplication without creating it, so GetDatabaseConnection, TestDatabaseConnection,
 * GetCashbooks, a lookup of a bank or GL account code, or a GL description lookup must run before
 * them.
 */
using System;
using System.Data;
using System.Collections.Generic;

using System.Windows.Forms;
using DevExpress;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

using landanix.Common;
using landanix.Database;
using landanix.Tools;
using landanix.Tools.StringHandling;

using landanix.BtLibA.Pastel;

using TelneMex;

namespace CashbookUtilities2
{
    public class TPastelAccounting : TAccountingSystem
    {
        /// <summary>
        /// Created lazily by CreateAccountingApplication and reused for the life of this object.
        /// </summary>
        private TPastelApplication _AccountingApplication;

        public TPastelAccounting(TCompany ACompany) : base(ACompany)

        {
            // Seven matches the padding width used by AutoCompleteGLAccountNumber.
            MaxGLAccountNumberLength = 7;
        }

        public override TDBBaseClass GetDatabaseConnection()
        {
            CreateAccountingApplication();                
            return _AccountingApplication.PastelDatabaseConnection;
        }


        private bool IsPastelPartner(int AAccountingSystemID)
        {//We could also check for "Business Link" as part of the AAccountingSystemID but I dont't think this is necessary.
            // Only these two system IDs count as partner editions.
            return ((AAccountingSystemID == (int)TCompany.TAccountSystemsList.BL_PASTEL_EVO_PART) || (AAccountingSystemID == (int)TCompany.TAccountSystemsList.PBWAdvanced));
        }

        private TPastelVersion PastelVersion(int AAccountingSystemID)
        {
            // Switches on Company.AccountingSystemID; the only caller passes that same value as
            // the parameter. Any ID not listed maps to Undefined.
            switch (Company.AccountingSystemID)
            {
                case (int)TCompany.TAccountSystemsList.BL_PASTEL_EVO_PART:
                case (int)TCompany.TAccountSystemsList.BL_PASTEL_EVO:
                    return TPastelVersion.Evolution;
                case (int)TCompany.TAccountSystemsList.PBWAdvanced:
                case (int)TCompany.TAccountSystemsList.PROSadv:
                    return TPastelVersion.Version12UnicodeCore;
                default :
                    return TPastelVersion.Undefined;
            }
        }


        private void CreateAccountingApplication()
        {   //This method is only required to get access to the BtLib2 function NomalizeItemDescription - Very Annoying!
            // Creates the application only once, so later calls keep the first database path and
            // version even if Company changes.
            if (_AccountingApplication != null) return;
            _AccountingApplication = new TPastelApplication(Company.DatabasePath, PastelVersion(Company.AccountingSystemID) , IsPastelPartner(Company.AccountingSystemID));
            if (_AccountingApplication.PastelDatabaseConnection.DatabaseConnection != null)
            {
                // Messages from the database connection are forwarded to this object's handler,
                // but only when the connection already exists when the application is built.
                _AccountingApplication.PastelDatabaseConnection.DatabaseConnection.OnWriteMessage += this.OnWriteMessage;
            }
        }

        public override System.Data.DataTable GetCashbooks()
        {   
            CreateAccountingApplication();
            TBtQuery LQry;

            LQry = new TBtQuery(_AccountingApplication.PastelDatabaseConnection.DatabaseConnection);
            // Selects GL accounts that have no sub-accounts and whose financial category is net
            // cash. For example, with a category value of 5 the filter reads "@<subaccs> = 0 &
            // @<category> = 5". Only the account number and description are returned.
            LQry.Open("LedgerMaster",
                                              TStringHandling.Format("@{0} = 0 & @{1} = {2}", 
                                                            _AccountingApplication.PastelDatabaseConnection.PastelFieldNames.GL_NumberSubAccs(),
                                                            _AccountingApplication.PastelDatabaseConnection.PastelFieldNames.GL_FinancialCategory(),
                                                            ((int)TPastelFinancialCategory.fcNetCash).ToString()),
                                              new string[]{_AccountingApplication.PastelDatabaseConnection.PastelFieldNames.GL_AccountNumber(), 
                                                            _AccountingApplication.PastelDatabaseConnection.PastelFieldNames.GL_AccDesc() });

            
            return CreateCashbooksDataTable(LQry.Query, _AccountingApplication.PastelDatabaseConnection.PastelFieldNames.GL_AccountNumber(),
                                                        _AccountingApplication.PastelDatabaseConnection.PastelFieldNames.GL_AccDesc()); 
        }

        public override bool TestDatabaseConnection()
        {
            CreateAccountingApplication();            
            // The data path is checked before any connection is created, so an invalid path
            // returns false without opening one.
            if (!TBtDatabase.IsDataPathValid(Company.DatabasePath )) return false ;
            if (_AccountingApplication.PastelDatabaseConnection.DatabaseConnection == null)
            {
                _AccountingApplication.PastelDatabaseConnection.CreateDatabaseConnection(Company.DatabasePath);
            }
            // A connection that is missing at this point is created first, so this call can also
            // leave a usable connection behind for later members.
            return _AccountingApplication.PastelDatabaseConnection.DatabaseConnection.IsConnectionOK();
        }

        public override string GetCompanyName()
        {
            // This needs _AccountingApplication to exist already;
            // LoadCompanyDetailsFromAccountingSystem calls it without creating it.
            return _AccountingApplication.PastelDatabaseConnection.DatabaseConnection.GetFieldFromTableAsStr("LedgerParameters",
                                                                                                             _AccountingApplication.PastelDatabaseConnection.PastelFieldNames.GL_CompanyName(),
                                                                                                             "");
        }

        public override string GetGLTransferAccount()
        {
            string LResult =
                _AccountingApplication.PastelDatabaseConnection.DatabaseConnection.GetFieldFromTableAsStr("LedgerParameters",
                                                                                                       _AccountingApplication.PastelDatabaseConnection.PastelFieldNames.GL_TransferAcc(),
                                                                                                       "");
            if (LResult.Length == 0)
            {
                // This value is the fallback when the ledger parameters have no transfer account
                // stored.
                LResult = "9990000";
            }
            return LResult;
        }

        public override void LoadCompanyDetailsFromAccountingSystem()
        {
            Company.CompanyName = GetCompanyName();
            Company.TransferGLAccountNumber = GetGLTransferAccount();
        }

        public override String LookupBankAccountCode(String ADefaultValue, ref String AAccDescription, String ALayoutFileName)
        {
            CreateAccountingApplication();
            String LResult = _AccountingApplication.PastelLookups.LookupGLAccountCode(ADefaultValue,
                                                                                            ref AAccDescription,
                                                                                            TPastelFinancialCategory.fcNetCash,
                                                                                            "pas" + ALayoutFileName);
            // The lookup is limited to net-cash accounts, and its layout name gets a "pas" prefix.
            return LResult;
        }

        public override String LookupGLAccountCode(String ADefaultValue, ref String AAccDescription, String ALayoutFileName)
        {
            CreateAccountingApplication();
            String LResult = _AccountingApplication.PastelLookups.LookupGLAccountCode(ADefaultValue, ref AAccDescription, "pas" + ALayoutFileName);            
            return LResult; 
        }

        public override String GetGLAccountDescription(String AGLAccountNumber)
        {
            // An empty number returns at once, before the application is created and before any
            // query is made.
            if (AGLAccountNumber.Length == 0) return "";
            
            CreateAccountingApplication();

            //First try the fastest approach
            String LResult = GetAccountDescriptionFromCache("G", AGLAccountNumber);
            // The cache is keyed by a type letter: "G" for GL, "D" for customer and "C" for
            // supplier accounts, so the same number can be held once for each ledger.
            if (LResult.Length > 0) return LResult ; 

            // Without a connection the database is not queried, so a cache miss returns whatever
            // the cache call gave back.
            if (_AccountingApplication.PastelDatabaseConnection.DatabaseConnection != null)
            {
                // The account number is put into the filter as it is, without quotes, after
                // "@<field> = ".
                LResult = _AccountingApplication.PastelDatabaseConnection.DatabaseConnection.GetFieldFromTableAsStr("LedgerMaster",
                                                                                                                     _AccountingApplication.PastelDatabaseConnection.PastelFieldNames.GL_AccDesc(),
                                                                                                                     "@" + _AccountingApplication.PastelDatabaseConnection.PastelFieldNames.GL_AccountNumber() + " = " + AGLAccountNumber);
                AddAccountDescriptionToCache("G", AGLAccountNumber, LResult);
            }
                                                                                                                                         
            return LResult;
        }

        public override String GetARAccountDescription(String AARAccountNumber)
        {
            if (AARAccountNumber.Length == 0) return "";
            //First try the fastest approach
            String LResult = GetAccountDescriptionFromCache("D", AARAccountNumber);
            if (LResult.Length > 0) return LResult ;

            // This runs without creating the application or checking the connection, so an earlier
            // call must already have set both up.
            LResult = _AccountingApplication.PastelDatabaseConnection.DatabaseConnection.GetFieldFromTableAsStr("CustomerMaster",
                                                                                                                 _AccountingApplication.PastelDatabaseConnection.PastelFieldNames.AR_AccDesc(),
                                                                                                                 "@" + _AccountingApplication.PastelDatabaseConnection.PastelFieldNames.AR_AccountNumber() + " = " + AARAccountNumber);
            AddAccountDescriptionToCache("D", AARAccountNumber, LResult);
            return LResult;
        }

        public override String GetAPAccountDescription(String AAPAccountNumber)
        {
            if (AAPAccountNumber.Length == 0) return "";
            //First try the fastest approach
            String LResult = GetAccountDescriptionFromCache("C", AAPAccountNumber);
            if (LResult.Length > 0) return LResult ;
             
            LResult = _AccountingApplication.PastelDatabaseConnection.DatabaseConnection.GetFieldFromTableAsStr("SupplierMaster",
                                                                                                                 _AccountingApplication.PastelDatabaseConnection.PastelFieldNames.AP_AccDesc(),
                                                                                                                 "@" + _AccountingApplication.PastelDatabaseConnection.PastelFieldNames.AP_AccountNumber() + " = " + AAPAccountNumber);
            AddAccountDescriptionToCache("C", AAPAccountNumber, LResult);
            return LResult;
        }

        public override String MaskGLAccountNumber(String AUnMaskedGLAccountNumber)
        {
            if (AUnMaskedGLAccountNumber.Length < 4)
            {
                return (AUnMaskedGLAccountNumber);
            }
                // Puts a slash after the fourth character, so "1000000" becomes "1000/000". Inputs
                // shorter than four characters come back unchanged.
                return (AUnMaskedGLAccountNumber.Insert(4, "/"));        

        }

        public override String AutoCompleteGLAccountNumber(String AGLAccountNumber)
        {
            if (AGLAccountNumber.Length == 7 )
            {
                return AGLAccountNumber;
            }
                // Pads to seven characters with zeros, so "1000" becomes "1000000". Longer input
                // is returned unchanged, because PadRight does not shorten a string.
                return (AGLAccountNumber.PadRight(7, '0'));
                
        }

        public override String NomalizeItemDescription(String AItemDescription)
        {
            // Static call, so it works whether or not _AccountingApplication exists.
            return TPastelApplication.NomalizeItemDescription(AItemDescription);
        }

        public override TTAXPercentage GetGLAccountNumberTaxDefaultRate(String AGLAccountNumber)
        {//Note Limitation (should be OK): We do not get the actual tax rates on the TransactionType (i.e. Proforma sale or whatever)
            return _AccountingApplication.GetGLAccountTaxDefaults(AGLAccountNumber);
        }

        public override void LoadCustomers(Dictionary<String, String> ACustomers)
        {
            TBtQuery LQry;
            LQry = new TBtQuery(_AccountingApplication.PastelDatabaseConnection.DatabaseConnection);
            LQry.Open("CustomerMaster", 
                      "",
                      new string[] { _AccountingApplication.PastelDatabaseConnection.PastelFieldNames.AR_AccountNumber() });
            String LCode = "";
            foreach (DataRow LRow in LQry.Query.Rows)
            {
                LCode = LQry.FieldAsStr( LRow, _AccountingApplication.PastelDatabaseConnection.PastelFieldNames.AR_AccountNumber() );
                // Only new codes are added, so codes already in the dictionary keep their entries.
                // Each code is stored as both key and value.
                if (!ACustomers.ContainsKey(LCode))
                {
                    ACustomers.Add(LCode, LCode);
                }                
            }
        }

        public override void LoadSuppliers(Dictionary<String ,String> ASuppliers)
        {
            TBtQuery LQry;
            LQry = new TBtQuery(_AccountingApplication.PastelDatabaseConnection.DatabaseConnection);
            LQry.Open("SupplierMaster",
                      "",
                      new string[] { _AccountingApplication.PastelDatabaseConnection.PastelFieldNames.AP_AccountNumber() });
            String LCode = "";
            foreach (DataRow LRow in LQry.Query.Rows)
            {
                LCode = LQry.FieldAsStr(LRow, _AccountingApplication.PastelDatabaseConnection.PastelFieldNames.AP_AccountNumber());
                if (!ASuppliers.ContainsKey(LCode))
                {
                    ASuppliers.Add(LCode, LCode);
                }
            }
        }

        public override void SetCurrentDirectory()
        {
            // The data path is set only when the folder exists; otherwise nothing changes.
            if (!System.IO.Directory.Exists(Company.DatabasePath)) return;
            TBtDatabase.SetDataPath(Company.DatabasePath);
        }

        public override String LookupCustomerAccountCode(String ADefaultValue, String ALayoutFileName)
        {
            String LResult = _AccountingApplication.PastelLookups.LookupCustomerAccountCode(ADefaultValue, ALayoutFileName); 
            return LResult; 
        }

        public override String LookupSupplierAccountCode(String ADefaultValue, String ALayoutFileName)
        {
            String LResult = _AccountingApplication.PastelLookups.LookupSupplierAccountCode(ADefaultValue, ALayoutFileName); 
            return LResult; 
        }

        public override bool IsValidGLAccountNumber(String AAccountNumber)
        {
            return _AccountingApplication.PastelDatabaseConnection.IsValidGLAccountNumber(AAccountNumber);
        }

        public override bool IsValidARAccountNumber(String AAccountNumber)
        {
            return _AccountingApplication.PastelDatabaseConnection.IsValidARAccountNumber(AAccountNumber);
        }

        public override bool IsValidAPAccountNumber(String AAccountNumber)
        {
            return _AccountingApplication.PastelDatabaseConnection.IsValidAPAccountNumber(AAccountNumber);
        }

        public override void LoadCostCodes(RepositoryItemLookUpEdit AItemLookUpEdit)
        {
            // Fills the cost-code lookup editor supplied by the caller from the Pastel cost codes.
            _AccountingApplication.PastelLookups.LoadComboCostCodes(AItemLookUpEdit);
        }

        private string GetExportFileName(TBankAccount ACurrentBankAccount)
        {
            string LExportFileName = "";

            FolderBrowserDialog LSaveDialog = new FolderBrowserDialog();
            LSaveDialog.RootFolder = Environment.SpecialFolder.MyComputer;
            // The last folder is remembered separately for each bank account, keyed by its
            // sequence number plus a fixed suffix.
            LSaveDialog.SelectedPath = TGlobal.GetRegistryStringValue(ACurrentBankAccount.BankAccountSeq.ToString() + "_dlgExportSaveInitialDirectory",
                                                                      "");
            
            string LFilename = "CB_" + ACurrentBankAccount.FileNameSegment;                        

            if (LSaveDialog.ShowDialog() != DialogResult.OK)
            {
                // An empty string means the dialog was cancelled; ExportTransactions checks for
                // this.
                return "";                
            }
            // The file name is "CB_" plus the account's file-name segment, placed in the chosen
            // folder.
            LExportFileName = LSaveDialog.SelectedPath + "\\" + LFilename;
            TGlobal.SetRegistryStringValue(ACurrentBankAccount.BankAccountSeq.ToString() + "_dlgExportSaveInitialDirectory",
                                           System.IO.Path.GetDirectoryName(LExportFileName));
                     
            return LExportFileName;
        }

        public override int ExportTransactions(TBankAccount ACurrentBankAccount, int ABatchSeq)
        {
                string LExportFileName = GetExportFileName(ACurrentBankAccount);
                if (LExportFileName.Length == 0) 
                {
                    // Returns 0 when the user cancels the folder dialog, without connecting to the
                    // database.
                    return 0;
                }

                TPastelCashbookBatch LPastelExportBatch = new TPastelCashbookBatch(ACurrentBankAccount);

                try
                {

                    LPastelExportBatch.OnWriteMessage += new TWriteMessage(WriteMessage);

                    // Connect is inside the outer try, so Disconnect in the finally block runs
                    // even if Connect throws.
                    AccessDatabaseConnection.Connect();

                    WriteMessage("------------------------------------------------------------------------");
                    WriteMessage("Start Export");
                    try
                    {
                       LPastelExportBatch.Export(LExportFileName, ABatchSeq);
                       // Returns the batch's sequence number after a successful export; a failed
                       // export returns 0 after logging the exception.
                       return LPastelExportBatch.BatchSeq;                       
                    }
                    catch (Exception ex)
                    {
                        WriteMessage("ERROR during export: " + ex.ToString());
                        return 0;
                    }
                
                }
                finally
                {
                     // This block runs after either return path, so the limit warning and the
                     // completion lines are written even when the export failed.
                     AccessDatabaseConnection.Disconnect();

                    if (LPastelExportBatch.MaxBatchCountReached)
                    {
                        // The limit comes from the company's MaxLinesInBatch; rows beyond it were
                        // left out of this export.
                        string LMessage = "Max Lines per Batch (" + ACurrentBankAccount.Company.MaxLinesInBatch.ToString() + ") was reached. Only the first " + ACurrentBankAccount.Company.MaxLinesInBatch.ToString() + " transactions were exported.";
                        WriteMessage(LMessage); 
                        MessageBox.Show(LMessage ,"Export", MessageBoxButtons.OK, MessageBoxIcon.Information); 
                    }

                    WriteMessage("Export Completed");
                    WriteMessage("------------------------------------------------------------------------");
                }           
        }

        public override int LookupUserID(int ADefaultValue, ref string AUserName, String ALayoutFileName)
        {
            int LResult =  _AccountingApplication.PastelLookups.LookupUserID(ADefaultValue, ref AUserName, ALayoutFileName); 
            return LResult; 
        }

        public override string GetUserName(int AUserID)
        {
            // Returns an empty name when there is no connection, instead of querying the database.
            if (_AccountingApplication.PastelDatabaseConnection.DatabaseConnection == null)
            {
                return "";
            }
            // Reads the Description column of the AccountUser row whose ID equals the given user
            // ID.
            return _AccountingApplication.PastelDatabaseConnection.DatabaseConnection.GetFieldFromTableAsStr("AccountUser",
                                                                                                              "Description",
                                                                                                              "@ID = " + AUserID.ToString());
        }

    }
}
