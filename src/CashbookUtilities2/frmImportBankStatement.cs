/*
 * Collects import settings for one bank account and runs the import of a bank statement file into
 * it. Setting BankAccount loads that account's saved choices from the registry and fills the
 * layout combo; it must happen before the form loads, because Load and EnableDisable read
 * _BankAccount. btnImport_Click validates the input and saves the defaults. It then builds an
 * importer with TBank.GetBankStatementImport, copies the form's options onto it, runs ImportOFX or
 * Import followed by ProcessStatement, and saves the account. Progress text goes through wr to
 * both the report box and the main form's log.
 */
using System;
using System.IO;
using System.Windows.Forms;
using EvbeVia;
using sr.System;
using landanix.ImportExport;
using landanix.Tools.RegEdit;
using landanix.Tools.StringHandling;
using landanix.Tools.IO;
using landanix.PrintDocument;

namespace CashbookUtilities2
{
  public partial class frmImportBankStatement : DevExpress.XtraEditors.XtraForm
  {
    /// <summary>
    /// Set by EnableDisable only when the bank name compares equal to "Netcash"; it decides whether
    /// a date is required and passed to the importer.
    /// </summary>
    private bool _RequiresTransactionImportDate;
    /// <summary>
    /// Passed unchanged to the importer as its ExpirationDate.
    /// </summary>
    private DateTime _ExpirationDate;
    private TBankAccount _BankAccount;

    public DateTime ExpirationDate
    {
      get
      {
        return _ExpirationDate;
      }
      set
      {
        _ExpirationDate = value;
      }
    }

    public frmImportBankStatement()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Gives each bank account its own registry value names, e.g. sequence 7 and "chkMapCustomers"
    /// give "7_chkMapCustomers". BankAccount must already be set.
    /// </summary>
    private string FormatStringValueName(string AValueName)
    {
      return BankAccount.BankAccountSeq.ToString() + "_" + AValueName;
    }

    public TBankAccount BankAccount
    {
      get
      {
        return _BankAccount;
      }
      set
      {
        // The remaining lines load this account's saved options; ignoring duplicates and both
        // mapping boxes default to true, and using the reference as customer code defaults to
        // false.
        _BankAccount = value;
        edtStatementFileName.Text = TGlobal.GetRegistryStringValue(FormatStringValueName("edtStatementFileName"), "");
        rbnIgnoreDuplicates.Checked = TRegEdit.BoolValue(TGlobal._RegistryKey, FormatStringValueName("rbnIgnoreDuplicates"), true, true);
        // Set as the inverse so exactly one duplicates option is checked.
        rbnPromptDuplicates.Checked = !rbnIgnoreDuplicates.Checked;
        chkMapCustomers.Checked = TRegEdit.BoolValue(TGlobal._RegistryKey, FormatStringValueName("chkMapCustomers"), true, true);
        chkMapSuppliers.Checked = TRegEdit.BoolValue(TGlobal._RegistryKey, FormatStringValueName("chkMapSuppliers"), true, true);
        chkUseReferenceAsCustomerCode.Checked = TRegEdit.BoolValue(TGlobal._RegistryKey, FormatStringValueName("chkUseReferenceAsCustomerCode"), false, true);
        SetStatementLayoutType();
      }
    }

    private void SetStatementLayoutType()
    {
      _BankAccount.Bank.BankLayoutTypesCombo(edtBankStatementLayout);
      // Stored layouts start at 1 while combo indexes start at 0, so layout 1 selects index 0.
      // Changing the index fires edtBankStatementLayout_SelectedIndexChanged, which writes the
      // combo's value back to the account.
      edtBankStatementLayout.SelectedIndex = _BankAccount.BankStatementLayout - 1;
    }

    private void btnBrowse_Click(object sender, EventArgs e)
    {
      try
      {
        // Starts in the folder remembered for this account, with an empty default.
        dlgOpenFile.InitialDirectory = TRegEdit.StringValue(TGlobal._RegistryKey, FormatStringValueName("dlgOpenFile"), "", true);
        if (dlgOpenFile.ShowDialog() != DialogResult.OK)
          return;

        edtStatementFileName.Text = dlgOpenFile.FileName;
        // Remembers the chosen file's folder and full path for the next use on this account.
        TRegEdit.AddStringValue(TGlobal._RegistryKey, FormatStringValueName("dlgOpenFile"), Path.GetDirectoryName(edtStatementFileName.Text));
        TRegEdit.AddStringValue(TGlobal._RegistryKey, FormatStringValueName("edtStatementFileName"), edtStatementFileName.Text);
        EnableDisable();
      }
      finally
      {
        // Runs whether or not a file was chosen, so the accounting system's current directory is
        // restored after the dialog closes.
        _BankAccount.Company.AccountingSystem.SetCurrentDirectory();
      }
    }

    private void edtStatementFileName_MouseEnter(object sender, EventArgs e)
    {
      tipFileName.SetToolTip(edtStatementFileName, edtStatementFileName.Text);
    }

