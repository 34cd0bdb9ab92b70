/*
 * Exports the AutoAllocation table that the caller assigns to an XML file, or appends rows read
 * from such a file; each button reports a count. Nothing is written to the database here. Imported
 * rows only join the in-memory table, for the caller to save.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CashbookUtilities2.Forms
{
    public class frmImportExportAutoAllocations : XtraForm
    {
        private LabelControl lblInformation;
        private SimpleButton btnExport;
        private SimpleButton btnImport;
        private SimpleButton btnClose;
        private SaveFileDialog dlgExport;
        private OpenFileDialog dlgImport;

        public dsCompany.tblAutoAllocationDataTable AutoAllocation { get; set; }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblInformation = new LabelControl();
            this.btnExport = new SimpleButton();
            this.btnImport = new SimpleButton();
            this.btnClose = new SimpleButton();
            this.dlgExport = new SaveFileDialog();
            this.dlgImport = new OpenFileDialog();
            this.SuspendLayout();
            this.lblInformation.Location = new System.Drawing.Point(12, 15);
            this.lblInformation.Text = "Export the Auto Allocations shown to a file, or import Auto Allocations from a file.";
            this.btnExport.Location = new System.Drawing.Point(12, 45);
            this.btnExport.Size = new System.Drawing.Size(100, 23);
            this.btnExport.Text = "Export...";
            this.btnExport.Click += new EventHandler(this.btnExport_Click);
            this.btnImport.Location = new System.Drawing.Point(118, 45);
            this.btnImport.Size = new System.Drawing.Size(100, 23);
            this.btnImport.Text = "Import...";
            this.btnImport.Click += new EventHandler(this.btnImport_Click);
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(377, 45);
            this.btnClose.Text = "Close";
            this.dlgExport.Filter = dlgImport.Filter = "Auto Allocations (*.xml)|*.xml";
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(464, 80);
            this.Controls.AddRange(new Control[] { this.lblInformation, this.btnExport, this.btnImport, this.btnClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Import / Export Auto Allocations";
            this.ResumeLayout(false);
        }

        #endregion

        public frmImportExportAutoAllocations()
        {
            InitializeComponent();
        }

        /// <summary>
        /// WriteSchema puts the column definitions in the file with the rows, so ReadXml can
        /// rebuild typed columns on import.
        /// </summary>
        public void ExportToFile(string fileName) => AutoAllocation.WriteXml(fileName, XmlWriteMode.WriteSchema);

        /// <summary>
        /// Reads the file into an untyped table and adds one new AutoAllocation row per imported
        /// row. Values are copied by column name, and columns the target lacks are ignored.
        /// DescriptionMapSeq and CompanyGuid are never copied, so the target table supplies its own
        /// key and company. Rows matching existing ones are added again. The return value is the
        /// number of rows read.
        /// </summary>
        public int ImportFromFile(string fileName)
        {
            var imported = new DataTable();
            imported.ReadXml(fileName);
            foreach (DataRow importedRow in imported.Rows)
            {
                DataRow row = AutoAllocation.NewRow();
                foreach (DataColumn column in imported.Columns)
                    if (column.ColumnName != "DescriptionMapSeq" && column.ColumnName != "CompanyGuid" && AutoAllocation.Columns.Contains(column.ColumnName))
                        row[column.ColumnName] = importedRow[column];
                AutoAllocation.Rows.Add(row);
            }
            return imported.Rows.Count;
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            if (dlgExport.ShowDialog() != DialogResult.OK) return;
            ExportToFile(dlgExport.FileName);
            MessageBox.Show($"{AutoAllocation.Rows.Count} Auto Allocations exported.", "Export", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            if (dlgImport.ShowDialog() != DialogResult.OK) return;
            MessageBox.Show($"{ImportFromFile(dlgImport.FileName)} Auto Allocations imported.", "Import", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
