/*
 * Turns the rows of a transaction query into cashbook transactions and writes them out as CSV
 * import files. ExportQuery walks the rows and skips those with a blank account. It caps payments
 * (negative amounts) and receipts (positive amounts) separately at the company's maximum lines per
 * batch. It fills in each transaction it keeps, adds it to a list and, unless re-exporting, stamps
 * the row with this batch and marks it as sent. ExportRecords then splits that list across four
 * CSV files, by receipt or payment and by whether the period is positive. HasTransactionsToExport
 * reads the same list, so ExportQuery has to fill it before the other two are useful.
 */
using System;
using System.Collections.Generic;
using TelneMex;
using landanix.BtLibA.Pastel;
using landanix.Tools.StringHandling;

namespace CashbookUtilities2
{
    public class TPastelCashbookBatch : TAccountingSystemCashbookBatch
    {

        /// <summary>
        /// Filled by ExportQuery and read by ExportRecords and HasTransactionsToExport. Nothing in
        /// this class clears it, so a second ExportQuery call on the same instance adds to the same
        /// list.
        /// </summary>
        List<TPastelCashbookTransaction> _PastelCashbookTransactions = new List<TPastelCashbookTransaction>();

        public TPastelCashbookBatch(TBankAccount ABankAccount)
            : base(ABankAccount)
        {

        }

