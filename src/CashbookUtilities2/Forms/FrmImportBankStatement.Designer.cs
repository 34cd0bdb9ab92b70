namespace CashbookUtilities2.Forms
{
    partial class FrmImportBankStatement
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmImportBankStatement));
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
            this.grpReference = new System.Windows.Forms.GroupBox();
            this.chkResetNextReferenceNumberDaily = new System.Windows.Forms.CheckBox();
            this.lblLastResetDate = new System.Windows.Forms.Label();
            this.edtNextAutoReferenceNumber = new System.Windows.Forms.NumericUpDown();
            this.chkResetNextReferenceNumberInNewMonth = new System.Windows.Forms.CheckBox();
            this.edtReceiptsReferencePrefix = new System.Windows.Forms.TextBox();
            this.lblNextAutoReferenceNumber = new System.Windows.Forms.Label();
            this.lblPaymentReferencePrefix = new System.Windows.Forms.Label();
            this.rgPrefixType = new DevExpress.XtraEditors.RadioGroup();
            this.edtPaymentReferencePrefix = new System.Windows.Forms.TextBox();
            this.lblReceiptsReferencePrefix = new System.Windows.Forms.Label();
            this.rgImportAmountFilter = new DevExpress.XtraEditors.RadioGroup();
            this.chkRefAndAccount = new System.Windows.Forms.CheckBox();
            this.chkCustomImport = new System.Windows.Forms.CheckBox();
            this.btnPrintLog = new System.Windows.Forms.Button();
            this.tcImport = new DevExpress.XtraTab.XtraTabControl();
            this.tabImport = new DevExpress.XtraTab.XtraTabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tabDefaults = new DevExpress.XtraTab.XtraTabPage();
            this.tabNetcash = new DevExpress.XtraTab.XtraTabPage();
            this.chkUseReferenceAsCustomerCode = new System.Windows.Forms.CheckBox();
            this.edtTransactionImportDate = new DevExpress.XtraEditors.DateEdit();
            this.lblTransactionImportDate = new System.Windows.Forms.Label();
            this.grpDuplicates.SuspendLayout();
            this.gbSettings.SuspendLayout();
            this.grpReference.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtNextAutoReferenceNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgPrefixType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgImportAmountFilter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcImport)).BeginInit();
            this.tcImport.SuspendLayout();
            this.tabImport.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabDefaults.SuspendLayout();
            this.tabNetcash.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtTransactionImportDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtTransactionImportDate.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // edtStatementFileName
            // 
            this.edtStatementFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.edtStatementFileName.Location = new System.Drawing.Point(9, 33);
            this.edtStatementFileName.Name = "edtStatementFileName";
            this.edtStatementFileName.Size = new System.Drawing.Size(610, 21);
            this.edtStatementFileName.TabIndex = 0;
            this.edtStatementFileName.TextChanged += new System.EventHandler(this.edtStatementFileName_TextChanged);
            this.edtStatementFileName.MouseEnter += new System.EventHandler(this.edtStatementFileName_MouseEnter);
            // 
            // lblFileName
            // 
            this.lblFileName.AutoSize = true;
            this.lblFileName.Location = new System.Drawing.Point(6, 17);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(34, 13);
            this.lblFileName.TabIndex = 1;
            this.lblFileName.Text = "Name";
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
            this.btnBrowse.Location = new System.Drawing.Point(544, 60);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnBrowse.TabIndex = 4;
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
            this.btnImport.Location = new System.Drawing.Point(9, 60);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(75, 23);
            this.btnImport.TabIndex = 1;
            this.btnImport.Text = "Import";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(91, 60);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Close";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // mmoImportReport
            // 
            this.mmoImportReport.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.mmoImportReport.Location = new System.Drawing.Point(13, 298);
            this.mmoImportReport.Multiline = true;
            this.mmoImportReport.Name = "mmoImportReport";
            this.mmoImportReport.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.mmoImportReport.Size = new System.Drawing.Size(625, 202);
            this.mmoImportReport.TabIndex = 0;
            this.mmoImportReport.WordWrap = false;
            // 
            // prgImport
            // 
            this.prgImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.prgImport.Location = new System.Drawing.Point(12, 507);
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
            this.grpDuplicates.TabIndex = 0;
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
            this.chkMapCustomers.TabIndex = 1;
            this.chkMapCustomers.Text = "Map Customers";
            this.chkMapCustomers.UseVisualStyleBackColor = true;
            // 
            // chkMapSuppliers
            // 
            this.chkMapSuppliers.AutoSize = true;
            this.chkMapSuppliers.Location = new System.Drawing.Point(10, 93);
            this.chkMapSuppliers.Name = "chkMapSuppliers";
            this.chkMapSuppliers.Size = new System.Drawing.Size(92, 17);
            this.chkMapSuppliers.TabIndex = 2;
            this.chkMapSuppliers.Text = "Map Suppliers";
            this.chkMapSuppliers.UseVisualStyleBackColor = true;
            // 
            // gbSettings
            // 
            this.gbSettings.Controls.Add(this.grpReference);
            this.gbSettings.Controls.Add(this.rgImportAmountFilter);
            this.gbSettings.Controls.Add(this.chkRefAndAccount);
            this.gbSettings.Controls.Add(this.chkCustomImport);
            this.gbSettings.Controls.Add(this.lblBankStatementLayout);
            this.gbSettings.Controls.Add(this.edtBankStatementLayout);
            this.gbSettings.Location = new System.Drawing.Point(13, 12);
            this.gbSettings.Name = "gbSettings";
            this.gbSettings.Size = new System.Drawing.Size(625, 184);
            this.gbSettings.TabIndex = 0;
            this.gbSettings.TabStop = false;
            this.gbSettings.Text = "Settings";
            // 
            // grpReference
            // 
            this.grpReference.Controls.Add(this.chkResetNextReferenceNumberDaily);
            this.grpReference.Controls.Add(this.lblLastResetDate);
            this.grpReference.Controls.Add(this.edtNextAutoReferenceNumber);
            this.grpReference.Controls.Add(this.chkResetNextReferenceNumberInNewMonth);
            this.grpReference.Controls.Add(this.edtReceiptsReferencePrefix);
            this.grpReference.Controls.Add(this.lblNextAutoReferenceNumber);
            this.grpReference.Controls.Add(this.lblPaymentReferencePrefix);
            this.grpReference.Controls.Add(this.rgPrefixType);
            this.grpReference.Controls.Add(this.edtPaymentReferencePrefix);
            this.grpReference.Controls.Add(this.lblReceiptsReferencePrefix);
            this.grpReference.Location = new System.Drawing.Point(9, 59);
            this.grpReference.Name = "grpReference";
            this.grpReference.Size = new System.Drawing.Size(457, 116);
            this.grpReference.TabIndex = 16;
            this.grpReference.TabStop = false;
            this.grpReference.Text = "References";
            // 
            // chkResetNextReferenceNumberDaily
            // 
            this.chkResetNextReferenceNumberDaily.AutoSize = true;
            this.chkResetNextReferenceNumberDaily.Location = new System.Drawing.Point(306, 77);
            this.chkResetNextReferenceNumberDaily.Name = "chkResetNextReferenceNumberDaily";
            this.chkResetNextReferenceNumberDaily.Size = new System.Drawing.Size(101, 17);
            this.chkResetNextReferenceNumberDaily.TabIndex = 5;
            this.chkResetNextReferenceNumberDaily.Text = "Reset each day";
            this.chkResetNextReferenceNumberDaily.UseVisualStyleBackColor = true;
            this.chkResetNextReferenceNumberDaily.CheckedChanged += new System.EventHandler(this.chkResetNextReferenceNumberDaily_CheckedChanged);
            // 
            // lblLastResetDate
            // 
            this.lblLastResetDate.AutoSize = true;
            this.lblLastResetDate.Location = new System.Drawing.Point(303, 97);
            this.lblLastResetDate.Name = "lblLastResetDate";
            this.lblLastResetDate.Size = new System.Drawing.Size(32, 13);
            this.lblLastResetDate.TabIndex = 19;
            this.lblLastResetDate.Text = "None";
            // 
            // edtNextAutoReferenceNumber
            // 
            this.edtNextAutoReferenceNumber.InterceptArrowKeys = false;
            this.edtNextAutoReferenceNumber.Location = new System.Drawing.Point(306, 33);
            this.edtNextAutoReferenceNumber.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.edtNextAutoReferenceNumber.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.edtNextAutoReferenceNumber.Name = "edtNextAutoReferenceNumber";
            this.edtNextAutoReferenceNumber.Size = new System.Drawing.Size(120, 21);
            this.edtNextAutoReferenceNumber.TabIndex = 3;
            this.edtNextAutoReferenceNumber.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // chkResetNextReferenceNumberInNewMonth
            // 
            this.chkResetNextReferenceNumberInNewMonth.AutoSize = true;
            this.chkResetNextReferenceNumberInNewMonth.Location = new System.Drawing.Point(306, 60);
            this.chkResetNextReferenceNumberInNewMonth.Name = "chkResetNextReferenceNumberInNewMonth";
            this.chkResetNextReferenceNumberInNewMonth.Size = new System.Drawing.Size(113, 17);
            this.chkResetNextReferenceNumberInNewMonth.TabIndex = 4;
            this.chkResetNextReferenceNumberInNewMonth.Text = "Reset each month";
            this.chkResetNextReferenceNumberInNewMonth.UseVisualStyleBackColor = true;
            this.chkResetNextReferenceNumberInNewMonth.CheckedChanged += new System.EventHandler(this.chkResetNextReferenceNumberInNewMonth_CheckedChanged);
            // 
            // edtReceiptsReferencePrefix
            // 
            this.edtReceiptsReferencePrefix.Enabled = false;
            this.edtReceiptsReferencePrefix.Location = new System.Drawing.Point(162, 33);
            this.edtReceiptsReferencePrefix.MaxLength = 5;
            this.edtReceiptsReferencePrefix.Name = "edtReceiptsReferencePrefix";
            this.edtReceiptsReferencePrefix.Size = new System.Drawing.Size(86, 21);
            this.edtReceiptsReferencePrefix.TabIndex = 1;
            // 
            // lblNextAutoReferenceNumber
            // 
            this.lblNextAutoReferenceNumber.AutoSize = true;
            this.lblNextAutoReferenceNumber.Enabled = false;
            this.lblNextAutoReferenceNumber.Location = new System.Drawing.Point(303, 16);
            this.lblNextAutoReferenceNumber.Name = "lblNextAutoReferenceNumber";
            this.lblNextAutoReferenceNumber.Size = new System.Drawing.Size(149, 13);
            this.lblNextAutoReferenceNumber.TabIndex = 15;
            this.lblNextAutoReferenceNumber.Text = "Next Auto Reference Number";
            // 
            // lblPaymentReferencePrefix
            // 
            this.lblPaymentReferencePrefix.AutoSize = true;
            this.lblPaymentReferencePrefix.Enabled = false;
            this.lblPaymentReferencePrefix.Location = new System.Drawing.Point(159, 55);
            this.lblPaymentReferencePrefix.Name = "lblPaymentReferencePrefix";
            this.lblPaymentReferencePrefix.Size = new System.Drawing.Size(138, 13);
            this.lblPaymentReferencePrefix.TabIndex = 3;
            this.lblPaymentReferencePrefix.Text = "Payments Reference Prefix";
            // 
            // rgPrefixType
            // 
            this.rgPrefixType.EditValue = 0;
            this.rgPrefixType.Location = new System.Drawing.Point(6, 16);
            this.rgPrefixType.Name = "rgPrefixType";
            this.rgPrefixType.Properties.Columns = 1;
            this.rgPrefixType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "No Prefix"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "General"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Payments and Receipts")});
            this.rgPrefixType.Size = new System.Drawing.Size(147, 78);
            this.rgPrefixType.TabIndex = 0;
            this.rgPrefixType.SelectedIndexChanged += new System.EventHandler(this.rgPrefixType_SelectedIndexChanged);
            // 
            // edtPaymentReferencePrefix
            // 
            this.edtPaymentReferencePrefix.Enabled = false;
            this.edtPaymentReferencePrefix.Location = new System.Drawing.Point(162, 72);
            this.edtPaymentReferencePrefix.MaxLength = 5;
            this.edtPaymentReferencePrefix.Name = "edtPaymentReferencePrefix";
            this.edtPaymentReferencePrefix.Size = new System.Drawing.Size(86, 21);
            this.edtPaymentReferencePrefix.TabIndex = 2;
            // 
            // lblReceiptsReferencePrefix
            // 
            this.lblReceiptsReferencePrefix.AutoSize = true;
            this.lblReceiptsReferencePrefix.Enabled = false;
            this.lblReceiptsReferencePrefix.Location = new System.Drawing.Point(159, 17);
            this.lblReceiptsReferencePrefix.Name = "lblReceiptsReferencePrefix";
            this.lblReceiptsReferencePrefix.Size = new System.Drawing.Size(132, 13);
            this.lblReceiptsReferencePrefix.TabIndex = 14;
            this.lblReceiptsReferencePrefix.Text = "Receipts Reference Prefix";
            // 
            // rgImportAmountFilter
            // 
            this.rgImportAmountFilter.EditValue = 0;
            this.rgImportAmountFilter.Location = new System.Drawing.Point(472, 66);
            this.rgImportAmountFilter.Name = "rgImportAmountFilter";
            this.rgImportAmountFilter.Properties.Columns = 1;
            this.rgImportAmountFilter.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Import All"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Receipts Only"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Payments Only")});
            this.rgImportAmountFilter.Size = new System.Drawing.Size(147, 109);
            this.rgImportAmountFilter.TabIndex = 3;
            this.rgImportAmountFilter.ToolTip = "Import Filter";
            // 
            // chkRefAndAccount
            // 
            this.chkRefAndAccount.AutoSize = true;
            this.chkRefAndAccount.Location = new System.Drawing.Point(263, 16);
            this.chkRefAndAccount.Name = "chkRefAndAccount";
            this.chkRefAndAccount.Size = new System.Drawing.Size(239, 17);
            this.chkRefAndAccount.TabIndex = 2;
            this.chkRefAndAccount.Text = "File includes Reference and Account Number";
            this.chkRefAndAccount.UseVisualStyleBackColor = true;
            this.chkRefAndAccount.Visible = false;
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
            // btnPrintLog
            // 
            this.btnPrintLog.Location = new System.Drawing.Point(172, 60);
            this.btnPrintLog.Name = "btnPrintLog";
            this.btnPrintLog.Size = new System.Drawing.Size(75, 23);
            this.btnPrintLog.TabIndex = 3;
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
            this.tcImport.Size = new System.Drawing.Size(653, 535);
            this.tcImport.TabIndex = 16;
            this.tcImport.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
                this.tabImport,
                this.tabDefaults,
                this.tabNetcash});
            // 
            // tabImport
            // 
            this.tabImport.Controls.Add(this.groupBox1);
            this.tabImport.Controls.Add(this.gbSettings);
            this.tabImport.Controls.Add(this.mmoImportReport);
            this.tabImport.Name = "tabImport";
            this.tabImport.Size = new System.Drawing.Size(647, 507);
            this.tabImport.Text = "Import";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnImport);
            this.groupBox1.Controls.Add(this.btnCancel);
            this.groupBox1.Controls.Add(this.btnPrintLog);
            this.groupBox1.Controls.Add(this.btnBrowse);
            this.groupBox1.Controls.Add(this.edtStatementFileName);
            this.groupBox1.Controls.Add(this.lblFileName);
            this.groupBox1.Location = new System.Drawing.Point(13, 202);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(625, 90);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Import File";
            // 
            // tabDefaults
            // 
            this.tabDefaults.Controls.Add(this.grpDuplicates);
            this.tabDefaults.Controls.Add(this.chkMapCustomers);
            this.tabDefaults.Controls.Add(this.chkMapSuppliers);
            this.tabDefaults.Name = "tabDefaults";
            this.tabDefaults.Size = new System.Drawing.Size(647, 507);
            this.tabDefaults.Text = "Defaults";
            // 
            // tabNetcash
            // 
            this.tabNetcash.Controls.Add(this.chkUseReferenceAsCustomerCode);
            this.tabNetcash.Controls.Add(this.edtTransactionImportDate);
            this.tabNetcash.Controls.Add(this.lblTransactionImportDate);
            this.tabNetcash.Name = "tabNetcash";
            this.tabNetcash.Size = new System.Drawing.Size(647, 507);
            this.tabNetcash.Text = "Netcash";
            // 
            // chkUseReferenceAsCustomerCode
            // 
            this.chkUseReferenceAsCustomerCode.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.chkUseReferenceAsCustomerCode.Location = new System.Drawing.Point(14, 56);
            this.chkUseReferenceAsCustomerCode.Name = "chkUseReferenceAsCustomerCode";
            this.chkUseReferenceAsCustomerCode.Size = new System.Drawing.Size(240, 56);
            this.chkUseReferenceAsCustomerCode.TabIndex = 1;
            this.chkUseReferenceAsCustomerCode.Text = "Use Reference as Customer Account Code";
            this.chkUseReferenceAsCustomerCode.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.chkUseReferenceAsCustomerCode.UseVisualStyleBackColor = true;
            // 
            // edtTransactionImportDate
            // 
            this.edtTransactionImportDate.EditValue = null;
            this.edtTransactionImportDate.Location = new System.Drawing.Point(13, 30);
            this.edtTransactionImportDate.Name = "edtTransactionImportDate";
            this.edtTransactionImportDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.edtTransactionImportDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            this.edtTransactionImportDate.Properties.DisplayFormat.FormatString = "dd/MM/yyyy";
            this.edtTransactionImportDate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.edtTransactionImportDate.Properties.EditFormat.FormatString = "dd/MM/yyyy";
            this.edtTransactionImportDate.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.edtTransactionImportDate.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.edtTransactionImportDate.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.edtTransactionImportDate.Properties.LookAndFeel.UseWindowsXPTheme = true;
            this.edtTransactionImportDate.Size = new System.Drawing.Size(137, 20);
            this.edtTransactionImportDate.TabIndex = 0;
            // 
            // lblTransactionImportDate
            // 
            this.lblTransactionImportDate.AutoSize = true;
            this.lblTransactionImportDate.Location = new System.Drawing.Point(10, 14);
            this.lblTransactionImportDate.Name = "lblTransactionImportDate";
            this.lblTransactionImportDate.Size = new System.Drawing.Size(89, 13);
            this.lblTransactionImportDate.TabIndex = 21;
            this.lblTransactionImportDate.Text = "Transaction Date";
            // 
            // FrmImportBankStatement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(653, 535);
            this.Controls.Add(this.tcImport);
            this.Controls.Add(this.prgImport);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(518, 391);
            this.Name = "FrmImportBankStatement";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Import Bank Statement";
            this.Load += new System.EventHandler(this.frmOpenBankStatement_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmImportBankStatement_KeyDown);
            this.grpDuplicates.ResumeLayout(false);
            this.grpDuplicates.PerformLayout();
            this.gbSettings.ResumeLayout(false);
            this.gbSettings.PerformLayout();
            this.grpReference.ResumeLayout(false);
            this.grpReference.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtNextAutoReferenceNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgPrefixType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgImportAmountFilter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcImport)).EndInit();
            this.tcImport.ResumeLayout(false);
            this.tabImport.ResumeLayout(false);
            this.tabImport.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabDefaults.ResumeLayout(false);
            this.tabDefaults.PerformLayout();
            this.tabNetcash.ResumeLayout(false);
            this.tabNetcash.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtTransactionImportDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtTransactionImportDate.Properties)).EndInit();
            this.ResumeLayout(false);
        }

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
        private System.Windows.Forms.Button btnPrintLog;
        private System.Windows.Forms.CheckBox chkCustomImport;
        private DevExpress.XtraTab.XtraTabControl tcImport;
        private DevExpress.XtraTab.XtraTabPage tabImport;
        private DevExpress.XtraTab.XtraTabPage tabDefaults;
        private DevExpress.XtraEditors.RadioGroup rgPrefixType;
        private System.Windows.Forms.TextBox edtPaymentReferencePrefix;
        private System.Windows.Forms.Label lblPaymentReferencePrefix;
        private System.Windows.Forms.CheckBox chkRefAndAccount;
        private DevExpress.XtraEditors.RadioGroup rgImportAmountFilter;
        private DevExpress.XtraTab.XtraTabPage tabNetcash;
        private System.Windows.Forms.CheckBox chkUseReferenceAsCustomerCode;
        private DevExpress.XtraEditors.DateEdit edtTransactionImportDate;
        private System.Windows.Forms.Label lblTransactionImportDate;
        private System.Windows.Forms.Label lblNextAutoReferenceNumber;
        private System.Windows.Forms.GroupBox grpReference;
        private System.Windows.Forms.TextBox edtReceiptsReferencePrefix;
        private System.Windows.Forms.NumericUpDown edtNextAutoReferenceNumber;
        private System.Windows.Forms.CheckBox chkResetNextReferenceNumberInNewMonth;
        private System.Windows.Forms.Label lblLastResetDate;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkResetNextReferenceNumberDaily;
    }
}
