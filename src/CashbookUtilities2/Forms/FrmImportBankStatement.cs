/*
 * Imports a bank statement file into one bank account through this form. On load it restores the
 * saved options, from the registry under keys tied to the account and from the BankAccount model,
 * then sets which reference prefix controls are active and whether the Netcash tab shows. On
 * Import it validates the input and unpacks a zip if needed. It then builds a BankStatementImport
 * from the form's settings, reads and processes the file, and sends progress and messages to the
 * report box and the log. Afterwards the options, the next auto reference number and the reset
 * date are written back. The two private fields are set by control handlers and read when the
 * import is configured.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using CashbookUtilities2.ImportLogic;
using CashbookUtilities2.Model;
using CashbookUtilities2.Tools;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using Ionic.Zip;
using landanix.Common;
using landanix.ImportExport;
using landanix.PrintDocument;
using BindingSource = System.Windows.Forms.BindingSource;

namespace CashbookUtilities2.Forms
{
    public partial class FrmImportBankStatement : XtraForm
    {
        /// <summary>
        /// Set in EnableDisableControls from the bank name; read both by validation and when the
        /// import is configured, so the Netcash date and customer code option apply only for that
        /// bank.
        /// </summary>
        private bool _requiresNetcashSettings;
        /// <summary>
        /// Mirrors rgPrefixType, cast to TPrefixType, and is kept current by
        /// ConfigureReferencePrefixControls; the enabling of controls, the import's PrefixType and
        /// the counter update after processing all read it.
        /// </summary>
        private TPrefixType _selectedPrefixAssignmentOption;

        /// <summary>
        /// Must be set before the form loads: Load and nearly every method read it without a null
        /// check.
        /// </summary>
        public Model.BankAccount BankAccount { get; set; }
        /// <summary>
        /// Only passed on to the BankStatementImport in ConfigureBankStatementImport.
        /// </summary>
        public DateTime ExpirationDate { get; set; }
        /// <summary>
        /// Shown through a formatted binding on lblLastResetDate; it has no change notification, so
        /// the label is refreshed by hand after an import.
        /// </summary>
        public DateTime LastResetDate { get; set; }

        public FrmImportBankStatement()
        {
            InitializeComponent();
        }

        private void frmOpenBankStatement_Load(object sender, EventArgs e)
        {
            wr($"Importing {BankAccount.AccountName} ({BankAccount.AccountNumber}) from {BankAccount.BankName}");
            wr($"Last Transaction Date: {BankAccount.LastTransactionDate:dd/MM/yyyy}");
            // Settings load before the enabling and prefix steps below, because those read the
            // restored values.
            LoadSavedImportSettings();
            EnableDisableControls();
            // Called directly so that the prefix field and the control states match the loaded
            // prefix type, whatever events setting EditValue may raise.
            ConfigureReferencePrefixControls();
            BindControlsToModel();
            Text = @"Import bank statement - " + BankAccount.Bank.BankName;
            if (BankAccount.Company.AccountingSystemId == AccountingSystem.AccountingSystemType.astPastelEvolution)
            {
                // For this accounting system the prefix boxes accept 10 characters instead of the
                // 5 set in InitializeComponent.
                edtReceiptsReferencePrefix.MaxLength = 10;
                edtPaymentReferencePrefix.MaxLength = 10;
            }
        }

        private void BindControlsToModel()
        {
            // Formats the date as dd/MM/yyyy in the label; UpdateNextAutoReferenceNumberProperties
            // relies on this being the label's first binding.
            var lastResetDateBinding = new Binding("Text", this, "LastResetDate")
            {
                FormatString = "dd/MM/yyyy",
                FormattingEnabled = true
            };
            lblLastResetDate.DataBindings.Add(lastResetDateBinding);
        }

        private string FormatStringValueName(string valueName)
        {
            // Prefixes the key with the account's sequence so each bank account keeps its own
            // settings, e.g. seq 7 gives "7_chkCustomImport".
            return $"{BankAccount.BankAccountSeq}_{valueName}";
        }

        private void LoadSavedImportSettings()
        {
            LoadSavedImportFileNameSettings();
            LoadSavedDefautImportSettings();
            LoadSavedNetcashImportSettings();
            LoadSavedAutoReferenceNumberingSettings();
            SetStatementLayoutType();
        }

        private void LoadSavedAutoReferenceNumberingSettings()
        {
            rgPrefixType.EditValue = BankAccount.ImportReferencePrefixType;
            edtReceiptsReferencePrefix.Text = BankAccount.ImportReceiptsReferencePrefix;
            edtPaymentReferencePrefix.Text = BankAccount.ImportPaymentReferencePrefix;
            // The counter control's minimum is 1 and NumericUpDown throws when Value is set below
            // it, so a stored 0 or negative becomes 1 first.
            if (BankAccount.ImportNextAutoReferenceNumber <= 0) BankAccount.ImportNextAutoReferenceNumber = 1;
            edtNextAutoReferenceNumber.Value = BankAccount.ImportNextAutoReferenceNumber;
            chkResetNextReferenceNumberInNewMonth.Checked = BankAccount.ImportResetNextReferenceNumberInNewMonth;
            chkResetNextReferenceNumberDaily.Checked = BankAccount.ImportResetNextReferenceNumberDaily;
            LastResetDate = BankAccount.ImportLastResetDate;
            rgImportAmountFilter.EditValue = BankAccount.ImportAmountFilter;
        }

        private void LoadSavedImportFileNameSettings()
        {
            edtStatementFileName.Text = RegistryHelperFunctions.GetRegistryStringValue(FormatStringValueName("edtStatementFileName"), "");
        }

        private void SetStatementLayoutType()
        {
            BankAccount.Bank.BankLayoutTypesCombo(edtBankStatementLayout);
            // The stored layout is 1-based and the combo is 0-based, e.g. layout 3 selects index 2
            // when the combo has at least 3 items; a stored 0 gives -1, which clears the
            // selection.
            if (BankAccount.BankStatementLayout - 1 < edtBankStatementLayout.Items.Count)
            {
                // Changing the index raises SelectedIndexChanged, which writes the layout back to
                // BankAccount through ComboToBankLayoutType.
                edtBankStatementLayout.SelectedIndex = BankAccount.BankStatementLayout - 1;
            }
        }
        
        private void LoadSavedDefautImportSettings()
        {
            chkCustomImport.Checked = RegistryHelperFunctions.ReadBoolValue(FormatStringValueName("chkCustomImport"), false, true);
            chkRefAndAccount.Checked = RegistryHelperFunctions.ReadBoolValue(FormatStringValueName("chkRefAndAccount"), false, true);
            // Ignoring duplicates is the default when nothing is stored; Prompt is always set to
            // the opposite so exactly one option is checked.
            rbnIgnoreDuplicates.Checked = RegistryHelperFunctions.ReadBoolValue(FormatStringValueName("rbnIgnoreDuplicates"), true, true);
            rbnPromptDuplicates.Checked = !rbnIgnoreDuplicates.Checked;
            chkMapCustomers.Checked = RegistryHelperFunctions.ReadBoolValue(FormatStringValueName("chkMapCustomers"), true, true);
            chkMapSuppliers.Checked = RegistryHelperFunctions.ReadBoolValue(FormatStringValueName("chkMapSuppliers"), true, true);
        }

        private void LoadSavedNetcashImportSettings()
        {
            chkUseReferenceAsCustomerCode.Checked = RegistryHelperFunctions.ReadBoolValue(FormatStringValueName("chkUseReferenceAsCustomerCode"), false, true);
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the dialog in the folder last browsed for this account.
                dlgOpenFile.InitialDirectory = RegistryHelperFunctions.ReadStringValue(FormatStringValueName("dlgOpenFile"), "", true);
                if (dlgOpenFile.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                edtStatementFileName.Text = dlgOpenFile.FileName;
                // The folder and full file name are saved only when the user confirms a file.
                RegistryHelperFunctions.SetRegistryStringValue(FormatStringValueName("dlgOpenFile"), Path.GetDirectoryName(edtStatementFileName.Text));
                RegistryHelperFunctions.SetRegistryStringValue(FormatStringValueName("edtStatementFileName"), edtStatementFileName.Text);
                EnableDisableControls();
            }
            finally
            {
                // Runs even when the dialog is cancelled, so the accounting system's working
                // directory is set again after the dialog.
                BankAccount.Company.AccountingSystem.SetCurrentDirectory();
            }
        }

        private void edtStatementFileName_MouseEnter(object sender, EventArgs e)
        {
            tipFileName.SetToolTip(edtStatementFileName, edtStatementFileName.Text);
        }

        private void EnableDisableControls()
        {
            EnableImportButton();
            // Print Log stays off until an import has run and written to the report.
            btnPrintLog.Enabled = false;
            // Only a bank name that compares equal to "Netcash" shows that tab and turns on its
            // validation and settings.
            _requiresNetcashSettings = BankAccount.BankName.CompareTo("Netcash") == 0;
            tabNetcash.PageVisible = _requiresNetcashSettings;
        }

        private void EnableImportButton()
        {
            // Re-evaluated on every text change, so a typed path that does not exist keeps Import
            // disabled.
            btnImport.Enabled = File.Exists(edtStatementFileName.Text);
        }

        /// <summary>
        /// Every message goes both to the on-screen report, which Print Log prints, and to the log
        /// file, each ending in CRLF.
        /// </summary>
        private void wr(string AMsg)
        {
            mmoImportReport.AppendText(AMsg + "\r\n");
            LoggingFunctions.WriteLog(AMsg + "\r\n");
        }

        private bool ValidateBeforeImport()
        {
            if (edtStatementFileName.Text.Length == 0)
            {
                MessageBox.Show(@"Please select the file to import!", @"Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            if (!File.Exists(edtStatementFileName.Text))
            {
                MessageBox.Show(@"The selected file does not exist!", @"Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            // A layout is required only for bank layouts; with a custom layout the combo is
            // disabled and its selection is ignored.
            if (!chkCustomImport.Checked && edtBankStatementLayout.SelectedIndex == -1)
            {
                MessageBox.Show(@"Please select a Statement Layout!", @"Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                edtBankStatementLayout.Focus();
                return false;
            }

            // An unset DateEdit reports DateTime.MinValue, so this catches a Netcash import with
            // no date chosen.
            if (_requiresNetcashSettings && edtTransactionImportDate.DateTime == DateTime.MinValue)
            {
                MessageBox.Show(@"Please select a Transaction Import Date!", @"Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                edtTransactionImportDate.Focus();
                return false;
            }

            return true;
        }

        private void SaveUserSettings()
        {
            SaveDefaultImportValues();
            SaveAutoReferenceNumberingSettings();
            // Persists to the model the counter and reset date that a successful import may have
            // just advanced.
            BankAccount.Save();
        }

        private void SaveDefaultImportValues()
        {
            RegistryHelperFunctions.SetRegistryStringValue(FormatStringValueName("chkCustomImport"), chkCustomImport.Checked);
            RegistryHelperFunctions.SetRegistryStringValue(FormatStringValueName("chkRefAndAccount"), chkRefAndAccount.Checked);
            RegistryHelperFunctions.SetRegistryStringValue(FormatStringValueName("rbnIgnoreDuplicates"), rbnIgnoreDuplicates.Checked);
            RegistryHelperFunctions.SetRegistryStringValue(FormatStringValueName("chkMapCustomers"), chkMapCustomers.Checked);
            RegistryHelperFunctions.SetRegistryStringValue(FormatStringValueName("chkMapSuppliers"), chkMapSuppliers.Checked);
            RegistryHelperFunctions.SetRegistryStringValue(FormatStringValueName("chkUseReferenceAsCustomerCode"), chkUseReferenceAsCustomerCode.Checked);
        }

        private void SaveAutoReferenceNumberingSettings()
        {
            BankAccount.ImportReferencePrefixType = (int)rgPrefixType.EditValue;
            BankAccount.ImportReceiptsReferencePrefix = edtReceiptsReferencePrefix.Text;
            BankAccount.ImportPaymentReferencePrefix = edtPaymentReferencePrefix.Text;
            BankAccount.ImportNextAutoReferenceNumber = (int)edtNextAutoReferenceNumber.Value;
            BankAccount.ImportResetNextReferenceNumberInNewMonth = chkResetNextReferenceNumberInNewMonth.Checked;
            BankAccount.ImportResetNextReferenceNumberDaily = chkResetNextReferenceNumberDaily.Checked;
            BankAccount.ImportLastResetDate = LastResetDate;
            BankAccount.ImportAmountFilter = (int)rgImportAmountFilter.EditValue;
        }

        private static string ExtractZip(string importFileName)
        {
            // Any file not ending in .zip, in any letter case, is returned unchanged.
            if (Path.GetExtension(importFileName)?.ToLower() != @".zip") return importFileName;
            var folder = Path.GetDirectoryName(importFileName) ?? "";
            var extractDir = Path.Combine(folder, "extracted");
            // The trailing separator makes the prefix test below match only paths inside this
            // folder, not a sibling such as "extracted2".
            var extractRoot = Path.GetFullPath(extractDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            using (var zip = ZipFile.Read(importFileName))
            {
                foreach (var fileInZip in zip)
                {
                    // Each entry name is resolved against the extract folder; an entry like
                    // "..\a.csv" resolves outside it and is skipped.
                    var targetPath = Path.GetFullPath(Path.Combine(extractDir, fileInZip.FileName));
                    if (!targetPath.StartsWith(extractRoot, StringComparison.OrdinalIgnoreCase)) continue;
                    // Only the first entry that passes is extracted and used, overwriting an
                    // earlier copy; if none passes, the zip's own path is returned.
                    fileInZip.Extract(extractDir, ExtractExistingFileAction.OverwriteSilently);
                    importFileName = Path.Combine(extractDir, fileInZip.FileName);
                    break;
                }
            }

            return importFileName;
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            if (!ValidateBeforeImport()) return;
            ImportStatement();
            // ImportStatement catches its own errors, so settings are saved even when the import
            // fails.
            SaveUserSettings();
        }

        private void ImportStatement()
        {
            try
            {
                var importFileName = ExtractZip(edtStatementFileName.Text);
                wr($"Start Import for {@"Bank details"}\r\nFile: {importFileName}");
                var bankStatementImport = ConfigureBankStatementImport(importFileName);
                // Disabled while the import runs; the finally block turns it back on whatever the
                // outcome.
                btnImport.Enabled = false;
                ImportStatementFromFile(bankStatementImport);
                ProcessImportedStatement(bankStatementImport);
            }
            catch (Exception exception)
            {
                wr(@"Import Error: " + exception.Message);
                MessageBox.Show(exception.Message, @"Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                btnPrintLog.Enabled = true;
                btnImport.Enabled = true;
                wr(@"Done.");
            }
        }

        private void ProcessImportedStatement(BankStatementImport bankStatementImport)
        {
            try
            {
                bankStatementImport.ProcessStatement();
                // The counter and reset date are copied back only when processing succeeds; on
                // failure the form keeps the values it started with.
                UpdateNextAutoReferenceNumberProperties(bankStatementImport);
                MessageBox.Show(@"Import complete.", @"Import", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception exception)
            {
                var sb = new StringBuilder();
                sb.AppendLine(@"An error has occurred while processing the statement.");
                sb.AppendLine(@"The statement file is either damaged, not accessible or ");
                sb.AppendLine(@"not in the expected format.");
                sb.AppendLine(@"");
                sb.AppendLine(@"The statement import will now terminate.");
                sb.AppendLine(@"");
                sb.AppendLine(@"Error:");
                // Walks the InnerException chain so each nested cause appears on its own line
                // prefixed "=> ".
                var currentException = exception as Exception;
                while (currentException != null)
                {
                    sb.AppendLine(@"=> " + currentException.Message);
                    currentException = currentException.InnerException;
                }

                string errorMessage = sb.ToString();
                wr(@"Import Error: " + errorMessage);
                MessageBox.Show(errorMessage, @"Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void UpdateNextAutoReferenceNumberProperties(BankStatementImport bankStatementImport)
        {
            // With no prefix the import was given no counter settings, so its counter values are
            // not read back.
            if (_selectedPrefixAssignmentOption == TPrefixType.None) return;
            LastResetDate = bankStatementImport.LastResetDate;
            // Forces the label to re-read LastResetDate, since the property raises no change
            // notice.
            lblLastResetDate.DataBindings[0].ReadValue();
            // Setting a value outside 1 to 9999 throws here, and the catch in
            // ProcessImportedStatement reports it.
            edtNextAutoReferenceNumber.Value = bankStatementImport.NextAutoReferenceNumber;
        }

        private static void ImportStatementFromFile(BankStatementImport bankStatementImport)
        {
            // OFXImport was chosen in ConfigureOfxFileFormat; every other format goes through
            // Import.
            if (bankStatementImport.OFXImport) bankStatementImport.ImportOFX();
            else bankStatementImport.Import();
        }

        private BankStatementImport ConfigureBankStatementImport(string importFileName)
        {
            // The bank's sequence picks the importer type for that bank.
            var bankStatementImport = Bank.GetBankStatementImport((Bank.BankType)BankAccount.BankSeq, importFileName);
            bankStatementImport.ExpirationDate = ExpirationDate;
            bankStatementImport.BankAccount = BankAccount;
            ConfigureBankStatementImportUserSettings(bankStatementImport);
            // Must come before ConfigureOfxFileFormat, which reads CustomImport to decide the
            // format.
            ConfigureBankStatementImportCustomFile(bankStatementImport);
            ConfigureOfxFileFormat(bankStatementImport);
            ConfigureBankStatementImportReferencePrefix(bankStatementImport);
            ConfigureBankStatementImportNetcash(bankStatementImport);
            bankStatementImport.DatabaseConnection = BankAccount.AccessDatabaseConnection;
            bankStatementImport.ProgressBarTools.ProgressBar = prgImport;
            // Importer messages feed the same report and log as the form's own, and each import
            // builds a new importer, so the handler is attached once per run.
            bankStatementImport.OnWriteMessage += wr;
            return bankStatementImport;
        }

        private void ConfigureBankStatementImportUserSettings(BankStatementImport bankStatementImport)
        {
            // The radio values 0, 1 and 2 (all, receipts only, payments only) are cast straight to
            // ImportAmountFilter.
            bankStatementImport.ImportAmountFilter = (ImportAmountFilter)rgImportAmountFilter.EditValue;
            ConfigureBankStatementImportUserSettingsDefaults(bankStatementImport);
        }

        private void ConfigureBankStatementImportUserSettingsDefaults(BankStatementImport bankStatementImport)
        {
            bankStatementImport.PromptForDuplicates = rbnPromptDuplicates.Checked;
            bankStatementImport.MustMapARAccounts = chkMapCustomers.Checked;
            bankStatementImport.MustMapAPAccounts = chkMapSuppliers.Checked;
        }

        private void ConfigureBankStatementImportNetcash(BankStatementImport bankStatementImport)
        {
            if (_requiresNetcashSettings)
            {
                // Set only for Netcash; other banks leave the importer's own values as they are.
                bankStatementImport.TransactionImportDate = edtTransactionImportDate.DateTime;
                bankStatementImport.UseReferenceAsCustomerCode = chkUseReferenceAsCustomerCode.Checked;
            }
        }

        private void ConfigureBankStatementImportCustomFile(BankStatementImport bankStatementImport)
        {
            bankStatementImport.CustomImport = chkCustomImport.Checked;
            bankStatementImport.RefAndAccountImportLayout = chkRefAndAccount.Checked;
        }

        private void ConfigureOfxFileFormat(BankStatementImport bankStatementImport)
        {
            if (bankStatementImport.CustomImport)
            {
                bankStatementImport.OFXImport = false;
            }
            else
            {
                // Layout 1 means OFX; a custom layout never uses OFX.
                bankStatementImport.OFXImport = BankAccount.BankStatementLayout == 1;
            }
        }

        private void ConfigureBankStatementImportReferencePrefix(BankStatementImport bankStatementImport)
        {
            bankStatementImport.PrefixType = _selectedPrefixAssignmentOption;
            // Any option at or after General in TPrefixType's order passes the receipts box text
            // as the prefix and turns on auto numbering; with no prefix the receipts prefix is
            // empty.
            if (bankStatementImport.PrefixType >= TPrefixType.General)
            {
                bankStatementImport.ReceiptsReferencePrefix = edtReceiptsReferencePrefix.Text;
                ConfigureBankStatementImportReferencePrefixAutoNumbering(bankStatementImport);
            }
            else bankStatementImport.ReceiptsReferencePrefix = "";
            
            // A separate payments prefix is passed only for the Payments and Receipts option;
            // otherwise it is empty.
            if (bankStatementImport.PrefixType == TPrefixType.PaymentsAndReceipts) bankStatementImport.PaymentsReferencePrefix = edtPaymentReferencePrefix.Text;
            else bankStatementImport.PaymentsReferencePrefix = "";
        }

        private void ConfigureBankStatementImportReferencePrefixAutoNumbering(BankStatementImport bankStatementImport)
        {
            bankStatementImport.NextAutoReferenceNumber = (int)edtNextAutoReferenceNumber.Value;
            bankStatementImport.MustResetNextReferenceNumberInNewMonth = chkResetNextReferenceNumberInNewMonth.Checked;
            bankStatementImport.MustResetNextReferenceNumberDaily = chkResetNextReferenceNumberDaily.Checked;
            // The reset rules are paired with the last reset date so the importer can decide
            // whether a new day or month restarts the counter.
            bankStatementImport.LastResetDate = LastResetDate;
        }

        private void edtBankStatementLayout_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps BankAccount's layout in step with the combo, and this value is saved and also
            // drives OFX detection.
            BankAccount.BankStatementLayout = BankAccount.Bank.ComboToBankLayoutType(edtBankStatementLayout);
        }

        private void btnPrintLog_Click(object sender, EventArgs e)
        {
            var printDocument = new TPrintText();
            printDocument.LinesToPrint = mmoImportReport.Lines;
            printDocument.DocumentTitle = @"Cashbook Utility Import Log";
            printDocument.Margins.Left = 20;
            printDocument.Margins.Top = 20;
            printDocument.Print("Cashbook Utility Import Log");
        }

        private void frmImportBankStatement_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        private void chkCustomImport_CheckedChanged(object sender, EventArgs e)
        {
            // A custom layout replaces the bank layout, so the combo is disabled and the Reference
            // and Account option is shown only for custom files.
            edtBankStatementLayout.Enabled = !chkCustomImport.Checked;
            chkRefAndAccount.Visible = chkCustomImport.Checked;
        }

        private void edtStatementFileName_TextChanged(object sender, EventArgs e)
        {
            EnableImportButton();
        }

        private void rgPrefixType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ConfigureReferencePrefixControls();
        }

        private void ConfigureReferencePrefixControls()
        {
            // The radio values 0, 1 and 2 are cast straight to TPrefixType, and the four steps
            // below all read this field.
            _selectedPrefixAssignmentOption = (TPrefixType)rgPrefixType.EditValue;
            EnableReceiptPrefixControls();
            SetReceiptPrefixLabelText();
            EnablePaymentPrefixControls();
            EnableAutoReferenceNumberControls();
        }

        private void EnableReceiptPrefixControls()
        {
            edtReceiptsReferencePrefix.Enabled = _selectedPrefixAssignmentOption != TPrefixType.None;
            lblReceiptsReferencePrefix.Enabled= edtReceiptsReferencePrefix.Enabled;
        }

        private void SetReceiptPrefixLabelText()
        {
            // With no prefix the label text is left as it was, and it is disabled anyway.
            if (_selectedPrefixAssignmentOption == TPrefixType.General) lblReceiptsReferencePrefix.Text = @"Reference Prefix";
            else if (_selectedPrefixAssignmentOption == TPrefixType.PaymentsAndReceipts) lblReceiptsReferencePrefix.Text = @"Receipts Reference Prefix";
        }

        private void EnablePaymentPrefixControls()
        {
            edtPaymentReferencePrefix.Enabled = _selectedPrefixAssignmentOption == TPrefixType.PaymentsAndReceipts;
            lblPaymentReferencePrefix.Enabled = edtPaymentReferencePrefix.Enabled;
        }

        private void EnableAutoReferenceNumberControls()
        {
            // The counter, both reset options and the reset date apply only when a prefix is in
            // use.
            edtNextAutoReferenceNumber.Enabled = _selectedPrefixAssignmentOption != TPrefixType.None;
            lblNextAutoReferenceNumber.Enabled = edtNextAutoReferenceNumber.Enabled;
            chkResetNextReferenceNumberInNewMonth.Enabled = edtNextAutoReferenceNumber.Enabled;
            chkResetNextReferenceNumberDaily.Enabled = edtNextAutoReferenceNumber.Enabled;
            lblLastResetDate.Enabled = edtNextAutoReferenceNumber.Enabled;
        }

        private void chkResetNextReferenceNumberInNewMonth_CheckedChanged(object sender, EventArgs e)
        {
            // Checking one reset option clears the other, so at most one is on; unchecking leaves
            // the other unchanged, so both may be off.
            if (chkResetNextReferenceNumberInNewMonth.Checked) chkResetNextReferenceNumberDaily.Checked = false;
        }

        private void chkResetNextReferenceNumberDaily_CheckedChanged(object sender, EventArgs e)
        {
            if (chkResetNextReferenceNumberDaily.Checked) chkResetNextReferenceNumberInNewMonth.Checked = false;
        }
    }
}
