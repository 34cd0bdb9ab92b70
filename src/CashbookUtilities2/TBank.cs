/*
 * Loads one bank's name and cheque-payment search strings from tblBank, and maps bank types to
 * statement importers and to the statement layouts each bank offers. Setting BankSeq to a positive
 * value runs Load through the connection passed to the constructor. GetLayoutTypes lists layout
 * names, which fill a combo box or a data table. Each name's 1-based position is the value of the
 * matching layout enum, and ComboToBankLayoutType turns a combo selection back into that value.
 */
using System;
using System.Collections.Generic;
using CashbookUtilities2.ImportLogic;
using landanix.Database;

namespace CashbookUtilities2 {
    public class Bank {
        private TOLEDBDatabaseConnection _AccessDatabaseConnection;
        
        public TOLEDBDatabaseConnection AccessDatabaseConnection {
            get { return _AccessDatabaseConnection; }
        }

        public Bank(TOLEDBDatabaseConnection AAccessDatabaseConnection) {
            _AccessDatabaseConnection = AAccessDatabaseConnection; 
        }
        
        /// <summary>
        /// The combo helpers also read this value as a BankType.
        /// </summary>
        private int _BankSeq;
        public int BankSeq {
            get { return _BankSeq; }
            set {
                // A positive value reloads from tblBank at once; zero or a negative value is
                // stored without loading, so the name and search strings from any earlier load
                // remain.
                _BankSeq = value;
                if (_BankSeq > 0) {
                    Load();
                }
            }
        }
        
        private string _BankName;
        public string BankName {
            get { return _BankName; }
        }
        
        /// <summary>
        /// The comma-separated tblBank field split into parts, so "CHQ,CHEQUE" gives two entries;
        /// it stays null until a row has been loaded.
        /// </summary>
        private string[] _ChequePaymentSearchString;
        public string[] ChequePaymentSearchString {
            get { return _ChequePaymentSearchString; }
        }
        
        /// <summary>
        /// GetLayoutTypes casts a BankSeq directly to this enum, so these numbers double as BankSeq
        /// values.
        /// </summary>
        public enum BankType {btFNB=1,btABSA=2,btNedbank=3, btStandardBank=4, btInvestect=5, btMercantile=6, btNetcash=7, btCapitec=8, btBoE=9, btGeneric=10};
        public const byte cOFXLayout = 1;
        /// <summary>
        /// Layout enum values start at 1 and follow the order of that bank's names in
        /// GetLayoutTypes, so a combo position plus one gives the layout.
        /// </summary>
        public enum TFNBLayoutType { ltOFX=1, ltNormal=2, ltCreditCard=3, ltEMailed=4 };
        public enum TABSALayoutType { ltOFX=1, ltNormalStarSeparated=2, ltNormalCommaSeparated=3, ltDebitOrderCtlFile=4};
        public enum TNedbankLayoutType { ltOFX=1, ltNormal=2, ltNedinformASCII=3};
        public enum TStandardBankLayoutType { ltOFX=1, ltNormal=2, ltBusiness=3, ltCSVSAP=4 };
        public enum TInvestecLayoutType { ltOFX=1, ltBusiness=2, ltLoan=3, ltCreditCard=4 };
        public enum TMercantileLayoutType { ltOFX=1, ltNormal=2 };
        public enum TNetcashLayoutType { ltOFX=1, ltNormal=2 };
        
        /// <summary>
        /// Capitec, BoE and Generic share the custom-layout importer. Any value outside the enum
        /// returns null, so callers must check the result.
        /// </summary>
        public static BankStatementImport GetBankStatementImport(Bank.BankType ABankType, String AFileName) {
            BankStatementImport r;
            switch(ABankType) {
                case Bank.BankType.btFNB:
                    r=new TFNBBankStatementImport(AFileName);
                    break;
                case Bank.BankType.btABSA:
                    r=new TABSABankStatementImport(AFileName);
                    break;
                case Bank.BankType.btNedbank:
                    r=new TNedbankBankStatementImport(AFileName);
                    break;
                case Bank.BankType.btStandardBank:
                    r=new TStandardBankBankStatementImport(AFileName);
                    break;
                case Bank.BankType.btInvestect:
                    r=new TInvestectBankStatementImport(AFileName);
                    break;
                case Bank.BankType.btMercantile:
                    r=new TMercantileBankStatementImport(AFileName);
                    break;
                case Bank.BankType.btNetcash:
                    r=new TNetcashStatementImport(AFileName);
                    break;
                case Bank.BankType.btCapitec:
                case Bank.BankType.btBoE:
                case Bank.BankType.btGeneric:
                    r=new TCustomLayoutStatementImport(AFileName);
                    break;
                default:
                    r = null;
                    break;
            }
            return r;
            
        }
        
