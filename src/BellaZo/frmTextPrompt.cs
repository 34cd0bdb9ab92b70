/*
 * A fixed-size modal prompt that shows a caption set through LabelText above one text box and
 * returns the typed text through SelectedValue; OK or Enter closes it with DialogResult.OK, Cancel
 * or Escape with Cancel.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace BellaZo
{
    public class frmTextPrompt : XtraForm
    {
        private LabelControl lblPrompt;
        private TextEdit edtValue;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;

        public string LabelText
        {
            get => lblPrompt.Text;
            set => lblPrompt.Text = value;
        }

        public string SelectedValue => edtValue.Text;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblPrompt = new LabelControl();
            this.edtValue = new TextEdit();
            this.btnOK = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();
            this.lblPrompt.Location = new System.Drawing.Point(12, 15);
            this.edtValue.Location = new System.Drawing.Point(12, 38);
            this.edtValue.Size = new System.Drawing.Size(300, 20);
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(156, 72);
            this.btnOK.Text = "OK";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(237, 72);
            this.btnCancel.Text = "Cancel";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(324, 107);
            this.Controls.AddRange(new Control[] { this.lblPrompt, this.edtValue, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Confirmation";
            this.ResumeLayout(false);
        }

        #endregion

        public frmTextPrompt()
        {
            InitializeComponent();
        }
    }
}