    private void frmOpenBankStatement_Load(object sender, EventArgs e)
    {
      // Writes the account header lines into the log.
      wr(landanix.Tools.StringHandling.TStringHandling.Format("Importing {0} ({1}) from {2}", _BankAccount.AccountName, _BankAccount.AccountNumber, _BankAccount.BankName));
      wr(string.Format("Last Transaction Date: {0:dd/MM/yyyy}", _BankAccount.LastTransactionDate));
      EnableDisable();
    }

    private void EnableDisable()
    {
      EnableImportButton();
      // Print Log stays disabled until an import has run.
      btnPrintLog.Enabled = false;
      _RequiresTransactionImportDate = _BankAccount.BankName.CompareTo("Netcash") == 0;
      edtTransactionImportDate.Visible = _RequiresTransactionImportDate;
      lblTransactionImportDate.Visible = _RequiresTransactionImportDate;
      chkUseReferenceAsCustomerCode.Visible = _BankAccount.BankName.CompareTo("Netcash") == 0;

      // The prefix boxes are reloaded from the account on each call, including after Browse, so
      // any unsaved edits are replaced.
      edtReceiptsReferencePrefix.Text = _BankAccount.ReceiptReferencePrefix;
      edtPaymentReferencePrefix.Text = _BankAccount.PaymentReferencePrefix;
    }

    private void EnableImportButton()
    {
      // Import is enabled only while the text names an existing file; this runs on every text
      // change.
      btnImport.Enabled = File.Exists(edtStatementFileName.Text);
    }

    private void wr(string AMsg)
    {
      // The main form is found by name in OpenForms and cast to frmMain. This method is also the
      // importer's OnWriteMessage handler.
      mmoImportReport.AppendText(AMsg + "\r\n");
      ((frmMain)Application.OpenForms["frmMain"]).wl(AMsg + "\r\n");
    }