        protected override void ExportQuery(landanix.Database.TOLEDBQuery ASQLQuery, string AFileName, bool AIsReExport)
        {

            // Separate counters for each sign. A zero amount increments neither, so it never
            // counts toward filling a batch.
            int _PaymentTransactionCount = 0;
            int _ReceivedTransactionCount = 0;

            // Once set, these flags stay set for the rest of the loop.
            bool _MaxPaymentBatchesReached = false;
            bool _MaxReceiptBatchesReached = false;

            for (int _TransactionCounter = 0; _TransactionCounter < ASQLQuery.Query.Rows.Count; _TransactionCounter++)
            {
                // Updated with the row index for every row, including rows that are later skipped.
                this._BankAccount.Company.ProgressBarTools.UpdateProgressBar(_TransactionCounter);

                TPastelCashbookTransaction _PastelCashbookTransaction = new TPastelCashbookTransaction();

                _PastelCashbookTransaction.AccountNumber    = ASQLQuery.FieldAsStr(_TransactionCounter, "AccountNumber");
                _PastelCashbookTransaction.Description      = PastelCashbook.FormatTransactionDescription(ASQLQuery.FieldAsStr(_TransactionCounter, "Description"));
                _PastelCashbookTransaction.Amount           = ASQLQuery.FieldAsFloat(_TransactionCounter, "Amount");

                // Blank-account rows are reported and skipped before any cap check. They never
                // count toward a batch and their row is never stamped.
                if (_PastelCashbookTransaction.AccountNumber.Length == 0)
                {
                    WriteMessage(TStringHandling.Format(
                        "Ignored (Account Number is blank) [Description: {0}] [Amount: {1}]", 
                        _PastelCashbookTransaction.Description, 
                        _PastelCashbookTransaction.Amount.ToString("c")));
                }
                else
                {
                    // The loop ends early only once both batches are full. Any remaining rows are
                    // left unread and unchanged.
                    if (_MaxPaymentBatchesReached && _MaxReceiptBatchesReached)
                    {
                        break;
                    }
                    else if ((!_MaxPaymentBatchesReached || !(_PastelCashbookTransaction.Amount < 0)) && 
                             (!_MaxReceiptBatchesReached || !(_PastelCashbookTransaction.Amount > 0)))
                    {
                        // Rows reach this point only while their own sign's batch still has room.
                        // A row whose batch is already full is passed over without a message,
                        // while scanning goes on for the other sign.
                        if (_PastelCashbookTransaction.Amount < 0)
                        {
                            _PaymentTransactionCount += 1;
                        }

                        if (_PastelCashbookTransaction.Amount > 0)
                        {
                            _ReceivedTransactionCount += 1;
                        }

                        // The counter is raised before this test. With MaxLinesInBatch of 3, the
                        // fourth payment makes the count 4, which is greater than 3, so that
                        // payment is not added and the flag is set. Each batch therefore keeps at
                        // most MaxLinesInBatch lines. A zero amount matches neither test and falls
                        // through to be exported.
                        if (_PastelCashbookTransaction.Amount < 0 && _PaymentTransactionCount > this._BankAccount.Company.MaxLinesInBatch)
                        {
                            /* Payment Batch is full */

                            WriteMessage("Maximum Number of lines for a batch (" + this._BankAccount.Company.MaxLinesInBatch.ToString() + ") has been reached for the Payments batch. No more transactions will be added to this batch.");

                            // Records on the inherited field that a cap was hit during this
                            // export.
                            this._MaxBatchCountReached = true;

                            _MaxPaymentBatchesReached = true;
                        }
                        else if (_PastelCashbookTransaction.Amount > 0 && _ReceivedTransactionCount > this._BankAccount.Company.MaxLinesInBatch)
                        {
                            /* Receipts Batch is full */

                            WriteMessage("Maximum Number of lines for a batch (" + this._BankAccount.Company.MaxLinesInBatch.ToString() + ") has been reached for the Receipts batch. No more transactions will be added to this batch.");

                            this._MaxBatchCountReached = true;

                            _MaxReceiptBatchesReached = true;
                        }
                        else
                        {
                            // On a re-export the rows keep their existing batch and sent values.
                            // Only a first export stamps them with this batch's sequence.
                            if (!AIsReExport)
                            {
                                ASQLQuery.Query.Rows[_TransactionCounter]["BatchSeq"] = _BatchSeq;
                                ASQLQuery.Query.Rows[_TransactionCounter]["SentToAccountingSystem"] = 1;
                            }

                            _PastelCashbookTransaction.TransactionSeq   = ASQLQuery.FieldAsInt(_TransactionCounter, "TransactionSeq");
                            _PastelCashbookTransaction.TrnDate          = ASQLQuery.FieldAsDateTime(_TransactionCounter, "TrnDate");
                            // A stored period of zero is replaced by the fiscal calendar's period
                            // for the transaction date. Any nonzero value, including a negative
                            // one, is kept as stored.
                            _PastelCashbookTransaction.Period           = ASQLQuery.FieldAsInt(_TransactionCounter, "Period") == 0 ? this._BankAccount.Company.AccountingSystem.FiscalCalendar.GetPeriodForDate(_PastelCashbookTransaction.TrnDate) : ASQLQuery.FieldAsInt(_TransactionCounter, "Period");

                            int _TemporaryPeriodCheckInt = ASQLQuery.FieldAsInt(_TransactionCounter, "Period");

                            // Writes the derived period back to the row, which can only differ
                            // when the stored period was zero. This happens on re-exports as well.
                            if (_TemporaryPeriodCheckInt.CompareTo(_PastelCashbookTransaction.Period) != 0)
                            {
                                ASQLQuery.Query.Rows[_TransactionCounter]["Period"] = _PastelCashbookTransaction.Period;
                            }

                            // A GDC code of "T" is exported as "G". Every other code passes
                            // through unchanged.
                            _PastelCashbookTransaction.GDC              = ASQLQuery.FieldAsStr(_TransactionCounter, "GDC") == "T" ? "G" : ASQLQuery.FieldAsStr(_TransactionCounter, "GDC");
                            // The stored reference and the amount go to the inherited
                            // GetNextReference. If the result differs from the row's reference,
                            // the row is updated so the two match.
                            _PastelCashbookTransaction.Reference        = GetNextReference(ASQLQuery.FieldAsStr(_TransactionCounter, "Reference"), _PastelCashbookTransaction.Amount);

                            if (_PastelCashbookTransaction.Reference.CompareTo(ASQLQuery.Query.Rows[_TransactionCounter]["Reference"].ToString()) != 0)
                            {
                                ASQLQuery.Query.Rows[_TransactionCounter]["Reference"] = _PastelCashbookTransaction.Reference;
                            }

                            _PastelCashbookTransaction.TaxType          = ASQLQuery.FieldAsInt(_TransactionCounter, "TaxType");
                            _PastelCashbookTransaction.TaxAmount        = ASQLQuery.FieldAsFloat(_TransactionCounter, "TaxAmount");
                            // From here on, every exported line gets fixed values: no open item,
                            // the bank's GL account as contra, exchange rates of 1, batch ID 0 and
                            // no discount.
                            _PastelCashbookTransaction.OpenItem         = "";
                            _PastelCashbookTransaction.CostCode         = ASQLQuery.FieldAsStr(_TransactionCounter, "CostCode");

                            _PastelCashbookTransaction.ContraAccount    = this._BankAccount.GLAccountNumber;
                            _PastelCashbookTransaction.ExchangeRate     = 1;
                            _PastelCashbookTransaction.BankEchangeRate  = 1;

                            _PastelCashbookTransaction.BatchID          = 0;
                            _PastelCashbookTransaction.DiscountTaxType  = 0;
                            _PastelCashbookTransaction.DiscountAmount   = 0;

                            // Equal to Amount because the exchange rate is fixed at 1.
                            _PastelCashbookTransaction.HomeAmount       = _PastelCashbookTransaction.Amount;

                            _PastelCashbookTransactions.Add(_PastelCashbookTransaction);

                            WriteMessage("Exported: [Description: " + _PastelCashbookTransaction.Description + "][Ref: " + _PastelCashbookTransaction.Reference + "][Amount: " + _PastelCashbookTransaction.Amount.ToString("c") + "]");

                        }
                    }
                }
            }
        }

