/*
 * Turns rows of a bank statement, already split into string fields, into TStatementTransaction
 * objects collected in FTransactions. FindFirstTransactionRecord moves CurrentRecord past the
 * header row. ExtractTransactions then picks one of three row readers from the account's statement
 * layout, and each reader walks forward with Next() until EOF, reading fixed field positions. The
 * e-mailed reader also carries state across rows: it first finds a labelled record giving the
 * statement's start and end years, then uses them to complete dates that lack a year.
 */
using System;
using CashbookUtilities2.ImportLogic;
using CashbookUtilities2.Model;

namespace CashbookUtilities2
{
    public class TFNBBankStatementImport : BankStatementImport
    {
        public TFNBBankStatementImport() { }
        public TFNBBankStatementImport(string AFileName)
            : base(AFileName)
        { }
        /// <summary>
        /// The credit-card and normal readers treat any field from index 4 onward as overflow of
        /// the description.
        /// </summary>
        protected override void InitClass()
        {
            NumberOfColumns = 4;
        }

        protected override void SetImportDelimeter()
        { }

        protected override void ExtractTransactions()
        {
            // Needed because every reader is a do-while that reads the current record before
            // testing EOF, so an empty or header-only file would otherwise index past the data.
            if (EOF)
                return;

            // The stored layout number is cast to the enum; a value matching no case extracts
            // nothing but still reports the count.
            Bank.TFNBLayoutType layoutType = (Bank.TFNBLayoutType)BankAccount.BankStatementLayout;
            switch (layoutType)
            {
                case Bank.TFNBLayoutType.ltNormal:
                    Extract_ltNormal();
                    break;
                case Bank.TFNBLayoutType.ltCreditCard:
                    Extract_ltCreditCard();
                break;
                case Bank.TFNBLayoutType.ltEMailed:
                    Extract_ltEMailed();
                break;
            }

            WriteMessage ( landanix.Tools.StringHandling.TStringHandling.Format("{0} Transactions extracted.", FTransactions.Count));
        }

        /// <summary>
        /// Field 0 gives the record type. Type 3 records supply the years, and only type 5 or 15
        /// records with at least nine fields become transactions: date from field 2, amount from
        /// field 6 with spaces removed, and description from fields 3, 4 and 5 joined with no
        /// separator.
        /// </summary>
        private void Extract_ltEMailed()
        {
            try
            {
                bool seenStaatNommer = false;
                int yearFrom = 0;
                int yearTo = 0;
                do
                {
                    if (FTextData[CurrentRecord].Length <= 1)
                    {
                        Next();
                        continue;
                    }

                    int recordType = landanix.Tools.StringConverter.TStringConverter.StringToInt(FTextData[CurrentRecord][0]);
                    string recordLabel = FTextData[CurrentRecord][1].Trim();

                    if ((recordType == 3) && !seenStaatNommer && (recordLabel == "'Staatnommer'"))
                    {
                        seenStaatNommer = true;
                    }
                    else if (recordType == 3)
                    {
                        // Only the first type 3 record after the 'Staatnommer' one is read: fields
                        // 2 and 3 are split on single spaces and their third tokens parsed as
                        // start and end year. Because of the else-if, the labelled record itself
                        // is never read for years.
                        if (seenStaatNommer && (yearFrom == 0))
                        {
                            string[] parts = FTextData[CurrentRecord][2].Trim().Split(' ');
                            yearFrom = landanix.Tools.StringConverter.TStringConverter.StringToInt(parts[2]);
                            parts = FTextData[CurrentRecord][3].Trim().Split(' ');
                            yearTo = landanix.Tools.StringConverter.TStringConverter.StringToInt(parts[2]);
                        }
                    }

                    if ((recordType != 5) && (recordType != 15))
                    {
                        Next();
                        continue;
                    }

                    if (FTextData[CurrentRecord].Length < 9)
                    {
                        Next();
                        continue;
                    }

                    // Field 1 is compared untrimmed here, so it must be exactly 'Nommer' with its
                    // quotes for the row to be skipped.
                    if (FTextData[CurrentRecord][1] == "'Nommer'")
                    {
                        Next();
                        continue;
                    }

                    TStatementTransaction trn = new TStatementTransaction();
                    trn.TrnDate = BuildDate_ltEMailed(FTextData[CurrentRecord][2], yearFrom, yearTo);
                    trn.Amount = double.Parse(FTextData[CurrentRecord][6].Replace(" ", ""));
                    trn.Description = FTextData[CurrentRecord][3] + FTextData[CurrentRecord][4] + FTextData[CurrentRecord][5];
                    
                    FTransactions.Add(trn);
                    Next();
                } while (!EOF);
            }
            catch (Exception e)
            {
                throw new Exception("Cannot read statement line " + CurrentRecord.ToString() +
                    "\r\nOriginal error message: " + e.Message);
            }
        }

