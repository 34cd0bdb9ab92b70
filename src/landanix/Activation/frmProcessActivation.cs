/*
 * Dialog for entering a company name, serial number and activation code beside a read-only machine
 * ID; it shows the expiry date as the code is typed. The caller fills the public edit fields and
 * sets Activation before showing the dialog, and reads the fields back after OK.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace landanix.Activation
{
    public class frmProcessActivation : XtraForm
    {
        public TextEdit edtActivationCode;
        public TextEdit edtSerialNumber;
        public TextEdit edtCompanyName;
        public TextEdit edtMachineID;
        public LabelControl lblExpirationDate;
        private LabelControl lblActivationCode;
        private LabelControl lblSerialNumber;
        private LabelControl lblCompanyName;
        private LabelControl lblMachineID;
        private LabelControl lblExpires;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;

        public TActivation Activation { get; set; }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblCompanyName = new LabelControl();
            this.edtCompanyName = new TextEdit();
            this.lblSerialNumber = new LabelControl();
            this.edtSerialNumber = new TextEdit();
            this.lblMachineID = new LabelControl();
            this.edtMachineID = new TextEdit();
            this.lblActivationCode = new LabelControl();
            this.edtActivationCode = new TextEdit();
            this.lblExpires = new LabelControl();
            this.lblExpirationDate = new LabelControl();
            this.btnOK = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();
            this.lblCompanyName.Location = new System.Drawing.Point(12, 15);
            this.lblCompanyName.Text = "Company Name";
            this.edtCompanyName.Location = new System.Drawing.Point(120, 12);
            this.edtCompanyName.Size = new System.Drawing.Size(390, 20);
            this.lblSerialNumber.Location = new System.Drawing.Point(12, 41);
            this.lblSerialNumber.Text = "Serial Number";
            this.edtSerialNumber.Location = new System.Drawing.Point(120, 38);
            this.edtSerialNumber.Size = new System.Drawing.Size(390, 20);
            this.lblMachineID.Location = new System.Drawing.Point(12, 67);
            this.lblMachineID.Text = "Machine ID";
            this.edtMachineID.Location = new System.Drawing.Point(120, 64);
            this.edtMachineID.Size = new System.Drawing.Size(390, 20);
            this.edtMachineID.Properties.ReadOnly = true;
            this.lblActivationCode.Location = new System.Drawing.Point(12, 93);
            this.lblActivationCode.Text = "Activation Code";
            this.edtActivationCode.Location = new System.Drawing.Point(120, 90);
            this.edtActivationCode.Size = new System.Drawing.Size(390, 20);
            this.edtActivationCode.TextChanged += new EventHandler(this.edtActivationCode_TextChanged);
            this.lblExpires.Location = new System.Drawing.Point(12, 119);
            this.lblExpires.Text = "Expiration Date";
            this.lblExpirationDate.Location = new System.Drawing.Point(120, 119);
            this.lblExpirationDate.Text = "";
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(354, 148);
            this.btnOK.Text = "OK";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(435, 148);
            this.btnCancel.Text = "Cancel";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(522, 183);
            this.Controls.AddRange(new Control[] { this.lblCompanyName, this.edtCompanyName, this.lblSerialNumber, this.edtSerialNumber,
                this.lblMachineID, this.edtMachineID, this.lblActivationCode, this.edtActivationCode, this.lblExpires,
                this.lblExpirationDate, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Register Application";
            this.ResumeLayout(false);
        }

        #endregion

        public frmProcessActivation()
        {
            InitializeComponent();
        }

        private void edtActivationCode_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // If Activation is not set or the code cannot be read, the exception is caught
                // below and the date is blanked.
                DateTime expirationDate = Activation.GetExpirationDate(edtActivationCode.Text.Trim());
                lblExpirationDate.Text = expirationDate == DateTime.MinValue ? "" : expirationDate.ToString("dd/MM/yyyy");
            }
            catch (Exception)
            {
                lblExpirationDate.Text = "";
            }
        }
    }
}
