/*
 * Defines the byte codes for the kinds of statement transaction, turns them into a two-column
 * lookup table for a DevExpress lookup editor, and holds the fields of a single bank statement
 * transaction. TransactionTypesAsDataTable builds a fresh table on each call.
 * Config_colTransactionType binds that table to a lookup editor, so a stored byte code is shown as
 * its description.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace CashbookUtilities2.Model {
    public class StatementTransactions {
        /// <summary>
        /// These codes are what TStatementTransaction.TransactionType stores, and each one needs a
        /// matching row in TransactionTypesAsDataTable for a lookup to show its name.
        /// </summary>
        public const byte ctt_none = 0;
        public const byte ctt_cheque = 1;
        public const byte ctt_transfer = 2;
        public const byte ctt_receipt = 3;
        public const byte ctt_payment = 4;
        public const byte ctt_deposit = 5;
        
        /// <summary>
        /// Builds a new table on every call, with one row per code in code order; the byte column
        /// is the key that the lookup editor matches against.
        /// </summary>
        public static DataTable TransactionTypesAsDataTable() {
            DataTable r = new DataTable("TransactionTypes");
            r.Columns.Add(new DataColumn("TransactionType", System.Type.GetType("System.Byte")));
            r.Columns.Add(new DataColumn("Description", System.Type.GetType("System.String")));
            r.Rows.Add(new object[]{ctt_none, "None"});
            r.Rows.Add(new object[]{ctt_cheque, "Cheque"});
            r.Rows.Add(new object[]{ctt_transfer, "Transfer"});
            r.Rows.Add(new object[]{ctt_receipt, "Receipt"});
            r.Rows.Add(new object[]{ctt_payment, "Payment"});
            r.Rows.Add(new object[]{ctt_deposit, "Deposit"});
            return r;
        }

        /// <summary>
        /// The editor stores the TransactionType byte and shows Description. Clearing the columns
        /// first leaves Description as the only popup column, 75 pixels wide to fit the popup.
        /// </summary>
        public static void Config_colTransactionType(DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit ARepositoryItemLookUpEdit) {
            ARepositoryItemLookUpEdit.DataSource = TransactionTypesAsDataTable();
            ARepositoryItemLookUpEdit.DisplayMember = "Description";
            ARepositoryItemLookUpEdit.ValueMember = "TransactionType";
            ARepositoryItemLookUpEdit.PopupWidth = 75;
            ARepositoryItemLookUpEdit.Columns.Clear();
            ARepositoryItemLookUpEdit.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
                new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", "Description", 75)});
        }
    }
    
    /// <summary>
    /// The fields are public and set without checks; only ChequeNumber changes its input.
    /// </summary>
    public class TStatementTransaction {
        public int Period;
        public DateTime TrnDate;
        public double Amount;
        public int TaxType;
        public double TaxAmount;
        /// <summary>
        /// Holds one of the ctt_ codes from StatementTransactions.
        /// </summary>
        public byte TransactionType;
        public bool Hold;
        public bool IsAllocated;
        public bool NoAllocationIfAllocated;
        public BankAccount BankAccount;
        
        public string GDC="";
        public string AccountNumber="";

        private string _ChequeNumber="";
        public string ChequeNumber { 
            get { return _ChequeNumber; }
            set {
                // Trims, then keeps only the last 20 characters, so a 23-character number loses
                // its first 3. A null value throws on Trim.
                value=value.Trim();
                if (value.Length>20) value=value.Substring(value.Length-20);
                _ChequeNumber=value;
            }
        }

        private string _Reference="";
        public string Reference {
            get { return _Reference; }
            set {
                // Stored as given, with no trimming or length limit, unlike ChequeNumber.
                _Reference=value;
            }
        }

        public string Description="";
        
        public TStatementTransaction() {
        }
    }
}
