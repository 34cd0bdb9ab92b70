/*
 * Exports a bank account's cashbook transactions to a file for an accounting system, with derived
 * classes supplying the file format through the three abstract methods. Export picks the rows and
 * ExportQueryA drives the run. On a new export it creates a batch row, seeds the reference counter
 * from the bank account, lets the subclass process the rows, writes the rows back, and then writes
 * the file. A re-export reuses an existing batch number and skips all these database and counter
 * writes.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using landanix.Common;
using landanix.Database;
using landanix.Tools.StringHandling;

namespace CashbookUtilities2
{
    public abstract class TAccountingSystemCashbookBatch
    {
        protected bool _MaxBatchCountReached;

        TWriteMessage _OnWriteMessage;
        public bool MaxBatchCountReached
        {
            get
            {
                return _MaxBatchCountReached;
            }
        }
        public TWriteMessage OnWriteMessage
        {
            get
            {
                return _OnWriteMessage;
            }
            set
            {
                _OnWriteMessage = value;
            }
        }
        EventHandler _OnAfterExport;

        protected TBankAccount _BankAccount;
        protected int _BatchSeq;
        protected bool _HasErrors;
        protected int _NextReference;
        /// <summary>
        /// Called once per run with the open query and the progress bar already sized to its row
        /// count.
        /// </summary>
        protected abstract void ExportQuery(TOLEDBQuery ASQLQuery, string AFileName, bool AIsReExport);
        protected abstract void ExportRecords(String AFileName);
        protected abstract bool HasTransactionsToExport();

        public EventHandler OnAfterExport
        {
            get
            {
                return _OnAfterExport;
            }
            set
            {
                _OnAfterExport = value;
            }
        }

        public int BatchSeq
        {
            get
            {
                return _BatchSeq;
            }
        }
        public bool HasErrors
        {
            get
            {
                return _HasErrors;
            }
        }

        public TAccountingSystemCashbookBatch(TBankAccount ABankAccount)
        {
            _BankAccount = ABankAccount;
        }


        /// <summary>
        /// Messages are dropped when no OnWriteMessage handler is set.
        /// </summary>
        protected void WriteMessage(String AMessage)
        {
            if (_OnWriteMessage != null)
            {
                _OnWriteMessage(AMessage);
            }
        }

        /// <summary>
        /// Inserts a tblBatch row for the file, bank account and company. ExecuteQueryIdentity's
        /// result becomes the batch number assigned to _BatchSeq.
        /// </summary>
        protected int CreateNewBatch(string AFileName)
        {
            TOLEDBDatabaseConnection Db = _BankAccount.Company.AccessDatabaseConnection;
            return Db.ExecuteQueryIdentity(TStringHandling.Format(
                "insert into tblBatch (FileName, BankAccountSeq, CompanyGuid) values ({0}, {1}, {2})",
                new object[] { _BankAccount.Company.AccessDatabaseConnection.SQLFormatString(AFileName), 
                                        _BankAccount.BankAccountSeq, 
                                        _BankAccount.Company.AccessDatabaseConnection.SQLFormatGUID(_BankAccount.Company.CompanyGuid)}));
        }
        /// <summary>
        /// An ABatchSeq of 0 exports the account's pending transactions under a new batch. A
        /// positive value re-exports the rows already stored under that batch.
        /// </summary>
        public void Export(string AFileName, int ABatchSeq)
        {
            TOLEDBQuery SQLQuery = new TOLEDBQuery("lCBTransactions", _BankAccount.Company.AccessDatabaseConnection);
            try
            {
                if (ABatchSeq == 0) // Export selected transactions
                {
                    // Pending means not on hold, not yet sent and not split.
                    SQLQuery.OpenQuery(TStringHandling.Format("select * from tblTransaction where BankAccountSeq={0} and Hold=0 and SentToAccountingSystem=0 and IsSplit=0", new object[] { _BankAccount.BankAccountSeq }));
                }
                else  // Export specific batch
                {
                    // Set before the run so the subclass sees the batch being re-exported.
                    _BatchSeq = ABatchSeq;
                    SQLQuery.OpenQuery(TStringHandling.Format("select * from tblTransaction where BatchSeq={0}", new object[] { ABatchSeq }));
                }

                ExportQueryA(SQLQuery, AFileName, ABatchSeq > 0);
            }
            finally
            {
                // Runs even if the export throws, so the query is closed and the progress bar is
                // cleared.
                SQLQuery.CloseQuery();
                _BankAccount.Company.ProgressBarTools.UpdateProgressBar(0); // Clear the progress bar
            }
        }

        /// <summary>
        /// ATransactionReference must not be null, because its Length is read. Only an empty
        /// reference takes a generated one: with _NextReference at 42, an amount of -10 gives
        /// "P0000042" and leaves the counter at 43, while a zero or positive amount gives an "R"
        /// prefix.
        /// </summary>
        protected string GetNextReference(string ATransactionReference, double AAmount)
        {
            if (ATransactionReference.Length > 0)
            {
                return ATransactionReference;
            }
            else
            {
                return (AAmount < 0 ? "P" : "R") + (_NextReference++).ToString("0000000");
            }
        }

        private void ExportQueryA(TOLEDBQuery ASQLQuery, string AFileName, bool AIsReExport)
        {
            if (ASQLQuery.RecordCount == 0)
            {
                // An empty query only shows this message, so no batch is created and OnAfterExport
                // is not raised.
                WriteMessage("The are no transactions to export for this Bank Account.");
                MessageBox.Show("The are no transactions to export for this Bank Account.");
            }
            else
            {
                // OleDb binds the ? placeholders by position, so the Add calls must stay in this
                // order. Each parameter takes its value from the DataTable column of the same
                // name.
                ASQLQuery.UpdateCommand.CommandText = "update tblTransaction set SentToAccountingSystem=?, BatchSeq=?, Period=?, Reference=? where TransactionSeq=?";
                ((OleDbCommand)ASQLQuery.UpdateCommand).Parameters.Add("SentToAccountingSystem", OleDbType.Integer, 0, "SentToAccountingSystem");
                ((OleDbCommand)ASQLQuery.UpdateCommand).Parameters.Add("BatchSeq", OleDbType.Integer, 0, "BatchSeq");
                ((OleDbCommand)ASQLQuery.UpdateCommand).Parameters.Add("Period", OleDbType.Integer, 0, "Period");
                ((OleDbCommand)ASQLQuery.UpdateCommand).Parameters.Add("Reference", OleDbType.VarChar, 20, "Reference");
                ((OleDbCommand)ASQLQuery.UpdateCommand).Parameters.Add("TransactionSeq", OleDbType.Integer, 0, "TransactionSeq");

                _HasErrors = false;

                if (!AIsReExport)
                {
                    // Must come before ExportQuery so the subclass can stamp rows with the new
                    // batch number.
                    _BatchSeq = CreateNewBatch(AFileName);
                }

                if (!AIsReExport)
                {
                    _NextReference = _BankAccount.NextReference;
                }

                _BankAccount.Company.ProgressBarTools.InitProgressBar(0, ASQLQuery.Query.Rows.Count);
                ExportQuery(ASQLQuery, AFileName, AIsReExport);

                if (!AIsReExport)
                {
                    ((OleDbDataAdapter)ASQLQuery.DataAdapter).Update(ASQLQuery.Query);
                }

                if (!HasTransactionsToExport())
                {
                    WriteMessage("No transactions were added to the export list.");
                    // Returns before the file is written, the counter is saved and OnAfterExport
                    // is raised. Any batch row and row updates made above stay in the database.
                    _BatchSeq = 0;
                    return;
                }

                ExportRecords(AFileName);

                if (!AIsReExport)
                {
                    // Saves the advanced counter so the next export continues the numbering.
                    _BankAccount.NextReference = _NextReference;
                }

                if (OnAfterExport != null)
                {
                    OnAfterExport(this, new EventArgs());
                }
            }
        }
    }
}
