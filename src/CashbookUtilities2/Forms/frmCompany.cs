/*
 * Edits a Company that the caller must assign before the form loads. Load builds the rows: server,
 * database, login, zero-rated tax type and integration user for SQL database systems, or a data
 * folder picker otherwise. It then copies the company's values in and asks the accounting system
 * for the transfer account description, tax list and user name, logging any failure instead of
 * showing it. A label under the transfer account shows its description, refreshed after a lookup
 * and when the field is left. OK requires a company name, copies every editor back, hidden ones
 * included, and calls Save.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CashbookUtilities2.AccountingSystem;
using CashbookUtilities2.Model;
using CashbookUtilities2.Tools;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace CashbookUtilities2.Forms
{
    /// <summary>
    /// Edits a linked company: its name, transfer account, where its accounting data is and its export settings.
    /// </summary>
    public class frmCompany : XtraForm
    {
        private readonly TextEdit edtCompanyName = new TextEdit { Name = "edtCompanyName" };
        private readonly ButtonEdit edtTransferGLAccountNumber = new ButtonEdit { Name = "edtTransferGLAccountNumber" };
        private readonly LabelControl lblTransferGLAccountNumber = new LabelControl { Name = "lblTransferGLAccountNumber" };
        private readonly ButtonEdit edtDatabasePath = new ButtonEdit { Name = "edtDatabasePath" };
        private readonly TextEdit edtServerName = new TextEdit { Name = "edtServerName" };
        private readonly TextEdit edtDatabaseName = new TextEdit { Name = "edtDatabaseName" };
        private readonly TextEdit edtUserName = new TextEdit { Name = "edtUserName" };
        private readonly TextEdit edtUserPassword = new TextEdit { Name = "edtUserPassword" };
        private readonly SpinEdit edtMaxLinesInBatch = new SpinEdit { Name = "edtMaxLinesInBatch" };
        private readonly LookUpEdit edtZeroRatedTaxType = new LookUpEdit { Name = "edtZeroRatedTaxType" };
        private readonly ButtonEdit edtUserId = new ButtonEdit { Name = "edtUserId" };
        private readonly CheckBox chkHideBlockedAccountsInLookup = new CheckBox { Name = "chkHideBlockedAccountsInLookup", Text = "Hide blocked accounts in lookups", AutoSize = true };
        private readonly SimpleButton btnOK = new SimpleButton { Name = "btnOK", Text = "OK" };
        private readonly SimpleButton btnCancel = new SimpleButton { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel };
        private int _top = 12;
        /// <summary>
        /// Id of the integration user. The editor shows only the name, so the id is carried here
        /// from Load, through lookups, to OK.
        /// </summary>
        private int _userId;

        public Company Company { get; set; }

        /// <summary>
        /// Evaluated on every read, so it follows Company.AccountingSystemId at that moment.
        /// </summary>
        private bool IsEvolution => AccountingSystemType.IsSQLDatabase(Company.AccountingSystemId);

        public frmCompany()
        {
            Text = "Edit Company";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            edtUserPassword.Properties.PasswordChar = '*';
            // Only whole numbers up to 99999 are allowed, which suits the int cast in OK.
            edtMaxLinesInBatch.Properties.IsFloatValue = false;
            edtMaxLinesInBatch.Properties.MaxValue = 99999;
            // Typing is blocked, so only the button lookup can change the user, which keeps the
            // shown name and _userId in step.
            edtUserId.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            edtTransferGLAccountNumber.ButtonClick += edtTransferGLAccountNumber_ButtonClick;
            edtTransferGLAccountNumber.Leave += edtTransferGLAccountNumber_Leave;
            edtDatabasePath.ButtonClick += edtDatabasePath_ButtonClick;
            edtUserId.ButtonClick += edtUserId_ButtonClick;
            btnOK.Click += btnOK_Click;
            Load += frmCompany_Load;
        }

        /// <summary>
        /// Same row layout as the bank account form, but editors start at x 170 to fit the longer
        /// captions.
        /// </summary>
        private void AddRow(string caption, Control editor)
        {
            Controls.Add(new LabelControl { Text = caption, Location = new Point(12, _top + 3) });
            editor.Location = new Point(170, _top);
            editor.Width = 300;
            Controls.Add(editor);
            _top += 28;
        }

        private void frmCompany_Load(object sender, EventArgs e)
        {
            AddRow("Company Name", edtCompanyName);
            AddRow("Bank Transfer Account", edtTransferGLAccountNumber);
            // AddRow has already moved _top down by 28, so _top - 6 puts the description label 22
            // pixels below the transfer editor's top. The extra 14 below makes room for it before
            // the next row.
            lblTransferGLAccountNumber.Location = new Point(170, _top - 6);
            Controls.Add(lblTransferGLAccountNumber);
            _top += 14;
            if (IsEvolution)
            {
                AddRow("Server Name", edtServerName);
                AddRow("Database Name", edtDatabaseName);
                AddRow("User Name", edtUserName);
                AddRow("Password", edtUserPassword);
                AddRow("Zero Rated Tax Type", edtZeroRatedTaxType);
                AddRow("Integration User (Agent)", edtUserId);
            }
            else
                AddRow("Pervasive.SQL Data Folder", edtDatabasePath);
            AddRow("Max Lines in Batch", edtMaxLinesInBatch);
            chkHideBlockedAccountsInLookup.Location = new Point(170, _top);
            Controls.Add(chkHideBlockedAccountsInLookup);
            // The checkbox takes the row at _top, and the buttons go 34 below it so they clear the
            // checkbox.
            btnOK.Location = new Point(314, _top + 34);
            btnCancel.Location = new Point(395, btnOK.Top);
            Controls.AddRange(new Control[] { btnOK, btnCancel });
            ClientSize = new Size(484, btnOK.Bottom + 12);

            edtCompanyName.Text = Company.CompanyName;
            edtTransferGLAccountNumber.Text = Company.TransferGlAccountNumber;
            edtDatabasePath.Text = Company.DatabasePath;
            edtServerName.Text = Company.ServerName;
            edtDatabaseName.Text = Company.DatabaseName;
            edtUserName.Text = Company.UserName;
            edtUserPassword.Text = Company.UserPassword;
            edtMaxLinesInBatch.Value = Company.MaxLinesInBatch;
            chkHideBlockedAccountsInLookup.Checked = Company.HideBlockedAccountsInLookup;
            _userId = Company.UserId;
            // If the description, tax or user lookup throws, the message is logged and the form
            // still opens, but the lookups after the one that failed are skipped.
            try
            {
                ShowTransferGLAccountDescription();
                // Non-SQL systems have no tax list or integration user. The early return still
                // passes through finally.
                if (!IsEvolution) return;
                Company.AccountingSystem.TaxTable.LoadItemLookUpEdit(edtZeroRatedTaxType);
                edtUserId.Text = Company.AccountingSystem.GetUserName(_userId);
            }
            catch (Exception ex)
            {
                LoggingFunctions.WriteLog("Edit Company: " + ex.Message);
            }
            finally
            {
                // Runs on every path, so the stored tax type is selected whether or not the tax
                // list loaded.
                edtZeroRatedTaxType.EditValue = (int)Company.ZeroRatedTaxType;
            }
        }

        private void ShowTransferGLAccountDescription() =>
            lblTransferGLAccountNumber.Text = Company.AccountingSystem.GetGlAccountDescription(edtTransferGLAccountNumber.Text);

        /// <summary>
        /// The description travels by reference. It is seeded from the label, written back to it
        /// after the lookup, and the lookup is given a grid layout file name built from GLLookup.
        /// </summary>
        private void edtTransferGLAccountNumber_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            string description = lblTransferGLAccountNumber.Text;
            edtTransferGLAccountNumber.Text = Company.AccountingSystem.LookupGlAccountCode(edtTransferGLAccountNumber.Text, ref description,
                GridLayoutHelperFunctions.FormatGridLayoutFileName("GLLookup"), 0);
            lblTransferGLAccountNumber.Text = description;
        }

        private void edtTransferGLAccountNumber_Leave(object sender, EventArgs e)
        {
            // Non-blank input is expanded to a full account number, blank input stays blank, and
            // the description label is refreshed either way.
            if (edtTransferGLAccountNumber.Text.Trim().Length > 0)
                edtTransferGLAccountNumber.Text = Company.AccountingSystem.AutoCompleteGlAccountNumber(edtTransferGLAccountNumber.Text.Trim());
            ShowTransferGLAccountDescription();
        }

        private void edtDatabasePath_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The folder browser opens at the current path, and a cancelled browse leaves the text
            // unchanged.
            using (var dialog = new FolderBrowserDialog { SelectedPath = edtDatabasePath.Text })
                if (dialog.ShowDialog() == DialogResult.OK) edtDatabasePath.Text = dialog.SelectedPath;
        }

        private void edtUserId_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            string userName = edtUserId.Text;
            // The lookup takes the current id and name and returns the chosen id, filling the name
            // by reference.
            _userId = Company.AccountingSystem.LookupUserId(_userId, ref userName, "");
            edtUserId.Text = userName;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A blank or all-space name shows a warning and keeps the form open without saving
            // anything.
            if (edtCompanyName.Text.Trim().Length == 0)
            {
                MessageBox.Show("Please enter the Company Name.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Company.CompanyName = edtCompanyName.Text.Trim();
            Company.TransferGlAccountNumber = edtTransferGLAccountNumber.Text.Trim();
            Company.DatabasePath = edtDatabasePath.Text.Trim();
            Company.ServerName = edtServerName.Text.Trim();
            Company.DatabaseName = edtDatabaseName.Text.Trim();
            Company.UserName = edtUserName.Text.Trim();
            // Unlike the other fields, the password is saved as typed, so leading and trailing
            // spaces are kept.
            Company.UserPassword = edtUserPassword.Text;
            Company.MaxLinesInBatch = (int)edtMaxLinesInBatch.Value;
            // With no tax type chosen, EditValue is null and 0 is stored.
            Company.ZeroRatedTaxType = Convert.ToByte(edtZeroRatedTaxType.EditValue ?? 0);
            Company.UserId = _userId;
            Company.HideBlockedAccountsInLookup = chkHideBlockedAccountsInLookup.Checked;
            Company.Save();
            DialogResult = DialogResult.OK;
        }
    }
}
