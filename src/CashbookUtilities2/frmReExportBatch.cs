/*
 * Lets the user choose one stored batch of a bank account and hand it to the company's accounting
 * system to export again. DatabaseConnection and BankAccount must be set before the form loads,
 * because loading queries that account's batches and binds them to the lookup.
 */
using System;
using System.Windows.Forms;

using landanix.Tools.StringHandling;

namespace CashbookUtilities2 {
    public partial class frmReExportBatch : DevExpress.XtraEditors.XtraForm {
        public landanix.Database.TOLEDBDatabaseConnection DatabaseConnection;
        public TBankAccount BankAccount;
        private landanix.Database.TOLEDBQuery _QryBatchList;
        
        public frmReExportBatch() {
            InitializeComponent();
        }

        private void frmReExportBatch_Load(object sender, EventArgs e) {
            LoadBatches();
            EnableDisable();
        }
        
        private void LoadBatches(){
            _QryBatchList=new landanix.Database.TOLEDBQuery("lQryBatchList",DatabaseConnection);
            // Only batches of this account are listed, in ascending BatchSeq order.
            _QryBatchList.OpenQuery(TStringHandling.Format("select BatchSeq, DateCreated from tblBatch where BankAccountSeq={0} order by BatchSeq",BankAccount.BankAccountSeq));
            edtBatchNumber.Properties.DataSource=_QryBatchList.Query;
        }

        private void btnExport_Click(object sender, EventArgs e) {
            // The button is disabled during the export so a second click cannot start another run;
            // finally re-enables it even if ExportTransactions throws.
            btnExport.Enabled=false;
            try {
                // EditValue is cast to int as the batch number; the button stays disabled while it
                // is null.
                BankAccount.Company.AccountingSystem.ExportTransactions(BankAccount, (int)edtBatchNumber.EditValue);
                MessageBox.Show("Re-export complete.");
                this.Close();
            } finally {
                btnExport.Enabled=true;
            }
        }
        
        private void edtBatchNumber_SelectedIndexChanged(object sender, EventArgs e) {
            EnableDisable();
        }
        
        private void EnableDisable() {
            btnExport.Enabled=edtBatchNumber.EditValue!=null;
        }
        
        private void lookUpEdit1_Properties_EditValueChanged(object sender, EventArgs e) {
            EnableDisable();
        }
    }
}
