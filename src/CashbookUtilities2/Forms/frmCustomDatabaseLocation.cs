/*
 * Lets the user choose a Cashbook Utility .mdb file, stored in the registry value
 * CustomDatabaseLocation, where an empty value means the default location. The constructor shows
 * the current setting. OK rejects a non-empty path to a file that does not exist. Otherwise it
 * saves the trimmed path, empty included, and closes with OK.
 */
using System;
using System.IO;
using System.Windows.Forms;
using CashbookUtilities2.Tools;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace CashbookUtilities2.Forms
{
    public class frmCustomDatabaseLocation : XtraForm
    {
        private LabelControl lblDatabaseLocation;
        private ButtonEdit edtDatabaseLocation;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;
        private OpenFileDialog dlgOpenDatabase;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblDatabaseLocation = new LabelControl();
            this.edtDatabaseLocation = new ButtonEdit();
            this.btnOK = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.dlgOpenDatabase = new OpenFileDialog();
            this.SuspendLayout();
            this.lblDatabaseLocation.Location = new System.Drawing.Point(12, 15);
            this.lblDatabaseLocation.Text = "Database file (leave empty for the default location)";
            this.edtDatabaseLocation.Location = new System.Drawing.Point(12, 38);
            this.edtDatabaseLocation.Size = new System.Drawing.Size(460, 20);
            this.edtDatabaseLocation.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            this.edtDatabaseLocation.ButtonClick += new ButtonPressedEventHandler(this.edtDatabaseLocation_ButtonClick);
            this.btnOK.Location = new System.Drawing.Point(316, 72);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(397, 72);
            this.btnCancel.Text = "Cancel";
            this.dlgOpenDatabase.Filter = "Cashbook Utility Database (*.mdb)|*.mdb";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(484, 107);
            this.Controls.AddRange(new Control[] { this.lblDatabaseLocation, this.edtDatabaseLocation, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Database Location";
            this.ResumeLayout(false);
        }

        #endregion

        public frmCustomDatabaseLocation()
        {
            InitializeComponent();
            edtDatabaseLocation.Text = RegistryHelperFunctions.GetRegistryStringValue("CustomDatabaseLocation", "");
        }

        private void edtDatabaseLocation_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The open dialog starts from the current text, and a cancelled dialog leaves it
            // unchanged.
            dlgOpenDatabase.FileName = edtDatabaseLocation.Text;
            if (dlgOpenDatabase.ShowDialog() == DialogResult.OK) edtDatabaseLocation.Text = dlgOpenDatabase.FileName;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string fileName = edtDatabaseLocation.Text.Trim();
            // An empty entry skips the existence check, so the setting is cleared back to the
            // default.
            if (fileName.Length > 0 && !File.Exists(fileName))
            {
                MessageBox.Show("The selected database file does not exist.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            RegistryHelperFunctions.SetRegistryStringValue("CustomDatabaseLocation", fileName);
            DialogResult = DialogResult.OK;
        }
    }
}
