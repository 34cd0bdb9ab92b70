using System;
using System.Data;

using landanix.Database;
using landanix.Tools.RegEdit;
using ZalviNix;

namespace landanix.BtLibA.Pastel
{
/// <summary>
/// Connection settings for a Pastel data folder. Clear puts every field back to its initial state,
/// and IsPastelPartner returns to true, the same as its field initializer.
/// </summary>
public class TPastelDatabaseParams : TDatabaseParameters
    {
        public TPastelVersion PastelVersion;
        public string PastelDBPath;

        public override void Clear()
        {
            base.Clear();
            PastelVersion = TPastelVersion.vNone;
            IsPastelPartner = true;
            PastelDBPath = "";
        }
        public bool IsPastelPartner = true;
    }
    
    public class TPastelApplication : TelneMex.TAccountingApplication
    {
        #region Constructors

        readonly TPastelDatabaseConnection _PastelDatabaseConnection;

        public TPastelApplication(TPastelDatabaseConnection APastelDatabaseConnection)
        {
            _PastelDatabaseConnection = APastelDatabaseConnection;
        }

        /// <summary>
        /// Will Create its DatabaseConnection
        /// </summary>
        /// <param name="ADataPath"></param>
        public TPastelApplication(string ADataPath, TPastelVersion APastelVersion, bool AIsPastelPartner)
        {
            _PastelDatabaseConnection = new TPastelDatabaseConnection(APastelVersion);
            _PastelDatabaseConnection.IsPastelPartner = AIsPastelPartner;

            // If the path fails this check, CreateDatabaseConnection is never called. The
            // connection object still exists, but it has not been set up for any folder.
            if (TBtDatabase.IsDataPathValid(ADataPath))
            {
                _PastelDatabaseConnection.CreateDatabaseConnection(ADataPath);
            }
        }


        #endregion

        #region Utility Functions

        /// <value>DataBaseConnection</value>
        public TPastelDatabaseConnection PastelDatabaseConnection
        {
            get
            {
                return _PastelDatabaseConnection;
            }
        }

        private PastelLookups _PastelLookups;
        public PastelLookups PastelLookups
        {
            get
            {
                // Built on first read and then kept for the life of this object. TAXTable,
                // MultiCurrency and FiscalCalendar follow the same pattern.
                if (_PastelLookups == null)
                {
                    _PastelLookups = new PastelLookups(this);
                }
                return _PastelLookups;
            }
        }

        PastelAccountingTaxTable _TAXTable;
        public PastelAccountingTaxTable TAXTable
        {
            get
            {
                if (_TAXTable == null)
                {
                    _TAXTable = new PastelAccountingTaxTable(_PastelDatabaseConnection);
                }
                return _TAXTable;
            }
        }

        string _HomeCurrency;
        public string HomeCurrency
        {
            get
            {
                return _HomeCurrency;
            }
            set
            {
                _HomeCurrency = value;
            }
        }

        TMultiCurrency _MultiCurrency;
        public TMultiCurrency MultiCurrency
        {
            get
            {
                // The home currency is handed over once, when this is first built. Assigning
                // HomeCurrency later does not reach the existing instance, so set it before the
                // first read.
                if (_MultiCurrency == null)
                {
                    _MultiCurrency = new TMultiCurrency(
                        _PastelDatabaseConnection,
                        _HomeCurrency);
                }
                return _MultiCurrency;
            }
        }

        TPastelAccountingFiscalCalendar _FiscalCalendar;
        public TPastelAccountingFiscalCalendar FiscalCalendar
        {
            get
            {
                if (_FiscalCalendar == null)
                {
                    _FiscalCalendar = new TPastelAccountingFiscalCalendar(_PastelDatabaseConnection);
                }
                return _FiscalCalendar;
            }
        }

        public int UserID { get; set; }

        #region Mask Functions

