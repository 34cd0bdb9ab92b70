namespace CashbookUtilities2 {
    partial class frmImportBankStatement {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.edtStatementFileName = new System.Windows.Forms.TextBox();
            this.lblFileName = new System.Windows.Forms.Label();
            this.dlgOpenFile = new System.Windows.Forms.OpenFileDialog();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.tipFileName = new System.Windows.Forms.ToolTip(this.components);
            this.btnImport = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.mmoImportReport = new System.Windows.Forms.TextBox();
            this.prgImport = new System.Windows.Forms.ProgressBar();
            this.grpDuplicates = new System.Windows.Forms.GroupBox();
            this.rbnPromptDuplicates = new System.Windows.Forms.RadioButton();
            this.rbnIgnoreDuplicates = new System.Windows.Forms.RadioButton();
            this.edtBankStatementLayout = new System.Windows.Forms.ComboBox();
            this.lblBankStatementLayout = new System.Windows.Forms.Label();
            this.chkMapCustomers = new System.Windows.Forms.CheckBox();
            this.chkMapSuppliers = new System.Windows.Forms.CheckBox();
            this.gbSettings = new System.Windows.Forms.GroupBox();
            this.chkRefAndAccount = new System.Windows.Forms.CheckBox();
            this.chkUseReferenceAsCustomerCode = new System.Windows.Forms.CheckBox();
            this.edtPaymentReferencePrefix = new System.Windows.Forms.TextBox();
            this.lblPaymentReferencePrefix = new System.Windows.Forms.Label();
            this.rgPrefixType = new DevExpress.XtraEditors.RadioGroup();
            this.edtTransactionImportDate = new DevExpress.XtraEditors.DateEdit();
            this.lblTransactionImportDate = new System.Windows.Forms.Label();
            this.chkCustomImport = new System.Windows.Forms.CheckBox();
            this.edtReceiptsReferencePrefix = new System.Windows.Forms.TextBox();
            this.lblReceiptsReferencePrefix = new System.Windows.Forms.Label();
            this.btnPrintLog = new System.Windows.Forms.Button();
            this.tcImport = new DevExpress.XtraTab.XtraTabControl();
            this.tabImport = new DevExpress.XtraTab.XtraTabPage();
            this.tabDefaults = new DevExpress.XtraTab.XtraTabPage();
            this.grpDuplicates.SuspendLayout();
            this.gbSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgPrefixType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtTransactionImportDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtTransactionImportDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcImport)).BeginInit();
            this.tcImport.SuspendLayout();
            this.tabImport.SuspendLayout();
            this.tabDefaults.SuspendLayout();
            this.SuspendLayout();
            // 
            // edtStatementFileName
            // 
            this.edtStatementFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.edtStatementFileName.Location = new System.Drawing.Point(13, 183);
            this.edtStatementFileName.Name = "edtStatementFileName";
            this.edtStatementFileName.Size = new System.Drawing.Size(573, 20);
            this.edtStatementFileName.TabIndex = 1;
            this.edtStatementFileName.MouseEnter += new System.EventHandler(this.edtStatementFileName_MouseEnter);
            this.edtStatementFileName.TextChanged += new System.EventHandler(this.edtStatementFileName_TextChanged);
            // 
            // lblFileName
            // 
            this.lblFileName.AutoSize = true;
            this.lblFileName.Location = new System.Drawing.Point(10, 167);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(53, 13);
            this.lblFileName.TabIndex = 1;
            this.lblFileName.Text = "File Name";
            // 
            // dlgOpenFile
            // 
            this.dlgOpenFile.DefaultExt = "csv";
            this.dlgOpenFile.Filter = "Comma Separated Files|*.csv|Text Files|*.TXT|All Files|*.*";
            this.dlgOpenFile.FilterIndex = 3;
            this.dlgOpenFile.Title = "Open File";
            // 
            // btnBrowse
            // 
            this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowse.Location = new System.Drawing.Point(511, 209);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnBrowse.TabIndex = 2;
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // tipFileName
            // 
            this.tipFileName.AutomaticDelay = 400;
            this.tipFileName.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.tipFileName.ToolTipTitle = "File Name";
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(13, 209);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(75, 23);
            this.btnImport.TabIndex = 3;
            this.btnImport.Text = "Import";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(95, 209);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Close";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // mmoImportReport
            // 
            this.mmoImportReport.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mmoImportReport.Location = new System.Drawing.Point(13, 238);
            this.mmoImportReport.Multiline = true;
            this.mmoImportReport.Name = "mmoImportReport";
            this.mmoImportReport.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.mmoImportReport.Size = new System.Drawing.Size(573, 202);
            this.mmoImportReport.TabIndex = 6;
            this.mmoImportReport.WordWrap = false;
            // 
            // prgImport
            // 
            this.prgImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.prgImport.Location = new System.Drawing.Point(12, 447);
            this.prgImport.Name = "prgImport";
            this.prgImport.Size = new System.Drawing.Size(486, 18);
            this.prgImport.TabIndex = 8;
            // 
            // grpDuplicates
            // 
            this.grpDuplicates.Controls.Add(this.rbnPromptDuplicates);
            this.grpDuplicates.Controls.Add(this.rbnIgnoreDuplicates);
            this.grpDuplicates.Location = new System.Drawing.Point(10, 12);
            this.grpDuplicates.Name = "grpDuplicates";
            this.grpDuplicates.Size = new System.Drawing.Size(198, 40);
            this.grpDuplicates.TabIndex = 9;
            this.grpDuplicates.TabStop = false;
            this.grpDuplicates.Text = "Duplicates";
            // 
            // rbnPromptDuplicates
            // 
            this.rbnPromptDuplicates.AutoSize = true;
            this.rbnPromptDuplicates.Location = new System.Drawing.Point(139, 19);
            this.rbnPromptDuplicates.Name = "rbnPromptDuplicates";
            this.rbnPromptDuplicates.Size = new System.Drawing.Size(59, 17);
            this.rbnPromptDuplicates.TabIndex = 1;
            this.rbnPromptDuplicates.TabStop = true;
            this.rbnPromptDuplicates.Text = "Prompt";
            this.rbnPromptDuplicates.UseVisualStyleBackColor = true;
            // 
            // rbnIgnoreDuplicates
            // 
            this.rbnIgnoreDuplicates.AutoSize = true;
            this.rbnIgnoreDuplicates.Location = new System.Drawing.Point(6, 19);
            this.rbnIgnoreDuplicates.Name = "rbnIgnoreDuplicates";
            this.rbnIgnoreDuplicates.Size = new System.Drawing.Size(133, 17);
            this.rbnIgnoreDuplicates.TabIndex = 0;
            this.rbnIgnoreDuplicates.TabStop = true;
            this.rbnIgnoreDuplicates.Text = "Ignore (Do not import)";
            this.rbnIgnoreDuplicates.UseVisualStyleBackColor = true;
            // 
            // edtBankStatementLayout
            // 
            this.edtBankStatementLayout.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.edtBankStatementLayout.FormattingEnabled = true;
            this.edtBankStatementLayout.Location = new System.Drawing.Point(9, 32);
            this.edtBankStatementLayout.Name = "edtBankStatementLayout";
            this.edtBankStatementLayout.Size = new System.Drawing.Size(248, 21);
            this.edtBankStatementLayout.TabIndex = 0;
            this.edtBankStatementLayout.SelectedIndexChanged += new System.EventHandler(this.edtBankStatementLayout_SelectedIndexChanged);
            // 
            // lblBankStatementLayout
            // 
            this.lblBankStatementLayout.AutoSize = true;
            this.lblBankStatementLayout.Location = new System.Drawing.Point(6, 16);
            this.lblBankStatementLayout.Name = "lblBankStatementLayout";
            this.lblBankStatementLayout.Size = new System.Drawing.Size(119, 13);
            this.lblBankStatementLayout.TabIndex = 11;
            this.lblBankStatementLayout.Text = "Bank Statement Layout";
            // 
            // chkMapCustomers
            // 
            this.chkMapCustomers.AutoSize = true;
            this.chkMapCustomers.Location = new System.Drawing.Point(10, 70);
            this.chkMapCustomers.Name = "chkMapCustomers";
            this.chkMapCustomers.Size = new System.Drawing.Size(100, 17);
            this.chkMapCustomers.TabIndex = 12;
            this.chkMapCustomers.Text = "Map Customers";
            this.chkMapCustomers.UseVisualStyleBackColor = true;
            // 
            // chkMapSuppliers
            // 
            this.chkMapSuppliers.AutoSize = true;
            this.chkMapSuppliers.Location = new System.Drawing.Point(109, 70);
            this.chkMapSuppliers.Name = "chkMapSuppliers";
            this.chkMapSuppliers.Size = new System.Drawing.Size(92, 17);
            this.chkMapSuppliers.TabIndex = 13;
            this.chkMapSuppliers.Text = "Map Suppliers";
            this.chkMapSuppliers.UseVisualStyleBackColor = true;
            // 
            // gbSettings
            // 
            this.gbSettings.Controls.Add(this.chkRefAndAccount);
            this.gbSettings.Controls.Add(this.chkUseReferenceAsCustomerCode);
            this.gbSettings.Controls.Add(this.edtPaymentReferencePrefix);
            this.gbSettings.Controls.Add(this.lblPaymentReferencePrefix);
            this.gbSettings.Controls.Add(this.rgPrefixType);
            this.gbSettings.Controls.Add(this.edtTransactionImportDate);
            this.gbSettings.Controls.Add(this.lblTransactionImportDate);
            this.gbSettings.Controls.Add(this.chkCustomImport);
            this.gbSettings.Controls.Add(this.edtReceiptsReferencePrefix);
            this.gbSettings.Controls.Add(this.lblReceiptsReferencePrefix);
            this.gbSettings.Controls.Add(this.lblBankStatementLayout);
            this.gbSettings.Controls.Add(this.edtBankStatementLayout);
            this.gbSettings.Location = new System.Drawing.Point(13, 12);
            this.gbSettings.Name = "gbSettings";
            this.gbSettings.Size = new System.Drawing.Size(573, 143);
            this.gbSettings.TabIndex = 0;
            this.gbSettings.TabStop = false;
            this.gbSettings.Text = "Settings";
            // 
            // chkRefAndAccount
            // 
            this.chkRefAndAccount.AutoSize = true;
            this.chkRefAndAccount.Location = new System.Drawing.Point(263, 16);
            this.chkRefAndAccount.Name = "chkRefAndAccount";
            this.chkRefAndAccount.Size = new System.Drawing.Size(239, 17);
            this.chkRefAndAccount.TabIndex = 24;
            this.chkRefAndAccount.Text = "File includes Reference and Account Number";
            this.chkRefAndAccount.UseVisualStyleBackColor = true;
            this.chkRefAndAccount.Visible = false;
            // 
            // chkUseReferenceAsCustomerCode
            // 
            this.chkUseReferenceAsCustomerCode.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.chkUseReferenceAsCustomerCode.Location = new System.Drawing.Point(457, 78);
            this.chkUseReferenceAsCustomerCode.Name = "chkUseReferenceAsCustomerCode";
            this.chkUseReferenceAsCustomerCode.Size = new System.Drawing.Size(99, 56);
            this.chkUseReferenceAsCustomerCode.TabIndex = 23;
            this.chkUseReferenceAsCustomerCode.Text = "Use Reference as Customer Account Code";
            this.chkUseReferenceAsCustomerCode.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.chkUseReferenceAsCustomerCode.UseVisualStyleBackColor = true;
            // 
            // edtPaymentReferencePrefix
            // 
            this.edtPaymentReferencePrefix.Enabled = false;
            this.edtPaymentReferencePrefix.Location = new System.Drawing.Point(163, 114);
            this.edtPaymentReferencePrefix.MaxLength = 5;
            this.edtPaymentReferencePrefix.Name = "edtPaymentReferencePrefix";
            this.edtPaymentReferencePrefix.Size = new System.Drawing.Size(86, 20);
            this.edtPaymentReferencePrefix.TabIndex = 4;
            // 
            // lblPaymentReferencePrefix
            // 
            this.lblPaymentReferencePrefix.AutoSize = true;
            this.lblPaymentReferencePrefix.Enabled = false;
            this.lblPaymentReferencePrefix.Location = new System.Drawing.Point(163, 98);
            this.lblPaymentReferencePrefix.Name = "lblPaymentReferencePrefix";
            this.lblPaymentReferencePrefix.Size = new System.Drawing.Size(138, 13);
            this.lblPaymentReferencePrefix.TabIndex = 21;
            this.lblPaymentReferencePrefix.Text = "Payments Reference Prefix";
            // 
            // rgPrefixType
            // 
            this.rgPrefixType.EditValue = 0;
            this.rgPrefixType.Location = new System.Drawing.Point(10, 59);
            this.rgPrefixType.Name = "rgPrefixType";
            this.rgPrefixType.Properties.Columns = 1;
            this.rgPrefixType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "No Prefix"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "General"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Payments and Receipts")});
            this.rgPrefixType.Size = new System.Drawing.Size(147, 78);
            this.rgPrefixType.TabIndex = 2;
            this.rgPrefixType.SelectedIndexChanged += new System.EventHandler(this.rgPrefixType_SelectedIndexChanged);
            // 
            // edtTransactionImportDate
            // 
            this.edtTransactionImportDate.EditValue = null;
            this.edtTransactionImportDate.Location = new System.Drawing.Point(456, 52);
            this.edtTransactionImportDate.Name = "edtTransactionImportDate";
            this.edtTransactionImportDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.edtTransactionImportDate.Properties.DisplayFormat.FormatString = "dd/MM/yyyy";
            this.edtTransactionImportDate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.edtTransactionImportDate.Properties.EditFormat.FormatString = "dd/MM/yyyy";
            this.edtTransactionImportDate.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.edtTransactionImportDate.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.edtTransactionImportDate.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.edtTransactionImportDate.Properties.LookAndFeel.UseWindowsXPTheme = true;
            this.edtTransactionImportDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.edtTransactionImportDate.Size = new System.Drawing.Size(100, 20);
            this.edtTransactionImportDate.TabIndex = 19;
            // 
            // lblTransactionImportDate
            // 
            this.lblTransactionImportDate.AutoSize = true;
            this.lblTransactionImportDate.Location = new System.Drawing.Point(453, 36);
            this.lblTransactionImportDate.Name = "lblTransactionImportDate";
            this.lblTransactionImportDate.Size = new System.Drawing.Size(89, 13);
            this.lblTransactionImportDate.TabIndex = 18;
            this.lblTransactionImportDate.Text = "Transaction Date";
            // 
            // chkCustomImport
            // 
            this.chkCustomImport.AutoSize = true;
            this.chkCustomImport.Location = new System.Drawing.Point(263, 36);
            this.chkCustomImport.Name = "chkCustomImport";
            this.chkCustomImport.Size = new System.Drawing.Size(119, 17);
            this.chkCustomImport.TabIndex = 1;
            this.chkCustomImport.Text = "Use Custom Layout";
            this.chkCustomImport.UseVisualStyleBackColor = true;
            this.chkCustomImport.CheckedChanged += new System.EventHandler(this.chkCustomImport_CheckedChanged);
            // 
            // edtReceiptsReferencePrefix
            // 
            this.edtReceiptsReferencePrefix.Enabled = false;
            this.edtReceiptsReferencePrefix.Location = new System.Drawing.Point(163, 75);
            this.edtReceiptsReferencePrefix.MaxLength = 5;
            this.edtReceiptsReferencePrefix.Name = "edtReceiptsReferencePrefix";
            this.edtReceiptsReferencePrefix.Size = new System.Drawing.Size(86, 20);
            this.edtReceiptsReferencePrefix.TabIndex = 3;
            // 
            // lblReceiptsReferencePrefix
            // 
            this.lblReceiptsReferencePrefix.AutoSize = true;
            this.lblReceiptsReferencePrefix.Enabled = false;
            this.lblReceiptsReferencePrefix.Location = new System.Drawing.Point(163, 59);
            this.lblReceiptsReferencePrefix.Name = "lblReceiptsReferencePrefix";
            this.lblReceiptsReferencePrefix.Size = new System.Drawing.Size(132, 13);
            this.lblReceiptsReferencePrefix.TabIndex = 14;
            this.lblReceiptsReferencePrefix.Text = "Receipts Reference Prefix";
            // 
            // btnPrintLog
            // 
            this.btnPrintLog.Location = new System.Drawing.Point(176, 209);
            this.btnPrintLog.Name = "btnPrintLog";
            this.btnPrintLog.Size = new System.Drawing.Size(75, 23);
            this.btnPrintLog.TabIndex = 5;
            this.btnPrintLog.Text = "Print Log";
            this.btnPrintLog.UseVisualStyleBackColor = true;
            this.btnPrintLog.Click += new System.EventHandler(this.btnPrintLog_Click);
            // 
            // tcImport
            // 
            this.tcImport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcImport.Location = new System.Drawing.Point(0, 0);
            this.tcImport.Name = "tcImport";
            this.tcImport.SelectedTabPage = this.tabImport;
            this.tcImport.Size = new System.Drawing.Size(601, 475);
            this.tcImport.TabIndex = 16;
            this.tcImport.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabImport,
            this.tabDefaults});
            this.tcImport.Text = "Import";
            // 
            // tabImport
            // 
            this.tabImport.Controls.Add(this.gbSettings);
            this.tabImport.Controls.Add(this.btnPrintLog);
            this.tabImport.Controls.Add(this.mmoImportReport);
            this.tabImport.Controls.Add(this.lblFileName);
            this.tabImport.Controls.Add(this.edtStatementFileName);
            this.tabImport.Controls.Add(this.btnBrowse);
            this.tabImport.Controls.Add(this.btnCancel);
            this.tabImport.Controls.Add(this.btnImport);
            this.tabImport.Name = "tabImport";
            this.tabImport.Size = new System.Drawing.Size(592, 445);
            this.tabImport.Text = "Import";
            // 
            // tabDefaults
            // 
            this.tabDefaults.Controls.Add(this.grpDuplicates);
            this.tabDefaults.Controls.Add(this.chkMapCustomers);
            this.tabDefaults.Controls.Add(this.chkMapSuppliers);
            this.tabDefaults.Name = "tabDefaults";
            this.tabDefaults.Size = new System.Drawing.Size(592, 445);
            this.tabDefaults.Text = "Defaults";
            // 
            // frmImportBankStatement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(601, 475);
            this.Controls.Add(this.tcImport);
            this.Controls.Add(this.prgImport);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(518, 391);
            this.Name = "frmImportBankStatement";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Import Bank Statement";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmImportBankStatement_KeyDown);
            this.Load += new System.EventHandler(this.frmOpenBankStatement_Load);
            this.grpDuplicates.ResumeLayout(false);
            this.grpDuplicates.PerformLayout();
            this.gbSettings.ResumeLayout(false);
            this.gbSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgPrefixType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtTransactionImportDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtTransactionImportDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcImport)).EndInit();
            this.tcImport.ResumeLayout(false);
            this.tabImport.ResumeLayout(false);
            this.tabImport.PerformLayout();
            this.tabDefaults.ResumeLayout(false);
            this.tabDefaults.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox edtStatementFileName;
        private System.Windows.Forms.Label lblFileName;
        private System.Windows.Forms.OpenFileDialog dlgOpenFile;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.ToolTip tipFileName;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox mmoImportReport;
        private System.Windows.Forms.ProgressBar prgImport;
        private System.Windows.Forms.GroupBox grpDuplicates;
        private System.Windows.Forms.RadioButton rbnPromptDuplicates;
        private System.Windows.Forms.RadioButton rbnIgnoreDuplicates;
        private System.Windows.Forms.ComboBox edtBankStatementLayout;
        private System.Windows.Forms.Label lblBankStatementLayout;
        private System.Windows.Forms.CheckBox chkMapCustomers;
        private System.Windows.Forms.CheckBox chkMapSuppliers;
        private System.Windows.Forms.GroupBox gbSettings;
        private System.Windows.Forms.Label lblReceiptsReferencePrefix;
        private System.Windows.Forms.TextBox edtReceiptsReferencePrefix;
        private System.Windows.Forms.Button btnPrintLog;
        private System.Windows.Forms.CheckBox chkCustomImport;
        private DevExpress.XtraEditors.DateEdit edtTransactionImportDate;
        private System.Windows.Forms.Label lblTransactionImportDate;
        private DevExpress.XtraTab.XtraTabControl tcImport;
        private DevExpress.XtraTab.XtraTabPage tabImport;
        private DevExpress.XtraTab.XtraTabPage tabDefaults;
        private DevExpress.XtraEditors.RadioGroup rgPrefixType;
        private System.Windows.Forms.TextBox edtPaymentReferencePrefix;
        private System.Windows.Forms.Label lblPaymentReferencePrefix;
        private System.Windows.Forms.CheckBox chkUseReferenceAsCustomerCode;
        private System.Windows.Forms.CheckBox chkRefAndAccount;
    }
}
