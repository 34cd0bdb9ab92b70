/*
 * Edits a BankAccount that the caller must assign before the form loads. The constructor sets
 * dialog behaviour and wires the lookups, while the Load handler builds the layout one row at a
 * time, fills the bank list from tblBank and copies the account's fields into the editors. The
 * Linked Cashbook row is added only when the company's accounting system is a SQL database. When
 * that row is hidden, its editor still holds the loaded value, so OK writes it back trimmed
 * instead of clearing it. OK copies every editor back, calls Save and closes with OK, while Cancel
 * leaves the account as it was.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CashbookUtilities2.AccountingSystem;
using CashbookUtilities2.Model;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace CashbookUtilities2.Forms
{
    /// <summary>
    /// Edits a bank account: its bank, names, GL account and, for Evolution, its linked cashbook batch.
    /// </summary>
    public class FrmEditBankAccount : XtraForm
    {
        private readonly LookUpEdit edtBankSeq = new LookUpEdit();
        private readonly TextEdit edtAccountName = new TextEdit();
        private readonly TextEdit edtAccountNumber = new TextEdit();
        private readonly ButtonEdit edtGLAccountNumber = new ButtonEdit();
        private readonly TextEdit edtFileNameSegment = new TextEdit();
        private readonly ButtonEdit edtLinkedCashbook = new ButtonEdit();
        private readonly SimpleButton btnOK = new SimpleButton { Text = "OK" };
        private readonly SimpleButton btnCancel = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel };
        /// <summary>
        /// Y position of the next row. AddRow advances it by 28 each time, so rows starting at 12
        /// land at 12, 40, 68 and so on.
        /// </summary>
        private int _top = 12;

        public BankAccount BankAccount { get; set; }

        public FrmEditBankAccount()
        {
            Text = "Edit Bank Account";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            // The lookup returns the chosen code, which replaces the typed text. The description
            // it fills by reference is dropped here.
            edtGLAccountNumber.ButtonClick += (s, e) =>
            {
                string description = "";
                edtGLAccountNumber.Text = BankAccount.Company.AccountingSystem.LookupBankAccountCode(edtGLAccountNumber.Text, ref description, "");
            };
            // The cashbook lookup is narrowed by the branch id taken from the GL account text at
            // the moment of the click, so changing the GL account first changes what is offered.
            edtLinkedCashbook.ButtonClick += (s, e) => edtLinkedCashbook.Text = BankAccount.Company.AccountingSystem.LookupCashbookCode(edtLinkedCashbook.Text, "",
                BankAccount.Company.AccountingSystem.GetGlAccountBranchId(edtGLAccountNumber.Text));
            btnOK.Click += btnOK_Click;
            Load += FrmEditBankAccount_Load;
        }

        /// <summary>
        /// Puts the caption at x 12, three pixels lower so it lines up with the editor's text, and
        /// the 300-wide editor at x 150 on the current row.
        /// </summary>
        private void AddRow(string caption, Control editor)
        {
            Controls.Add(new LabelControl { Text = caption, Location = new Point(12, _top + 3) });
            editor.Location = new Point(150, _top);
            editor.Width = 300;
            Controls.Add(editor);
            _top += 28;
        }

        private void FrmEditBankAccount_Load(object sender, EventArgs e)
        {
            // The lookup stores BankSeq as its value and shows BankName, sorted by name.
            edtBankSeq.Properties.DataSource = BankAccount.AccessDatabaseConnection.GetDataTable("select BankSeq, BankName from tblBank order by BankName");
            edtBankSeq.Properties.ValueMember = "BankSeq";
            edtBankSeq.Properties.DisplayMember = "BankName";
            AddRow("Bank", edtBankSeq);
            AddRow("Account Name", edtAccountName);
            AddRow("Account Number", edtAccountNumber);
            AddRow("GL Account", edtGLAccountNumber);
            AddRow("File Name Segment", edtFileNameSegment);
            if (AccountingSystemType.IsSQLDatabase(BankAccount.Company.AccountingSystemId))
                AddRow("Linked Cashbook", edtLinkedCashbook);
            // The buttons sit 6 pixels below the last row, so the form height follows the row
            // count. With five rows _top is 152 and OK is at 158; with six it is 180 and 186.
            btnOK.Location = new Point(294, _top + 6);
            btnCancel.Location = new Point(375, btnOK.Top);
            Controls.AddRange(new Control[] { btnOK, btnCancel });
            ClientSize = new Size(464, btnOK.Bottom + 12);

            edtBankSeq.EditValue = BankAccount.BankSeq;
            edtAccountName.Text = BankAccount.AccountName;
            edtAccountNumber.Text = BankAccount.AccountNumber;
            edtGLAccountNumber.Text = BankAccount.GLAccountNumber;
            edtFileNameSegment.Text = BankAccount.FileNameSegment;
            edtLinkedCashbook.Text = BankAccount.LinkedCashbook;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With no bank chosen, EditValue is null and the account gets BankSeq 0.
            BankAccount.BankSeq = Convert.ToInt32(edtBankSeq.EditValue ?? 0);
            BankAccount.AccountName = edtAccountName.Text.Trim();
            BankAccount.AccountNumber = edtAccountNumber.Text.Trim();
            BankAccount.GLAccountNumber = edtGLAccountNumber.Text.Trim();
            BankAccount.FileNameSegment = edtFileNameSegment.Text.Trim();
            BankAccount.LinkedCashbook = edtLinkedCashbook.Text.Trim();
            BankAccount.Save();
            DialogResult = DialogResult.OK;
        }
    }
}
