namespace CashbookUtilities2
    {
    partial class frmAllocateSelectedRows
        {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
            {
            if (disposing && (components != null))
                {
                components.Dispose();
                }
            base.Dispose(disposing);
            }

        #region Windows Form Designer generated code

        private void InitializeComponent()
            {
            this.lblGDC = new DevExpress.XtraEditors.LabelControl();
            this.edtGDC = new DevExpress.XtraEditors.LookUpEdit();
            this.edtAccountNumber = new DevExpress.XtraEditors.ButtonEdit();
            this.lblMapAccountCode = new DevExpress.XtraEditors.LabelControl();
            this.edtDescription = new DevExpress.XtraEditors.TextEdit();
            this.lblDescription = new DevExpress.XtraEditors.LabelControl();
            this.lblTaxType = new DevExpress.XtraEditors.LabelControl();
            this.edtTaxType = new DevExpress.XtraEditors.LookUpEdit();
            this.edtReference = new DevExpress.XtraEditors.TextEdit();
            this.lblReference = new DevExpress.XtraEditors.LabelControl();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.edtGDC.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtAccountNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtTaxType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtReference.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblGDC
            // 
            this.lblGDC.Location = new System.Drawing.Point(13, 13);
            this.lblGDC.Name = "lblGDC";
            this.lblGDC.Size = new System.Drawing.Size(21, 13);
            this.lblGDC.TabIndex = 0;
            this.lblGDC.Text = "GDC";
            // 
            // edtGDC
            // 
            this.edtGDC.Location = new System.Drawing.Point(13, 32);
            this.edtGDC.Name = "edtGDC";
            this.edtGDC.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.edtGDC.Properties.NullText = "[Select GDC]";
            this.edtGDC.Size = new System.Drawing.Size(116, 20);
            this.edtGDC.TabIndex = 1;
            this.edtGDC.EditValueChanged += new System.EventHandler(this.edtGDC_EditValueChanged);
            // 
            // edtAccountNumber
            // 
            this.edtAccountNumber.Enabled = false;
            this.edtAccountNumber.Location = new System.Drawing.Point(13, 122);
            this.edtAccountNumber.Name = "edtAccountNumber";
            this.edtAccountNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.edtAccountNumber.Size = new System.Drawing.Size(143, 20);
            this.edtAccountNumber.TabIndex = 12;
            this.edtAccountNumber.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.edtMapAccountCode_ButtonClick);
            // 
            // lblMapAccountCode
            // 
            this.lblMapAccountCode.Location = new System.Drawing.Point(13, 103);
            this.lblMapAccountCode.Name = "lblMapAccountCode";
            this.lblMapAccountCode.Size = new System.Drawing.Size(79, 13);
            this.lblMapAccountCode.TabIndex = 16;
            this.lblMapAccountCode.Text = "Account Number";
            // 
            // edtDescription
            // 
            this.edtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.edtDescription.Location = new System.Drawing.Point(13, 77);
            this.edtDescription.Name = "edtDescription";
            this.edtDescription.Size = new System.Drawing.Size(283, 20);
            this.edtDescription.TabIndex = 11;
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(13, 58);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(53, 13);
            this.lblDescription.TabIndex = 15;
            this.lblDescription.Text = "Description";
            // 
            // lblTaxType
            // 
            this.lblTaxType.Location = new System.Drawing.Point(13, 148);
            this.lblTaxType.Name = "lblTaxType";
            this.lblTaxType.Size = new System.Drawing.Size(45, 13);
            this.lblTaxType.TabIndex = 13;
            this.lblTaxType.Text = "Tax Type";
            // 
            // edtTaxType
            // 
            this.edtTaxType.EditValue = 0;
            this.edtTaxType.Location = new System.Drawing.Point(13, 167);
            this.edtTaxType.Name = "edtTaxType";
            this.edtTaxType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.edtTaxType.Properties.NullText = "";
            this.edtTaxType.Size = new System.Drawing.Size(283, 20);
            this.edtTaxType.TabIndex = 14;
            this.edtTaxType.EditValueChanged += new System.EventHandler(this.edtTaxType_EditValueChanged);
            // 
            // edtReference
            // 
            this.edtReference.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.edtReference.Location = new System.Drawing.Point(13, 212);
            this.edtReference.Name = "edtReference";
            this.edtReference.Size = new System.Drawing.Size(192, 20);
            this.edtReference.TabIndex = 17;
            // 
            // lblReference
            // 
            this.lblReference.Location = new System.Drawing.Point(13, 193);
            this.lblReference.Name = "lblReference";
            this.lblReference.Size = new System.Drawing.Size(50, 13);
            this.lblReference.TabIndex = 18;
            this.lblReference.Text = "Reference";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(13, 255);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 19;
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(95, 255);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 20;
            this.btnCancel.Text = "Cancel";
            // 
            // frmAllocateSelectedRows
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(310, 290);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.edtReference);
            this.Controls.Add(this.lblReference);
            this.Controls.Add(this.edtAccountNumber);
            this.Controls.Add(this.lblMapAccountCode);
            this.Controls.Add(this.edtDescription);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.lblTaxType);
            this.Controls.Add(this.edtTaxType);
            this.Controls.Add(this.edtGDC);
            this.Controls.Add(this.lblGDC);
            this.Name = "frmAllocateSelectedRows";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Allocate Selected Rows";
            this.Load += new System.EventHandler(this.frmAllocateSelectedRows_Load);
            ((System.ComponentModel.ISupportInitialize)(this.edtGDC.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtAccountNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtTaxType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtReference.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
            }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblGDC;
        private DevExpress.XtraEditors.LookUpEdit edtGDC;
        private DevExpress.XtraEditors.ButtonEdit edtAccountNumber;
        private DevExpress.XtraEditors.LabelControl lblMapAccountCode;
        private DevExpress.XtraEditors.TextEdit edtDescription;
        private DevExpress.XtraEditors.LabelControl lblDescription;
        private DevExpress.XtraEditors.LabelControl lblTaxType;
        private DevExpress.XtraEditors.LookUpEdit edtTaxType;
        private DevExpress.XtraEditors.TextEdit edtReference;
        private DevExpress.XtraEditors.LabelControl lblReference;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        }
    }
