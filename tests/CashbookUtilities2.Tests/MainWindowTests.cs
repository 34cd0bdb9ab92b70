/*
 * Tests the main window against a test database. Each test seeds a company, a bank account and
 * transactions, starts FrmMain through the MainWindow wrapper and clicks menu items, then checks
 * tblTransaction. The account helpers seed the data, and OpenStatement starts the window and
 * switches to the statements tab. ImportTests reuses these helpers.
 */
using System;
using System.Data;
using System.Linq;
using CashbookUtilities2.Model;
using DevExpress.XtraTab;
using landanix.Database;
using Xunit;

namespace CashbookUtilities2.Tests
{
    public class MainWindowTests
    {
        /// <summary>A Pastel company with an FNB bank account holding the given (description, amount) transactions, unsent.</summary>
        internal static BankAccount PastelBankAccount(TOLEDBDatabaseConnection db, params (string description, double amount)[] transactions)
        {
            var company = new Company(1, db) { CompanyName = "Demo Company", DatabasePath = PastelTests.MakePastelDataFolder(), TransferGlAccountNumber = "9990000", MaxLinesInBatch = 100 };
            company.Save();
            return AddBankAccount(company, "8410000", transactions);
        }

        /// <summary>An FNB bank account of the company on the GL account, holding the given (description, amount) transactions, unsent.</summary>
        internal static BankAccount AddBankAccount(Company company, string glAccountNumber, params (string description, double amount)[] transactions)
        {
            TOLEDBDatabaseConnection db = company.AccessDatabaseConnection;
            var bankAccount = new BankAccount(company) { BankSeq = 1, AccountName = "Cheque", AccountNumber = "62000", GLAccountNumber = glAccountNumber, FileNameSegment = "FNB" };
            bankAccount.Save();
            // Every seeded transaction gets the same date, with the description in both
            // description columns. The other text fields are empty strings and the numeric fields
            // are 0.
            var date = new DateTime(2025, 3, 10);
            foreach ((string description, double amount) in transactions)
                db.ExecuteQuery("insert into tblTransaction (CompanyGuid, BankAccountSeq, TrnDate, Amount, Description, Description2, GDC, AccountNumber, Reference, " +
                                $"TaxType, TaxAmount, SentToAccountingSystem, BatchSeq, ImportBatchSeq, Period) values ({db.SQLFormatGUID(company.CompanyGuid)}, {bankAccount.BankAccountSeq}, " +
                                $"{db.FmtSQLServerDateDMY(date)}, {amount.ToString(System.Globalization.CultureInfo.InvariantCulture)}, \"{description}\", \"{description}\", \"\", \"\", \"\", 0, 0, 0, 0, 0, 0)");
            return bankAccount;
        }

        /// <summary>Starts the main window and opens the statement of the company's first bank account.</summary>
        internal static MainWindow OpenStatement(TOLEDBDatabaseConnection db)
        {
            // The window is opened on the database file named by the connection's DataSource.
            var window = new MainWindow(db.DBConnection.DataSource);
            // Switching tabs can open modal forms, so the switch runs inside Answer.
            ModalForms.Answer(() => window.Field<XtraTabControl>("tcMain").SelectedTabPage = window.Field<XtraTabPage>("tabStatements"));
            return window;
        }

        internal static DataTable Transactions(TOLEDBDatabaseConnection db) => db.GetDataTable("select * from tblTransaction order by TransactionSeq");

        [Fact]
        public void StartShowsDemoModeAndTheNoCompaniesPanel()
        {
            TOLEDBDatabaseConnection db = TestDatabase.Create();
            using (var window = new MainWindow(db.DBConnection.DataSource))
            {
                // StartMessages holds the texts of the modal forms answered while the window was
                // being shown.
                Assert.Contains(window.StartMessages, m => m.Contains("DEMO Mode"));
                Assert.True(window.Field<DevExpress.XtraEditors.PanelControl>("pnlNoDataMessage").Visible);
            }
        }

        [Fact]
        public void HoldAllUnholdAllAndHoldSelectedAreSavedAsTheyChange()
        {
            TOLEDBDatabaseConnection db = TestDatabase.Create();
            PastelBankAccount(db, ("BANK CHARGES", -12.5), ("DEPOSIT", 100), ("PAYMENT", -40));
            using (MainWindow window = OpenStatement(db))
            {
                // All three seeded rows are loaded into the window's dataset.
                Assert.Equal(3, window.Field<dsCompany>("dsMain").tblTransaction.Rows.Count);

                window.Click("mniHoldAllTransactions");
                // Results are read from the database, not the grid, so each assert checks that the
                // change was saved.
                Assert.All(Transactions(db).AsEnumerable(), r => Assert.True((bool)r["Hold"]));

                window.Click("mniUnHoldAllTransactions");
                Assert.All(Transactions(db).AsEnumerable(), r => Assert.False((bool)r["Hold"]));

                var grid = window.Field<DevExpress.XtraGrid.Views.Grid.GridView>("gvStatement");
                // With row handle 1 focused, holding the selection marks only the second stored
                // transaction.
                grid.FocusedRowHandle = 1;
                window.Click("mniHoldUnHoldSelected");
                Assert.Equal(new[] { false, true, false }, Transactions(db).AsEnumerable().Select(r => (bool)r["Hold"]));
            }
        }
    }
}