        /// <summary>
        /// Masks an GL account code in the correct format for the current system.
        /// </summary>
        /// <param name="AGLAccountCode">GL Account to mask. This must be a 7 character unmasked account code.</param>
        /// <returns>Masked GL Account code</returns>
        public static string MaskGLAccountCode(string AGLAccountCode)
        {
            // Codes shorter than 4 characters come back unchanged. Otherwise a slash goes after
            // the fourth character, so "1000000" becomes "1000/000" and "1000" becomes "1000/". A
            // null code throws.
            if(AGLAccountCode.Length < 4)
            {
                return AGLAccountCode;
            }
            return AGLAccountCode.Insert(4, "/");
        }

        /// <summary>
        /// Attempts to fill an unmasked GL account code to a 7 character GL account code by appending 0's until the correct length is reached
        /// </summary>
        public static string AutoCompleteGLAccountCode(string AGLAccountCode)
        {
            // PadRight never truncates, so codes longer than 7 characters come back as given.
            // Shorter codes are filled with zeros, so "10" becomes "1000000".
            if(AGLAccountCode.Length == 7)
            {
                return AGLAccountCode;
            }
            return AGLAccountCode.PadRight(7, '0');
        }


        /// <summary>
        /// Replaces &amp;amp; with &amp;, double quotes with single quotes and commas with semicolons to normalize the text
        /// </summary>
        public static string NomalizeItemDescription(string AItemDescription)
        {
            // "&amp;" is unescaped in a single pass before the other replacements. So 'A "B", C
            // &amp; D' gives "A 'B'; C & D", while "&amp;amp;" only drops to "&amp;".
            var LValue = AItemDescription.Replace("&amp;", "&");
            return LValue.Replace('"', '\'').Replace(',', ';');
        }

        #endregion

        #region Ledger Parameters

        /// <summary>
        /// Gets the value of the paramter for the spesified parameter in the LedgerParameters table
        /// </summary>
        /// <param name="AParameterName"></param>
        /// <returns></returns>
        public string GetLedgerParameterAsStr(string AParameterName)
        {
            // The result is cast, not converted, so the parameter must come back as a string or
            // null.
            return (string)PastelDatabaseConnection.DatabaseConnection.GetColumnValueFmt("LedgerParameters", "", AParameterName);
        }

        /// <summary>
        /// Gets the value of the paramter for the spesified parameter in the TaxParameters table
        /// </summary>
        /// <param name="AParameterName"></param>
        public string GetTaxParameterAsStr(string AParameterName)
        {
            return (string)PastelDatabaseConnection.DatabaseConnection.GetColumnValueFmt("TaxParameters", "", AParameterName);
        }

        #endregion

        //Tax Functionality ==============

        /// <summary>
        /// Gen tax defaults for an account
        /// </summary>
        /// <param name="AGLAccount"></param>
        public TelneMex.TTAXPercentage GetGLAccountTaxDefaults(string AGLAccount)
        {
            TBtQuery LQuery1 = new TBtQuery(_PastelDatabaseConnection.DatabaseConnection);
            TPastelFieldNames PAF = _PastelDatabaseConnection.PastelFieldNames;
            // The filter matches the version-specific account column (Number on v6 and v7,
            // AccNumber otherwise) against the code exactly as passed in.
            LQuery1.Open("LedgerMaster",
                "@" + PAF.GL_AccountNumber() + " = " + AGLAccount,
                PAF.GL_TaxType(), PAF.GL_DefaultTax());

            TelneMex.TTAXPercentage LString;
            // TaxType -1 marks an account with no LedgerMaster row. In that case TAXPercentage is
            // left at its default.
            LString = new TelneMex.TTAXPercentage
            {
                TaxType = -1
            };

            if (LQuery1.Query.Rows.Count == 0)
            {
                return LString;
            }

            // Only the first matching row is used.
            DataRow LRow = LQuery1.Query.Rows[0];
            LString.TaxType = LQuery1.FieldAsInt(LRow, PAF.GL_TaxType());
            LString.TAXPercentage = TAXTable.TaxTypeToRate(LString.TaxType);

            return LString;
        }

        #endregion
    }
}