        protected override void ExportRecords(string AFileName)
        {
            // Names are built from AFileName, a label and the batch sequence padded to five
            // digits. For example, batch 42 gives AFileName + "_Receipts_00042.csv".
            landanix.ImportExport.TImportExportCSVFile _ReceiptsImportExportCSVFile = new landanix.ImportExport.TImportExportCSVFile((AFileName + "_Receipts_" + this._BatchSeq.ToString("00000") + ".csv"));
            landanix.ImportExport.TImportExportCSVFile _PaymentsImportExportCSVFile = new landanix.ImportExport.TImportExportCSVFile((AFileName + "_Payments_" + this._BatchSeq.ToString("00000") + ".csv"));

            landanix.ImportExport.TImportExportCSVFile _ReceiptsLastYearImportExportCSVFile = new landanix.ImportExport.TImportExportCSVFile((AFileName + "_Receipts__LastYear_" + this._BatchSeq.ToString("00000") + ".csv"));
            landanix.ImportExport.TImportExportCSVFile _PaymentsLastYearImportExportCSVFile = new landanix.ImportExport.TImportExportCSVFile((AFileName + "_Payments__LastYear_" + this._BatchSeq.ToString("00000") + ".csv"));

            bool _IsReceipt;

            foreach(TPastelCashbookTransaction _PastelCashbookTransaction in this._PastelCashbookTransactions)
            {
                // A transaction counts as a receipt when its GDC maps to Debtor, or to
                // TransferAccount or CreditBalanceDebtor with a positive amount. The conditional
                // form is equivalent to an OR of these three tests. Everything else, including all
                // other GDC codes, goes to payments.
                _IsReceipt = (TGDC.GDCCharToGDC(_PastelCashbookTransaction.GDC) == TGDC.GDC.Debtor) || 
                             (TGDC.GDCCharToGDC(_PastelCashbookTransaction.GDC) == TGDC.GDC.TransferAccount && _PastelCashbookTransaction.Amount > 0) ? true : 
                             (TGDC.GDCCharToGDC(_PastelCashbookTransaction.GDC) == TGDC.GDC.CreditBalanceDebtor && _PastelCashbookTransaction.Amount > 0);


                // A positive period sends the line to the current files. A zero or negative period
                // sends it to the LastYear files.
                if (_PastelCashbookTransaction.Period > 0)
                {
                    if (_IsReceipt)
                    {
                        AddExportRecord(_ReceiptsImportExportCSVFile, _PastelCashbookTransaction);
                    }
                    else
                    {
                        AddExportRecord(_PaymentsImportExportCSVFile, _PastelCashbookTransaction);
                    }
                }
                else
                {
                    if (_IsReceipt)
                    {
                        AddExportRecord(_ReceiptsLastYearImportExportCSVFile, _PastelCashbookTransaction);
                    }
                    else
                    {
                        AddExportRecord(_PaymentsLastYearImportExportCSVFile, _PastelCashbookTransaction);
                    }
                }
            }

            // Export is called on all four files, whether or not any record was added to them.
            _ReceiptsImportExportCSVFile.Export();
            _PaymentsImportExportCSVFile.Export();

            _ReceiptsLastYearImportExportCSVFile.Export();
            _PaymentsLastYearImportExportCSVFile.Export();
        }

        private void AddExportRecord(landanix.ImportExport.TImportExportCSVFile AImportExportCSVFile, TPastelCashbookTransaction APastelCashbookTransaction)
        {
            // The period is written as its absolute value, so a period of -2 appears as 2 in a
            // LastYear file. Amount, tax, discount and home amount are sign-flipped, so a payment
            // of -250.00 is written as 250.00 and a receipt of 100.00 as -100.00.
            AImportExportCSVFile.AddExportRecord(

                Math.Abs(APastelCashbookTransaction.Period),

                APastelCashbookTransaction.TrnDate,
                APastelCashbookTransaction.GDC,
                APastelCashbookTransaction.AccountNumber,
                APastelCashbookTransaction.Reference,
                APastelCashbookTransaction.Description,

                APastelCashbookTransaction.Amount * -1,

                APastelCashbookTransaction.TaxType,
                APastelCashbookTransaction.TaxAmount * -1,

                APastelCashbookTransaction.OpenItem,
                APastelCashbookTransaction.CostCode,
                APastelCashbookTransaction.ContraAccount,

                APastelCashbookTransaction.ExchangeRate,
                APastelCashbookTransaction.BankEchangeRate,
                APastelCashbookTransaction.BatchID,

                APastelCashbookTransaction.DiscountTaxType,
                APastelCashbookTransaction.DiscountAmount * -1,
                APastelCashbookTransaction.HomeAmount * -1);

        }

        protected override bool HasTransactionsToExport()
        {
            // True once ExportQuery has kept at least one transaction. Rows skipped for a blank
            // account or a full batch do not count.
            return (_PastelCashbookTransactions.Count > 0);
        }

    }

}