        /// <summary>
        /// Names are listed in layout-code order: for FNB, index 1, "Normal Statement (CSV)", is
        /// code 2, ltNormal. Banks without a list, such as Capitec, get one placeholder entry.
        /// </summary>
        public string[] GetLayoutTypes(int ABankSeq) {
            switch((BankType)ABankSeq) {
                case BankType.btFNB:
                    return new string[] {"Microsoft Money (OFX)", "Normal Statement (CSV)", "Credit Card Statement (CSV)", "E-Mailed Statement"};
                case BankType.btABSA:
                    return new string[] { "Microsoft Money (OFX)", "Normal Statement (ASCII*)", "Normal Statement (CSV)", "Debit Orders (CTL)" };
                case BankType.btNedbank:
                    return new string[] { "Microsoft Money (OFX)", "Normal Statement (CSV)", "NedInform (ASCII)" };
                case BankType.btStandardBank:
                    return new string[] { "Microsoft Money (OFX)", "Normal Statement (CSV)", "Business (CSV)", "CSV (SAP)" };
                case BankType.btInvestect:
                    return new string[] { "Microsoft Money (OFX)", "Business Statement (CSV)", "Loan Account (CSV)", "Credit Card Statement (CSV)" };
                case BankType.btMercantile:
                    return new string[] { "Microsoft Money (OFX)", "Normal Statement (CSV)" };
                case BankType.btNetcash:
                    return new string[] { "Microsoft Money (OFX)", "Transaction Download (TAB)" };
                default:
                    return new string[] { "No layout defined." };
            }            
        }
        
        /// <summary>
        /// Rows are numbered from 1 in list order, so LayoutSeq equals the layout enum value; the
        /// placeholder list gives a single row with LayoutSeq 1.
        /// </summary>
        public System.Data.DataTable GetLayoutTypesAsDataTable(int ABankSeq) {
            string[] lLayoutTypes = GetLayoutTypes(ABankSeq);
            System.Data.DataTable r = new System.Data.DataTable("StatementLayout");
            r.Columns.Add(new System.Data.DataColumn("LayoutSeq", System.Type.GetType("System.Byte")));
            r.Columns.Add(new System.Data.DataColumn("LayoutName", System.Type.GetType("System.String")));
            int lLayoutSeq = 1;
            foreach (string lLayoutName in lLayoutTypes) {
                r.Rows.Add(new object[] { lLayoutSeq++, lLayoutName });
            }
            return r;
        }

        /// <summary>
        /// Fills from the current BankSeq, so BankSeq must be set before calling; earlier items are
        /// cleared first.
        /// </summary>
        public void BankLayoutTypesCombo(System.Windows.Forms.DataGridViewComboBoxColumn AComboBox) {
            AComboBox.Items.Clear();
            AComboBox.Items.AddRange(GetLayoutTypes(_BankSeq));
        }
        
        public void BankLayoutTypesCombo(System.Windows.Forms.ComboBox AComboBox) {
            AComboBox.Items.Clear();
            AComboBox.Items.AddRange(GetLayoutTypes(_BankSeq));
        }
        
        /// <summary>
        /// Returns 0 when nothing is selected, otherwise the position plus one; the third ABSA
        /// item, at index 2, gives 3, ltNormalCommaSeparated.
        /// </summary>
        public byte ComboToBankLayoutType(System.Windows.Forms.ComboBox AComboBox) {
            if (AComboBox.SelectedIndex==-1) return 0;
            return (byte)(AComboBox.SelectedIndex+1);
        }
        
        
        /// <summary>
        /// Reads the tblBank row for the current BankSeq, using only row 0. If there is no row, it
        /// returns early and the earlier values stay in place.
        /// </summary>
        public void Load() {
            TOLEDBQuery lQryBank=new TOLEDBQuery("tblBank",AccessDatabaseConnection);
            lQryBank.OpenQuery("select * from tblBank where BankSeq="+BankSeq.ToString());
            if (lQryBank.RecordCount == 0) return;
            _BankName=lQryBank.FieldAsStr(0,"BankName");
            _ChequePaymentSearchString=lQryBank.FieldAsStr(0,"ChequePaymentSearchString").Split(',');
        }
    }
}