        /// <summary>
        /// Rows whose date contains Jan or Feb take the end year and all others the start year, so
        /// a statement running across a year end dates its early-year rows in the later year. The
        /// year is appended with no separator, so the quote-stripped field must already end in a
        /// form DateTime.Parse accepts before a year.
        /// </summary>
        private DateTime BuildDate_ltEMailed(string ADateString, int AYearFrom, int AYearTo)
        {
            if ((ADateString.Contains("Jan")) || (ADateString.Contains("Feb")))
            {
                AYearFrom = AYearTo;
            }

            return DateTime.Parse(string.Format("{0}{1}", ADateString.Replace("'",""), AYearFrom));
        }

        /// <summary>
        /// Field 0 is the date, field 1 the amount with spaces removed, and field 2 the
        /// description; field 3 is never read.
        /// </summary>
        private void Extract_ltCreditCard()
        {
            try
            {
                do
                {
                    TStatementTransaction trn = new TStatementTransaction();
                    trn.TrnDate = DateTime.Parse(FTextData[CurrentRecord][0]);
                    trn.Amount = double.Parse(FTextData[CurrentRecord][1].Replace(" ", ""));
                    trn.Description = FTextData[CurrentRecord][2];

                    // Extra fields are rejoined with commas; with six fields the description
                    // becomes field 2, a comma, field 4, a comma, field 5.
                    if (FTextData[CurrentRecord].Length > NumberOfColumns)
                    {
                        for (int x = NumberOfColumns; x <= FTextData[CurrentRecord].Length - 1; x++)
                        {
                            trn.Description = trn.Description + ',' + FTextData[CurrentRecord][x];
                        }
                    }

                    FTransactions.Add(trn);
                    Next();
                } while (!EOF);
            }
            catch (Exception e)
            {
                throw new Exception("Cannot read statement line " + CurrentRecord.ToString() +
                    "\r\nOriginal error message: " + e.Message);
            }
        }

        /// <summary>
        /// The description comes from field 3 and field 2 is skipped. The amount is parsed as is,
        /// and with no try block a parse error propagates unchanged.
        /// </summary>
        private void Extract_ltNormal()
        {
            do
            {
                TStatementTransaction trn = new TStatementTransaction();
                trn.TrnDate = DateTime.Parse(FTextData[CurrentRecord][0]);
                trn.Amount = double.Parse(FTextData[CurrentRecord][1]);
                trn.Description = FTextData[CurrentRecord][3];

                if (FTextData[CurrentRecord].Length > NumberOfColumns)
                {
                    for (int x = NumberOfColumns; x <= FTextData[CurrentRecord].Length - 1; x++ )
                    {
                        trn.Description = trn.Description + ',' + FTextData[CurrentRecord][x];
                    }
                }

                FTransactions.Add(trn);
                Next();
            } while (!EOF);
        }
        /// <summary>
        /// Leaves CurrentRecord on the row after the first one whose field 0 reads DATE in any
        /// letter case. If there is none the scan stops at EOF, and ExtractTransactions then
        /// returns without extracting.
        /// </summary>
        protected override void FindFirstTransactionRecord ()
        {
            // For layout value 4 no scan is made and reading starts at the current record.
            if (BankAccount.BankStatementLayout == 4) 
                return;

            do
            {
                if (TextData[CurrentRecord][0].ToUpper().CompareTo("DATE") == 0)
                {
                    Next();
                    return;
                }
                Next();
            }
            while (!EOF);
        }
    }
}
