/*
 * Reads a tab-delimited Netcash statement into statement transactions. FindFirstTransactionRecord
 * moves forward two rows without checking their content. ExtractTransactions then parses rows
 * until EOF, but only for the ltNormal layout. Each transaction is dated with
 * TransactionImportDate instead of a date from the row. When UseReferenceAsCustomerCode is on, the
 * transaction is marked as a customer entry and takes its account number from the row.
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
    public class TNetcashStatementImport : BankStatementImport
    {
        public TNetcashStatementImport() : base()
        {

        }

        public TNetcashStatementImport(string AFileName)
            : base(AFileName)
        {

        }

        protected override void InitClass()
        {
            // Fourteen fields are expected; fields beyond this count are treated as description
            // parts.
            base.NumberOfColumns = 14;
            // Overrides the first delimiter with TAB; SetImportDelimeter is empty, so this
            // assignment is the only delimiter change this class makes.
            Delimiter[0] = (char)9; //the TAB character
        }

        protected override void SetImportDelimeter()
        {

        }
      
        protected override void ExtractTransactions()
        {
            String s;

            //Finally extract the transactions
            if (EOF)
            {
                return;
            }

            Bank.TNetcashLayoutType LBankStatementLayout = (Bank.TNetcashLayoutType)BankAccount.BankStatementLayout;

            // Any layout other than ltNormal extracts no rows, and the message then reports the
            // existing count.
            if (LBankStatementLayout == Bank.TNetcashLayoutType.ltNormal)
            {
                Extract_ltNormal();
            }

            s = "{0} Transactions extracted.";
            WriteMessage(TStringHandling.Format(s, FTransactions.Count));
        }

        private void Extract_ltNormal()
        {
            String s;

            do
            {
                int LDescIndex = 1;
                // Math.Max keeps the excess at 0 for rows that are shorter than 14 fields, so the
                // fixed offsets are never moved below their base positions.
                int LExtraCols = Math.Max(0, FTextData[CurrentRecord].Length - NumberOfColumns);
                TStatementTransaction LTransaction = new TStatementTransaction();

                //Trn Date
                LTransaction.TrnDate = TransactionImportDate;
                // Thousands separators are removed before conversion, so "1,234.50" is parsed as
                // 1234.50. For a 16-field row the excess is 2, so the amount comes from field 8.
                LTransaction.Amount = TStringConverter.StringToDouble(FTextData[CurrentRecord][6 + LExtraCols].ToString().Replace(",", ""));
                LTransaction.Description = FTextData[CurrentRecord][LDescIndex];

                if (UseReferenceAsCustomerCode)
                {
                    LTransaction.GDC = TGDC.GDCToGDCChar(TGDC.GDC.Customer).ToString();
                    // The reference field moves with the same excess, so in the 16-field example
                    // it is field 4.
                    LTransaction.AccountNumber = FTextData[CurrentRecord][2 + LExtraCols];
                }

                if (FTextData[CurrentRecord].Length > NumberOfColumns)
                {
                    // Appends the fields that follow the description. An excess of 2 adds fields 2
                    // and 3, each trimmed and joined with commas.
                    for (Int32 iCol = LDescIndex + 1; iCol <= LDescIndex + (FTextData[CurrentRecord].Length - NumberOfColumns); iCol++)
                    {
                        s = GetCellValue(CurrentRecord, iCol).Trim();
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

            Next(); //skip the header
            // Exactly two rows are skipped whatever they contain, so a file with a different
            // number of lines before the data would be misread.
            Next(); //point to first record

        }

      


    }
}
