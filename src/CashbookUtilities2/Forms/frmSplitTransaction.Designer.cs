namespace CashbookUtilities2.Forms
{
    partial class frmSplitTransaction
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
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSplitTransaction));
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.grdSplitTransaction = new DevExpress.XtraGrid.GridControl();
            this.tblTransactionBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dsCompany = new CashbookUtilities2.dsCompany();
            this.gvSplitTransaction = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colHold = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGDC = new DevExpress.XtraGrid.Columns.GridColumn();
            this.edtGDC = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colAccountNumber1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.edtAccountNumber = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colTrnDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPeriod = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.edtAmount = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.edtDescription = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colReference = new DevExpress.XtraGrid.Columns.GridColumn();
            this.edtReference = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.edtTaxType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colTaxAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCostCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.edtCostCode = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colTransactionType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.edtTransactionType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colIsAllocated = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lblOriginalTransactionDate = new DevExpress.XtraEditors.LabelControl();
            this.lblOriginalTransactionAmount = new DevExpress.XtraEditors.LabelControl();
            this.lblOriginalTransactionDescription = new DevExpress.XtraEditors.LabelControl();
            this.lblOriginalTransactionReference = new DevExpress.XtraEditors.LabelControl();
            this.gcOriginalTransaction = new DevExpress.XtraEditors.GroupControl();
            this.tblTransactionTableAdapter = new CashbookUtilities2.dsCompanyTableAdapters.tblTransactionTableAdapter();
            this.edtAddRowCount = new DevExpress.XtraEditors.SpinEdit();
            this.lblAddNumberRows = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnAddRows = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.grdSplitTransaction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblTransactionBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsCompany)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSplitTransaction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtGDC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtAccountNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtAmount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtReference)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtTaxType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtCostCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtTransactionType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcOriginalTransaction)).BeginInit();
            this.gcOriginalTransaction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtAddRowCount.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(94, 364);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSave.Location = new System.Drawing.Point(12, 364);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // grdSplitTransaction
            // 
            this.grdSplitTransaction.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdSplitTransaction.DataSource = this.tblTransactionBindingSource;
            this.grdSplitTransaction.Location = new System.Drawing.Point(12, 72);
            this.grdSplitTransaction.MainView = this.gvSplitTransaction;
            this.grdSplitTransaction.Name = "grdSplitTransaction";
            this.grdSplitTransaction.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.edtGDC,
            this.edtAccountNumber,
            this.edtTaxType,
            this.edtCostCode,
            this.edtTransactionType,
            this.edtDescription,
            this.edtReference,
            this.edtAmount});
            this.grdSplitTransaction.Size = new System.Drawing.Size(602, 286);
            this.grdSplitTransaction.TabIndex = 4;
            this.grdSplitTransaction.UseEmbeddedNavigator = true;
            this.grdSplitTransaction.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSplitTransaction});
            // 
            // tblTransactionBindingSource
            // 
            this.tblTransactionBindingSource.DataMember = "tblTransaction";
            this.tblTransactionBindingSource.DataSource = this.dsCompany;
            // 
            // dsCompany
            // 
            this.dsCompany.DataSetName = "dsCompany";
            this.dsCompany.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // gvSplitTransaction
            // 
            this.gvSplitTransaction.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colHold,
            this.colGDC,
            this.colAccountNumber1,
            this.colTrnDate,
            this.colPeriod,
            this.colAmount,
            this.colDescription,
            this.colReference,
            this.colTaxType,
            this.colTaxAmount,
            this.colCostCode,
            this.colTransactionType,
            this.colIsAllocated});
            this.gvSplitTransaction.GridControl = this.grdSplitTransaction;
            this.gvSplitTransaction.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.gvSplitTransaction.Name = "gvSplitTransaction";
            this.gvSplitTransaction.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvSplitTransaction.OptionsFilter.UseNewCustomFilterDialog = true;
            this.gvSplitTransaction.OptionsNavigation.EnterMoveNextColumn = true;
            this.gvSplitTransaction.OptionsSelection.MultiSelect = true;
            this.gvSplitTransaction.OptionsView.ColumnAutoWidth = false;
            this.gvSplitTransaction.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gvSplitTransaction.OptionsView.ShowFooter = true;
            this.gvSplitTransaction.OptionsView.ShowGroupedColumns = true;
            this.gvSplitTransaction.OptionsView.ShowGroupPanel = false;
            this.gvSplitTransaction.CustomDrawFooterCell += new DevExpress.XtraGrid.Views.Grid.FooterCellCustomDrawEventHandler(this.gvSplitTransaction_CustomDrawFooterCell);
            // 
            // colHold
            // 
            this.colHold.Caption = "Hold";
            this.colHold.FieldName = "Hold";
            this.colHold.Name = "colHold";
            this.colHold.SummaryItem.DisplayFormat = null;
            this.colHold.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
            this.colHold.Visible = true;
            this.colHold.VisibleIndex = 10;
            this.colHold.Width = 43;
            // 
            // colGDC
            // 
            this.colGDC.Caption = "GDC";
            this.colGDC.ColumnEdit = this.edtGDC;
            this.colGDC.FieldName = "GDC";
            this.colGDC.Name = "colGDC";
            this.colGDC.OptionsColumn.AllowIncrementalSearch = false;
            this.colGDC.Visible = true;
            this.colGDC.VisibleIndex = 0;
            this.colGDC.Width = 88;
            // 
            // edtGDC
            // 
            this.edtGDC.AutoHeight = false;
            this.edtGDC.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.edtGDC.Name = "edtGDC";
            this.edtGDC.NullText = "";
            // 
            // colAccountNumber1
            // 
            this.colAccountNumber1.Caption = "Account Number";
            this.colAccountNumber1.ColumnEdit = this.edtAccountNumber;
            this.colAccountNumber1.FieldName = "AccountNumber";
            this.colAccountNumber1.Name = "colAccountNumber1";
            this.colAccountNumber1.OptionsColumn.AllowIncrementalSearch = false;
            this.colAccountNumber1.Visible = true;
            this.colAccountNumber1.VisibleIndex = 1;
            // 
            // edtAccountNumber
            // 
            this.edtAccountNumber.AutoHeight = false;
            this.edtAccountNumber.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F5), serializableAppearanceObject1, "", null, null, false)});
            this.edtAccountNumber.Name = "edtAccountNumber";
            this.edtAccountNumber.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.edtAccountNumber_ButtonClick);
            this.edtAccountNumber.Validating += new System.ComponentModel.CancelEventHandler(this.edtAccountNumber_Validating);
            // 
            // colTrnDate
            // 
            this.colTrnDate.Caption = "Trn Date";
            this.colTrnDate.FieldName = "TrnDate";
            this.colTrnDate.Name = "colTrnDate";
            this.colTrnDate.OptionsColumn.AllowEdit = false;
            this.colTrnDate.Visible = true;
            this.colTrnDate.VisibleIndex = 2;
            // 
            // colPeriod
            // 
            this.colPeriod.Caption = "Period";
            this.colPeriod.FieldName = "Period";
            this.colPeriod.Name = "colPeriod";
            this.colPeriod.OptionsColumn.AllowEdit = false;
            this.colPeriod.Visible = true;
            this.colPeriod.VisibleIndex = 3;
            // 
            // colAmount
            // 
            this.colAmount.Caption = "Amount";
            this.colAmount.ColumnEdit = this.edtAmount;
            this.colAmount.DisplayFormat.FormatString = "n2";
            this.colAmount.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colAmount.FieldName = "Amount";
            this.colAmount.Name = "colAmount";
            this.colAmount.OptionsColumn.AllowIncrementalSearch = false;
            this.colAmount.SummaryItem.DisplayFormat = "{0:c}";
            this.colAmount.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.colAmount.Visible = true;
            this.colAmount.VisibleIndex = 4;
            this.colAmount.Width = 175;
            // 
            // edtAmount
            // 
            this.edtAmount.AutoHeight = false;
            this.edtAmount.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.edtAmount.Name = "edtAmount";
            this.edtAmount.Validating += new System.ComponentModel.CancelEventHandler(this.edtAmount_Validating);
            // 
            // colDescription
            // 
            this.colDescription.Caption = "Description";
            this.colDescription.ColumnEdit = this.edtDescription;
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowIncrementalSearch = false;
            this.colDescription.Visible = true;
            this.colDescription.VisibleIndex = 5;
            this.colDescription.Width = 274;
            // 
            // edtDescription
            // 
            this.edtDescription.AutoHeight = false;
            this.edtDescription.Name = "edtDescription";
            // 
            // colReference
            // 
            this.colReference.Caption = "Reference";
            this.colReference.ColumnEdit = this.edtReference;
            this.colReference.FieldName = "Reference";
            this.colReference.Name = "colReference";
            this.colReference.OptionsColumn.AllowIncrementalSearch = false;
            this.colReference.Visible = true;
            this.colReference.VisibleIndex = 6;
            // 
            // edtReference
            // 
            this.edtReference.AutoHeight = false;
            this.edtReference.Name = "edtReference";
            // 
            // colTaxType
            // 
            this.colTaxType.Caption = "Tax Type";
            this.colTaxType.ColumnEdit = this.edtTaxType;
            this.colTaxType.FieldName = "TaxType";
            this.colTaxType.Name = "colTaxType";
            this.colTaxType.OptionsColumn.AllowIncrementalSearch = false;
            this.colTaxType.Visible = true;
            this.colTaxType.VisibleIndex = 7;
            // 
            // edtTaxType
            // 
            this.edtTaxType.AutoHeight = false;
            this.edtTaxType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.edtTaxType.Name = "edtTaxType";
            this.edtTaxType.NullText = "";
            this.edtTaxType.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.edtTaxType_QueryPopUp);
            this.edtTaxType.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this.edtTaxType_CloseUp);
            // 
            // colTaxAmount
            // 
            this.colTaxAmount.Caption = "Tax Amount";
            this.colTaxAmount.DisplayFormat.FormatString = "n2";
            this.colTaxAmount.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colTaxAmount.FieldName = "TaxAmount";
            this.colTaxAmount.Name = "colTaxAmount";
            this.colTaxAmount.OptionsColumn.AllowEdit = false;
            this.colTaxAmount.Visible = true;
            this.colTaxAmount.VisibleIndex = 8;
            // 
            // colCostCode
            // 
            this.colCostCode.Caption = "Cost Code";
            this.colCostCode.ColumnEdit = this.edtCostCode;
            this.colCostCode.FieldName = "CostCode";
            this.colCostCode.Name = "colCostCode";
            this.colCostCode.OptionsColumn.AllowIncrementalSearch = false;
            this.colCostCode.Visible = true;
            this.colCostCode.VisibleIndex = 9;
            // 
            // edtCostCode
            // 
            this.edtCostCode.AutoHeight = false;
            this.edtCostCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.edtCostCode.Name = "edtCostCode";
            this.edtCostCode.NullText = "";
            // 
            // colTransactionType
            // 
            this.colTransactionType.Caption = "Transaction Type";
            this.colTransactionType.ColumnEdit = this.edtTransactionType;
            this.colTransactionType.FieldName = "TransactionType";
            this.colTransactionType.Name = "colTransactionType";
            this.colTransactionType.OptionsColumn.AllowIncrementalSearch = false;
            this.colTransactionType.Visible = true;
            this.colTransactionType.VisibleIndex = 11;
            // 
            // edtTransactionType
            // 
            this.edtTransactionType.AutoHeight = false;
            this.edtTransactionType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.edtTransactionType.Name = "edtTransactionType";
            this.edtTransactionType.NullText = "";
            // 
            // colIsAllocated
            // 
            this.colIsAllocated.Caption = "Is Allocated";
            this.colIsAllocated.FieldName = "IsAllocated";
            this.colIsAllocated.Name = "colIsAllocated";
            this.colIsAllocated.Visible = true;
            this.colIsAllocated.VisibleIndex = 12;
            // 
            // lblOriginalTransactionDate
            // 
            this.lblOriginalTransactionDate.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblOriginalTransactionDate.Location = new System.Drawing.Point(5, 23);
            this.lblOriginalTransactionDate.Name = "lblOriginalTransactionDate";
            this.lblOriginalTransactionDate.Size = new System.Drawing.Size(98, 13);
            this.lblOriginalTransactionDate.TabIndex = 5;
            this.lblOriginalTransactionDate.Text = "Date: dd/mm/yyyy";
            // 
            // lblOriginalTransactionAmount
            // 
            this.lblOriginalTransactionAmount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOriginalTransactionAmount.Appearance.Options.UseTextOptions = true;
            this.lblOriginalTransactionAmount.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblOriginalTransactionAmount.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblOriginalTransactionAmount.Location = new System.Drawing.Point(465, 23);
            this.lblOriginalTransactionAmount.Name = "lblOriginalTransactionAmount";
            this.lblOriginalTransactionAmount.Size = new System.Drawing.Size(132, 13);
            this.lblOriginalTransactionAmount.TabIndex = 6;
            this.lblOriginalTransactionAmount.Text = "Amount: R99,999,999.99";
            // 
            // lblOriginalTransactionDescription
            // 
            this.lblOriginalTransactionDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOriginalTransactionDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblOriginalTransactionDescription.Location = new System.Drawing.Point(5, 42);
            this.lblOriginalTransactionDescription.Name = "lblOriginalTransactionDescription";
            this.lblOriginalTransactionDescription.Size = new System.Drawing.Size(592, 13);
            this.lblOriginalTransactionDescription.TabIndex = 7;
            this.lblOriginalTransactionDescription.Text = "Description: XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX";
            // 
            // lblOriginalTransactionReference
            // 
            this.lblOriginalTransactionReference.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOriginalTransactionReference.Appearance.Options.UseTextOptions = true;
            this.lblOriginalTransactionReference.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblOriginalTransactionReference.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblOriginalTransactionReference.Location = new System.Drawing.Point(336, 23);
            this.lblOriginalTransactionReference.Name = "lblOriginalTransactionReference";
            this.lblOriginalTransactionReference.Size = new System.Drawing.Size(132, 13);
            this.lblOriginalTransactionReference.TabIndex = 8;
            this.lblOriginalTransactionReference.Text = "Ref.: XXXXXXXXXXXXXXX";
            // 
            // gcOriginalTransaction
            // 
            this.gcOriginalTransaction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gcOriginalTransaction.Controls.Add(this.lblOriginalTransactionDate);
            this.gcOriginalTransaction.Controls.Add(this.lblOriginalTransactionReference);
            this.gcOriginalTransaction.Controls.Add(this.lblOriginalTransactionAmount);
            this.gcOriginalTransaction.Controls.Add(this.lblOriginalTransactionDescription);
            this.gcOriginalTransaction.Location = new System.Drawing.Point(12, 6);
            this.gcOriginalTransaction.Name = "gcOriginalTransaction";
            this.gcOriginalTransaction.Size = new System.Drawing.Size(602, 60);
            this.gcOriginalTransaction.TabIndex = 9;
            this.gcOriginalTransaction.Text = "Original Transaction";
            // 
            // tblTransactionTableAdapter
            // 
            this.tblTransactionTableAdapter.ClearBeforeFill = true;
            // 
            // edtAddRowCount
            // 
            this.edtAddRowCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.edtAddRowCount.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.edtAddRowCount.Location = new System.Drawing.Point(445, 365);
            this.edtAddRowCount.Name = "edtAddRowCount";
            this.edtAddRowCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.edtAddRowCount.Properties.IsFloatValue = false;
            this.edtAddRowCount.Properties.Mask.EditMask = "N00";
            this.edtAddRowCount.Properties.MaxValue = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.edtAddRowCount.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.edtAddRowCount.Size = new System.Drawing.Size(59, 20);
            this.edtAddRowCount.TabIndex = 10;
            // 
            // lblAddNumberRows
            // 
            this.lblAddNumberRows.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAddNumberRows.Location = new System.Drawing.Point(420, 369);
            this.lblAddNumberRows.Name = "lblAddNumberRows";
            this.lblAddNumberRows.Size = new System.Drawing.Size(19, 13);
            this.lblAddNumberRows.TabIndex = 13;
            this.lblAddNumberRows.Text = "Add";
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl1.Location = new System.Drawing.Point(510, 369);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(23, 13);
            this.labelControl1.TabIndex = 14;
            this.labelControl1.Text = "rows";
            // 
            // btnAddRows
            // 
            this.btnAddRows.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddRows.Location = new System.Drawing.Point(539, 364);
            this.btnAddRows.Name = "btnAddRows";
            this.btnAddRows.Size = new System.Drawing.Size(75, 23);
            this.btnAddRows.TabIndex = 15;
            this.btnAddRows.Text = "Add rows";
            this.btnAddRows.Click += new System.EventHandler(this.btnAddRows_Click);
            // 
            // frmSplitTransaction
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(626, 399);
            this.Controls.Add(this.btnAddRows);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.lblAddNumberRows);
            this.Controls.Add(this.edtAddRowCount);
            this.Controls.Add(this.gcOriginalTransaction);
            this.Controls.Add(this.grdSplitTransaction);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmSplitTransaction";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Split Transaction";
            this.Load += new System.EventHandler(this.frmSplitTransaction_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdSplitTransaction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblTransactionBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsCompany)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSplitTransaction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtGDC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtAccountNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtAmount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtReference)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtTaxType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtCostCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtTransactionType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcOriginalTransaction)).EndInit();
            this.gcOriginalTransaction.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.edtAddRowCount.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraGrid.GridControl grdSplitTransaction;
        private DevExpress.XtraGrid.Views.Grid.GridView gvSplitTransaction;
        private DevExpress.XtraEditors.LabelControl lblOriginalTransactionDate;
        private DevExpress.XtraEditors.LabelControl lblOriginalTransactionAmount;
        private DevExpress.XtraEditors.LabelControl lblOriginalTransactionDescription;
        private DevExpress.XtraEditors.LabelControl lblOriginalTransactionReference;
        private DevExpress.XtraEditors.GroupControl gcOriginalTransaction;
        private DevExpress.XtraGrid.Columns.GridColumn colHold;
        private DevExpress.XtraGrid.Columns.GridColumn colGDC;
        private DevExpress.XtraGrid.Columns.GridColumn colAccountNumber1;
        private DevExpress.XtraGrid.Columns.GridColumn colTrnDate;
        private DevExpress.XtraGrid.Columns.GridColumn colPeriod;
        private DevExpress.XtraGrid.Columns.GridColumn colAmount;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colReference;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxAmount;
        private DevExpress.XtraGrid.Columns.GridColumn colCostCode;
        private DevExpress.XtraGrid.Columns.GridColumn colTransactionType;
        private DevExpress.XtraGrid.Columns.GridColumn colIsAllocated;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit edtGDC;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit edtAccountNumber;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit edtTaxType;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit edtCostCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit edtTransactionType;
        private System.Windows.Forms.BindingSource tblTransactionBindingSource;
        private CashbookUtilities2.dsCompany dsCompany;
        private CashbookUtilities2.dsCompanyTableAdapters.tblTransactionTableAdapter tblTransactionTableAdapter;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit edtDescription;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit edtReference;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit edtAmount;
        private DevExpress.XtraEditors.SpinEdit edtAddRowCount;
        private DevExpress.XtraEditors.LabelControl lblAddNumberRows;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton btnAddRows;
    }
}
