/*
 * Drives the main window's export, re-export, delete and sent-filter menu commands over Access
 * test databases and checks the files, accounting-system batch rows and transaction flags they
 * leave behind. Tests set up rows with MainWindowTests helpers and Allocate, open the statement
 * window, answer its modal forms through callbacks and inspect the databases after the window is
 * disposed. Export sets the demo export counter and the remembered folder before clicking, so the
 * limit and the output folder are known. Evolution tests borrow EvolutionTests for its registry
 * redirect and company databases.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CashbookUtilities2.Model;
using CashbookUtilities2.Tools;
using landanix.Database;
using Xunit;

namespace CashbookUtilities2.Tests
{
    /// <summary>Statement jobs: export to the accounting system, re-export, sent rows, deletes.</summary>
    public class ExportTests
    {
        /// <summary>Allocates the transaction with the description as a user does in the grid.</summary>
        internal static void Allocate(TOLEDBDatabaseConnection db, string description, string gdc, string account, int taxType = 0, double taxAmount = 0) =>
            db.ExecuteQuery($"update tblTransaction set GDC=\"{gdc}\", AccountNumber=\"{account}\", TaxType={taxType}, " +
                            $"TaxAmount={taxAmount.ToString(System.Globalization.CultureInfo.InvariantCulture)} where Description=\"{description}\"");

        /// <summary>Clicks Export transactions with this many transactions exported before in DEMO mode, the folder picked last time being folder.</summary>
        internal static System.Collections.Generic.List<string> Export(MainWindow window, BankAccount bankAccount, string folder, int exportedBefore = 0)
        {
            // The demo limit counts this shared counter, so each export test sets it instead of
            // inheriting the previous test's value.
            GlobalState.NumberOfTransactionsExported = exportedBefore;
            // The key is per bank account, made from its BankAccountSeq.
            RegistryHelperFunctions.SetRegistryStringValue(bankAccount.BankAccountSeq + "_dlgExportSaveInitialDirectory", folder);
            return window.Click("mniExportTransactions");
        }

        /// <summary>A Pastel bank account with an unsent and a sent transaction.</summary>
        private static TOLEDBDatabaseConnection UnsentAndSent()
        {
            TOLEDBDatabaseConnection db = TestDatabase.Create();
            MainWindowTests.PastelBankAccount(db, ("UNSENT", 1), ("SENT", 2));
            // The second row is marked sent straight in the database, so the grid's sent filter
            // has one row on each side.
            db.ExecuteQuery("update tblTransaction set SentToAccountingSystem = 1 where Description = \"SENT\"");
            return db;
        }

        [Fact]
        public void PastelExportWritesReceiptsAndPaymentsFilesAndMarksTheRowsSent()
        {
            TOLEDBDatabaseConnection db = TestDatabase.Create();
            // UNKNOWN is never allocated, so only the other five are exported.
            BankAccount bankAccount = MainWindowTests.PastelBankAccount(db, ("DEPOSIT ABC", 115), ("BANK CHARGES", -12.5), ("SALES, CASH", 230), ("TELKOM", -500), ("OLD CHARGES", -5), ("UNKNOWN", -1));
            Allocate(db, "DEPOSIT ABC", "D", "ABC001");
            Allocate(db, "BANK CHARGES", "G", "3050000");
            // GDC T with tax type 1 and 30 tax appears in the file as a G line with tax type 1 and
            // tax -30.
            Allocate(db, "SALES, CASH", "T", "1000000", 1, 30);
            Allocate(db, "TELKOM", "C", "SUP001");
            Allocate(db, "OLD CHARGES", "G", "3050000");
            // Dated in an earlier year, so OLD CHARGES goes to the separate LastYear file.
            db.ExecuteQuery($"update tblTransaction set TrnDate={db.FmtSQLServerDateDMY(new DateTime(2024, 4, 10))} where Description=\"OLD CHARGES\"");
            string folder = TestDatabase.NewFolder();

            using (MainWindow window = MainWindowTests.OpenStatement(db))
            {
                var messages = Export(window, bankAccount, folder);
                Assert.Contains(messages, m => m.Contains("Batch Number: 1"));
                // Five allocated rows exported from a counter of 0 leave it at 5.
                Assert.Equal(5, GlobalState.NumberOfTransactionsExported);
            }

            // Ordinal sort keeps the order stable on every platform.
            Assert.Equal(new[] { "CB_FNB_Payments_00001_00.csv", "CB_FNB_Payments__LastYear_00001_00.csv", "CB_FNB_Receipts_00001_00.csv" },
                Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(f => f, StringComparer.Ordinal));
            // Receipts are written negative, and the comma in "SALES, CASH" becomes a space,
            // giving two spaces before CASH so the CSV field count holds.
            Assert.Equal(new[] {
                "1,\"10/03/2025\",\"D\",\"ABC001\",\"R0000000\",\"DEPOSIT ABC\",-115.00,0,0.00,\"\",\"\",\"8410000\",1.00,1.00,0,0,0.00,-115.00",
                "1,\"10/03/2025\",\"G\",\"1000000\",\"R0000002\",\"SALES  CASH\",-230.00,1,-30.00,\"\",\"\",\"8410000\",1.00,1.00,0,0,0.00,-230.00" },
                File.ReadAllLines(Path.Combine(folder, "CB_FNB_Receipts_00001_00.csv")));
            // References run over receipts and payments together in row order, R0000000 to
            // P0000004, with R for money in and P for money out.
            Assert.Equal(new[] { "1,\"10/03/2025\",\"G\",\"3050000\",\"P0000001\",\"BANK CHARGES\",12.50,0,0.00,\"\",\"\",\"8410000\",1.00,1.00,0,0,0.00,12.50",
                "1,\"10/03/2025\",\"C\",\"SUP001\",\"P0000003\",\"TELKOM\",500.00,0,0.00,\"\",\"\",\"8410000\",1.00,1.00,0,0,0.00,500.00" },
                File.ReadAllLines(Path.Combine(folder, "CB_FNB_Payments_00001_00.csv")));
            // The last-year line starts with 2 where the current-year lines start with 1.
            Assert.Equal("2,\"10/04/2024\",\"G\",\"3050000\",\"P0000004\",\"OLD CHARGES\",5.00,0,0.00,\"\",\"\",\"8410000\",1.00,1.00,0,0,0.00,5.00",
                File.ReadAllLines(Path.Combine(folder, "CB_FNB_Payments__LastYear_00001_00.csv")).Single());

            DataTable rows = MainWindowTests.Transactions(db);
            // Only the five exported rows are marked sent and given batch 1; UNKNOWN keeps 0 in
            // both.
            Assert.Equal(new[] { 1, 1, 1, 1, 1, 0 }, rows.AsEnumerable().Select(r => Convert.ToInt32(r["SentToAccountingSystem"])));
            Assert.Equal(new[] { 1, 1, 1, 1, 1, 0 }, rows.AsEnumerable().Select(r => Convert.ToInt32(r["BatchSeq"])));
            Assert.Equal(-2, Convert.ToInt32(rows.Rows[4]["Period"]));
            // Five references 0 to 4 were used, so the next reference stored on the bank account
            // is 5.
            Assert.Equal(5, Convert.ToInt32(db.GetDataTable("select NextReference from tblBankAccount").Rows[0][0]));
            // The batch keeps the chosen folder joined to the file-name prefix, so removing the
            // separator and prefix leaves the folder.
            Assert.Equal(folder, db.GetDataTable("select FileName from tblBatch").Rows[0][0].ToString().Replace(Path.DirectorySeparatorChar + "CB_FNB", ""));
        }

        [Fact]
        public void EvolutionExportWritesANewCashbookBatchWithItsPermission()
        {
            TOLEDBDatabaseConnection db = TestDatabase.Create();
            using (var evolution = new EvolutionTests())
            {
                Company company = evolution.NewCompany(db);
                company.UserId = 1;
                // Zero-rated tax type 1 is used for lines allocated without tax, as the iTaxTypeID
                // of 1 on the first and third lines shows.
                company.ZeroRatedTaxType = 1;
                company.Save();
                BankAccount bankAccount = MainWindowTests.AddBankAccount(company, "8400", ("DEPOSIT", 115), ("BANK CHARGES", -11.5), ("OFFICE SUPPLIES", -200), ("UNKNOWN", -1));
                Allocate(db, "DEPOSIT", "D", "CASH01");
                // A GL payment of -11.5 with tax -1.5 is written as a credit of 11.5 with tax 1.5
                // under tax type 2.
                Allocate(db, "BANK CHARGES", "G", "3050", 2, -1.5);
                Allocate(db, "OFFICE SUPPLIES", "C", "SUP01");

                using (MainWindow window = MainWindowTests.OpenStatement(db))
                    Assert.Contains(Export(window, bankAccount, ""), m => m.Contains("Batch Number: 1"));

                var evo = (SqlDbDatabaseConnection)company.AccountingSystem.GetDatabaseConnection();
                // Two batches are seeded, so the new batch gets id 3; it is numbered CB0001,
                // created by agent 1 for GL bank account 1.
                DataRow batch = evo.GetDataTable("select * from _btblCbBatches where idBatches = 3").Rows[0];
                Assert.Equal(new object[] { "CB0001", "Evreza Cashbook Utility Batch 1", 1, 1 },
                    new[] { batch["cBatchNo"], batch["cBatchDesc"], Convert.ToInt32(batch["iAgentBatchCreated"]), Convert.ToInt32(batch["iGLBankAccID"]) });
                // iModule is 1 for the customer, 0 for the GL account and 2 for the supplier;
                // iAccountID is the row id in Client, Accounts or Vendor (3050 is the third
                // account), and receipts go to fDebit, payments to fCredit.
                Assert.Equal(new[] { "3|1|1|R0000000|115|0|1|0|1", "3|0|3|P0000001|0|11.5|2|1.5|2", "3|2|1|P0000002|0|200|1|0|3" },
                    evo.GetDataTable("select * from _btblCbBatchLines order by idBatchLines").AsEnumerable().Select(r => string.Join("|",
                        r["iBatchesID"], r["iModule"], r["iAccountID"], r["cReference"], r["fDebit"], r["fCredit"], r["iTaxTypeID"], r["fTaxAmount"], r["iCBBatchLinesReconID"])));
                DataRow permission = evo.GetDataTable("select * from _etblBatchPermissions").Rows.Cast<DataRow>().Single();
                // The new batch gets exactly one permission row, for batch 3 and agent 1.
                Assert.Equal("3|C|A|1", string.Join("|", permission["iBatchID"], permission["cBatchType"], permission["cAgentType"], permission["iAgentID"]));
                Assert.Equal(new[] { 1, 1, 1, 0 }, MainWindowTests.Transactions(db).AsEnumerable().Select(r => Convert.ToInt32(r["SentToAccountingSystem"])));
            }
        }

        [Fact]
        public void DemoModeStopsTheExportAt75TransactionsInAll()
        {
            TOLEDBDatabaseConnection db = TestDatabase.Create();
            BankAccount bankAccount = MainWindowTests.PastelBankAccount(db, ("ONE", -1), ("TWO", -2), ("THREE", -3), ("FOUR", -4));
            foreach (string description in new[] { "ONE", "TWO", "THREE", "FOUR" })
                Allocate(db, description, "G", "3050000");
            string folder = TestDatabase.NewFolder();

            using (MainWindow window = MainWindowTests.OpenStatement(db))
            {
                // With 73 exported before, only 2 of the 4 rows fit under the 75 limit and the
                // limit message is shown.
                Assert.Contains(Export(window, bankAccount, folder, 73), m => m.Contains("allowed to export in the DEMO mode has been reached"));
                Assert.Equal(75, GlobalState.NumberOfTransactionsExported);

                // At the limit a second click stops before the confirmation question.
                Assert.DoesNotContain(window.Click("mniExportTransactions"), m => m.StartsWith("Are you sure"));
            }

            // Only the two rows exported before the limit reach the file, and one batch is
            // recorded.
            Assert.Equal(2, File.ReadAllLines(Path.Combine(folder, "CB_FNB_Payments_00001_00.csv")).Length);
            Assert.Equal(new[] { 1, 1, 0, 0 }, MainWindowTests.Transactions(db).AsEnumerable().Select(r => Convert.ToInt32(r["SentToAccountingSystem"])));
            Assert.Equal(1, db.GetDataTable("select * from tblBatch").Rows.Count);
        }

        [Fact]
        public void ReExportBatchWritesItsTransactionsAgainToTheLinkedCashbook()
        {
            TOLEDBDatabaseConnection db = TestDatabase.Create();
            using (var evolution = new EvolutionTests())
            {
                Company company = evolution.NewCompany(db);
                company.UserId = 1;
                company.Save();
                BankAccount bankAccount = MainWindowTests.AddBankAccount(company, "8400", ("DEPOSIT", 115), ("BANK CHARGES", -11.5));
                Allocate(db, "DEPOSIT", "D", "CASH01");
                Allocate(db, "BANK CHARGES", "G", "3050");
                // With a linked cashbook the export goes into the existing batch BANK01 (id 1)
                // instead of a new one.
                db.ExecuteQuery($"update tblBankAccount set LinkedCashbook = 'BANK01' where BankAccountSeq = {bankAccount.BankAccountSeq}");

                using (MainWindow window = MainWindowTests.OpenStatement(db))
                {
                    Export(window, bankAccount, "");
                    // The dialog is driven through BeginInvoke so the steps run on its message
                    // loop once it is showing.
                    var messages = window.Click("mniReExportBatch", form =>
                    {
                        if (!(form is Forms.FrmReExportBatch)) ModalForms.Default(form);
                        else form.BeginInvoke((Action)(() =>
                        {
                            // The batch lookup holds the batch sequence; ValidateChildren commits
                            // the edit before the button reads it.
                            ModalForms.Find<DevExpress.XtraEditors.GridLookUpEdit>(form, "lueBatch").EditValue = "1";
                            form.ValidateChildren();
                            ModalForms.Find<DevExpress.XtraEditors.SimpleButton>(form, "btnViewTemplate").PerformClick();
                            form.Close();
                        }));
                    });
                    Assert.Contains(messages, m => m.Contains("2 re-exported!"));
                }

                var evo = (SqlDbDatabaseConnection)company.AccountingSystem.GetDatabaseConnection();
                // The two lines of the first export are written a second time into the same linked
                // batch.
                Assert.Equal(new[] { "1|R0000000|115", "1|P0000001|0", "1|R0000000|115", "1|P0000001|0" },
                    evo.GetDataTable("select * from _btblCbBatchLines order by idBatchLines").AsEnumerable().Select(r => string.Join("|", r["iBatchesID"], r["cReference"], r["fDebit"])));
                // Re-export leaves every transaction in batch 1.
                Assert.All(MainWindowTests.Transactions(db).AsEnumerable(), r => Assert.Equal(1, Convert.ToInt32(r["BatchSeq"])));
            }
        }

        [Fact]
        public void ReExportBatchWithNoBatchChosenShowsTheFormsErrorAndDropsTheClick()
        {
            TOLEDBDatabaseConnection db = TestDatabase.Create();
            BankAccount bankAccount = MainWindowTests.PastelBankAccount(db, ("SENT", 1));
            // A batch exists for the lookup to offer, but the test never selects it.
            db.ExecuteQuery($"insert into tblBatch (FileName, BankAccountSeq, DateCreated) values (\"CB_FNB\", {bankAccount.BankAccountSeq}, {db.FmtSQLServerDateDMY(DateTime.Now, true)})");
            Exception thrown = null;
            string error = null;

            using (MainWindow window = MainWindowTests.OpenStatement(db))
            {
                var messages = window.Click("mniReExportBatch", form =>
                {
                    if (!(form is Forms.FrmReExportBatch)) ModalForms.Default(form);
                    else form.BeginInvoke((Action)(() =>
                    {
                        // A mouse click on Re-Export Batch while the focus is in the batch lookup, as Mono delivers it.
                        const BindingFlags hidden = BindingFlags.NonPublic | BindingFlags.Instance;
                        var button = ModalForms.Find<Control>(form, "btnViewTemplate");
                        var wndProc = typeof(Control).GetMethod("WndProc", hidden);
                        try
                        {
                            // wParam 1 marks the left button as held on the down message; lParam
                            // packs y in the high word and x in the low word.
                            foreach (int message in new[] { 0x201, 0x202 }) // WM_LBUTTONDOWN, WM_LBUTTONUP at (10, 10)
                                wndProc.Invoke(button, new object[] { Message.Create(button.Handle, message, (IntPtr)(message == 0x201 ? 1 : 0), (IntPtr)(10 << 16 | 10)) });
                        }
                        catch (TargetInvocationException e) { thrown = e.InnerException; }
                        // The form's ErrorProvider is a private field, read by reflection to get
                        // the message set on the lookup.
                        var errors = (ErrorProvider)form.GetType().GetField("errorProvider1", hidden).GetValue(form);
                        error = errors.GetError(ModalForms.Find<Control>(form, "lueBatch"));
                        // Setting DialogResult closes the modal dialog, so Click can return.
                        form.DialogResult = DialogResult.Cancel;
                    }));
                });
                Assert.DoesNotContain(messages, m => m.Contains("re-exported"));
            }

            Assert.Null(thrown);
            Assert.Equal("Please select a valid batch to re-export.", error);
        }

        [Fact]
        public void DeleteImportedBatchDeletesOnlyItsUnsentTransactions()
        {
            TOLEDBDatabaseConnection db = TestDatabase.Create();
            BankAccount bankAccount = MainWindowTests.PastelBankAccount(db, ("FIRST A", 1), ("FIRST SENT", 2), ("SECOND", 3));
            // The two import batches get sequences 1 and 2, which the updates below assign to the
            // rows.
            for (int batch = 1; batch <= 2; batch++)
                db.ExecuteQuery($"insert into tblImportBatch (DateCreated, BankAccountSeq) values ({db.FmtSQLServerDateDMY(DateTime.Now, true)}, {bankAccount.BankAccountSeq})");
            db.ExecuteQuery("update tblTransaction set ImportBatchSeq = 1 where Description like \"FIRST%\"");
            db.ExecuteQuery("update tblTransaction set ImportBatchSeq = 2 where Description = \"SECOND\"");
            db.ExecuteQuery("update tblTransaction set SentToAccountingSystem = 1 where Description = \"FIRST SENT\"");

            using (MainWindow window = MainWindowTests.OpenStatement(db))
                window.Click("mniDeleteImportedBatch", form =>
                {
                    if (!(form is frmDeleteImportedBatch)) ModalForms.Default(form);
                    else form.BeginInvoke((Action)(() =>
                    {
                        // Index 0 is import batch 1, which holds FIRST A and FIRST SENT.
                        ModalForms.Find<ComboBox>(form, "edtBatchNumber").SelectedIndex = 0;
                        ModalForms.Find<Button>(form, "btnDelete").PerformClick();
                    }));
                });

            // FIRST A is deleted, while the sent row of the same batch and the other batch's row
            // stay.
            Assert.Equal(new[] { "FIRST SENT", "SECOND" }, MainWindowTests.Transactions(db).AsEnumerable().Select(r => r["Description"].ToString()));
            // Batch 1 is removed even though its sent row is kept.
            Assert.Equal(new[] { 2 }, db.GetDataTable("select ImportBatchSeq from tblImportBatch").AsEnumerable().Select(r => Convert.ToInt32(r[0])));
        }

        [Fact]
        public void ShowSentToAccountingSystemSwitchesTheGridBetweenSentAndUnsentRows()
        {
            TOLEDBDatabaseConnection db = UnsentAndSent();

            using (MainWindow window = MainWindowTests.OpenStatement(db))
            {
                // Reads the window's private data set, which holds only the rows the grid
                // currently shows.
                string[] Shown() => window.Field<dsCompany>("dsMain").tblTransaction.AsEnumerable().Select(r => r["Description"].ToString()).ToArray();
                Assert.Equal(new[] { "UNSENT" }, Shown());
                // The menu item and the toolbar button switch the same filter, each click flipping
                // it, so both controls show the same check state.
                window.Click("mniShowSentToAccountingSystem");
                Assert.Equal(new[] { "SENT" }, Shown());
                Assert.True(window.Field<ToolStripButton>("tsbShowSentToAccountingSystem").Checked);
                window.Click("tsbShowSentToAccountingSystem");
                Assert.Equal(new[] { "UNSENT" }, Shown());
                Assert.False(window.Field<ToolStripMenuItem>("mniShowSentToAccountingSystem").Checked);
            }
        }

        [Fact]
        public void DeleteCurrentTransactionsKeepsTheSentOnes()
        {
            TOLEDBDatabaseConnection db = UnsentAndSent();

            using (MainWindow window = MainWindowTests.OpenStatement(db))
            {
                window.Click("mniDeleteCurrentTransactions");
                // The grid empties, yet the database keeps the sent row.
                Assert.Equal(0, window.Field<dsCompany>("dsMain").tblTransaction.Rows.Count);
            }

            Assert.Equal(new[] { "SENT" }, MainWindowTests.Transactions(db).AsEnumerable().Select(r => r["Description"].ToString()));
        }

        [Fact]
        public void DeleteAllTransactionsOnlyWhenYesIsTyped()
        {
            TOLEDBDatabaseConnection db = UnsentAndSent();

            using (MainWindow window = MainWindowTests.OpenStatement(db))
                foreach (string typed in new[] { "no", "Yes" })
                {
                    // Each text box in the prompt gets the typed word before the default answer;
                    // "no" leaves both rows, and "Yes" deletes all of them, the sent row included.
                    window.Click("mniDeleteAllTransactions", form =>
                    {
                        foreach (var edit in form.Controls.OfType<DevExpress.XtraEditors.TextEdit>()) edit.Text = typed;
                        ModalForms.Default(form);
                    });
                    Assert.Equal(typed == "no" ? 2 : 0, MainWindowTests.Transactions(db).Rows.Count);
                }
        }
    }
}
