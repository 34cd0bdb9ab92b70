/*
 * Drives the statement grid of the main window over a seeded database. Each test adds transactions
 * with PastelBankAccount or AddBankAccount and opens the statement. It then acts through menu
 * clicks, in-cell editors and dialogs answered by ModalForms, and finally reads tblTransaction or
 * tblAutoAllocation back. OpenEditor and Leave reproduce a user clicking into a cell and leaving
 * it, and reaching the protected OnValidating by reflection lets validation messages be collected.
 * AddRule inserts auto-allocation rules directly with SQL.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CashbookUtilities2.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using landanix.Database;
using Xunit;
using static CashbookUtilities2.Tests.MainWindowTests;
using static CashbookUtilities2.Tests.ModalForms;

namespace CashbookUtilities2.Tests
{
    /// <summary>Allocating the statement's transactions in the main window.</summary>
    public class StatementTests
    {
        /// <summary>
        /// xUnit creates the class once per test, so each test starts from a new database.
        /// </summary>
        private readonly TOLEDBDatabaseConnection _db = TestDatabase.Create();

        /// <summary>
        /// Walks the tree depth-first, yielding each control before its children.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Control> Descendants(Control control) =>
            control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));


        /// <summary>Opens the in-cell editor of the focused row's column, as a click on the cell does.</summary>
        private static BaseEdit OpenEditor(GridView view, string fieldName)
        {
            // Pending window messages are processed first, so earlier focus and value changes are
            // handled before the editor opens.
            Application.DoEvents();
            view.FocusedColumn = view.Columns[fieldName];
            view.ShowEditor();
            // The editor just opened is taken to be the last BaseEdit among the grid's
            // descendants.
            return Descendants(view.GridControl).OfType<BaseEdit>().Last();
        }

        /// <summary>Leaves the editor: its Validating runs, raised by its text box as the focus leaves it; returns whether it let the user go.</summary>
        private static bool Leave(BaseEdit editor, out System.Collections.Generic.List<string> messages)
        {
            var e = new CancelEventArgs();
            // The editor is expected to hold exactly one TextBox; Single throws otherwise.
            TextBox box = Descendants(editor).OfType<TextBox>().Single();
            // Because OnValidating is protected, it is invoked by reflection on the inner TextBox,
            // and Answer collects any message boxes that validation shows.
            messages = ModalForms.Answer(() => typeof(Control).GetMethod("OnValidating", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { e }));
            // A Validating handler that sets Cancel keeps the focus in the editor, so the method
            // returns false in that case.
            return !e.Cancel;
        }

        /// <summary>
        /// Inserts one rule per tblCompany row, each taking that row's CompanyGuid, with TaxType
        /// and BankAccountSeq 0 and ReplaceWithText empty. The given texts are placed inside
        /// double-quoted literals as they are.
        /// </summary>
        private void AddRule(string mapTypeGDC, string descriptionText, string mapAccountCode = "", int cutStart = 0, int cutLength = 0) =>
            _db.ExecuteQuery("insert into tblAutoAllocation (CompanyGuid, MapTypeGDC, DescriptionText, MapAccountCode, TaxType, BankAccountSeq, CutStart, CutLength, ReplaceWithText) " +
                             $"select CompanyGuid, \"{mapTypeGDC}\", \"{descriptionText}\", \"{mapAccountCode}\", 0, 0, {cutStart}, {cutLength}, \"\" from tblCompany");

        [Fact]
        public void AutoAllocationRulesAllocateMatchingTransactionsAndCleanDescriptions()
        {
            // Four transactions given as description and amount; the third is pre-allocated below
            // to check that an existing allocation is kept.
            PastelBankAccount(_db, ("FNB  BANK CHARGES  0042", -12.5), ("DEPOSIT ABC TRADERS", 100), ("ALLOCATED ALREADY", -5), ("TELKOM DEBIT", -40));
            _db.ExecuteQuery("update tblTransaction set GDC=\"G\", AccountNumber=\"1000000\" where Description=\"ALLOCATED ALREADY\"");
            // The six rules cover a description clean-up, a lower-case GL match, a customer match,
            // a rule that names the pre-allocated row, a cut and a plain TELKOM match.
            AddRule("5", "<Remove extra spaces>");
            AddRule("G", "bank charges", "3050000");
            AddRule("D", "DEPOSIT ABC", "ABC001");
            AddRule("G", "ALLOCATED", "3050000");
            AddRule("2", "DEBIT", cutStart: 8, cutLength: 5);
            AddRule("1", "TELKOM");

            using (MainWindow window = OpenStatement(_db))
                Assert.Contains(window.Click("mniApplyAutoAllocations"), m => m.Contains("apply the Auto Allocations"));

            DataRow[] rows = Transactions(_db).AsEnumerable().ToArray();
            // The double spaces are collapsed, and the lower-case "bank charges" rule still
            // matched, giving G and 3050000.
            Assert.Equal(("FNB BANK CHARGES 0042", "G", "3050000"), ((string)rows[0]["Description"], (string)rows[0]["GDC"], (string)rows[0]["AccountNumber"]));
            Assert.Equal(("D", "ABC001"), ((string)rows[1]["GDC"], (string)rows[1]["AccountNumber"]));
            // The pre-allocated row keeps 1000000, although the ALLOCATED rule names 3050000.
            Assert.Equal("1000000", rows[2]["AccountNumber"]);
            // The last row ends up as TELKOM, with no account and on hold.
            Assert.Equal(("TELKOM", "", true), ((string)rows[3]["Description"], (string)rows[3]["AccountNumber"], (bool)rows[3]["Hold"]));
        }

        [Fact]
        public void AnAutoAllocationAddedFromATransactionIsSavedAndCanBeDeleted()
        {
            PastelBankAccount(_db, ("TELKOM MOBILE", -300));
            using (MainWindow window = OpenStatement(_db))
            {
                // GDC is set to C on the focused row first, and the saved rule takes C as its
                // MapTypeGDC.
                window.Field<GridView>("gvStatement").SetFocusedRowCellValue("GDC", "C");
                window.Click("mniAddAutoAllocation", form =>
                {
                    Find<TextEdit>(form, "edtDescription").EditValue = "TELKOM";
                    Find<ButtonEdit>(form, "edtMapAccountCode").EditValue = "SUP001";
                    Find<SimpleButton>(form, "btnSave").PerformClick();
                });
                DataRow rule = Assert.Single(_db.GetDataTable("select * from tblAutoAllocation").AsEnumerable());
                Assert.Equal(("C", "TELKOM", "SUP001"), ((string)rule["MapTypeGDC"], (string)rule["DescriptionText"], (string)rule["MapAccountCode"]));

                // Switching the main tab may show a prompt, so it runs inside Answer.
                ModalForms.Answer(() => window.Field<DevExpress.XtraTab.XtraTabControl>("tcMain").SelectedTabPageIndex = 0);
                window.Field<DevExpress.XtraTab.XtraTabControl>("tcCompanyObjects").SelectedTabPage = window.Field<DevExpress.XtraTab.XtraTabPage>("tabAutoAllocations");
                // Filtering the rule list to C shows the single saved rule.
                window.Field<RadioGroup>("rgAutoAllocations").EditValue = "C";
                Assert.Equal(1, window.Field<GridView>("gvAutoAllocations").RowCount);
                // The delete confirmation is given the default answer, after which the table is
                // empty.
                ModalForms.Answer(window.Field<SimpleButton>("btnDeleteSelectedAutoAllocation").PerformClick);
                Assert.Empty(_db.GetDataTable("select * from tblAutoAllocation").Rows);
            }
        }

        [Fact]
        public void ASplitIsSavedOnlyWhenItsPartsAddUpToTheOriginal()
        {
            PastelBankAccount(_db, ("PAYMENT ACME", -100));
            using (MainWindow window = OpenStatement(_db))
            {
                // Save's Enabled state is sampled twice: once while the parts total -90, and again
                // after they total -100.
                bool[] saveEnabled = new bool[2];
                window.Click("mniSplitTransaction", form =>
                {
                    Find<SpinEdit>(form, "edtAddRowCount").Value = 2;
                    Find<SimpleButton>(form, "btnAddRows").PerformClick();
                    // The dialog's parts live in its private dsCompany dataset, which is read by
                    // reflection.
                    var parts = ((dsCompany)form.GetType().GetField("dsCompany", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).tblTransaction;
                    var grid = (GridView)Find<GridControl>(form, "grdSplitTransaction").MainView;
                    parts.Rows[0]["Amount"] = -60.0;
                    parts.Rows[1]["Amount"] = -30.0;
                    // RefreshData followed by DoEvents lets the dialog recompute the total and
                    // update btnSave.
                    grid.RefreshData();
                    Application.DoEvents();
                    saveEnabled[0] = Find<SimpleButton>(form, "btnSave").Enabled;
                    parts.Rows[1]["Amount"] = -40.0;
                    grid.RefreshData();
                    Application.DoEvents();
                    saveEnabled[1] = Find<SimpleButton>(form, "btnSave").Enabled;
                    Find<SimpleButton>(form, "btnSave").PerformClick();
                });

                // Parts that sum to -90 leave Save disabled, while -60 plus -40 equals the
                // original -100 and enables it.
                Assert.Equal(new[] { false, true }, saveEnabled);
            }
            DataRow[] rows = Transactions(_db).AsEnumerable().ToArray();
            // The parent row is kept and marked IsSplit, followed by the two parts, which point at
            // it through ParentAsTransactionSeq.
            Assert.Equal(3, rows.Length);
            Assert.True((bool)rows[0]["IsSplit"]);
            Assert.Equal(new[] { -60.0, -40.0 }, rows.Skip(1).Select(r => (double)r["Amount"]));
            Assert.All(rows.Skip(1), r => Assert.Equal(rows[0]["TransactionSeq"], r["ParentAsTransactionSeq"]));
        }

        [Fact]
        public void AllocateSelectedRowsGivesEverySelectedRowTheAccount()
        {
            PastelBankAccount(_db, ("CHARGE 1", -10), ("DEPOSIT", 500), ("CHARGE 2", -20));
            using (MainWindow window = OpenStatement(_db))
            {
                // Rows 0 and 2 are selected on the DataGridView nested in grdStatement, skipping
                // the deposit.
                var rows = Descendants(Find<GridControl>(window.Form, "grdStatement")).OfType<DataGridView>().Single().Rows;
                rows[0].Selected = true;
                rows[2].Selected = true;
                window.Click("mniAllocateSelectedRows", form =>
                {
                    // The dialog's properties are set directly, and OK closes it.
                    var allocate = (frmAllocateSelectedRows)form;
                    allocate.GDC = "G";
                    allocate.AccountNumber = "3050000";
                    allocate.TaxType = 1;
                    allocate.DialogResult = DialogResult.OK;
                });
            }
            DataRow[] saved = Transactions(_db).AsEnumerable().ToArray();
            // Only the selected rows get the account; the deposit stays blank.
            Assert.Equal(new[] { "3050000", "", "3050000" }, saved.Select(r => (string)r["AccountNumber"]));
            // -1.3 is the tax-inclusive portion of -10 at 0.15 (−10 × 0.15 / 1.15 ≈ −1.304),
            // compared to two decimals.
            Assert.Equal(-1.3, (double)saved[0]["TaxAmount"], 2);
        }
    

        [Fact]
        public void TheStatementGridOffersTheAccountsAndAppliesTheTransferRule()
        {
            PastelBankAccount(_db, ("TRANSFER TO SAVINGS", -1000), ("BANK CHARGES", -12.5));
            using (MainWindow window = OpenStatement(_db))
            {
                var grid = window.Field<GridView>("gvStatement");
                // Row 1 is allocated first through the account lookup editor; its codes are
                // trimmed before they are compared.
                grid.FocusedRowHandle = 1;
                grid.SetFocusedRowCellValue("GDC", "G");
                var accountList = (GridLookUpEdit)OpenEditor(grid, "AccountNumber");
                Assert.Contains("3050000", ((DataTable)accountList.Properties.DataSource).AsEnumerable().Select(r => r[0].ToString().Trim()));
                accountList.EditValue = "3050000";
                // Moving the focus to row 0 commits row 1's account.
                grid.FocusedRowHandle = 0;

                BaseEdit gdc = OpenEditor(grid, "GDC");
                gdc.EditValue = "T";
                // Leaving the GDC editor after choosing T has to pass validation.
                Assert.True(Leave(gdc, out _));
                grid.UpdateCurrentRow();
                // Moving the focus away and back refreshes the status bar for row 0, which then
                // shows the transfer account's description.
                grid.FocusedRowHandle = 1;
                grid.FocusedRowHandle = 0;

                Assert.Equal("Bank Transfers", window.Field<ToolStripStatusLabel>("tsslAccountDescription").Text);
            }
            DataRow[] rows = Transactions(_db).AsEnumerable().ToArray();
            // Choosing T was enough to put the row on 9990000.
            Assert.Equal(("T", "9990000"), ((string)rows[0]["GDC"], (string)rows[0]["AccountNumber"]));
            Assert.Equal(("G", "3050000"), ((string)rows[1]["GDC"], (string)rows[1]["AccountNumber"]));
        }

        [Fact]
        public void ASplitRefusesUnknownAccountsAndKeepsTransfersOnTheTransferAccount()
        {
            PastelBankAccount(_db, ("PAYMENT ACME", -100));
            using (MainWindow window = OpenStatement(_db))
                window.Click("mniSplitTransaction", form =>
                {
                    Find<SimpleButton>(form, "btnAddRows").PerformClick();
                    var grid = (GridView)Find<GridControl>(form, "grdSplitTransaction").MainView;
                    grid.FocusedRowHandle = 0;

                    grid.SetFocusedRowCellValue("GDC", "G");
                    BaseEdit account = OpenEditor(grid, "AccountNumber");
                    // 7777777 is not in the ledger, so leaving the editor is refused with the
                    // not-valid message.
                    account.EditValue = "7777777";
                    Assert.False(Leave(account, out var messages));
                    Assert.Contains("The specified Account Number is not valid.", messages);
                    // 3050000 is accepted while the row is G.
                    account.EditValue = "3050000";
                    Assert.True(Leave(account, out _));
                    grid.UpdateCurrentRow();

                    // Once GDC becomes T, the same account is refused with a transfer message, and
                    // the cell holds 9990000.
                    grid.SetFocusedRowCellValue("GDC", "T");
                    account = OpenEditor(grid, "AccountNumber");
                    account.EditValue = "3050000";
                    Assert.False(Leave(account, out messages));
                    Assert.Contains(messages, m => m.StartsWith("This is a Transfer transaction."));
                    Assert.Equal("9990000", grid.GetFocusedRowCellValue("AccountNumber"));
                    // Cancel closes the dialog without saving the split.
                    form.DialogResult = DialogResult.Cancel;
                });
        }
    

        [Fact]
        public void AutoAllocationsExportedToAFileImportBackIntoTheCompany()
        {
            PastelBankAccount(_db, ("CHARGES", -1));
            // Two G rules are exported, deleted from the table and imported back within one dialog
            // session.
            AddRule("G", "BANK CHARGES", "3050000");
            AddRule("G", "INTEREST", "1000000");
            string fileName = System.IO.Path.Combine(TestDatabase.NewFolder(), "rules.xml");
            using (MainWindow window = new MainWindow(_db.DBConnection.DataSource))
            {
                window.Field<DevExpress.XtraTab.XtraTabControl>("tcCompanyObjects").SelectedTabPage = window.Field<DevExpress.XtraTab.XtraTabPage>("tabAutoAllocations");
                window.Field<RadioGroup>("rgAutoAllocations").EditValue = "G";
                ModalForms.Answer(window.Field<SimpleButton>("btnImportExport").PerformClick, form =>
                {
                    ((frmImportExportAutoAllocations)form).ExportToFile(fileName);
                    // The table is emptied between the export and the import, so every row read
                    // afterwards came from the file.
                    _db.ExecuteQuery("delete from tblAutoAllocation");
                    ((frmImportExportAutoAllocations)form).ImportFromFile(fileName);
                    form.DialogResult = DialogResult.Cancel;
                });
            }
            // Ordering by DescriptionMapSeq shows the rules come back in their exported order.
            DataTable rules = _db.GetDataTable("select * from tblAutoAllocation order by DescriptionMapSeq");
            Assert.Equal(new[] { "BANK CHARGES", "INTEREST" }, rules.AsEnumerable().Select(r => (string)r["DescriptionText"]));
            Assert.Equal(new[] { "3050000", "1000000" }, rules.AsEnumerable().Select(r => (string)r["MapAccountCode"]));
            // Each imported rule has a non-empty CompanyGuid.
            Assert.All(rules.AsEnumerable(), r => Assert.NotEqual(Guid.Empty, (Guid)r["CompanyGuid"]));
        }
    

        [Fact]
        public void AnEvolutionStatementOffersTheBranchAccountsAndAppliesRules()
        {
            // EvolutionTests is used only to build an Evolution company and is disposed
            // afterwards.
            using (var evolution = new EvolutionTests())
            {
                var company = evolution.NewCompany(_db);
                // The company is saved first, then given a bank account on 8500 with two
                // transactions.
                company.Save();
                AddBankAccount(company, "8500", ("BANK CHARGES MARCH", -20), ("SALE 42", 300));
                AddRule("G", "BANK CHARGES", "3050");
                using (MainWindow window = OpenStatement(_db))
                {
                    var grid = window.Field<GridView>("gvStatement");
                    grid.FocusedRowHandle = 1;
                    grid.SetFocusedRowCellValue("GDC", "G");
                    var accountList = (GridLookUpEdit)OpenEditor(grid, "AccountNumber");
                    // The lookup offers exactly 2000, 3050, 8400 and 8500; they are sorted before
                    // comparing, so the order they are listed in is not checked.
                    Assert.Equal(new[] { "2000", "3050", "8400", "8500" }, ((DataTable)accountList.Properties.DataSource).AsEnumerable().Select(r => r[0].ToString()).OrderBy(a => a));
                    accountList.EditValue = "2000";
                    grid.FocusedRowHandle = 0;

                    // Applying the rules allocates row 0 through the BANK CHARGES rule and leaves
                    // row 1 on the 2000 chosen by hand.
                    window.Click("mniApplyAutoAllocations");
                }
            }
            DataRow[] rows = Transactions(_db).AsEnumerable().ToArray();
            Assert.Equal(("G", "3050"), ((string)rows[0]["GDC"], (string)rows[0]["AccountNumber"]));
            Assert.Equal(("G", "2000"), ((string)rows[1]["GDC"], (string)rows[1]["AccountNumber"]));
        }
    }
}
