/*
 * A dialog that lets the user delete one import batch for a bank account. The caller must set
 * DatabaseConnection and BankAccount before the form loads, because loading reads the batches for
 * that account into a query. The combo box shows one item per row of that query, in the same
 * order. Deleting removes the batch's transactions that have not been sent to the accounting
 * system, then removes the batch record, and closes the form.
 */
using System;
using System.Data;
using System.Windows.Forms;
using landanix.Tools;
using landanix.Database;
using landanix.Tools.DateTimeTools;
using landanix.Tools.StringHandling;

namespace CashbookUtilities2
{
    public class frmDeleteImportedBatch : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblBatchNumber;
        private System.Windows.Forms.ComboBox edtBatchNumber;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnCancel;
        
        /// <summary>
        /// Keeps the loaded batch rows so that a combo-box index can be mapped back to an
        /// ImportBatchSeq.
        /// </summary>
        private landanix.Database.TOLEDBQuery _QryBatchList;

        public TOLEDBDatabaseConnection DatabaseConnection;
        public CashbookUtilities2.Model.BankAccount BankAccount;


        protected override void Dispose(bool disposing)
        {
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblBatchNumber = new System.Windows.Forms.Label();
            this.edtBatchNumber = new System.Windows.Forms.ComboBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblBatchNumber
            // 
            this.lblBatchNumber.AutoSize = true;
            this.lblBatchNumber.Location = new System.Drawing.Point(12, 9);
            this.lblBatchNumber.Name = "lblBatchNumber";
            this.lblBatchNumber.Size = new System.Drawing.Size(66, 13);
            this.lblBatchNumber.TabIndex = 0;
            this.lblBatchNumber.Text = "Select Batch";
            // 
            // edtBatchNumber
            // 
            this.edtBatchNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.edtBatchNumber.FormattingEnabled = true;
            this.edtBatchNumber.Location = new System.Drawing.Point(12, 25);
            this.edtBatchNumber.Name = "edtBatchNumber";
            this.edtBatchNumber.Size = new System.Drawing.Size(238, 21);
            this.edtBatchNumber.TabIndex = 1;
            this.edtBatchNumber.SelectedIndexChanged += new System.EventHandler(this.edtBatchNumber_SelectedIndexChanged);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(12, 62);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(93, 62);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmDeleteImportedBatch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 98);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.edtBatchNumber);
            this.Controls.Add(this.lblBatchNumber);
            this.Name = "frmDeleteImportedBatch";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Delete Imported Batch";
            this.Load += new System.EventHandler(this.frmReExportBatch_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Windows Form Events

        public frmDeleteImportedBatch()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();           
        }

        
        private void frmReExportBatch_Load(object sender, EventArgs e)
        {
            LoadBatches();
            // Delete starts disabled because no item is selected after loading.
            EnableDisable();
        }
        
        private void LoadBatches()
        {
            _QryBatchList = new TOLEDBQuery("lQryBatchList", DatabaseConnection);
            // Ordering by ImportBatchSeq fixes the row order, which the combo items copy one for
            // one.
            _QryBatchList.OpenQuery(TStringHandling.Format("select ImportBatchSeq, DateCreated from tblImportBatch where BankAccountSeq={0} order by ImportBatchSeq", BankAccount.BankAccountSeq));

            foreach (DataRow LRow in _QryBatchList.Query.Rows)
            {                
                // The number is padded to five digits, so batch 42 shows as "00042 - " followed by
                // its creation date in day-month-year form.
                edtBatchNumber.Items.Add(((int)LRow["ImportBatchSeq"]).ToString("00000")  + " - " + TDateTimeTools.DateTimeAsStringDMY((DateTime)LRow["DateCreated"], true));
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            btnDelete.Enabled = false; 
            try
            {
                if (MessageBox.Show("Are you sure that you want to delete the selected Batch" +
                                    " of Transactions?\r\nThis process cannot be undone once completed.", "Delete Confirmation",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    // The finally block still runs, so the form closes even when the user answers
                    // No.
                    return;
                }


                // The selected index is used directly as a row index into _QryBatchList; this
                // works because the items were added in row order.
                int LBatchSeq = _QryBatchList.FieldAsInt(edtBatchNumber.SelectedIndex, "ImportBatchSeq");
                // Only transactions with SentToAccountingSystem = 0 are deleted, so rows already
                // sent stay in tblTransaction. The batch record is removed next. Both deletes go
                // through BankAccount.Company.AccessDatabaseConnection, while the batch list was
                // read through DatabaseConnection.
                BankAccount.Company.AccessDatabaseConnection.ExecuteQuery("delete from tblTransaction where SentToAccountingSystem=0 and ImportBatchSeq=" + LBatchSeq);
                BankAccount.Company.AccessDatabaseConnection.ExecuteQuery("delete from tblImportBatch where ImportBatchSeq=" + LBatchSeq);
                MessageBox.Show("Delete complete.");
            }
            finally
            {
                btnDelete.Enabled = true;
                // Closes the form after every outcome, so each delete needs the dialog to be
                // opened again.
                Close();
            }
        }

        private void edtBatchNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableDisable();
        }

        private void EnableDisable()
        {
            // Delete is allowed only while a batch is selected; SelectedIndex is -1 when nothing
            // is selected.
            btnDelete.Enabled = (edtBatchNumber.SelectedIndex >= 0);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion


    }

}
