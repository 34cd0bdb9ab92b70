/*
 * Turns the rows of an Investec bank statement, already split into text fields, into statement
 * transactions. FindFirstTransactionRecord moves past rows until it reaches a header row whose
 * first field is "DATE" or "ACTION DATE". ExtractTransactions then picks a row layout from the
 * bank account's statement layout setting. Business and credit-card statements share one parser
 * and loan statements use another. Each parser reads the rows from CurrentRecord to EOF, calling
 * Next() after each one. Fields are read from both ends of the row, so a description that was
 * split on embedded commas can be put back together.
 */
using System;
using CashbookUtilities2.ImportLogic;
using CashbookUtilities2.Model;
using System.Windows.Forms;
using TelneMex;

using landanix.Tools.StringHandling;
using landanix.Tools.StringConverter;

namespace CashbookUtilities2
{
    /// <summary>
    /// NumberOfColumns is the expected field count of a row; any fields beyond it are treated as
    /// parts of the description that were split off.
    /// </summary>
    public class TInvestectBankStatementImport : BankStatementImport
    {
        public TInvestectBankStatementImport()
            : base()
        {

        }

        public TInvestectBankStatementImport(string AFileName)
            : base(AFileName)
        {

        }

        protected override void InitClass()
        {
            // Four fields: date, description, credit and debit; the parsers place the credit and
            // debit fields by their distance from the end of the row.
            base.NumberOfColumns = 4;
        }

        /// <summary>
        /// Left empty, so whatever delimiter the base class uses is kept.
        /// </summary>
        protected override void SetImportDelimeter()
        {

        }

        protected override void ExtractTransactions()
        {
            //Finally extract the transactions
            if (EOF)
            {
                // Returns when FindFirstTransactionRecord reached the end without finding a header
                // row, or when the statement has no rows after the header.
                return;
            }

            // The stored layout number is cast to the Investec layout enum; a value matching none
            // of the cases extracts nothing, but the count message is still written.
            Bank.TInvestecLayoutType LBankStatementLayout = (Bank.TInvestecLayoutType)BankAccount.BankStatementLayout;

            switch (LBankStatementLayout)
            {
                case Bank.TInvestecLayoutType.ltBusiness:
                    {
                        Extract_ltBusiness();
                        break;
                    }
                case Bank.TInvestecLayoutType.ltLoan:
                    {   //ExtractLoan....
                        // Loan rows have six fields, and the loan parser's offsets are computed
                        // from this value, so it must be set before Extract_ltLoan runs; the value
                        // stays on this instance afterwards.
                        NumberOfColumns = 6;
                        Extract_ltLoan();
                        break;
                    }
                case Bank.TInvestecLayoutType.ltCreditCard:
                    {
                        Extract_ltBusiness();
                        break;
                    }
            }

            string s = "{0} Transactions extracted.";
            // FTransactions.Count is the size of the whole list, not only the rows added by this
            // call.
            WriteMessage(TStringHandling.Format(s, FTransactions.Count));
         }

        private void Extract_ltBusiness()
        {
            double LAmount;
            double LDebitAmount = 0;
            double LCreditAmount = 0;

            string s;
            do
            {
                TStatementTransaction LTransaction = new TStatementTransaction();
                LTransaction.TrnDate = DateTime.Parse(FTextData[CurrentRecord][0]);
                // The amount fields are indexed from the end of the row. For example, a 6-field
                // row gives an excess of 6 - 4 = 2, so credit is read from field 4 and debit from
                // field 5.
                LCreditAmount = TStringConverter.StringToDouble(FTextData[CurrentRecord][2 + (FTextData[CurrentRecord].Length - NumberOfColumns)]);
                LDebitAmount = TStringConverter.StringToDouble(FTextData[CurrentRecord][3 + (FTextData[CurrentRecord].Length - NumberOfColumns)]);
                // Debit minus credit, so a row with debit 100 and credit 0 gives +100, and a row
                // with credit 100 gives -100.
                LAmount = LDebitAmount - LCreditAmount;
                LTransaction.Amount = LAmount;
                LTransaction.Description = (FTextData[CurrentRecord][1]);

                if (FTextData[CurrentRecord].Length > NumberOfColumns)
                {
                    // Adds back the fields between the description and the two amount fields. In
                    // the 6-field example, iCol runs from 2 to 3, so the description becomes
                    // field1,field2,field3.
                    for (Int32 iCol = 2; iCol <= (FTextData[CurrentRecord].Length - 3); iCol++)
                    {
                        s = FTextData[CurrentRecord][iCol];
                        LTransaction.Description += "," + s;
                    }
                }
                // Double quotes are removed only after the parts are joined, so a quoted
                // description that was split on its commas comes out without any quote characters.
                LTransaction.Description = TStringHandling.RemoveChar(LTransaction.Description, '"');

                FTransactions.Add(LTransaction);
                Next();
            } while (!EOF);
        }

        private void Extract_ltLoan()
        {
            double LAmount;
            double LDebitAmount = 0;
            double LCreditAmount = 0;

            string s;
            do
            {
                TStatementTransaction LTransaction = new TStatementTransaction();
                // Loan rows have an extra leading field, so the date is field 1 and the
                // description is field 2.
                LTransaction.TrnDate = DateTime.Parse(FTextData[CurrentRecord][1]);
                // With NumberOfColumns = 6, a 7-field row has an excess of 1, so credit is field 4
                // and debit is field 5, and only field 3 is appended to the description.
                LCreditAmount = TStringConverter.StringToDouble(FTextData[CurrentRecord][3 + (FTextData[CurrentRecord].Length - NumberOfColumns)]);
                LDebitAmount = TStringConverter.StringToDouble(FTextData[CurrentRecord][4 + (FTextData[CurrentRecord].Length - NumberOfColumns)]);
                LAmount = LDebitAmount - LCreditAmount;
                LTransaction.Amount = LAmount;
                LTransaction.Description = (FTextData[CurrentRecord][2]);

                if (FTextData[CurrentRecord].Length > NumberOfColumns)
                {
                    for (Int32 iCol = 3; iCol <= (FTextData[CurrentRecord].Length - 4); iCol++)
                    {
                        s = FTextData[CurrentRecord][iCol];
                        LTransaction.Description += "," + s;
                    }
                }
                LTransaction.Description = TStringHandling.RemoveChar(LTransaction.Description, '"');

                FTransactions.Add(LTransaction);
                Next();
            } while (!EOF);
        }

        protected override void FindFirstTransactionRecord()
        {
            //The information in the first records is of no importance...
            //We only need the transaction records...
            //Find the start of the transactions
            do
            {
                // The header is matched on the first field only, ignoring case, which accepts both
                // "Date" and "Action Date" header styles.
                if ( (TextData[CurrentRecord][0].ToUpper().CompareTo("DATE") == 0) ||
                    (TextData[CurrentRecord][0].ToUpper().CompareTo("ACTION DATE") == 0) )

                {
                    // Moves past the header so that CurrentRecord points at the first transaction
                    // row. If no header is found, the loop stops at EOF and ExtractTransactions
                    // returns early.
                    Next();
                    return;
                }
                Next();
            } while (!EOF);            
        }
    }
}