    /// <summary>
    /// Checks run in order and stop at the first failure. No layout is needed for a custom import,
    /// and the date is only checked for Netcash, where MinValue means the editor is empty.
    /// </summary>
    private bool ValidateBeforeImport()
    {
      if (edtStatementFileName.Text.Length == 0)
      {
        MessageBox.Show("Please select the file to import!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        return false;
      }
      if (!File.Exists(edtStatementFileName.Text))
      {
        MessageBox.Show("The selected file does not exist!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        return false;
      }
      if (!chkCustomImport.Checked && (edtBankStatementLayout.SelectedIndex == -1))
      {
        MessageBox.Show("Please select a Statement Layout!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        edtBankStatementLayout.Focus();
        return false;
      }
      if (_RequiresTransactionImportDate)
        if (edtTransactionImportDate.DateTime == DateTime.MinValue)
        {
          MessageBox.Show("Please select a Transaction Import Date!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
          edtTransactionImportDate.Focus();
          return false;
        }

      return true;
    }

    /// <summary>
    /// Saved before the import runs, so these choices persist even if the import fails.
    /// </summary>
    private void SaveDefaultImportValues()
    {
      TRegEdit.AddStringValue(TGlobal._RegistryKey, FormatStringValueName("rbnIgnoreDuplicates"), rbnIgnoreDuplicates.Checked);
      TRegEdit.AddStringValue(TGlobal._RegistryKey, FormatStringValueName("chkMapCustomers"), chkMapCustomers.Checked);
      TRegEdit.AddStringValue(TGlobal._RegistryKey, FormatStringValueName("chkMapSuppliers"), chkMapSuppliers.Checked);
      TRegEdit.AddStringValue(TGlobal._RegistryKey, FormatStringValueName("chkUseReferenceAsCustomerCode"), chkUseReferenceAsCustomerCode.Checked);
    }

    private void btnImport_Click(object sender, EventArgs e)
    {
      if (!ValidateBeforeImport())
        return;
      SaveDefaultImportValues();
      wr(TStringHandling.Format("Start Import for {0}\r\nFile: {1}", "Bank details", edtStatementFileName.Text));
      // The importer type is chosen by casting the account's BankSeq to TBankType.
      TBankStatementImport StatementFile = TBank.GetBankStatementImport((TBank.TBankType)_BankAccount.BankSeq, edtStatementFileName.Text);
      StatementFile.BankAccount = BankAccount;
      StatementFile.MustMapARAccounts = chkMapCustomers.Checked;
      StatementFile.MustMapAPAccounts = chkMapSuppliers.Checked;
      // A custom layout always turns OFX off; otherwise OFX is used only when the account's layout
      // is 1.
      if (chkCustomImport.Checked)
      {
        StatementFile.CustomImport = chkCustomImport.Checked;
        StatementFile.RefAndAccountImportLayout = chkRefAndAccount.Checked;
        StatementFile.OFXImport = false;
      }
      else
      {
        StatementFile.OFXImport = BankAccount.BankStatementLayout == 1;
        StatementFile.CustomImport = false;
      }
      // Type 0 leaves both prefixes unset on the importer, type 1 sends only the receipts box with
      // an empty payments prefix, and type 2 sends both.
      StatementFile.PrefixType = rgPrefixType.SelectedIndex;
      if (StatementFile.PrefixType == 1)
      {
        StatementFile.ReceiptsReferencePrefix = edtReceiptsReferencePrefix.Text;
        StatementFile.PaymentsReferencePrefix = "";
      }
      else if (StatementFile.PrefixType == 2)
      {
        StatementFile.ReceiptsReferencePrefix = edtReceiptsReferencePrefix.Text;
        StatementFile.PaymentsReferencePrefix = edtPaymentReferencePrefix.Text;
      }
      if (_RequiresTransactionImportDate)
        StatementFile.TransactionImportDate = edtTransactionImportDate.DateTime;
      // The box is hidden for non-Netcash banks, so it is forced off there and never reaches the
      // importer as true.
      if (!chkUseReferenceAsCustomerCode.Visible)
        chkUseReferenceAsCustomerCode.Checked = false;
      StatementFile.UseReferenceAsCustomerCode = chkUseReferenceAsCustomerCode.Checked;
      // Disabled while the import runs; the finally block re-enables it and enables Print Log even
      // after an error.
      btnImport.Enabled = false;
      try
      {
        StatementFile.DatabaseConnection = _BankAccount.AccessDatabaseConnection; 
        StatementFile.ProgressBarTools.ProgressBar = prgImport;
        StatementFile.OnWriteMessage += new landanix.Common.TWriteMessage(wr);
        StatementFile.PromptForDuplicates = rbnPromptDuplicates.Checked;
        StatementFile.ExpirationDate = _ExpirationDate;
        if (StatementFile.OFXImport)
          StatementFile.ImportOFX();
        else
          StatementFile.Import();
        // This inner try covers only processing and saving. An exception from Import or ImportOFX
        // passes out after the finally block has run.
        try
        {
          StatementFile.ProcessStatement();
          BankAccount.Save();
          MessageBox.Show("Import complete.", "Import", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        catch (Exception Ex)
        {
          wr("Import Error: " + Ex.Message);
          MessageBox.Show("An error has occurred while processing the statement.\r\nThe statement file is either damaged, not accessible or not in the\r\nexpected format.\r\n\r\nThe statement import will now terminate.\r\n\r\nError: "+ Ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
      finally
      {
        btnPrintLog.Enabled = true;
        btnImport.Enabled = true;
        wr("Done.");
      }
    }

    private void edtBankStatementLayout_SelectedIndexChanged(object sender, EventArgs e)
    {
      // The chosen layout is written to the account, which is persisted by BankAccount.Save after
      // a successful import.
      BankAccount.BankStatementLayout = BankAccount.Bank.ComboToBankLayoutType(edtBankStatementLayout);
    }

    private void btnPrintLog_Click(object sender, EventArgs e)
    {
      TPrintText Report = new TPrintText();
      // Prints the report box's current lines with 20-unit left and top margins.
      Report.LinesToPrint = mmoImportReport.Lines;
      Report.DocumentTitle = "Cashbook Utility Import Log";
      Report.Margins.Left = 20;
      Report.Margins.Top = 20;
      Report.Print("Cashbook Utility Import Log");
    }

    private void frmImportBankStatement_KeyDown(object sender, KeyEventArgs e)
    {
      // KeyPreview is on, so Escape closes the form from any focused control.
      if (e.KeyCode == Keys.Escape)
        Close();
    }

    private void chkCustomImport_CheckedChanged(object sender, EventArgs e)
    {
      // A custom layout replaces the layout combo and offers the reference-and-account option.
      edtBankStatementLayout.Enabled = !chkCustomImport.Checked;
      chkRefAndAccount.Visible = chkCustomImport.Checked;
    }

    private void edtStatementFileName_TextChanged(object sender, EventArgs e)
    {
      EnableImportButton();
    }

    private void rgPrefixType_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Index 0 disables both prefixes, index 1 enables only the receipts box relabelled as a
      // general prefix, and index 2 enables both.
      edtReceiptsReferencePrefix.Enabled = (rgPrefixType.SelectedIndex > 0);
      lblReceiptsReferencePrefix.Enabled = edtReceiptsReferencePrefix.Enabled;
      if (rgPrefixType.SelectedIndex == 1)
        lblReceiptsReferencePrefix.Text = "Reference Prefix";
      else if (rgPrefixType.SelectedIndex == 2)
        lblReceiptsReferencePrefix.Text = "Receipts Reference Prefix";
      edtPaymentReferencePrefix.Enabled = (rgPrefixType.SelectedIndex > 1);
      lblPaymentReferencePrefix.Enabled = edtPaymentReferencePrefix.Enabled;
    }
  }
}
