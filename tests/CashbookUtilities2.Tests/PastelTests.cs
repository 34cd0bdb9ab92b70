/*
 * Exercises the Pastel accounting link end to end. MakePastelDataFolder writes a company data
 * folder of tab-separated tables plus the .ddf files that name them, and NewCompany points a
 * Company at that folder. The tests then query its AccountingSystem for accounts, lookups, tax
 * rates and periods. The window tests drive MainWindow through ModalForms, answering each dialog
 * with an Action<Form>: ChooseRow picks a grid row in a lookup dialog, and PressCardButton calls a
 * private FrmMain handler by reflection so that the dialog it opens gets answered. Each test
 * builds its own database and data folder, so the tests share no state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CashbookUtilities2.Forms;
using CashbookUtilities2.Model;
using CashbookUtilities2.Tools;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using landanix.Database;
using Xunit;

namespace CashbookUtilities2.Tests
{
    /// <summary>Pastel Partner/Xpress companies over a data folder in the BtLib stand-in's format.</summary>
    public class PastelTests
    {
        /// <summary>Writes a Pastel company data folder: tables as tab-separated text, "Name:int" for numbers.</summary>
        internal static string MakePastelDataFolder()
        {
            // Each call writes into a new folder, so every company made by NewCompany reads its
            // own copy of the tables.
            string folder = TestDatabase.NewFolder();
            // Table writes one file per table, named after the table with a .txt extension; its
            // first line is the tab-separated header and each later line is one row.
            void Table(string name, params string[] lines) => File.WriteAllLines(Path.Combine(folder, name + ".txt"), lines);
            // Months builds thirteen tab-joined cells for p = 1 to 13, which is how the period
            // columns and the first thirteen tax columns, suffixed 01 to 13, are produced.
            string Months(Func<int, string> cell) => string.Join("\t", Enumerable.Range(1, 13).Select(cell));
            // File.ddf names the seven tables that are written below.
            File.WriteAllLines(Path.Combine(folder, "File.ddf"), new[] { "LedgerMaster", "LedgerParameters", "CustomerMaster", "SupplierMaster", "CostCodes", "TaxParameters", "TaxDescription" });
            // Each Index.ddf line gives a table, a 0 and the field that rows of that table are
            // found by; for example, LedgerMaster rows are found by AccNumber.
            File.WriteAllLines(Path.Combine(folder, "Index.ddf"), new[] { "LedgerMaster\t0\tAccNumber", "CustomerMaster\t0\tCustomerCode", "SupplierMaster\t0\tSupplCode", "CostCodes\t0\tJobCode" });
            // Field.ddf and Attrib.ddf are created but left empty.
            File.WriteAllText(Path.Combine(folder, "Field.ddf"), "");
            File.WriteAllText(Path.Combine(folder, "Attrib.ddf"), "");
            // There are five GL accounts. The two with FinancialCategory 60 are the ones the tests
            // expect back as cashbooks. 1000000 is the only account with TaxType and DefaultTax 1,
            // which the default-tax test reads back. AccNumber has no :int suffix, so it stays
            // text.
            Table("LedgerMaster", "AccNumber\tAccDesc\tNumberSubAccs:int\tFinancialCategory:int\tTaxType:int\tDefaultTax:int",
                "1000000\tSales\t0\t0\t1\t1", "3050000\tBank Charges\t0\t0\t0\t0", "8410000\tBank Account FNB\t0\t60\t0\t0", "8420000\tBank Account ABSA\t0\t60\t0\t0", "9990000\tBank Transfers\t0\t0\t0\t0");
            // One parameter row: the company name, TransferAcc 9990000, current period 3 and
            // twelve periods in each year. For each month p it gives a start, end and description
            // for this year and for last year. This year's period p starts at 2025-03-01 plus p−1
            // months and ends the day before the next start, so period 3 runs from 2025-05-01 to
            // 2025-05-31. Period 13 is written as six empty cells.
            Table("LedgerParameters", "CoName\tTransferAcc\tCurrentPeriod:int\tNumberPeriodsThis:int\tNumberPeriodsLast:int\tPer13Processing:int\t" +
                Months(p => $"PerStartThis{p:00}\tPerEndThis{p:00}\tPerDescThis{p:00}\tPerStartLast{p:00}\tPerEndLast{p:00}\tPerDescLast{p:00}"),
                "Demo Company (Pty) Ltd\t9990000\t3\t12\t12\t0\t" + Months(p => p == 13 ? "\t\t\t\t\t" : string.Join("\t",
                    $"{new DateTime(2025, 3, 1).AddMonths(p - 1):yyyy-MM-dd}", $"{new DateTime(2025, 3, 1).AddMonths(p).AddDays(-1):yyyy-MM-dd}", $"Period {p}",
                    $"{new DateTime(2024, 3, 1).AddMonths(p - 1):yyyy-MM-dd}", $"{new DateTime(2024, 3, 1).AddMonths(p).AddDays(-1):yyyy-MM-dd}", $"Last {p}")));
            // XYZ001 is blocked, yet the customer lookup in the tests still lists it.
            Table("CustomerMaster", "CustomerCode\tCustomerDesc\tBlocked:int", "ABC001\tABC Traders\t0", "XYZ001\tXYZ Holdings\t1");
            Table("SupplierMaster", "SupplCode\tSupplDesc", "SUP001\tTelkom", "SUP002\tOffice Supplies");
            Table("CostCodes", "JobCode\tJCDesc", "JOB1\tFirst Job");
            // The header has 99 integer columns, TaxPercent01 to TaxPercent99: thirteen from
            // Months, then 14 to 99. The row gives 1500 for the first column and 0 for the other
            // 98, and the tests expect tax type 1 to read back as a rate of 0.15.
            Table("TaxParameters", Months(n => $"TaxPercent{n:00}:int") + "\t" + string.Join("\t", Enumerable.Range(14, 86).Select(n => $"TaxPercent{n:00}:int")),
                "1500\t0" + string.Concat(Enumerable.Repeat("\t0", 97)));
            // The descriptions follow the same 99-column layout: the first two are filled, and the
            // 97 trailing tabs leave the rest empty.
            Table("TaxDescription", Months(n => $"TaxDesc{n:00}") + "\t" + string.Join("\t", Enumerable.Range(14, 86).Select(n => $"TaxDesc{n:00}")),
                "Standard rate\tZero rated" + string.Concat(Enumerable.Repeat("\t", 97)));
            return folder;
        }

        /// <summary>Answers a lookup dialog by choosing the given row; other forms get the default answer.</summary>
        internal static Action<Form> ChooseRow(int row, List<string> codesShown = null) => form =>
        {
            // Only the form's direct child controls are searched; a form with no grid there, such
            // as a message box, gets the default answer.
            GridControl grid = form.Controls.OfType<GridControl>().SingleOrDefault();
            if (grid == null)
            {
                ModalForms.Default(form);
                return;
            }
            // Before the choice is made, the first column of each row in the grid's DataView is
            // recorded in view order, so a test can check which codes were offered. The handle
            // then counts from 0, so ChooseRow(1) over 8410000 and 8420000 picks 8420000.
            codesShown?.AddRange(((DataView)grid.DataSource).Cast<DataRowView>().Select(r => r[0].ToString()));
            ((GridView)grid.MainView).FocusedRowHandle = row;
            // Setting DialogResult to OK closes the modal dialog as if the user had confirmed the
            // focused row.
            form.DialogResult = DialogResult.OK;
        };

        /// <summary>Presses the button of a bank account card cell (the handler FrmMain wires to it).</summary>
        internal static void PressCardButton(MainWindow window, string handler, Action<Form> answer) => ModalForms.Answer(() =>
            typeof(FrmMain).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(window.Form, new object[] { null, null }), answer);

        /// <summary>
        /// The Company gets id 1, a new Guid and a fresh Pastel folder as its DatabasePath, and its
        /// AccountingSystem reads from that folder.
        /// </summary>
        private static Company NewCompany(TOLEDBDatabaseConnection db) =>
            new Company(1, db) { CompanyGuid = Guid.NewGuid(), CompanyName = "Test", DatabasePath = MakePastelDataFolder() };

        [Fact]
        public void LinkCompanyInDemoModeWithoutASerialNumberOffersNoAccountingSystem()
        {
            var db = TestDatabase.Create();
            // These start at -1 and true so that the assertions fail if the setup wizard never
            // appears to overwrite them.
            int systemsOffered = -1;
            bool nextEnabled = true;
            List<string> messages;
            using (var window = new MainWindow(db.DBConnection.DataSource))
                messages = window.Click("mniLinkCompany", form =>
                {
                    // Only the setup wizard is inspected; every other form gets the default
                    // answer.
                    if (!(form is frmCompanySetup wizard))
                    {
                        ModalForms.Default(form);
                        return;
                    }
                    // The accounting-system lookup is bound to a BindingSource, whose Count is the
                    // number of systems the wizard offers.
                    systemsOffered = ((BindingSource)ModalForms.Find<LookUpEdit>(wizard, "edtAccountingSystemID").Properties.DataSource).Count;
                    nextEnabled = ModalForms.Find<Button>(wizard, "btnNext").Enabled;
                    // Cancelling closes the wizard without linking, which the final assertion on
                    // tblCompany checks.
                    ModalForms.Find<Button>(wizard, "btnCancel").PerformClick();
                });

            Assert.Contains(messages, m => m.StartsWith("Your Serial Number  does not allow for access to any Accounting Systems."));
            Assert.Equal(0, systemsOffered);
            Assert.False(nextEnabled);
            Assert.Equal(0, db.RecordCount("tblCompany", ""));
        }

        [Fact]
        public void DeleteCompanyRemovesItAndItsBankAccounts()
        {
            var db = TestDatabase.Create();
            MainWindowTests.PastelBankAccount(db);
            using (var window = new MainWindow(db.DBConnection.DataSource))
                Assert.Contains("Delete Company. Are you sure?", window.Click("mniDeleteCompany1"));

            // Once the click's confirmation is answered, neither the company nor any bank account
            // row remains.
            Assert.Equal(0, db.GetDataTable("select * from tblCompany").Rows.Count);
            Assert.Equal(0, db.GetDataTable("select * from tblBankAccount").Rows.Count);
        }

        [Fact]
        public void BankAccountIsAddedGivenItsGlAccountFromTheLookupAndDeleted()
        {
            var db = TestDatabase.Create();
            BankAccount existing = MainWindowTests.PastelBankAccount(db);
            using (var window = new MainWindow(db.DBConnection.DataSource))
            {
                var cashbooks = new List<string>();
                // The new account row is named New Bank Account. Pressing its GL account button
                // then opens the cashbook lookup, where ChooseRow takes the second row.
                window.Click("mniAddBankAccount");
                PressCardButton(window, "edtGLAccountNumber_ButtonClick", ChooseRow(1, cashbooks));

                // Only the two category-60 ledger accounts are offered, in account order.
                Assert.Equal(new[] { "8410000", "8420000" }, cashbooks);
                // The newly added account is the last one by BankAccountSeq.
                DataRow added = db.GetDataTable("select * from tblBankAccount order by BankAccountSeq").Rows.Cast<DataRow>().Last();
                Assert.Equal("New Bank Account", added["AccountName"]);
                Assert.Equal("8420000", added["GLAccountNumber"]);

                window.Click("mniDeleteBankAccount");
                // Deleting removes only the new account, leaving the existing account's sequence
                // as the single row.
                Assert.Equal(new[] { existing.BankAccountSeq }, db.GetDataTable("select * from tblBankAccount").Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["BankAccountSeq"])));
            }
        }

        [Fact]
        public void AccountsAreLookedUpAndValidatedInTheDataFolder()
        {
            // A fresh company over a fresh data folder; the connection test has to pass before
            // anything else is queried.
            var accounting = NewCompany(TestDatabase.Create()).AccountingSystem;
            Assert.True(accounting.TestDatabaseConnection());

            // Validation looks codes up in the folder's tables: 3050000 exists, while 3059999 does
            // not.
            Assert.True(accounting.IsValidGlAccountNumber("3050000", 0));
            Assert.False(accounting.IsValidGlAccountNumber("3059999", 0));
            Assert.True(accounting.IsValidArAccountNumber("ABC001", 0));
            Assert.False(accounting.IsValidArAccountNumber("NOBODY", 0));
            Assert.True(accounting.IsValidApAccountNumber("SUP002", 0));
            Assert.False(accounting.IsValidApAccountNumber("NOBODY", 0));
            Assert.Equal("Bank Charges", accounting.GetGlAccountDescription("3050000"));
            Assert.Equal("ABC Traders", accounting.GetArAccountDescription("ABC001"));
            Assert.Equal("Office Supplies", accounting.GetApAccountDescription("SUP002"));
            // An unknown supplier code yields an empty description.
            Assert.Equal("", accounting.GetApAccountDescription("NOBODY"));
            // The seven-digit GL code is shown as four digits, a slash and three digits.
            Assert.Equal("3050/000", accounting.MaskGlAccountNumber("3050000"));
            // "305" completes to 3050000 because that is the only account beginning with those
            // digits.
            Assert.Equal("3050000", accounting.AutoCompleteGlAccountNumber("305"));

            Assert.Equal(new[] { "8410000", "8420000" }, accounting.GetCashbooks().Rows.Cast<DataRow>().Select(r => r["GLAccountCode"].ToString()));
            var banksShown = new List<string>();
            string chosen = null;
            // LookupBankAccountCode shows a modal lookup, so it runs inside ModalForms.Answer,
            // where ChooseRow picks the second bank and records both codes.
            ModalForms.Answer(() => { string description = ""; chosen = accounting.LookupBankAccountCode("", ref description, ""); }, ChooseRow(1, banksShown));
            Assert.Equal(new[] { "8410000", "8420000" }, banksShown);
            Assert.Equal("8420000", chosen);
            // The GL lookup holds all five LedgerMaster rows.
            Assert.Equal(5, accounting.GetGeneralLedgerLookupQuery(0).Query.Query.Rows.Count);
            Assert.Equal(new[] { "ABC001", "XYZ001" }, accounting.GetCustomerLookupQuery(0).Query.Query.Rows.Cast<DataRow>().Select(r => r["CustomerCode"].ToString()));
            Assert.Equal(2, accounting.GetSupplierLookupQuery(0).Query.Query.Rows.Count);
            var customers = new Dictionary<string, string>();
            // LoadCustomers fills the given dictionary keyed by customer code, in code order.
            accounting.LoadCustomers(customers);
            Assert.Equal(new[] { "ABC001", "XYZ001" }, customers.Keys);
        }

        [Fact]
        public void TaxAndPeriodsComeFromTheLedgerParameters()
        {
            var accounting = NewCompany(TestDatabase.Create()).AccountingSystem;
            Assert.True(accounting.TestDatabaseConnection());

            // A TaxPercent01 of 1500 reads back as a rate of 0.15 for tax type 1, compared to four
            // decimals.
            Assert.Equal(0.15f, accounting.TaxTable.TaxTypeToRate(1), 4);
            // For a tax-inclusive 115 at 0.15, the portion is 115 × 0.15 / 1.15 = 15.
            Assert.Equal(15f, accounting.TaxTable.CalcTaxPortion(115f, 1, true), 3);
            // Tax type 0 has a rate of 0, so the portion is 0.
            Assert.Equal(0f, accounting.TaxTable.CalcTaxPortion(115f, 0, true));
            Assert.Equal(1, accounting.GetGlAccountNumberTaxDefaultRate("1000000").TaxType);
            // An account that is not in LedgerMaster reports TaxType -1.
            Assert.Equal(-1, accounting.GetGlAccountNumberTaxDefaultRate("7777777").TaxType);

            // 2025-05-15 falls in this year's period 3, which runs from 2025-05-01 to 2025-05-31.
            Assert.Equal(3, accounting.FiscalCalendar.GetPeriodForDate(new DateTime(2025, 5, 15)));
            // 2026-02-28 is the last day of period 12, which starts on 2026-02-01.
            Assert.Equal(12, accounting.FiscalCalendar.GetPeriodForDate(new DateTime(2026, 2, 28)));
            // 2024-04-10 lies in last year's period 2 (2024-04-01 to 2024-04-30), which is
            // reported as -2.
            Assert.Equal(-2, accounting.FiscalCalendar.GetPeriodForDate(new DateTime(2024, 4, 10)));
            // A date outside both years gives 0.
            Assert.Equal(0, accounting.FiscalCalendar.GetPeriodForDate(new DateTime(2030, 1, 1)));
        }
    }
}
