/*
 * Drives the bank-statement importers end to end against a test database. Each test builds a
 * company and bank account, writes a statement file to disk and runs the importer, either directly
 * or through the main window's import dialog. It then reads tblTransaction back as pipe-joined
 * strings and compares them with the expected rows. Import sets up the importer, calls Import and
 * then ProcessStatement, and returns it so a test can check settings it changed. Transactions
 * formats dates as yyyy-MM-dd and amounts with the invariant culture, so the expected strings do
 * not depend on the machine's locale.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CashbookUtilities2.Forms;
using CashbookUtilities2.ImportLogic;
using CashbookUtilities2.Model;
using landanix.Database;
using Xunit;

namespace CashbookUtilities2.Tests
{
    /// <summary>
    /// Tests that go through the main window use the MainWindowTests helpers and answer its dialogs
    /// through ModalForms.
    /// </summary>
    public class ImportTests
    {
        /// <summary>
        /// Saves a company on a newly created test database and then a bank account under it. The
        /// bank type's enum value is stored as BankSeq and the layout as a byte; Import later casts
        /// BankSeq back to choose the importer.
        /// </summary>
        private static BankAccount NewBankAccount(Bank.BankType bank, int layout)
        {
            var company = new Company(1, TestDatabase.Create()) { CompanyName = "Import Test" };
            company.Save();
            var bankAccount = new BankAccount(company) { BankSeq = (int)bank, BankStatementLayout = (byte)layout, AccountName = "Current" };
            bankAccount.Save();
            return bankAccount;
        }

        /// <summary>
        /// Writes the statement text as statement.csv in a folder from TestDatabase.NewFolder and
        /// returns the full path for the importer to open.
        /// </summary>
        private static string StatementFile(string content)
        {
            string fileName = Path.Combine(TestDatabase.NewFolder(), "statement.csv");
            File.WriteAllText(fileName, content);
            return fileName;
        }

        // Runs the bank's importer on a CSV statement, configured by the test.
        private static BankStatementImport Import(BankAccount bankAccount, string content, Action<BankStatementImport> configure = null)
        {
            // The importer class is chosen from the account's stored bank type. The account and
            // its connection are set before Import, so rows go to the same database that
            // Transactions reads.
            BankStatementImport import = Bank.GetBankStatementImport((Bank.BankType)bankAccount.BankSeq, StatementFile(content));
            import.BankAccount = bankAccount;
            import.DatabaseConnection = bankAccount.AccessDatabaseConnection;
            // The test's callback runs after the account and connection are set and before Import,
            // so options such as CustomImport, the filters or the reference prefixes apply to this
            // run.
            configure?.Invoke(import);
            import.Import();
            import.ProcessStatement();
            // The importer is returned so a test can read values it updated while processing, such
            // as NextAutoReferenceNumber and LastResetDate.
            return import;
        }

        /// <summary>
        /// Reads TrnDate, Amount and the requested extra columns in TransactionSeq order and joins
        /// each row with |. For example, a row of 16 Jan 2024, -250.50 and POS PURCHASE, SHOP A
        /// becomes 2024-01-16|-250.5|POS PURCHASE, SHOP A, because the invariant format drops
        /// trailing zeros.
        /// </summary>
        private static string[] Transactions(BankAccount bankAccount, string columns = "Description") =>
            bankAccount.AccessDatabaseConnection.GetDataTable($"select TrnDate, Amount, {columns} from tblTransaction order by TransactionSeq").Rows
                .Cast<DataRow>().Select(row => string.Join("|", new[] { Convert.ToDateTime(row[0]).ToString("yyyy-MM-dd"),
                    Convert.ToDouble(row[1]).ToString(CultureInfo.InvariantCulture) }.Concat(row.ItemArray.Skip(2).Select(Convert.ToString)))).ToArray();

        /// <summary>
        /// Each case gives the bank type, the layout, the statement text and the expected rows. The
        /// cases cover a comma kept in a description whether quoted or not, and a space as
        /// thousands separator. They also cover a description joined from three cells, and a
        /// day-month date whose year comes from the statement period. Debit and credit columns are
        /// covered, with debits turning negative, as are an asterisk delimiter with yyyymmdd dates
        /// and a Name column used as description. Finally, heading, account, opening and closing
        /// lines must not become transactions.
        /// </summary>
        public static IEnumerable<object[]> Statements => new[]
        {
            new object[] { Bank.BankType.btFNB, 2, "Account,62000000000\nDate,Amount,Balance,Description\n2024/01/15,1500.00,11500.00,DEPOSIT CLIENT\n2024/01/16,-250.50,11249.50,POS PURCHASE, SHOP A\n",
                new[] { "2024-01-15|1500|DEPOSIT CLIENT", "2024-01-16|-250.5|POS PURCHASE, SHOP A" } },
            new object[] { Bank.BankType.btFNB, 2, "Date,Amount,Balance,Description\n2024/01/16,-250.50,11249.50,\"POS PURCHASE, SHOP A\"\n2024/01/17,80.00,11329.50,DEPOSIT\n",
                new[] { "2024-01-16|-250.5|POS PURCHASE, SHOP A", "2024-01-17|80|DEPOSIT" } },
            new object[] { Bank.BankType.btFNB, 4, "3,'Staatnommer','Van','Tot'\n3,'12',01 Dec 2023,31 Jan 2024\n5,'Nommer','Datum','B1','B2','B3','Bedrag','Saldo','Koste'\n" +
                "5,1,'15 Dec',PAYMENT ,FROM ,ABC,1 000.00,2000.00,0\n5,2,'05 Jan',DEBIT ,ORDER ,XYZ,-50.00,1950.00,0\n",
                new[] { "2023-12-15|1000|PAYMENT FROM ABC", "2024-01-05|-50|DEBIT ORDER XYZ" } },
            new object[] { Bank.BankType.btInvestect, 2, "Investec\nDate,Description,Debit,Credit\n2024/02/01,Salary,,25000.00\n2024/02/03,Rent, March,8000.00,\n",
                new[] { "2024-02-01|25000|Salary", "2024-02-03|-8000|Rent, March" } },
            new object[] { Bank.BankType.btABSA, 2, "Date*Description*Amount*Balance\n20240301*CASH DEPOSIT*500.00*1500.00\n20240302*BANK CHARGES*-12.50*1487.50\n",
                new[] { "2024-03-01|500|CASH DEPOSIT", "2024-03-02|-12.5|BANK CHARGES" } },
            new object[] { Bank.BankType.btABSA, 4, "Action Date,Reference,Name,Amount\n2024/03/05,DO1001,J SMITH,350.00\n",
                new[] { "2024-03-05|350|J SMITH" } },
            new object[] { Bank.BankType.btNedbank, 3, "Date,Description,Debit,Credit,Balance\n2024/04/01,TRANSFER IN,,1000.00,5000.00\n2024/04/02,ELECTRICITY,300.00,,4700.00\n",
                new[] { "2024-04-01|1000|TRANSFER IN", "2024-04-02|-300|ELECTRICITY" } },
            new object[] { Bank.BankType.btStandardBank, 2, "ACC-NO,012345678,CURRENT\nOPEN,20240430,,5000.00,OPENING BALANCE\nHIST,20240501,,-100.00,CARD PURCHASE,SPAR,0\n" +
                "HIST,20240502,,2500.00,CREDIT TRANSFER,ACME,0\nCLOSE,20240531,,7400.00,CLOSING BALANCE\n",
                new[] { "2024-05-01|-100|CARD PURCHASE", "2024-05-02|2500|CREDIT TRANSFER" } },
            new object[] { Bank.BankType.btMercantile, 2, "Date,Description,Debit,Credit,Balance\n2024/05/10,SERVICE FEE,45.00,,955.00\n2024/05/11,DEPOSIT,,200.00,1155.00\n",
                new[] { "2024-05-10|-45|SERVICE FEE", "2024-05-11|200|DEPOSIT" } },
        };

        // Statement > Import Statement, layout 1: Microsoft Money (OFX) for Nedbank; for a Generic bank account, which has no
        // layout of its own, the custom layout.
        [Theory]
        [InlineData(Bank.BankType.btNedbank, false, "OFXHEADER:100\n<OFX>\n<BANKTRANLIST>\n<STMTTRN>\n<TRNTYPE>DEBIT\n<DTPOSTED>20240610120000\n<TRNAMT>-75.25\n" +
            "<NAME>FUEL\n<MEMO>FUEL STATION 123\n</STMTTRN>\n<STMTTRN>\n<TRNTYPE>CREDIT\n<DTPOSTED>20240611\n<TRNAMT>300.00\n<NAME>REFUND\n</STMTTRN>\n</BANKTRANLIST>\n</OFX>\n")]
        [InlineData(Bank.BankType.btGeneric, true, "Date,Description,Amount\n2024/06/10,FUEL STATION 123,-75.25\n2024/06/11,REFUND,300.00\n")]
        public void ImportStatementFromTheMainWindowLandsInTheStatementGrid(Bank.BankType bank, bool customLayout, string content)
        {
            TOLEDBDatabaseConnection db = TestDatabase.Create();
            BankAccount bankAccount = MainWindowTests.PastelBankAccount(db);
            // The shared helper's account is switched to this bank type and layout 1 and saved
            // again before the window is opened.
            bankAccount.BankSeq = (int)bank;
            bankAccount.BankStatementLayout = 1;
            bankAccount.Save();

            List<string> messages = ImportFromTheMainWindow(db, StatementFile(content), customLayout, out int rowsInGrid);

            Assert.Contains("Import complete.", messages);
            // rowsInGrid is read from the window's dataset after the dialog closes, so this checks
            // the loaded statement as well as the stored rows.
            Assert.Equal(2, rowsInGrid);
            // In the first case the OFX MEMO is used over NAME where both are present, and a
            // DTPOSTED with a time part maps to its day. Both inputs therefore give the same two
            // rows.
            Assert.Equal(new[] { "2024-06-10|-75.25|FUEL STATION 123", "2024-06-11|300|REFUND" }, Transactions(bankAccount));
        }

        [Fact]
        public void ADamagedZipFileIsReportedAndNothingIsImported()
        {
            TOLEDBDatabaseConnection db = TestDatabase.Create();
            BankAccount bankAccount = MainWindowTests.PastelBankAccount(db);
            string fileName = Path.Combine(TestDatabase.NewFolder(), "statement.zip");
            // Plain text under a .zip name cannot be opened as an archive.
            File.WriteAllText(fileName, "not a zip file");

            List<string> messages = ImportFromTheMainWindow(db, fileName, true, out _);

            // The archive error is the only form text seen, so no Import complete. follows it, and
            // tblTransaction stays empty.
            Assert.Equal(new[] { "Cannot read that as a ZipFile" }, messages);
            Assert.Empty(Transactions(bankAccount));
        }

        // Statement > Import Statement with the file name typed, the Import button pressed; returns the messages shown.
        private static List<string> ImportFromTheMainWindow(TOLEDBDatabaseConnection db, string fileName, bool customLayout, out int rowsInGrid)
        {
            // Disposing the window closes it and puts back the registry values MainWindow changed.
            using (MainWindow window = MainWindowTests.OpenStatement(db))
            {
                var messages = new List<string>();
                // The callback gets each modal form the click opens. Any form that is not the
                // import dialog gets the default answer.
                window.Click("mniImportBankStatement", form =>
                {
                    if (!(form is FrmImportBankStatement importForm))
                    {
                        ModalForms.Default(form);
                        return;
                    }
                    ModalForms.Find<TextBox>(importForm, "edtStatementFileName").Text = fileName;
                    ModalForms.Find<CheckBox>(importForm, "chkCustomImport").Checked = customLayout;
                    // The click runs inside Answer, so message boxes raised during the import get
                    // Yes or OK, and their texts are collected.
                    messages.AddRange(ModalForms.Answer(ModalForms.Find<Button>(importForm, "btnImport").PerformClick));
                    // Cancel closes the import dialog after the import has run, so the menu click
                    // can return.
                    importForm.DialogResult = DialogResult.Cancel;
                });
                rowsInGrid = window.Field<dsCompany>("dsMain").tblTransaction.Rows.Count;
                return messages;
            }
        }

        [Theory]
        [MemberData(nameof(Statements))]
        public void StatementLayoutLandsInTblTransaction(Bank.BankType bank, int layout, string content, string[] expected)
        {
            BankAccount bankAccount = NewBankAccount(bank, layout);
            var log = new List<string>();

            // OnWriteMessage is hooked in the configure step, so every message the importer writes
            // lands in the log.
            Import(bankAccount, content, import => import.OnWriteMessage += log.Add);

            Assert.Equal(expected, Transactions(bankAccount));
            // For example, a two-row statement must log 2 Transactions imported.
            Assert.Contains($"{expected.Length} Transactions imported.", log);
        }

        [Fact]
        public void NetcashUsesTheImportDateAndTheReferenceAsCustomerCode()
        {
            BankAccount bankAccount = NewBankAccount(Bank.BankType.btNetcash, 2);
            // This is a tab-separated row of fourteen cells. The third holds CUST01 and the
            // seventh holds 1,250.00, whose comma is a thousands separator, so the amount imports
            // as 1250.
            string row = string.Join("\t", "1", "Debit order ABC", "CUST01", "", "", "", "1,250.00", "", "", "", "", "", "", "");

            Import(bankAccount, "Netcash download\nHeader\n" + row + "\n", import =>
            {
                import.TransactionImportDate = new DateTime(2024, 6, 30);
                import.UseReferenceAsCustomerCode = true;
            });

            // The row gets the configured import date, 2024-06-30, GDC D, and its reference CUST01
            // as the account number.
            Assert.Equal(new[] { "2024-06-30|1250|Debit order ABC|D|CUST01" }, Transactions(bankAccount, "Description, GDC, AccountNumber"));
        }

        [Fact]
        public void CustomLayoutReadsReferenceAndAccountNumber()
        {
            BankAccount bankAccount = NewBankAccount(Bank.BankType.btFNB, 2);

            // With RefAndAccountImportLayout, the fourth and fifth columns fill Reference and
            // AccountNumber.
            Import(bankAccount, "Date,Description,Amount,Reference,Account\n2024/07/01,INVOICE 55,120.00,INV55,CUST02\n", import =>
            {
                import.CustomImport = true;
                import.RefAndAccountImportLayout = true;
            });

            Assert.Equal(new[] { "2024-07-01|120|INVOICE 55|INV55|CUST02" }, Transactions(bankAccount, "Description, Reference, AccountNumber"));
        }

        [Fact]
        public void DuplicatesOfEarlierImportsAreIgnored()
        {
            BankAccount bankAccount = NewBankAccount(Bank.BankType.btMercantile, 2);
            // There is no heading line, and the two FEE rows differ only in balance; the first
            // import keeps both of them.
            const string statement = "2024/05/10,FEE,5.00,,95.00\n2024/05/10,FEE,5.00,,90.00\n2024/05/11,DEPOSIT,,200.00,290.00\n";
            var log = new List<string>();
            Import(bankAccount, statement);

            // The second run repeats all three rows plus one new deposit. The repeats are counted
            // as duplicates and only the new row is added.
            Import(bankAccount, statement + "2024/05/12,DEPOSIT,,50.00,340.00\n", import => import.OnWriteMessage += log.Add);

            Assert.Equal(new[] { "2024-05-10|-5|FEE", "2024-05-10|-5|FEE", "2024-05-11|200|DEPOSIT", "2024-05-12|50|DEPOSIT" }, Transactions(bankAccount));
            // Skip(1) passes over the first message the importer writes, which this test does not
            // pin down.
            Assert.Equal(new[] { "3 Duplicate transactions not imported.", "1 Transactions imported." }, log.Skip(1));
            // Each of the two runs adds a tblImportBatch row for the account.
            Assert.Equal(2, bankAccount.AccessDatabaseConnection.RecordCount("tblImportBatch", $"BankAccountSeq={bankAccount.BankAccountSeq}"));
        }

        [Theory]
        [InlineData(false, "R7 P8 R1")]
        [InlineData(true, "R1 P1 R1")]
        public void ReferencesAreNumberedAndResetInANewMonthOrDay(bool daily, string references)
        {
            BankAccount bankAccount = NewBankAccount(Bank.BankType.btFNB, 2);

            // Receipts take R and payments P from one counter starting at 7. With monthly reset,
            // January gives R7 and P8, then February starts again at 1 for R1, leaving the next
            // number at 2. With daily reset, each new date restarts at 1, giving R1 P1 R1.
            BankStatementImport done = Import(bankAccount, "Date,Amount,Balance,Description\n2024/01/30,100.00,0,A\n2024/01/31,-50.00,0,B\n2024/02/01,20.00,0,C\n", import =>
            {
                import.PrefixType = TPrefixType.PaymentsAndReceipts;
                import.ReceiptsReferencePrefix = "R";
                import.PaymentsReferencePrefix = "P";
                import.NextAutoReferenceNumber = 7;
                import.MustResetNextReferenceNumberInNewMonth = !daily;
                import.MustResetNextReferenceNumberDaily = daily;
                import.LastResetDate = new DateTime(2024, 1, 1);
            });

            // The third pipe field is the Reference column requested from Transactions.
            Assert.Equal(references, string.Join(" ", Transactions(bankAccount, "Reference").Select(t => t.Split('|')[2])));
            Assert.Equal(2, done.NextAutoReferenceNumber);
            Assert.Equal(new DateTime(2024, 2, 1), done.LastResetDate);
        }

        [Theory]
        [InlineData(ImportAmountFilter.All, "A B")]
        [InlineData(ImportAmountFilter.DepositsOnly, "A")]
        [InlineData(ImportAmountFilter.PaymentsOnly, "B")]
        public void AmountFilterKeepsReceiptsOrPayments(ImportAmountFilter filter, string descriptions)
        {
            BankAccount bankAccount = NewBankAccount(Bank.BankType.btFNB, 2);

            // A is +100, a deposit, and B is -50, a payment. The filter keeps one, the other or
            // both.
            Import(bankAccount, "Date,Amount,Balance,Description\n2024/01/30,100.00,0,A\n2024/01/31,-50.00,0,B\n", import => import.ImportAmountFilter = filter);

            Assert.Equal(descriptions, string.Join(" ", Transactions(bankAccount).Select(t => t.Split('|')[2])));
        }
    }
}
