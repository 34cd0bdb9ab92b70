/*
 * An About dialog showing the product name, a web address and a version line filled in at
 * construction. OK is both the accept and the cancel button, so Enter and Escape both close it.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RadiusCSharp.Core.AssemblyTools;

namespace CashbookUtilities2.Forms
{
    public class frmAboutCashbookUtilities : XtraForm
    {
        private LabelControl lblProductName;
        private LabelControl lblVersion;
        private LabelControl lblWebSite;
        private SimpleButton btnOK;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblProductName = new LabelControl();
            this.lblVersion = new LabelControl();
            this.lblWebSite = new LabelControl();
            this.btnOK = new SimpleButton();
            this.SuspendLayout();
            this.lblProductName.Location = new System.Drawing.Point(20, 20);
            this.lblProductName.Text = "Evreza Cashbook Utility";
            this.lblVersion.Location = new System.Drawing.Point(20, 45);
            this.lblWebSite.Location = new System.Drawing.Point(20, 70);
            this.lblWebSite.Text = "www.evreza.example";
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(205, 100);
            this.btnOK.Text = "OK";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(292, 135);
            this.Controls.AddRange(new Control[] { this.lblProductName, this.lblVersion, this.lblWebSite, this.btnOK });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About";
            this.ResumeLayout(false);
        }

        #endregion

        public frmAboutCashbookUtilities()
        {
            InitializeComponent();
            lblVersion.Text = $"Version {AssemblyVersionFunctions.MajorMinorPatch()}";
        }
    }
}
