/*
 * Main form startup, activation and data write-back. The constructor picks the Access database
 * file from command-line arguments or the registry and sets the connection string before the
 * designer components are built. The Load handler then runs a fixed sequence: prepare the database
 * file, write the startup log, check the version and activation, restore layouts, fill companies
 * and attach the table event handlers. Row event handlers push each edit straight back through the
 * table adapters, and the shared _IsFilling flag stops fills from triggering those writes. The
 * current company and bank account are built lazily from the focused cards and cached until focus
 * changes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BellaZo;
using System.Data.OleDb;
using NSCLDatabase;
using NSCLDatabaseCommon;
using System.IO;
using DevExpress.XtraEditors.Controls;
using System.Runtime.InteropServices;
using DevExpress.XtraBars;
using System.ComponentModel;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.Repository;
using System.Drawing;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTab;
using CashbookUtilities2.Properties;
using DevExpress.XtraGrid.Views.Base;
using CashbookUtilities2.FilterByStatement;
using NSCLBtLib;
using TelneMex;
using TelneMex.BtConnectionInfo;

namespace CashbookUtilities2
{
    public partial class frmMain : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// With arguments, each "name=value" pair whose name is databasepath or databasefile (in
        /// any case) sets the folder or the file name. With no arguments, the registry value
        /// CustomDatabaseLocation is used instead.
        /// </summary>
        public frmMain(string[] args)
        {
            // The log list is created first so every later wl call has a target.
            // FLog_OnLogItemAdded also appends each added line to a file.
            FLog = new TLogListString();
            FLog.OnLogItemAdded += new TLogListString.TLogListMessage(FLog_OnLogItemAdded);

            string[] nameValue;
            string databaseFile = "";
            // CreateSubKey opens the key or creates it if it is missing. The handle is kept in
            // TGlobal for the registry reads here and for activation.
            TGlobal._RegistryKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Evreza\Cashbook Utility 2");

            if (args.Length > 0)
            {
                string databasePath = "";
                string filename = "";
                foreach (string str in args)
                {
                    // An argument containing more than one '=' splits into more than two parts and
                    // is ignored, e.g. "databasepath=a=b".
                    nameValue = str.Split('=');
                    if (nameValue.Length == 2 && nameValue[0].ToLower().CompareTo("databasepath") == 0)
                        databasePath = nameValue[1];
                    else if (nameValue.Length == 2 && nameValue[0].ToLower().CompareTo("databasefile") == 0)
                        filename = nameValue[1];
                    // This is recomputed after every argument, so the result uses the last
                    // databasepath and databasefile seen. For example, "databasepath=C:\Data"
                    // followed by "databasefile=cb.mdb" gives C:\Data\cb.mdb after the second
                    // pass.
                    databaseFile = System.IO.Path.Combine(databasePath, filename);
                }
            }
            else
            {
                databaseFile = TGlobal.GetRegistryStringValue("CustomDatabaseLocation", "");
            }

            // The stored connection string is replaced only when the resolved file exists. An
            // empty or missing path leaves the setting unchanged.
            if (File.Exists(databaseFile))
            {
                // The path is wrapped in quotes inside the Jet OLE DB 4.0 connection string, so
                // paths with spaces still work.
                Settings.Default.CashbookUtilitiesConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + databaseFile + "\"";
            }

            // This runs last, after the connection string has been settled.
            InitializeComponent();
        }

        /// <summary>
        /// The steps run in order, and later steps rely on the companies and table handlers set up
        /// by earlier ones.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            // This runs before any logging because it creates the data folder that the daily log
            // files are written to.
            bool databaseExists = CheckDatabaseExists();

            wld("start load");
            wld("-1");
            // The startup log is written even when the database could not be prepared, so the
            // failure can be diagnosed.
            WriteStartupLog();

            // The error has already been shown. The form stays open, but no companies are loaded.
            if (!databaseExists)
                return;

            wld("0");

            // A false result closes the form before activation or any data loading takes place.
            if (!CheckDBVersion())
            {
                Close();
                return;
            }

            wld("1");
            // Testing activation sets IsActivated, which shows a warning when the application is
            // not activated.
            TestActivation();

            wld("2");
            LoadGridLayouts();

            wld("3");
            OpenCompanies();

            wld("4");
            // Handlers are attached only after the initial company fill. This keeps the first Fill
            // from reaching the write-back handlers.
            ConfigTableEvents();

            wld("5");
            ConfigBankAccountCard();

            wld("6");
            EnableDisableBars();

            wld("7");
            // The app starts with all company cards collapsed and the first company-objects tab
            // selected.
            cvCompany.CollapseAll();
            tcCompanyObjects.SelectedTabPageIndex = 0;
            wld("end load");
        }

        /// <summary>
        /// Any exception from saving layouts is swallowed so that closing the form is never
        /// blocked.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                SaveGridLayouts();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// The location is read only in the constructor, so after a new location is confirmed the
        /// app closes and the next start uses it.
        /// </summary>
        private void mniDatabaseLocation_Click(object sender, EventArgs e)
        {
            frmCustomDatabaseLocation frm = new frmCustomDatabaseLocation();
            if (frm.ShowDialog() == DialogResult.Cancel)
                return;

            MessageBox.Show("You have changed the Location of the Cashbook Utility's Database. The program must be restarted for the changes to take place. The program will now close.", "Information",
                MessageBoxButtons.OK, MessageBoxIcon.Information);
            Close();
        }

        private void LoadGridLayouts()
        {
            // Once all layouts have loaded, later calls do nothing.
            if (_LayoutLoaded) return;

            wld("Load Grid Layouts");

            // The && short-circuits. If one load returns false, the remaining views are skipped
            // and the flag stays false, so a later call retries all four.
            _LayoutLoaded =
                TGlobal.LoadGridLayout(gvStatement) &&
                TGlobal.LoadGridLayout(gvAutoAllocations) &&
                TGlobal.LoadGridLayout(cvCompany) &&
                TGlobal.LoadGridLayout(cvBankAccount);

            // A saved position of zero is treated as "nothing saved" and keeps the designer's
            // splitter position.
            if (landanix.Tools.appConfig.appConfig.SettingAsInt(sccMain.Name) != 0)
                sccMain.SplitterPosition = landanix.Tools.appConfig.appConfig.SettingAsInt(sccMain.Name);
            if (landanix.Tools.appConfig.appConfig.SettingAsInt(sccAutoAllocations.Name) != 0)
                sccAutoAllocations.SplitterPosition = landanix.Tools.appConfig.appConfig.SettingAsInt(sccAutoAllocations.Name);

            wld("End Load Grid Layouts");
        }

        private void SaveGridLayouts()
        {
            TGlobal.SaveGridLayout(gvStatement);
            TGlobal.SaveGridLayout(gvAutoAllocations);
            TGlobal.SaveGridLayout(cvCompany);
            TGlobal.SaveGridLayout(cvBankAccount);

            // Splitter positions are stored under the control names, the same keys LoadGridLayouts
            // reads.
            landanix.Tools.appConfig.appConfig.SaveSetting(sccMain.Name, sccMain.SplitterPosition);
            landanix.Tools.appConfig.appConfig.SaveSetting(sccAutoAllocations.Name, sccAutoAllocations.SplitterPosition);
        }

        /// <summary>
        /// A stored layout is applied only when its version equals the view's current
        /// LayoutVersion. Otherwise the stored layout is deleted and e.Allow is set to false, so
        /// the designer layout is kept and the next save writes the current version. The next three
        /// handlers do the same for their own views.
        /// </summary>
        private void gvAutoAllocations_BeforeLoadLayout(object sender, DevExpress.Utils.LayoutAllowEventArgs e)
        {
            if (gvAutoAllocations.OptionsLayout.LayoutVersion.CompareTo(e.PreviousVersion) == 0)
                return;

            TGlobal.DeleteGridLayout(gvAutoAllocations);
            e.Allow = false;
        }

        private void gvStatement_BeforeLoadLayout(object sender, DevExpress.Utils.LayoutAllowEventArgs e)
        {
            if (gvStatement.OptionsLayout.LayoutVersion.CompareTo(e.PreviousVersion) == 0)
                return;

            TGlobal.DeleteGridLayout(gvStatement);
            e.Allow = false;
        }

        private void cvCompany_BeforeLoadLayout(object sender, DevExpress.Utils.LayoutAllowEventArgs e)
        {
            if (cvCompany.OptionsLayout.LayoutVersion.CompareTo(e.PreviousVersion) == 0)
                return;

            TGlobal.DeleteGridLayout(cvCompany);
            e.Allow = false;
        }

        private void cvBankAccount_BeforeLoadLayout(object sender, DevExpress.Utils.LayoutAllowEventArgs e)
        {
            if (cvBankAccount.OptionsLayout.LayoutVersion.CompareTo(e.PreviousVersion) == 0)
                return;

            TGlobal.DeleteGridLayout(cvBankAccount);
            e.Allow = false;
        }

        private void mniExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// This always logs through wl rather than wld, so it is written whether or not detail
        /// logging is on.
        /// </summary>
        private void WriteStartupLog()
        {
            wl("Acitvation");
            wl("Company: " + TGlobal.GetRegistryStringValue("actCompanyName", ""));
            wl("Serial Number: " + TGlobal.GetRegistryStringValue("actSerialNumber", ""));
            wl("Expiration Date: " + TGlobal.GetRegistryStringValue("actExpirationDate", ""));
            // Only whether an activation code is present is logged. A stored code appears as
            // "****", never its value.
            wl("Activation Code: " + (TGlobal.GetRegistryStringValue("actActivationCode", "").Length > 0 ? "****" : ""));
            wl("StartupPath: " + Application.StartupPath);
            wl("CommonAppDataPath: " + Application.CommonAppDataPath);
            wl("UserAppDataPath: " + Application.UserAppDataPath);
            wl("LocalUserAppDataPath: " + Application.LocalUserAppDataPath);
            wl("CommonAppDataRegistry: " + Application.CommonAppDataRegistry);
            wl("UserAppDataRegistry: " + Application.UserAppDataRegistry);
            wl("ExecutablePath: " + Application.ExecutablePath);
            wl("Connection String: " + Settings.Default.CashbookUtilitiesConnectionString);
        }

        /// <summary>
        /// _IsFilling is raised around the fill so the RowChanged handlers skip writing the loaded
        /// rows back.
        /// </summary>
        private void OpenCompanies()
        {
            wld("Open Companies");

            _IsFilling = true;
            tblCompanyTableAdapter.Fill(dsMain.tblCompany);
            _IsFilling = false;

            wld("End Open Companies");
        }

        /// <summary>
        /// Each typed table's events are routed to the handlers below. Transactions get only change
        /// and new-row handlers, so deleting transactions is not written back from here.
        /// </summary>
        private void ConfigTableEvents()
        {
            wld("Config Table Events");

            dsMain.tblCompany.RowChanged += new DataRowChangeEventHandler(Row_tblCompany_Changed);
            dsMain.tblCompany.RowDeleted += new DataRowChangeEventHandler(Row_tblCompany_Deleted);
            dsMain.tblCompany.TableNewRow += new DataTableNewRowEventHandler(Row_tblCompany_TableNewRow);

            dsMain.tblBankAccount.RowChanged += new DataRowChangeEventHandler(Row_tblBankAccount_Changed);
            dsMain.tblBankAccount.RowDeleted += new DataRowChangeEventHandler(Row_tblBankAccount_Deleted);
            dsMain.tblBankAccount.TableNewRow += new DataTableNewRowEventHandler(Row_tblBankAccount_TableNewRow);

            dsMain.tblTransaction.RowChanged += new DataRowChangeEventHandler(Row_tblTransaction_Changed);
            dsMain.tblTransaction.TableNewRow += new DataTableNewRowEventHandler(Row_tblTransaction_TableNewRow);

            dsMain.tblAutoAllocation.RowChanged += new DataRowChangeEventHandler(Row_tblAutoAllocation_Changed);
            dsMain.tblAutoAllocation.RowDeleted += new DataRowChangeEventHandler(Row_tblAutoAllocation_Deleted);
            dsMain.tblAutoAllocation.TableNewRow += new DataTableNewRowEventHandler(Row_tblAutoAllocation_TableNewRow);

            wld("End Config Table Events");
        }

        /// <summary>
        /// The value is set by ProcessActivation from the activation result.
        /// </summary>
        public DateTime ExpirationDate
        {
            get { return _ExpirationDate; }
            set { _ExpirationDate = value; }
        }

        /// <summary>
        /// Every assignment runs CheckActivated, so assigning false always shows the registration
        /// warning.
        /// </summary>
        public bool IsActivated
        {
            get { return _IsActivated; }
            set
            {
                _IsActivated = value;
                CheckActivated();
            }
        }

        /// <summary>
        /// Shows the warning when not activated and returns the flag unchanged.
        /// </summary>
        private bool CheckActivated()
        {
            if (!_IsActivated)
            {
                MessageBox.Show("Your application has not been registered yet or has expired.\r\n\r\nYour computer's date is " + DateTime.Today.ToShortDateString() + ". Please make sure that this date is today's date.\r\n\r\nYou will not be allowed to export transactions to Pastel.\r\n\r\nTo register your application, please visit our website at www.evreza.co.za for more information.", "Registration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return _IsActivated;
        }

        private void TestActivation()
        {
            wl("Test Activation");
            ProcessActivation(true);
            wl("End Test Activation");
        }

        /// <summary>
        /// ATest is true at startup (TestActivation2) and false from the Register menu
        /// (ProcessActivation2). Both share the registry key opened in the constructor.
        /// </summary>
        private void ProcessActivation(bool ATest)
        {
            landanix.Activation.TProcessActivation activation = new landanix.Activation.TProcessActivation();
            activation.RegistryKey = TGlobal._RegistryKey;

            // The result is assigned through the property rather than the field, so the warning is
            // shown when needed.
            if (ATest)
                IsActivated = activation.TestActivation2((byte)1);
            else
                IsActivated = activation.ProcessActivation2((byte)1);

            // The expiration date is copied after either path, whatever the activation result.
            _ExpirationDate = activation._Activation.ExpirationDate;
        }

        private void mniRegisterApplication_Click(object sender, EventArgs e)
        {
            ProcessActivation(false);
        }

        /// <summary>
        /// Creates the data folder if needed and, when the database file is missing, copies the
        /// template from the "Data" subfolder of the common application data path. An existing
        /// database is never overwritten. Any exception is logged, shown to the user, and returns
        /// false.
        /// </summary>
        private bool CheckDatabaseExists()
        {
            string databasePath = "";
            string databaseFullPathFileName = "";
            string errMsg;
            try
            {
                wld("Check Database Exists");
                databasePath = TGlobal.GetDataPath();
                if (!Directory.Exists(databasePath)) Directory.CreateDirectory(databasePath);

                databaseFullPathFileName = TGlobal.GetDatabaseFullPathFileName();
                if (!File.Exists(databaseFullPathFileName))
                    File.Copy(Path.Combine(Application.CommonAppDataPath, "Data\\" + TGlobal.DatabaseFileName), databaseFullPathFileName);
                wld("End Check Database Exists");
                return true;
            }
            catch (Exception e)
            {
                errMsg = "Could not create Database file or folder.\r\n\r\n" + e.Message;
                wl("ERROR: " + errMsg);
                MessageBox.Show(errMsg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
        }

        /// <summary>
        /// Detail messages, such as the numbered step markers in Load, are written only when
        /// _logInDetail is set.
        /// </summary>
        public void wld(string ALogMsg)
        {
            if (!_logInDetail) return;
            wl(ALogMsg);
        }

        /// <summary>
        /// Empty messages are dropped. Each line is prefixed with a ddMMyyyy_HHmmss timestamp and "
        /// : " before being added to FLog.
        /// </summary>
        public void wl(string ALogMsg)
        {
            if (ALogMsg.Length == 0) return;

            string s = DateTime.Now.ToString("ddMMyyyy_HHmmss") + " : " + ALogMsg;
            FLog.Add(s);
        }

        /// <summary>
        /// Lines are appended to Log_yyyyMMdd.txt in the data folder, one file per day. The writer
        /// is opened in append mode for each message and closed in finally even if WriteLine fails.
        /// </summary>
        private void FLog_OnLogItemAdded(string ALogMsg)
        {
            string fullFilename = Path.Combine(TGlobal.GetDataPath(), "Log_" + DateTime.Today.ToString("yyyyMMdd") + ".txt");
            StreamWriter wr = new StreamWriter(fullFilename, true);
            try
            {
                wr.WriteLine(ALogMsg);
            }
            finally
            {
                wr.Flush();
                wr.Close();
            }
        }

        /// <summary>
        /// A new connection is built on every call, and its messages are routed to wl. Callers get
        /// a fresh instance each time.
        /// </summary>
        private landanix.Database.TOLEDBDatabaseConnection GetAccessDBConnection()
        {
            var connection = new landanix.Database.TOLEDBDatabaseConnection(Settings.Default.CashbookUtilitiesConnectionString, landanix.Database.TDatabaseType.DatabaseType.Access);
            connection.OnWriteMessage += new landanix.Common.TWriteMessage(wl);

            return connection;
        }

        /// <summary>
        /// New transaction rows are stamped with the focused company GUID and bank account
        /// sequence, or Guid.Empty and 0 when nothing is focused.
        /// </summary>
        private void Row_tblTransaction_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            e.Row["CompanyGuid"] = CurrentCompanyGuid();
            e.Row["BankAccountSeq"] = CurrentBankAccountSeq();
        }

        /// <summary>
        /// On an Add or Change, the whole table is sent through the adapter, so every pending row
        /// change is saved at once. Changes made during a fill are skipped.
        /// </summary>
        private void Row_tblTransaction_Changed(object sender, DataRowChangeEventArgs e)
        {
            if (_IsFilling) return;

            if (e.Action == DataRowAction.Change || e.Action == DataRowAction.Add)
                tblTransactionTableAdapter.Update(dsMain.tblTransaction);
        }

        private void Row_tblBankAccount_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            e.Row["CompanyGuid"] = CurrentCompanyGuid();
        }

        private void Row_tblBankAccount_Changed(object sender, DataRowChangeEventArgs e)
        {
            if (_IsFilling) return;

            if (e.Action == DataRowAction.Change || e.Action == DataRowAction.Add)
                tblBankAccountTableAdapter.Update(dsMain.tblBankAccount);
        }

        /// <summary>
        /// Deletions are pushed as soon as the row is marked deleted.
        /// </summary>
        private void Row_tblBankAccount_Deleted(object sender, DataRowChangeEventArgs e)
        {
            if (e.Action == DataRowAction.Delete)
                tblBankAccountTableAdapter.Update(dsMain.tblBankAccount);
        }

        /// <summary>
        /// MapTypeGDC is taken from the auto-allocations radio group's EditValue. A non-string
        /// value makes the cast throw. BankAccountSeq is always 0 for new auto-allocation rows.
        /// </summary>
        private void Row_tblAutoAllocation_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            e.Row["CompanyGuid"] = CurrentCompanyGuid();
            e.Row["MapTypeGDC"] = (string)rgAutoAllocations.EditValue;
            e.Row["BankAccountSeq"] = 0;
        }

        /// <summary>
        /// Like the other change handlers, this saves the whole table on Add or Change and skips
        /// fills.
        /// </summary>
        private void Row_tblAutoAllocation_Changed(object sender, DataRowChangeEventArgs e)
        {
            if (_IsFilling) return;

            if (e.Action == DataRowAction.Change || e.Action == DataRowAction.Add)
            {
                if (_IsImportExportAutoAllocations)
                {
                    // Assigning CompanyGuid raises RowChanged again. Raising _IsFilling makes that
                    // nested event return early, so only the Update below runs.
                    _IsFilling = true;
                    e.Row["CompanyGuid"] = CurrentCompanyGuid();
                    _IsFilling = false;
                }

                tblAutoAllocationTableAdapter.Update(dsMain.tblAutoAllocation);
            }
        }

        private void Row_tblAutoAllocation_Deleted(object sender, DataRowChangeEventArgs e)
        {
            if (e.Action == DataRowAction.Delete)
                tblAutoAllocationTableAdapter.Update(dsMain.tblAutoAllocation);
        }

        /// <summary>
        /// Nothing is deleted unless the user confirms. The deletion is then pushed and the cards
        /// refreshed.
        /// </summary>
        private void mniDeleteBankAccount_Click(object sender, EventArgs e)
        {
            if (!ConfirmAction("Delete Bank Account. Are you sure?"))
                return;

            cvBankAccount.DeleteSelectedRows();
            tblBankAccountTableAdapter.Update(dsMain.tblBankAccount);
            cvBankAccount.RefreshData();
        }

        private void mniAddBankAccount_Click(object sender, EventArgs e)
        {
            // UpdateCurrentRow commits the new row before its fields are read back from the
            // focused handle.
            cvBankAccount.AddNewRow();
            cvBankAccount.UpdateCurrentRow();
            // Clearing the cache makes the next CurrentBankAccount read build a TBankAccount for
            // the newly focused row.
            CurrentBankAccount = null;
            DataRow row = cvBankAccount.GetDataRow(cvBankAccount.FocusedRowHandle);
            // This assignment raises RowChanged, which saves the new name through the adapter.
            row["AccountName"] = "New Bank Account";
            TBankAccount newBankAccount = CurrentBankAccount;
        }

        /// <summary>
        /// Every new company row gets a fresh GUID at creation, before any write-back happens.
        /// </summary>
        private void Row_tblCompany_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            e.Row["CompanyGuid"] = Guid.NewGuid();
        }

        private void Row_tblCompany_Changed(object sender, DataRowChangeEventArgs e)
        {
            if (_IsFilling) return;

            if (e.Action == DataRowAction.Change || e.Action == DataRowAction.Add)
            {
                // Rows whose CompanyGuid renders as empty text are not saved.
                if (e.Row["CompanyGuid"].ToString().Length == 0) return;

                tblCompanyTableAdapter.Update(dsMain.tblCompany);
            }
        }

        private void Row_tblCompany_Deleted(object sender, DataRowChangeEventArgs e)
        {
            if (e.Action == DataRowAction.Delete)
                tblCompanyTableAdapter.Update(dsMain.tblCompany);
        }

        private bool ConfirmAction(string APrompt)
        {
            return MessageBox.Show(APrompt, "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        private void mniAbout_Click(object sender, EventArgs e)
        {
            NSReportViewer.frmAboutCashbookUtilities frm = new NSReportViewer.frmAboutCashbookUtilities();
            frm.ShowDialog();
        }

        /// <summary>
        /// The confirmed company deletions are pushed in a single adapter update after the loop.
        /// </summary>
        private void mniDeleteCompany_Click(object sender, EventArgs e)
        {
            if (!ConfirmAction("Delete Company. Are you sure?")) return;

            int[] selectedRows = cvCompany.GetSelectedRows();
            // Handles are sorted and walked from highest to lowest so removing one card does not
            // shift the handles still to be deleted. For example, selection {4,1,2} becomes
            // {1,2,4} and is deleted as 4, 2, 1.
            Array.Sort(selectedRows);
            for (int i = selectedRows.Length - 1; i >= 0; i--)
            {
                // A new connection is created for each company. The company's bank accounts are
                // deleted directly in the database before its card row is removed.
                var accessDbConnection = GetAccessDBConnection();

                accessDbConnection.ExecuteQueryFmt("delete from tblBankAccount where CompanyGuid={0}",
                    accessDbConnection.SQLFormatGUID(cvCompany.GetDataRow(selectedRows[i])["CompanyGuid"].ToString()));

                cvCompany.DeleteRow(selectedRows[i]);
            }

            tblCompanyTableAdapter.Update(dsMain.tblCompany);
            cvCompany.RefreshData();
            cvBankAccount.RefreshData();
        }

        /// <summary>
        /// A cancelled link returns null. Otherwise the company's row is read back by GUID through
        /// its own connection, and the first returned row is imported into tblCompany.
        /// </summary>
        private void mniLinkCompany_Click(object sender, EventArgs e)
        {
            TCompany company = LinkNewCompany();
            if (company == null) return; //link company cancelled
            DataTable tbl = company.AccessDatabaseConnection.GetDataTableFmt(
                @"select * from tblCompany where CompanyGuid={0}", 
                company.AccessDatabaseConnection.SQLFormatGUID(company.CompanyGuid));
            dsMain.tblCompany.ImportRow(tbl.Rows[0]);
        }

        /// <summary>
        /// The dialog gets its own connection, and the linked TCompany comes from the dialog's
        /// Company property.
        /// </summary>
        private TCompany LinkNewCompany()
        {
            frmCompanySetup frm = new frmCompanySetup();
            frm.AccessDatabaseConnection = GetAccessDBConnection();
            if (frm.ShowDialog() == DialogResult.Cancel) return null; //user cancelled

            return frm.Company;
        }

        /// <summary>
        /// Requires a focused company card. The folder dialog opens at the stored DatabasePath, and
        /// the chosen folder goes into the editor's text, not directly into the row.
        /// </summary>
        private void rbeDatabasePath_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            DataRow tblCompanyRow = CurrentCompanyRow();
            if (tblCompanyRow == null)
            {
                MessageBox.Show("Please select a Company Card.", "Error"); return;
            }

            fbdLocateDatabaseFolder.SelectedPath = tblCompanyRow["DatabasePath"].ToString();
            if (fbdLocateDatabaseFolder.ShowDialog() == DialogResult.Cancel) return;

            ((DevExpress.XtraEditors.ButtonEdit)sender).Text = fbdLocateDatabaseFolder.SelectedPath;
        }

        /// <summary>
        /// Ignored while _IsCompanyEdit is set. Otherwise the cached company is cleared so
        /// CurrentCompany rebuilds, and bank accounts are reloaded for the new focus with
        /// write-back suppressed.
        /// </summary>
        private void cvCompany_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            if (_IsCompanyEdit) return;

            _CurrentCompany = null;
            _IsFilling = true;
            try
            {
                dsMain.tblBankAccount.Rows.Clear();
                tblBankAccountTableAdapter.Fill(dsMain.tblBankAccount, CurrentCompanyGuid());
                // Auto allocations are refreshed only when their tab is visible.
                if (tcCompanyObjects.SelectedTabPage == tabAutoAllocations)
                    RefreshAutoAllocationData();
            }
            catch (Exception)
            {

            }
            finally
            {
                // The flag is cleared in finally, so a failed fill cannot leave write-back
                // switched off.
                _IsFilling = false;
            }
        }

        /// <summary>
        /// The company is built once per focused card and cached until focus changes. With no card
        /// focused, this throws instead of returning null.
        /// </summary>
        public TCompany CurrentCompany()
        {
            if (_CurrentCompany != null) return _CurrentCompany;

            if (IsCompanySelected())
            {
                _CurrentCompany = new TCompany(CurrentCompanyAccountingSystemID(), GetAccessDBConnection());
                _CurrentCompany.OnWriteMessage += new landanix.Common.TWriteMessage(wl);
                _CurrentCompany.ProgressBarTools.ProgressBar = tspMain.ProgressBar;
                _CurrentCompany.CompanyGuid = CurrentCompanyGuid();
                _CurrentCompany.Load();
                // When the loaded accounting system differs from the last one seen, the lookup
                // editors are reset.
                if (_CurrentCompanyAccountingSystemID != _CurrentCompany.AccountingSystemID)
                    AccountingSystemIDChanged();
            }
            else
                throw new Exception("No Company is currently selected.");

            return _CurrentCompany;
        }

        /// <summary>
        /// Records the new system ID and clears the cost code and tax type lookup data sources, so
        /// lists from the previous accounting system are not offered.
        /// </summary>
        private void AccountingSystemIDChanged()
        {
            _CurrentCompanyAccountingSystemID = _CurrentCompany.AccountingSystemID;
            edtCostCode.DataSource = null;
            edtTaxType.DataSource = null;
            edtAATaxType1.DataSource = null;
        }

        /// <summary>
        /// A negative focused handle means no data card is focused.
        /// </summary>
        private bool IsCompanySelected()
        {
            return cvCompany.FocusedRowHandle >= 0;
        }

        /// <summary>
        /// The focused handle is used directly as an index into tblCompany.Rows, which relies on
        /// the card order matching the table order. Returns 0 when nothing is focused.
        /// </summary>
        private byte CurrentCompanyAccountingSystemID()
        {
            if (cvCompany.FocusedRowHandle < 0) return 0;
            return landanix.Tools.StringConverter.TStringConverter.StringToByte(dsMain.tblCompany.Rows[cvCompany.FocusedRowHandle]["AccountingSystemID"].ToString());
        }

        /// <summary>
        /// Returns Guid.Empty when nothing is focused. Text that is not a GUID makes the Guid
        /// constructor throw.
        /// </summary>
        private Guid CurrentCompanyGuid()
        {
            if (cvCompany.FocusedRowHandle < 0) return Guid.Empty;
            return new Guid(dsMain.tblCompany.Rows[cvCompany.FocusedRowHandle]["CompanyGuid"].ToString());
        }

        private DataRow CurrentCompanyRow()
        {
            if (cvCompany.FocusedRowHandle < 0) return null;
            return dsMain.tblCompany.Rows[cvCompany.FocusedRowHandle];
        }

        private DataRow CurrentBankAccountRow()
        {
            if (cvBankAccount.FocusedRowHandle < 0) return null;
            return dsMain.tblBankAccount.Rows[cvBankAccount.FocusedRowHandle];
        }

        /// <summary>
        /// The getter builds and loads a TBankAccount for the focused row on first access. Setting
        /// null clears the cache so the next read rebuilds it.
        /// </summary>
        public TBankAccount CurrentBankAccount
        {
            get
            {
                if (_CurrentBankAccount == null)
                {
                    _CurrentBankAccount = new TBankAccount(CurrentCompany());
                    _CurrentBankAccount.BankAccountSeq = CurrentBankAccountSeq();
                    _CurrentBankAccount.Load();
                }

                return _CurrentBankAccount;
            }

            set
            {
                _CurrentBankAccount = value;
                EnableDisable();
            }
        }

        /// <summary>
        /// Returns 0 when no bank account card is focused, so IsBankAccountSelected treats 0 as
        /// "none".
        /// </summary>
        private int CurrentBankAccountSeq()
        {
            DataRow row = CurrentBankAccountRow();
            if (row == null) return 0;
            return landanix.Tools.StringConverter.TStringConverter.StringToInt(row["BankAccountSeq"].ToString());
        }

        private bool IsBankAccountSelected()
        {
            return CurrentBankAccountSeq() > 0;
        }

        /// <summary>
        /// Expects a focused statement row and returns the DataRow behind its DataRowView.
        /// </summary>
        public DataRow CurrentTransactionRow
        {
            get
            {
                DataRowView drv = (DataRowView)gvStatement.GetRow(gvStatement.FocusedRowHandle);
                return drv.Row;
            }
        }

        private void EnableDisable()
        {

        }

        /// <summary>
        /// The toolbar button and the menu item share one checked state. The button is toggled and
        /// the menu item mirrors it.
        /// </summary>
        private void mniExpandCollapsAllCompanies_Click(object sender, EventArgs e)
        {
            tsbExpandCollapsAllCompanies.Checked = !tsbExpandCollapsAllCompanies.Checked;
            mniExpandCollapsAllCompanies.Checked = tsbExpandCollapsAllCompanies.Checked;
            if (tsbExpandCollapsAllCompanies.Checked)
                cvCompany.ExpandAll();
            else
                cvCompany.CollapseAll();
        }

        private void rhlCompanyName_Click(object sender, EventArgs e)
        {
            EditCompany();
        }

        /// <summary>
        /// Deleted rows are skipped because reading fields of a deleted DataRow throws. The image
        /// is chosen by AccountingSystemID.
        /// </summary>
        private void cvCompany_CustomCardCaptionImage(object sender, DevExpress.XtraGrid.Views.Card.CardCaptionImageEventArgs e)
        {
            if (dsMain.tblCompany.Rows[e.RowHandle].RowState == DataRowState.Deleted) return;
            e.Image = AccountingSystemType.AccoutingSystemImage(landanix.Tools.StringConverter.TStringConverter.StringToInt(dsMain.tblCompany.Rows[e.RowHandle]["AccountingSystemID"].ToString()));
        }

        private void tsbHowDoI_Click(object sender, EventArgs e)
        {
            frmHowDoI frm = new frmHowDoI();

            // The window is placed 10 pixels from the right edge of the primary screen's working
            // area and 15 pixels below the form's top, and is shown modeless.
            int x = Screen.PrimaryScreen.WorkingArea.Width - frm.Width - 10;
            frm.Left = x;
            frm.Top = this.Top + 15;

            frm.Show();
        }

        /// <summary>
        /// The caption combines the company name and the bank account's PrintText, separated by ":
        /// ".
        /// </summary>
        private void SetStatementTabCaption(XtraTabPage ATabPage)
        {
            tabStatements.Text = CurrentBankAccount.Company.CompanyName + ": " + CurrentBankAccount.PrintText();
        }

        private void mniExpandCollapsAllBankAccounts_Click(object sender, EventArgs e)
        {
            mniExpandCollapsAllBankAccounts.Checked = !mniExpandCollapsAllBankAccounts.Checked;
            if (mniExpandCollapsAllBankAccounts.Checked)
                cvBankAccount.ExpandAll();
            else
                cvBankAccount.CollapseAll();
        }

        private void mniCloseBankAccountStatementTab_Click(object sender, EventArgs e)
        {
            // This removes whichever main tab is currently selected.
            tcMain.TabPages.Remove(tcMain.SelectedTabPage);
        }

        private void tsbShowSentToAccountingSystem_Click(object sender, EventArgs e)
        {
            OpenStatement();
        }

        /// <summary>
        /// With no company focused, the first tab is forced. A failed accounting database
        /// connection test does the same after a message. Otherwise any tab other than the first
        /// opens the statement.
        /// </summary>
        private void tcMain_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            if (!IsCompanySelected())
            {
                tcMain.SelectedTabPageIndex = 0;
                tcMain.ContextMenuStrip = null;
                EnableDisableBars();
                return;
            }
            if (!CurrentCompany().AccountingSystem.TestDatabaseConnection()) 
            { 
                MessageBox.Show("Unable to connect to the database. Please verify that the database information is correct.", "Error");
                tcMain.SelectedTabPageIndex = 0;
                return;
            }
            if (tcMain.SelectedTabPageIndex != 0) OpenStatement(); else
            tcMain.ContextMenuStrip = null;
            EnableDisableBars();
        }

        /// <summary>
        /// Returns true when the current bank account has a positive BankSeq. Otherwise it shows an
        /// error and returns false.
        /// </summary>
        private bool IsBankAssigned()
        {
            if (CurrentBankAccount.BankSeq > 0) return true;
            MessageBox.Show("The selected Bank Account does not have a Bank assigned to it. Please assign a bank before opening the statement.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        /// <summary>
        /// Transactions are reloaded first, then the caption is set and the statement grid is
        /// configured.
        /// </summary>
        private void OpenStatement()
        {
            RefreshTransactionData();
            SetStatementTabCaption(tabStatements);
            ConfigStatementGrid(gvStatement);
        }

        private void RefreshTransactionData()
        {
            _IsFilling = true;
            // The fill is filtered by the current bank account sequence, with 1 passed when the
            // show-sent toggle is checked and 0 otherwise. Write-back is suppressed for the
            // duration.
            tblTransactionTableAdapter.Fill(dsMain.tblTransaction, CurrentBankAccountSeq(), tsbShowSentToAccountingSystem.Checked ? (byte)1 : (byte)0);
            _IsFilling = false;
        }
    }
}
