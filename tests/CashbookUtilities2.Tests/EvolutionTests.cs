/*
 * Drives the program against accounting-system company databases kept as SQLite files under a
 * per-test folder. The constructor points the registry value that SqlConnection reads for its data
 * folder at that folder, and Dispose restores or removes it. MakeEvolutionDatabase creates an
 * empty file at the path SqlConnection expects, runs the schema script and seeds a few rows, and
 * the tests then check the company form, the account lookups, tax rates and cashbook linking
 * against those rows. ExportTests also creates this class in a using block to borrow NewCompany
 * and the folder redirect.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using CashbookUtilities2.AccountingSystem;
using CashbookUtilities2.Forms;
using CashbookUtilities2.Model;
using DevExpress.XtraEditors;
using EvbeVia;
using landanix.Database;
using Microsoft.Win32;
using Xunit;

namespace CashbookUtilities2.Tests
{
    /// <summary>Pastel Evolution companies over a database made through the SQL Server stand-in.</summary>
    public class EvolutionTests : IDisposable
    {
        private const string Server = "EVOSRV", UserName = "sa", Password = "secret";
        private const string ProgramKey = @"Software\Evreza\Cashbook Utility 2", DataFolderValue = "SqlServerDataFolder";
        /// <summary>
        /// Null when the value did not exist before; Dispose uses that to choose between deleting
        /// and restoring it.
        /// </summary>
        private readonly object _previousDataFolder;
        private readonly string _dataFolder = TestDatabase.NewFolder();

        public EvolutionTests()
        {
            // CreateSubKey opens the key or creates it, so the value can be saved and overwritten
            // on a machine that has never run the program.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ProgramKey))
            {
                _previousDataFolder = key.GetValue(DataFolderValue);
                key.SetValue(DataFolderValue, _dataFolder);
            }
        }

        public void Dispose()
        {
            // DeleteValue with false does not throw when the value is already gone.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ProgramKey))
                if (_previousDataFolder == null) key.DeleteValue(DataFolderValue, false); else key.SetValue(DataFolderValue, _previousDataFolder);
        }

        /// <summary>
        /// CallerFilePath is filled in at build time with this source file's path, so the script is
        /// found two folders up from it; this needs the source tree on the machine that runs the
        /// tests.
        /// </summary>
        private static string SchemaFile([CallerFilePath] string source = "") =>
            Path.Combine(Path.GetDirectoryName(source), "..", "..", "stubs", "SqlServer", "Evolution.sql");

        /// <summary>An Evolution company database with the shipped schema and a few accounts, customers, suppliers, tax rates, an agent and batches.</summary>
        private string MakeEvolutionDatabase()
        {
            // The "N" format gives 32 hex digits with no separators, so the name is already a
            // valid file name.
            string database = "Evo" + Guid.NewGuid().ToString("N");
            Directory.CreateDirectory(Path.Combine(_dataFolder, Server));
            // SqlConnection refuses to open a missing file, so an empty file is written first;
            // SQLite treats a zero-length file as an empty database.
            File.WriteAllBytes(Path.Combine(_dataFolder, Server, database + ".db"), new byte[0]);
            SqlDbDatabaseConnection evolution = new TPastelEvolutionApplication(Server, database, UserName, Password).EvolutionDatabaseConnection;
            // The schema script is sent as one batch, so it has to be valid for the T-SQL to
            // SQLite translation in SqlCommand.
            evolution.ExecuteQuery(File.ReadAllText(SchemaFile()));
            // Seed rows the tests rely on: 8400 and 8500 are the only Bank accounts, 8500 and 2000
            // belong to branch 2, NONAME has a null Name but a description, TaxRate S (15) is the
            // second tax row, agent 1 is shown as Administrator, and batch BR2 is in branch 2.
            evolution.ExecuteQuery("insert into Entities (Name) values ('Evolution Test Company');" +
                "insert into _etblGLAccountTypes (idGLAccountType, cAccountTypeDescription) values (2, 'Revenue');" +
                "insert into Accounts (Master_Sub_Account, Description, Account_Type, iAccountType, AccountLevel, ActiveAccount, Accounts_iBranchID) values " +
                "('8400', 'Bank Current Account', 'Bank', 1, 0, 1, 0), ('8500', 'Branch Bank', 'Bank', 1, 0, 1, 2), ('3050', 'Bank Charges', 'Expense', 2, 0, 1, 0), ('2000', 'Branch Two Sales', 'Income', 2, 0, 1, 2);" +
                "insert into Client (Account, Name, cAccDescription, On_hold, Client_iBranchID) values ('CASH01', 'Cash Customer', null, 0, 0), ('NONAME', null, 'Described Customer', 0, 0);" +
                "insert into Vendor (Account, Name, cAccDescription, On_hold, Vendor_iBranchID) values ('SUP01', 'Office Supplies', null, 0, 0);" +
                "insert into TaxRate (Code, Description, TaxRate) values ('N', 'No Tax', 0), ('S', 'Standard Rate', 15);" +
                "insert into _rtblAgents (idAgents, cAgentName, cDisplayName, bAgentActive) values (1, 'admin', 'Administrator', 1);" +
                "insert into _btblCbBatches (cBatchNo, cBatchDesc, _btblCbBatches_iBranchID) values ('BANK01', 'Main bank batch', 0), ('BR2', 'Branch two batch', 2)");
            return database;
        }

        /// <summary>An Evolution company as one linked while the program was activated stays in its database; the program runs in DEMO mode.</summary>
        internal Company NewCompany(TOLEDBDatabaseConnection db) => new Company(AccountingSystemType.astPastelEvolution, db)
            { CompanyGuid = Guid.NewGuid(), CompanyName = "Test", ServerName = Server, DatabaseName = MakeEvolutionDatabase(), UserName = UserName, UserPassword = Password };

        [Fact]
        public void EditCompanySavesWhatTheFormHolds()
        {
            var db = TestDatabase.Create();
            Company company = NewCompany(db);
            company.UserId = 1;
            company.Save();
            string agentShown = null;

            // MainWindow is opened on the Access file behind db; the callback gets each modal
            // form, edits frmCompany and gives every other form its default answer.
            using (var window = new MainWindow(db.DBConnection.DataSource))
                window.Click("mniEditCompany", form =>
                {
                    if (!(form is frmCompany edit))
                    {
                        ModalForms.Default(form);
                        return;
                    }
                    // UserId 1 is shown through the agents table, so the edit box holds the
                    // display name of agent 1.
                    agentShown = ModalForms.Find<Control>(edit, "edtUserId").Text;
                    ModalForms.Find<Control>(edit, "edtCompanyName").Text = "Renamed Company";
                    ModalForms.Find<SpinEdit>(edit, "edtMaxLinesInBatch").Value = 250;
                    ModalForms.Find<LookUpEdit>(edit, "edtZeroRatedTaxType").EditValue = 1;
                    ModalForms.Find<CheckBox>(edit, "chkHideBlockedAccountsInLookup").Checked = true;
                    ModalForms.Find<Button>(edit, "btnOK").PerformClick();
                });

            Assert.Equal("Administrator", agentShown);
            var saved = new Company(AccountingSystemType.astPastelEvolution, db) { CompanyGuid = company.CompanyGuid };
            saved.Load();
            Assert.Equal("Renamed Company", saved.CompanyName);
            Assert.Equal(250, saved.MaxLinesInBatch);
            Assert.Equal(1, saved.ZeroRatedTaxType);
            // The form never changes the user, so the saved UserId is still the 1 set before
            // opening it.
            Assert.Equal(1, saved.UserId);
            Assert.True(saved.HideBlockedAccountsInLookup);
            Assert.Equal(company.DatabaseName, saved.DatabaseName);
        }

        [Fact]
        public void AccountsAreLookedUpAndValidatedByBranch()
        {
            var accounting = NewCompany(TestDatabase.Create()).AccountingSystem;
            Assert.True(accounting.TestDatabaseConnection());

            Assert.True(accounting.IsValidGlAccountNumber("3050", 0));
            Assert.False(accounting.IsValidGlAccountNumber("3051", 0));
            Assert.True(accounting.IsValidArAccountNumber("CASH01", 0));
            Assert.False(accounting.IsValidArAccountNumber("NOBODY", 0));
            Assert.True(accounting.IsValidApAccountNumber("SUP01", 0));
            Assert.False(accounting.IsValidApAccountNumber("NOBODY", 0));
            Assert.Equal("Bank Charges", accounting.GetGlAccountDescription("3050"));
            // NONAME has a null Name, so the description falls back to cAccDescription.
            Assert.Equal("Described Customer", accounting.GetArAccountDescription("NONAME"));
            Assert.Equal("Office Supplies", accounting.GetApAccountDescription("SUP01"));
            // An unknown supplier gives an empty string.
            Assert.Equal("", accounting.GetApAccountDescription("NOBODY"));

            // Cashbooks are the Bank-type accounts of every branch: 8500 is in branch 2 and still
            // listed.
            Assert.Equal(new[] { "8400", "8500" }, accounting.GetCashbooks().Rows.Cast<DataRow>().Select(r => r["GLAccountCode"].ToString()));
            string[] GlAccounts(int branchId) => accounting.GetGeneralLedgerLookupQuery(branchId).Query.Query.Rows.Cast<DataRow>().Select(r => r["Master_Sub_Account"].ToString()).ToArray();
            // Account 2000 belongs to branch 2, so the branch 0 lookup hides it and the branch 2
            // lookup shows it.
            Assert.DoesNotContain("2000", GlAccounts(0));
            Assert.Contains("2000", GlAccounts(2));
            var banksShown = new List<string>();
            // The lookup dialog is answered by choosing row 0, and the codes it showed are
            // collected into banksShown.
            ModalForms.Answer(() => { string description = ""; accounting.LookupBankAccountCode("", ref description, ""); }, PastelTests.ChooseRow(0, banksShown));
            Assert.Equal(new[] { "8400", "8500" }, banksShown);
            // Branch 0 holds both seeded customers, CASH01 and NONAME.
            Assert.Equal(2, accounting.GetCustomerLookupQuery(0).Query.Query.Rows.Count);
            Assert.Equal("SUP01", accounting.GetSupplierLookupQuery(0).Query.Query.Rows[0]["Account"]);
        }

        [Fact]
        public void TaxRatesComeFromTheTaxRateTable()
        {
            var accounting = NewCompany(TestDatabase.Create()).AccountingSystem;

            // Tax type 2 is the 15 rate row, returned as the fraction 0.15, compared to 4 decimal
            // places.
            Assert.Equal(0.15f, accounting.TaxTable.TaxTypeToRate(2), 4);
            // With tax included, 115 at 15% splits as 115 * 15 / 115 = 15 tax.
            Assert.Equal(15f, accounting.TaxTable.CalcTaxPortion(115f, 2, true), 3);
            // Account 3050 has no default tax rate, shown as TaxType -1.
            Assert.Equal(-1, accounting.GetGlAccountNumberTaxDefaultRate("3050").TaxType);
        }

        [Fact]
        public void CashbookIsLinkedFromTheBatchesOfTheBankAccountsBranch()
        {
            var db = TestDatabase.Create();
            Company company = NewCompany(db);
            company.Save();
            // The bank account uses GL account 8500, which belongs to branch 2.
            BankAccount bankAccount = MainWindowTests.AddBankAccount(company, "8500");
            var batchesShown = new List<string>();

            using (var window = new MainWindow(db.DBConnection.DataSource))
                PastelTests.PressCardButton(window, "edtLinkedCashbook_ButtonClick", PastelTests.ChooseRow(0, batchesShown));

            // The branch 2 batch is listed before the branch 0 batch, and choosing row 0 picks
            // BR2.
            Assert.Equal(new[] { "BR2", "BANK01" }, batchesShown);
            // Reload reads what the card button saved while the window was open.
            bankAccount.Load();
            Assert.Equal("BR2", bankAccount.LinkedCashbook);
        }
    }
}
