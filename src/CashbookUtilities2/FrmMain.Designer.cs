using CashbookUtilities2;
using CashbookUtilities2.Interfaces;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Card.Drawing;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Windows.Forms;
using Ionic.Zip;
using CashbookUtilities2.Properties;

namespace CashbookUtilities2
{
    public partial class FrmMain : DevExpress.XtraEditors.XtraForm, ILicenseDescriptor
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CashbookUtilities2.FrmMain));
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition2 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions2 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
            this.colAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsAllocated = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.mniFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mniLinkCompany = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mniViewLog = new System.Windows.Forms.ToolStripMenuItem();
            this.mniSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.mniDatabaseLocation = new System.Windows.Forms.ToolStripMenuItem();
            this.mniOpenDatabaseFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mniExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mniCompanies = new System.Windows.Forms.ToolStripMenuItem();
            this.mniExpandCollapsAllCompanies = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mniEditCompany = new System.Windows.Forms.ToolStripMenuItem();
            this.mniDeleteCompany1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mniBankAccounts = new System.Windows.Forms.ToolStripMenuItem();
            this.mniExpandCollapsAllBankAccounts = new System.Windows.Forms.ToolStripMenuItem();
            this.mniStatement = new System.Windows.Forms.ToolStripMenuItem();
            this.mniAddAutoAllocation1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mniSplitTransaction = new System.Windows.Forms.ToolStripMenuItem();
            this.mniAllocateSelectedRows = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.mniHoldAllTransactions = new System.Windows.Forms.ToolStripMenuItem();
            this.mniUnHoldAllTransactions = new System.Windows.Forms.ToolStripMenuItem();
            this.mniHoldUnHoldSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.mniImportBankStatement = new System.Windows.Forms.ToolStripMenuItem();
            this.mniExportTransactions = new System.Windows.Forms.ToolStripMenuItem();
            this.mniReExportBatch = new System.Windows.Forms.ToolStripMenuItem();
            this.mniShowSentToAccountingSystem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.mniApplyAutoAllocations = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mniDeleteCurrentTransactions = new System.Windows.Forms.ToolStripMenuItem();
            this.mniDeleteImportedBatch = new System.Windows.Forms.ToolStripMenuItem();
            this.mniDeleteAllTransactions = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.mniDeleteSavedGridLayout = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.mniPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.mniHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mniHelpShow = new System.Windows.Forms.ToolStripMenuItem();
            this.mniRegisterApplication = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.mniAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.stsMain = new System.Windows.Forms.StatusStrip();
            this.tspMain = new System.Windows.Forms.ToolStripProgressBar();
            this.tsslAccountDescription = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.tsbExpandCollapsAllCompanies = new System.Windows.Forms.ToolStripButton();
            this.tsbHowDoI = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbImportBankStatement = new System.Windows.Forms.ToolStripButton();
            this.tsbExportTransactions = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbShowSentToAccountingSystem = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbHoldAllTransactions = new System.Windows.Forms.ToolStripButton();
            this.tsbUnHoldAllTransactions = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbSplitTransaction = new System.Windows.Forms.ToolStripButton();
            this.tsbAllocateSelectedRows = new System.Windows.Forms.ToolStripButton();
            this.grdCompany = new DevExpress.XtraGrid.GridControl();
            this.pop_grdCompany = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mniEditCompany1 = new System.Windows.Forms.ToolStripMenuItem();
            this.linkCompanyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mniDeleteCompany = new System.Windows.Forms.ToolStripMenuItem();
            this.tblCompanyBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dsMain = new CashbookUtilities2.dsCompany();
            this.cvCompany = new DevExpress.XtraGrid.Views.Card.CardView();
            this.colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rhlCompanyName = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.colAccountingSystemName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tcMain = new DevExpress.XtraTab.XtraTabControl();
            this.tabCompanies = new DevExpress.XtraTab.XtraTabPage();
            this.sccMain = new DevExpress.XtraEditors.SplitContainerControl();
            this.tcCompanyObjects = new DevExpress.XtraTab.XtraTabControl();
            this.tabBankAccounts = new DevExpress.XtraTab.XtraTabPage();
            this.grdBankAccount = new DevExpress.XtraGrid.GridControl();
            this.pop_grpBankAccount = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mniDeleteBankAccount = new System.Windows.Forms.ToolStripMenuItem();
            this.mniAddBankAccount = new System.Windows.Forms.ToolStripMenuItem();
            this.tblBankAccountBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.cvBankAccount = new DevExpress.XtraGrid.Views.Card.CardView();
            this.colBankSeq = new DevExpress.XtraGrid.Columns.GridColumn();
            this.edtBankSeq = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.tblBankBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.colAccountName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.edtAccountName = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colAccountNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.edtAccountNumber = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colGLAccountNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.edtGLAccountNumber = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colNextReference = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFileNameSegment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.edtFileNameSegment = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colChequesAlwaysOnHold = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReceiptReferencePrefix = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentReferencePrefix = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colChequeNumberAsReference = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastTransactionDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLinkedCashbook = new DevExpress.XtraGrid.Columns.GridColumn();
            this.edtLinkedCashbook = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.tabAutoAllocations = new DevExpress.XtraTab.XtraTabPage();
            this.sccAutoAllocations = new DevExpress.XtraEditors.SplitContainerControl();
            this.btnImportExport = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteSelectedAutoAllocation = new DevExpress.XtraEditors.SimpleButton();
            this.btnAutoAllocationEditor = new DevExpress.XtraEditors.SimpleButton();
            this.rgAutoAllocations = new DevExpress.XtraEditors.RadioGroup();
            this.grdAutoAllocations = new DevExpress.XtraGrid.GridControl();
            this.tblAutoAllocationBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gvAutoAllocations = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colAADescriptionText = new DevExpress.XtraGrid.Columns.GridColumn();
            this.edtDescriptionText = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colAAMapAccountCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.edtAAMapAccountCode = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colAATaxType1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.edtAATaxType1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colAABankAccountSeq = new DevExpress.XtraGrid.Columns.GridColumn();
            this.edtAABankAccountSeq = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colAACutStart = new DevExpress.XtraGrid.Columns.GridColumn();
            this.edtCutStart = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.colAACutLength = new DevExpress.XtraGrid.Columns.GridColumn();
            this.edtCutLength = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.colDescriptionMapSeq = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReplaceWithText = new DevExpress.XtraGrid.Columns.GridColumn();
            this.riteReplaceWithText = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.tabStatements = new DevExpress.XtraTab.XtraTabPage();
            this.grdStatement = new DevExpress.XtraGrid.GridControl();
            this.popStatement = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mniAddAutoAllocation = new System.Windows.Forms.ToolStripMenuItem();
            this.mniSplitTransaction1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tblTransactionBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gvStatement = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colHold = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGDC = new DevExpress.XtraGrid.Columns.GridColumn();
            this.edtGDC = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colAccountNumber1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTrnDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPeriod = new DevExpress.XtraGrid.Columns.GridColumn();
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
            this.colImportBatchSeq = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBatchSeq = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOriginalDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.edtAccountCode = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.edtAccountLookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this.edtAccountLookUpEditView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.edtReadOnly = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.pnlNoDataMessage = new DevExpress.XtraEditors.PanelControl();
            this.lblNoDataMessage = new DevExpress.XtraEditors.LabelControl();
            this.btnLinkNewCompany = new DevExpress.XtraEditors.SimpleButton();
            this.tblCompanyTableAdapter = new CashbookUtilities2.dsCompanyTableAdapters.tblCompanyTableAdapter();
            this.tblBankAccountTableAdapter = new CashbookUtilities2.dsCompanyTableAdapters.tblBankAccountTableAdapter();
            this.fbdLocateDatabaseFolder = new System.Windows.Forms.FolderBrowserDialog();
            this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.tblBankTableAdapter = new CashbookUtilities2.dsCompanyTableAdapters.tblBankTableAdapter();
            this.tblTransactionTableAdapter = new CashbookUtilities2.dsCompanyTableAdapters.tblTransactionTableAdapter();
            this.tblAutoAllocationTableAdapter = new CashbookUtilities2.dsCompanyTableAdapters.tblAutoAllocationTableAdapter();
            this.process1 = new System.Diagnostics.Process();
            this.mnuMain.SuspendLayout();
            this.stsMain.SuspendLayout();
            this.tsMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdCompany)).BeginInit();
            this.pop_grdCompany.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tblCompanyBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cvCompany)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rhlCompanyName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcMain)).BeginInit();
            this.tcMain.SuspendLayout();
            this.tabCompanies.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sccMain)).BeginInit();
            this.sccMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcCompanyObjects)).BeginInit();
            this.tcCompanyObjects.SuspendLayout();
            this.tabBankAccounts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdBankAccount)).BeginInit();
            this.pop_grpBankAccount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tblBankAccountBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cvBankAccount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtBankSeq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblBankBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtAccountName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtAccountNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtGLAccountNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtFileNameSegment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtLinkedCashbook)).BeginInit();
            this.tabAutoAllocations.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sccAutoAllocations)).BeginInit();
            this.sccAutoAllocations.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgAutoAllocations.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdAutoAllocations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblAutoAllocationBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvAutoAllocations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDescriptionText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtAAMapAccountCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtAATaxType1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtAABankAccountSeq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtCutStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtCutLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riteReplaceWithText)).BeginInit();
            this.tabStatements.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdStatement)).BeginInit();
            this.popStatement.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tblTransactionBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvStatement)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtGDC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtReference)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtTaxType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtCostCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtTransactionType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtAccountCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtAccountLookUpEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtAccountLookUpEditView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtReadOnly)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNoDataMessage)).BeginInit();
            this.pnlNoDataMessage.SuspendLayout();
            this.SuspendLayout();
            // 
            // colAmount
            // 
            this.colAmount.Caption = "Amount";
            this.colAmount.DisplayFormat.FormatString = "n2";
            this.colAmount.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colAmount.FieldName = "Amount";
            this.colAmount.Name = "colAmount";
            this.colAmount.OptionsColumn.AllowEdit = false;
            this.colAmount.Visible = true;
            this.colAmount.VisibleIndex = 5;
            // 
            // colIsAllocated
            // 
            this.colIsAllocated.Caption = "Is Allocated";
            this.colIsAllocated.FieldName = "IsAllocated";
            this.colIsAllocated.Name = "colIsAllocated";
            this.colIsAllocated.Visible = true;
            this.colIsAllocated.VisibleIndex = 12;
            // 
            // mnuMain
            // 
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mniFile,
            this.mniCompanies,
            this.mniBankAccounts,
            this.mniStatement,
            this.mniHelp});
            this.mnuMain.Location = new System.Drawing.Point(0, 0);
            this.mnuMain.Name = "mnuMain";
            this.mnuMain.Size = new System.Drawing.Size(784, 24);
            this.mnuMain.TabIndex = 0;
            this.mnuMain.Text = "menuStrip1";
            // 
            // mniFile
            // 
            this.mniFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mniLinkCompany,
            this.toolStripMenuItem1,
            this.mniViewLog,
            this.mniSettings,
            this.mniOpenDatabaseFolder,
            this.toolStripSeparator3,
            this.mniExit});
            this.mniFile.Name = "mniFile";
            this.mniFile.Size = new System.Drawing.Size(37, 20);
            this.mniFile.Text = "File";
            // 
            // mniLinkCompany
            // 
            this.mniLinkCompany.Name = "mniLinkCompany";
            this.mniLinkCompany.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.mniLinkCompany.Size = new System.Drawing.Size(194, 22);
            this.mniLinkCompany.Text = "Link Company";
            this.mniLinkCompany.Click += new System.EventHandler(this.mniLinkCompany_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(191, 6);
            // 
            // mniViewLog
            // 
            this.mniViewLog.Name = "mniViewLog";
            this.mniViewLog.Size = new System.Drawing.Size(194, 22);
            this.mniViewLog.Text = "View Log";
            this.mniViewLog.Click += new System.EventHandler(this.mniViewLog_Click);
            // 
            // mniSettings
            // 
            this.mniSettings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mniDatabaseLocation});
            this.mniSettings.Name = "mniSettings";
            this.mniSettings.Size = new System.Drawing.Size(194, 22);
            this.mniSettings.Text = "Settings";
            // 
            // mniDatabaseLocation
            // 
            this.mniDatabaseLocation.Name = "mniDatabaseLocation";
            this.mniDatabaseLocation.Size = new System.Drawing.Size(171, 22);
            this.mniDatabaseLocation.Text = "Database Location";
            this.mniDatabaseLocation.Click += new System.EventHandler(this.mniDatabaseLocation_Click);
            // 
            // mniOpenDatabaseFolder
            // 
            this.mniOpenDatabaseFolder.Name = "mniOpenDatabaseFolder";
            this.mniOpenDatabaseFolder.Size = new System.Drawing.Size(194, 22);
            this.mniOpenDatabaseFolder.Text = "Open Database Folder";
            this.mniOpenDatabaseFolder.Click += new System.EventHandler(this.mniOpenDatabaseFolder_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(191, 6);
            // 
            // mniExit
            // 
            this.mniExit.Name = "mniExit";
            this.mniExit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Q)));
            this.mniExit.Size = new System.Drawing.Size(194, 22);
            this.mniExit.Text = "Exit";
            this.mniExit.Click += new System.EventHandler(this.mniExit_Click);
            // 
            // mniCompanies
            // 
            this.mniCompanies.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mniExpandCollapsAllCompanies,
            this.toolStripSeparator1,
            this.mniEditCompany,
            this.mniDeleteCompany1});
            this.mniCompanies.Name = "mniCompanies";
            this.mniCompanies.Size = new System.Drawing.Size(79, 20);
            this.mniCompanies.Text = "Companies";
            // 
            // mniExpandCollapsAllCompanies
            // 
            this.mniExpandCollapsAllCompanies.Image = global::CashbookUtilities2.Properties.Resources.ExpandCollapsAll;
            this.mniExpandCollapsAllCompanies.Name = "mniExpandCollapsAllCompanies";
            this.mniExpandCollapsAllCompanies.Size = new System.Drawing.Size(209, 22);
            this.mniExpandCollapsAllCompanies.Text = "Expand/Collaps All";
            this.mniExpandCollapsAllCompanies.Click += new System.EventHandler(this.mniExpandCollapseAllCompanies_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(206, 6);
            // 
            // mniEditCompany
            // 
            this.mniEditCompany.Name = "mniEditCompany";
            this.mniEditCompany.Size = new System.Drawing.Size(209, 22);
            this.mniEditCompany.Text = "Edit Selected Company";
            this.mniEditCompany.Click += new System.EventHandler(this.mniEditCompany_Click);
            // 
            // mniDeleteCompany1
            // 
            this.mniDeleteCompany1.Name = "mniDeleteCompany1";
            this.mniDeleteCompany1.Size = new System.Drawing.Size(209, 22);
            this.mniDeleteCompany1.Text = "Delete Selected Company";
            this.mniDeleteCompany1.Click += new System.EventHandler(this.mniDeleteCompany_Click);
            // 
            // mniBankAccounts
            // 
            this.mniBankAccounts.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mniExpandCollapsAllBankAccounts});
            this.mniBankAccounts.Name = "mniBankAccounts";
            this.mniBankAccounts.Size = new System.Drawing.Size(98, 20);
            this.mniBankAccounts.Text = "Bank Accounts";
            // 
            // mniExpandCollapsAllBankAccounts
            // 
            this.mniExpandCollapsAllBankAccounts.Checked = true;
            this.mniExpandCollapsAllBankAccounts.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mniExpandCollapsAllBankAccounts.Image = global::CashbookUtilities2.Properties.Resources.ExpandCollapsAll;
            this.mniExpandCollapsAllBankAccounts.Name = "mniExpandCollapsAllBankAccounts";
            this.mniExpandCollapsAllBankAccounts.Size = new System.Drawing.Size(174, 22);
            this.mniExpandCollapsAllBankAccounts.Text = "Expand/Collaps All";
            this.mniExpandCollapsAllBankAccounts.Click += new System.EventHandler(this.mniExpandCollapseAllBankAccounts_Click);
            // 
            // mniStatement
            // 
            this.mniStatement.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mniAddAutoAllocation1,
            this.mniSplitTransaction,
            this.mniAllocateSelectedRows,
            this.toolStripSeparator11,
            this.mniHoldAllTransactions,
            this.mniUnHoldAllTransactions,
            this.mniHoldUnHoldSelected,
            this.toolStripSeparator8,
            this.mniImportBankStatement,
            this.mniExportTransactions,
            this.mniReExportBatch,
            this.mniShowSentToAccountingSystem,
            this.toolStripSeparator10,
            this.mniApplyAutoAllocations,
            this.toolStripMenuItem2,
            this.mniDeleteCurrentTransactions,
            this.mniDeleteImportedBatch,
            this.mniDeleteAllTransactions,
            this.toolStripSeparator12,
            this.mniDeleteSavedGridLayout,
            this.toolStripMenuItem3,
            this.mniPrint});
            this.mniStatement.Name = "mniStatement";
            this.mniStatement.Size = new System.Drawing.Size(73, 20);
            this.mniStatement.Text = "Statement";
            // 
            // mniAddAutoAllocation1
            // 
            this.mniAddAutoAllocation1.Name = "mniAddAutoAllocation1";
            this.mniAddAutoAllocation1.Size = new System.Drawing.Size(264, 22);
            this.mniAddAutoAllocation1.Text = "Add Auto Allocation";
            this.mniAddAutoAllocation1.Click += new System.EventHandler(this.mniAddAutoAllocation_Click);
            // 
            // mniSplitTransaction
            // 
            this.mniSplitTransaction.Name = "mniSplitTransaction";
            this.mniSplitTransaction.Size = new System.Drawing.Size(264, 22);
            this.mniSplitTransaction.Text = "Split Transaction";
            this.mniSplitTransaction.Click += new System.EventHandler(this.mniSplitTransaction_Click);
            // 
            // mniAllocateSelectedRows
            // 
            this.mniAllocateSelectedRows.Name = "mniAllocateSelectedRows";
            this.mniAllocateSelectedRows.Size = new System.Drawing.Size(264, 22);
            this.mniAllocateSelectedRows.Text = "Allocate Selected Rows";
            this.mniAllocateSelectedRows.Click += new System.EventHandler(this.mniAllocateSelectedRows_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(261, 6);
            // 
            // mniHoldAllTransactions
            // 
            this.mniHoldAllTransactions.Name = "mniHoldAllTransactions";
            this.mniHoldAllTransactions.Size = new System.Drawing.Size(264, 22);
            this.mniHoldAllTransactions.Text = "Hold All Transactions";
            this.mniHoldAllTransactions.Click += new System.EventHandler(this.tsbHoldAllTransactions_Click);
            // 
            // mniUnHoldAllTransactions
            // 
            this.mniUnHoldAllTransactions.Name = "mniUnHoldAllTransactions";
            this.mniUnHoldAllTransactions.Size = new System.Drawing.Size(264, 22);
            this.mniUnHoldAllTransactions.Text = "Un-hold All Transactions";
            this.mniUnHoldAllTransactions.Click += new System.EventHandler(this.tsbUnHoldAllTransactions_Click);
            // 
            // mniHoldUnHoldSelected
            // 
            this.mniHoldUnHoldSelected.Name = "mniHoldUnHoldSelected";
            this.mniHoldUnHoldSelected.Size = new System.Drawing.Size(264, 22);
            this.mniHoldUnHoldSelected.Text = "Hold/Un-hold Selected Transactions";
            this.mniHoldUnHoldSelected.Click += new System.EventHandler(this.mniHoldUnHoldSelected_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(261, 6);
            // 
            // mniImportBankStatement
            // 
            this.mniImportBankStatement.Image = global::CashbookUtilities2.Properties.Resources.ImportTransactions;
            this.mniImportBankStatement.Name = "mniImportBankStatement";
            this.mniImportBankStatement.Size = new System.Drawing.Size(264, 22);
            this.mniImportBankStatement.Text = "Import Statement";
            this.mniImportBankStatement.ToolTipText = "Import Statement into selected Bank Account";
            this.mniImportBankStatement.Click += new System.EventHandler(this.mniImportBankStatement_Click);
            // 
            // mniExportTransactions
            // 
            this.mniExportTransactions.Name = "mniExportTransactions";
            this.mniExportTransactions.Size = new System.Drawing.Size(264, 22);
            this.mniExportTransactions.Text = "Export transactions";
            this.mniExportTransactions.Click += new System.EventHandler(this.mniExportTransactions_Click);
            // 
            // mniReExportBatch
            // 
            this.mniReExportBatch.Name = "mniReExportBatch";
            this.mniReExportBatch.Size = new System.Drawing.Size(264, 22);
            this.mniReExportBatch.Text = "Re-export Batch";
            this.mniReExportBatch.Click += new System.EventHandler(this.mniReExportBatch_Click);
            // 
            // mniShowSentToAccountingSystem
            // 
            this.mniShowSentToAccountingSystem.CheckOnClick = true;
            this.mniShowSentToAccountingSystem.Name = "mniShowSentToAccountingSystem";
            this.mniShowSentToAccountingSystem.Size = new System.Drawing.Size(264, 22);
            this.mniShowSentToAccountingSystem.Text = "Show Sent to Accounting System";
            this.mniShowSentToAccountingSystem.CheckStateChanged += new System.EventHandler(this.mniShowSentToAccountingSystem_CheckStateChanged);
            this.mniShowSentToAccountingSystem.Click += new System.EventHandler(this.tsbShowSentToAccountingSystem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(261, 6);
            // 
            // mniApplyAutoAllocations
            // 
            this.mniApplyAutoAllocations.Name = "mniApplyAutoAllocations";
            this.mniApplyAutoAllocations.Size = new System.Drawing.Size(264, 22);
            this.mniApplyAutoAllocations.Text = "Apply Auto Allocations";
            this.mniApplyAutoAllocations.Click += new System.EventHandler(this.mniApplyAutoAllocations_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(261, 6);
            // 
            // mniDeleteCurrentTransactions
            // 
            this.mniDeleteCurrentTransactions.Name = "mniDeleteCurrentTransactions";
            this.mniDeleteCurrentTransactions.Size = new System.Drawing.Size(264, 22);
            this.mniDeleteCurrentTransactions.Text = "Delete Current Transactions";
            this.mniDeleteCurrentTransactions.ToolTipText = "Delete all transactions that have not been exported to the Accounting System";
            this.mniDeleteCurrentTransactions.Click += new System.EventHandler(this.mniDeleteCurrentTransactions_Click);
            // 
            // mniDeleteImportedBatch
            // 
            this.mniDeleteImportedBatch.Name = "mniDeleteImportedBatch";
            this.mniDeleteImportedBatch.Size = new System.Drawing.Size(264, 22);
            this.mniDeleteImportedBatch.Text = "Delete Imported Batch";
            this.mniDeleteImportedBatch.Click += new System.EventHandler(this.mniDeleteImportedBatch_Click);
            // 
            // mniDeleteAllTransactions
            // 
            this.mniDeleteAllTransactions.Name = "mniDeleteAllTransactions";
            this.mniDeleteAllTransactions.Size = new System.Drawing.Size(264, 22);
            this.mniDeleteAllTransactions.Text = "Delete All Transactions";
            this.mniDeleteAllTransactions.Click += new System.EventHandler(this.mniDeleteAllTransactions_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(261, 6);
            // 
            // mniDeleteSavedGridLayout
            // 
            this.mniDeleteSavedGridLayout.Name = "mniDeleteSavedGridLayout";
            this.mniDeleteSavedGridLayout.Size = new System.Drawing.Size(264, 22);
            this.mniDeleteSavedGridLayout.Text = "Delete saved grid layout";
            this.mniDeleteSavedGridLayout.Click += new System.EventHandler(this.mniDeleteSavedGridLayout_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(261, 6);
            // 
            // mniPrint
            // 
            this.mniPrint.Name = "mniPrint";
            this.mniPrint.Size = new System.Drawing.Size(264, 22);
            this.mniPrint.Text = "Print";
            this.mniPrint.Click += new System.EventHandler(this.mniPrint_Click);
            // 
            // mniHelp
            // 
            this.mniHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mniHelpShow,
            this.mniRegisterApplication,
            this.toolStripSeparator9,
            this.mniAbout});
            this.mniHelp.Name = "mniHelp";
            this.mniHelp.Size = new System.Drawing.Size(44, 20);
            this.mniHelp.Text = "Help";
            // 
            // mniHelpShow
            // 
            this.mniHelpShow.Name = "mniHelpShow";
            this.mniHelpShow.Size = new System.Drawing.Size(180, 22);
            this.mniHelpShow.Text = "Help";
            this.mniHelpShow.Click += new System.EventHandler(this.tsbHowDoI_Click);
            // 
            // mniRegisterApplication
            // 
            this.mniRegisterApplication.Name = "mniRegisterApplication";
            this.mniRegisterApplication.Size = new System.Drawing.Size(180, 22);
            this.mniRegisterApplication.Text = "Register Application";
            this.mniRegisterApplication.Click += new System.EventHandler(this.mniRegisterApplication_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(177, 6);
            // 
            // mniAbout
            // 
            this.mniAbout.Name = "mniAbout";
            this.mniAbout.Size = new System.Drawing.Size(180, 22);
            this.mniAbout.Text = "About";
            this.mniAbout.Click += new System.EventHandler(this.mniAbout_Click);
            // 
            // stsMain
            // 
            this.stsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tspMain,
            this.tsslAccountDescription});
            this.stsMain.Location = new System.Drawing.Point(0, 612);
            this.stsMain.Name = "stsMain";
            this.stsMain.Size = new System.Drawing.Size(784, 22);
            this.stsMain.TabIndex = 1;
            this.stsMain.Text = "statusStrip1";
            // 
            // tspMain
            // 
            this.tspMain.Name = "tspMain";
            this.tspMain.Size = new System.Drawing.Size(300, 16);
            this.tspMain.Visible = false;
            // 
            // tsslAccountDescription
            // 
            this.tsslAccountDescription.Name = "tsslAccountDescription";
            this.tsslAccountDescription.Size = new System.Drawing.Size(112, 17);
            this.tsslAccountDescription.Text = "AccountDescription";
            // 
            // tsMain
            // 
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbExpandCollapsAllCompanies,
            this.tsbHowDoI,
            this.toolStripSeparator4,
            this.tsbImportBankStatement,
            this.tsbExportTransactions,
            this.toolStripSeparator5,
            this.tsbShowSentToAccountingSystem,
            this.toolStripSeparator7,
            this.tsbHoldAllTransactions,
            this.tsbUnHoldAllTransactions,
            this.toolStripSeparator6,
            this.tsbSplitTransaction,
            this.tsbAllocateSelectedRows});
            this.tsMain.Location = new System.Drawing.Point(0, 24);
            this.tsMain.Name = "tsMain";
            this.tsMain.Size = new System.Drawing.Size(784, 25);
            this.tsMain.TabIndex = 2;
            this.tsMain.Text = "toolStrip1";
            // 
            // tsbExpandCollapsAllCompanies
            // 
            this.tsbExpandCollapsAllCompanies.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbExpandCollapsAllCompanies.Image = global::CashbookUtilities2.Properties.Resources.ExpandCollapsAll;
            this.tsbExpandCollapsAllCompanies.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbExpandCollapsAllCompanies.Name = "tsbExpandCollapsAllCompanies";
            this.tsbExpandCollapsAllCompanies.Size = new System.Drawing.Size(23, 22);
            this.tsbExpandCollapsAllCompanies.Text = "Expand/Collaps All";
            this.tsbExpandCollapsAllCompanies.ToolTipText = "Expand/Collaps All Companies";
            this.tsbExpandCollapsAllCompanies.Click += new System.EventHandler(this.mniExpandCollapseAllCompanies_Click);
            // 
            // tsbHowDoI
            // 
            this.tsbHowDoI.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbHowDoI.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbHowDoI.Image = global::CashbookUtilities2.Properties.Resources.Help;
            this.tsbHowDoI.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbHowDoI.Name = "tsbHowDoI";
            this.tsbHowDoI.Size = new System.Drawing.Size(23, 22);
            this.tsbHowDoI.Text = "toolStripButton1";
            this.tsbHowDoI.Click += new System.EventHandler(this.tsbHowDoI_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbImportBankStatement
            // 
            this.tsbImportBankStatement.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbImportBankStatement.Image = global::CashbookUtilities2.Properties.Resources.ImportTransactions;
            this.tsbImportBankStatement.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbImportBankStatement.Name = "tsbImportBankStatement";
            this.tsbImportBankStatement.Size = new System.Drawing.Size(23, 22);
            this.tsbImportBankStatement.Text = "Import Bank Statement";
            this.tsbImportBankStatement.ToolTipText = "Import Statement into selected Bank Account";
            this.tsbImportBankStatement.Click += new System.EventHandler(this.mniImportBankStatement_Click);
            // 
            // tsbExportTransactions
            // 
            this.tsbExportTransactions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbExportTransactions.Image = global::CashbookUtilities2.Properties.Resources.ExportTransactions;
            this.tsbExportTransactions.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbExportTransactions.Name = "tsbExportTransactions";
            this.tsbExportTransactions.Size = new System.Drawing.Size(23, 22);
            this.tsbExportTransactions.Text = "Export Transactions to Accounting System";
            this.tsbExportTransactions.ToolTipText = "Export Transactions to Accounting System";
            this.tsbExportTransactions.Click += new System.EventHandler(this.mniExportTransactions_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbShowSentToAccountingSystem
            // 
            this.tsbShowSentToAccountingSystem.CheckOnClick = true;
            this.tsbShowSentToAccountingSystem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbShowSentToAccountingSystem.Image = ((System.Drawing.Image)(resources.GetObject("tsbShowSentToAccountingSystem.Image")));
            this.tsbShowSentToAccountingSystem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbShowSentToAccountingSystem.Name = "tsbShowSentToAccountingSystem";
            this.tsbShowSentToAccountingSystem.Size = new System.Drawing.Size(23, 22);
            this.tsbShowSentToAccountingSystem.Text = "Show sent to Accounting System";
            this.tsbShowSentToAccountingSystem.ToolTipText = "Show sent to Accounting System";
            this.tsbShowSentToAccountingSystem.CheckStateChanged += new System.EventHandler(this.tsbShowSentToAccountingSystem_CheckStateChanged);
            this.tsbShowSentToAccountingSystem.Click += new System.EventHandler(this.tsbShowSentToAccountingSystem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbHoldAllTransactions
            // 
            this.tsbHoldAllTransactions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbHoldAllTransactions.Image = global::CashbookUtilities2.Properties.Resources.HoldAllTransactions;
            this.tsbHoldAllTransactions.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbHoldAllTransactions.Name = "tsbHoldAllTransactions";
            this.tsbHoldAllTransactions.Size = new System.Drawing.Size(23, 22);
            this.tsbHoldAllTransactions.Text = "Hold All Transactions";
            this.tsbHoldAllTransactions.Click += new System.EventHandler(this.tsbHoldAllTransactions_Click);
            // 
            // tsbUnHoldAllTransactions
            // 
            this.tsbUnHoldAllTransactions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbUnHoldAllTransactions.Image = global::CashbookUtilities2.Properties.Resources.HoldNoTransactions;
            this.tsbUnHoldAllTransactions.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbUnHoldAllTransactions.Name = "tsbUnHoldAllTransactions";
            this.tsbUnHoldAllTransactions.Size = new System.Drawing.Size(23, 22);
            this.tsbUnHoldAllTransactions.Text = "Un-hold All Transactions";
            this.tsbUnHoldAllTransactions.Click += new System.EventHandler(this.tsbUnHoldAllTransactions_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbSplitTransaction
            // 
            this.tsbSplitTransaction.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSplitTransaction.Image = global::CashbookUtilities2.Properties.Resources.SplitTransaction;
            this.tsbSplitTransaction.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSplitTransaction.Name = "tsbSplitTransaction";
            this.tsbSplitTransaction.Size = new System.Drawing.Size(23, 22);
            this.tsbSplitTransaction.Text = "Split Transaction";
            this.tsbSplitTransaction.Click += new System.EventHandler(this.mniSplitTransaction_Click);
            // 
            // tsbAllocateSelectedRows
            // 
            this.tsbAllocateSelectedRows.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAllocateSelectedRows.Image = global::CashbookUtilities2.Properties.Resources.HtmlBalanceBracesHS;
            this.tsbAllocateSelectedRows.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAllocateSelectedRows.Name = "tsbAllocateSelectedRows";
            this.tsbAllocateSelectedRows.Size = new System.Drawing.Size(23, 22);
            this.tsbAllocateSelectedRows.Text = "Allocate Selected Rows";
            this.tsbAllocateSelectedRows.Click += new System.EventHandler(this.mniAllocateSelectedRows_Click);
            // 
            // grdCompany
            // 
            this.grdCompany.ContextMenuStrip = this.pop_grdCompany;
            this.grdCompany.DataSource = this.tblCompanyBindingSource;
            this.grdCompany.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdCompany.Location = new System.Drawing.Point(0, 0);
            this.grdCompany.MainView = this.cvCompany;
            this.grdCompany.Name = "grdCompany";
            this.grdCompany.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rhlCompanyName});
            this.grdCompany.Size = new System.Drawing.Size(780, 202);
            this.grdCompany.TabIndex = 3;
            this.grdCompany.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.cvCompany});
            // 
            // pop_grdCompany
            // 
            this.pop_grdCompany.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mniEditCompany1,
            this.linkCompanyToolStripMenuItem,
            this.toolStripSeparator2,
            this.mniDeleteCompany});
            this.pop_grdCompany.Name = "popCard";
            this.pop_grdCompany.Size = new System.Drawing.Size(163, 76);
            // 
            // mniEditCompany1
            // 
            this.mniEditCompany1.Name = "mniEditCompany1";
            this.mniEditCompany1.Size = new System.Drawing.Size(162, 22);
            this.mniEditCompany1.Text = "Edit Company";
            this.mniEditCompany1.Click += new System.EventHandler(this.mniEditCompany_Click);
            // 
            // linkCompanyToolStripMenuItem
            // 
            this.linkCompanyToolStripMenuItem.Name = "linkCompanyToolStripMenuItem";
            this.linkCompanyToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.linkCompanyToolStripMenuItem.Text = "Link Company";
            this.linkCompanyToolStripMenuItem.Click += new System.EventHandler(this.mniLinkCompany_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(159, 6);
            // 
            // mniDeleteCompany
            // 
            this.mniDeleteCompany.Name = "mniDeleteCompany";
            this.mniDeleteCompany.Size = new System.Drawing.Size(162, 22);
            this.mniDeleteCompany.Text = "Delete Company";
            this.mniDeleteCompany.Click += new System.EventHandler(this.mniDeleteCompany_Click);
            // 
            // tblCompanyBindingSource
            // 
            this.tblCompanyBindingSource.DataMember = "tblCompany";
            this.tblCompanyBindingSource.DataSource = this.dsMain;
            // 
            // dsMain
            // 
            this.dsMain.DataSetName = "dsMain";
            this.dsMain.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // cvCompany
            // 
            this.cvCompany.CardCaptionFormat = "{1}";
            this.cvCompany.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCompanyName,
            this.colAccountingSystemName});
            this.cvCompany.FocusedCardTopFieldIndex = 0;
            this.cvCompany.GridControl = this.grdCompany;
            this.cvCompany.Name = "cvCompany";
            this.cvCompany.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.cvCompany.OptionsLayout.LayoutVersion = "1";
            this.cvCompany.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.cvCompany.CustomCardCaptionImage += new DevExpress.XtraGrid.Views.Card.CardCaptionImageEventHandler(this.cvCompany_CustomCardCaptionImage);
            this.cvCompany.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.cvCompany_FocusedRowChanged);
            this.cvCompany.BeforeLoadLayout += new DevExpress.Utils.LayoutAllowEventHandler(this.cvCompany_BeforeLoadLayout);
            // 
            // colCompanyName
            // 
            this.colCompanyName.Caption = "Company";
            this.colCompanyName.ColumnEdit = this.rhlCompanyName;
            this.colCompanyName.FieldName = "CompanyName";
            this.colCompanyName.ImageOptions.ImageIndex = 0;
            this.colCompanyName.Name = "colCompanyName";
            this.colCompanyName.OptionsColumn.ReadOnly = true;
            this.colCompanyName.Visible = true;
            this.colCompanyName.VisibleIndex = 0;
            // 
            // rhlCompanyName
            // 
            this.rhlCompanyName.AutoHeight = false;
            this.rhlCompanyName.Name = "rhlCompanyName";
            this.rhlCompanyName.ReadOnly = true;
            this.rhlCompanyName.Click += new System.EventHandler(this.rhlCompanyName_Click);
            // 
            // colAccountingSystemName
            // 
            this.colAccountingSystemName.Caption = "Accounting System";
            this.colAccountingSystemName.DisplayFormat.FormatString = "{0}";
            this.colAccountingSystemName.FieldName = "AccountingSystemName";
            this.colAccountingSystemName.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.colAccountingSystemName.Name = "colAccountingSystemName";
            this.colAccountingSystemName.Visible = true;
            this.colAccountingSystemName.VisibleIndex = 1;
            // 
            // tcMain
            // 
            this.tcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcMain.Location = new System.Drawing.Point(0, 49);
            this.tcMain.Name = "tcMain";
            this.tcMain.SelectedTabPage = this.tabCompanies;
            this.tcMain.Size = new System.Drawing.Size(784, 563);
            this.tcMain.TabIndex = 4;
            this.tcMain.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabCompanies,
            this.tabStatements});
            this.tcMain.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tcMain_SelectedPageChanged);
            this.tcMain.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.tcMain_SelectedPageChanging);
            // 
            // tabCompanies
            // 
            this.tabCompanies.Controls.Add(this.sccMain);
            this.tabCompanies.Name = "tabCompanies";
            this.tabCompanies.Size = new System.Drawing.Size(780, 535);
            this.tabCompanies.Text = "Companies and Bank Accounts";
            // 
            // sccMain
            // 
            this.sccMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sccMain.Horizontal = false;
            this.sccMain.Location = new System.Drawing.Point(0, 0);
            this.sccMain.Name = "sccMain";
            this.sccMain.Panel1.Controls.Add(this.grdCompany);
            this.sccMain.Panel1.Text = "Panel1";
            this.sccMain.Panel2.Controls.Add(this.tcCompanyObjects);
            this.sccMain.Panel2.Text = "Panel2";
            this.sccMain.Size = new System.Drawing.Size(780, 535);
            this.sccMain.SplitterPosition = 202;
            this.sccMain.TabIndex = 7;
            this.sccMain.Text = "splitContainerControl1";
            // 
            // tcCompanyObjects
            // 
            this.tcCompanyObjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcCompanyObjects.Location = new System.Drawing.Point(0, 0);
            this.tcCompanyObjects.Name = "tcCompanyObjects";
            this.tcCompanyObjects.SelectedTabPage = this.tabBankAccounts;
            this.tcCompanyObjects.Size = new System.Drawing.Size(780, 326);
            this.tcCompanyObjects.TabIndex = 6;
            this.tcCompanyObjects.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabBankAccounts,
            this.tabAutoAllocations});
            this.tcCompanyObjects.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tcCompanyObjects_SelectedPageChanged);
            // 
            // tabBankAccounts
            // 
            this.tabBankAccounts.Controls.Add(this.grdBankAccount);
            this.tabBankAccounts.Name = "tabBankAccounts";
            this.tabBankAccounts.Size = new System.Drawing.Size(776, 301);
            this.tabBankAccounts.Text = "Bank Accounts";
            // 
            // grdBankAccount
            // 
            this.grdBankAccount.ContextMenuStrip = this.pop_grpBankAccount;
            this.grdBankAccount.DataSource = this.tblBankAccountBindingSource;
            this.grdBankAccount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdBankAccount.Location = new System.Drawing.Point(0, 0);
            this.grdBankAccount.MainView = this.cvBankAccount;
            this.grdBankAccount.Name = "grdBankAccount";
            this.grdBankAccount.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.edtBankSeq,
            this.edtAccountName,
            this.edtAccountNumber,
            this.edtFileNameSegment,
            this.edtGLAccountNumber,
            this.edtLinkedCashbook});
            this.grdBankAccount.Size = new System.Drawing.Size(776, 301);
            this.grdBankAccount.TabIndex = 5;
            this.grdBankAccount.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.cvBankAccount});
            // 
            // pop_grpBankAccount
            // 
            this.pop_grpBankAccount.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mniDeleteBankAccount,
            this.mniAddBankAccount});
            this.pop_grpBankAccount.Name = "pop_grpBankAccount";
            this.pop_grpBankAccount.Size = new System.Drawing.Size(185, 48);
            // 
            // mniDeleteBankAccount
            // 
            this.mniDeleteBankAccount.Name = "mniDeleteBankAccount";
            this.mniDeleteBankAccount.Size = new System.Drawing.Size(184, 22);
            this.mniDeleteBankAccount.Text = "Delete Bank Account";
            this.mniDeleteBankAccount.Click += new System.EventHandler(this.mniDeleteBankAccount_Click);
            // 
            // mniAddBankAccount
            // 
            this.mniAddBankAccount.Name = "mniAddBankAccount";
            this.mniAddBankAccount.Size = new System.Drawing.Size(184, 22);
            this.mniAddBankAccount.Text = "Add Bank Account";
            this.mniAddBankAccount.Click += new System.EventHandler(this.mniAddBankAccount_Click);
            // 
            // tblBankAccountBindingSource
            // 
            this.tblBankAccountBindingSource.DataMember = "tblBankAccount";
            this.tblBankAccountBindingSource.DataSource = this.dsMain;
            // 
            // cvBankAccount
            // 
            this.cvBankAccount.CardCaptionFormat = "{2}";
            this.cvBankAccount.CardWidth = 400;
            this.cvBankAccount.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colBankSeq,
            this.colAccountName,
            this.colAccountNumber,
            this.colGLAccountNumber,
            this.colNextReference,
            this.colFileNameSegment,
            this.colChequesAlwaysOnHold,
            this.colReceiptReferencePrefix,
            this.colPaymentReferencePrefix,
            this.colChequeNumberAsReference,
            this.colLastTransactionDate,
            this.colLinkedCashbook});
            this.cvBankAccount.FocusedCardTopFieldIndex = 0;
            this.cvBankAccount.GridControl = this.grdBankAccount;
            this.cvBankAccount.Name = "cvBankAccount";
            this.cvBankAccount.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.cvBankAccount.OptionsLayout.LayoutVersion = "4";
            this.cvBankAccount.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.cvBankAccount.ViewCaption = "Bank Accounts";
            this.cvBankAccount.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.cvBankAccount_FocusedRowChanged);
            this.cvBankAccount.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.cvBankAccount_CellValueChanged);
            this.cvBankAccount.BeforeLoadLayout += new DevExpress.Utils.LayoutAllowEventHandler(this.cvBankAccount_BeforeLoadLayout);
            // 
            // colBankSeq
            // 
            this.colBankSeq.Caption = "Bank";
            this.colBankSeq.ColumnEdit = this.edtBankSeq;
            this.colBankSeq.FieldName = "BankSeq";
            this.colBankSeq.Name = "colBankSeq";
            this.colBankSeq.Visible = true;
            this.colBankSeq.VisibleIndex = 0;
            // 
            // edtBankSeq
            // 
            this.edtBankSeq.AutoHeight = false;
            this.edtBankSeq.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.edtBankSeq.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("BankName", "Bank")});
            this.edtBankSeq.DataSource = this.tblBankBindingSource;
            this.edtBankSeq.DisplayMember = "BankName";
            this.edtBankSeq.Name = "edtBankSeq";
            this.edtBankSeq.ValueMember = "BankSeq";
            // 
            // tblBankBindingSource
            // 
            this.tblBankBindingSource.DataMember = "tblBank";
            this.tblBankBindingSource.DataSource = this.dsMain;
            // 
            // colAccountName
            // 
            this.colAccountName.Caption = "Account Name";
            this.colAccountName.ColumnEdit = this.edtAccountName;
            this.colAccountName.FieldName = "AccountName";
            this.colAccountName.ImageOptions.ImageIndex = 1;
            this.colAccountName.Name = "colAccountName";
            this.colAccountName.Visible = true;
            this.colAccountName.VisibleIndex = 1;
            // 
            // edtAccountName
            // 
            this.edtAccountName.AutoHeight = false;
            this.edtAccountName.MaxLength = 50;
            this.edtAccountName.Name = "edtAccountName";
            // 
            // colAccountNumber
            // 
            this.colAccountNumber.Caption = "Account Number";
            this.colAccountNumber.ColumnEdit = this.edtAccountNumber;
            this.colAccountNumber.FieldName = "AccountNumber";
            this.colAccountNumber.Name = "colAccountNumber";
            this.colAccountNumber.Visible = true;
            this.colAccountNumber.VisibleIndex = 2;
            // 
            // edtAccountNumber
            // 
            this.edtAccountNumber.AutoHeight = false;
            this.edtAccountNumber.MaxLength = 50;
            this.edtAccountNumber.Name = "edtAccountNumber";
            // 
            // colGLAccountNumber
            // 
            this.colGLAccountNumber.Caption = "GL Account";
            this.colGLAccountNumber.ColumnEdit = this.edtGLAccountNumber;
            this.colGLAccountNumber.FieldName = "GLAccountNumber";
            this.colGLAccountNumber.Name = "colGLAccountNumber";
            this.colGLAccountNumber.Visible = true;
            this.colGLAccountNumber.VisibleIndex = 3;
            // 
            // edtGLAccountNumber
            // 
            this.edtGLAccountNumber.AutoHeight = false;
            this.edtGLAccountNumber.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.edtGLAccountNumber.Name = "edtGLAccountNumber";
            this.edtGLAccountNumber.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.edtGLAccountNumber_ButtonClick);
            // 
            // colNextReference
            // 
            this.colNextReference.Caption = "Next Reference";
            this.colNextReference.FieldName = "NextReference";
            this.colNextReference.Name = "colNextReference";
            this.colNextReference.Visible = true;
            this.colNextReference.VisibleIndex = 5;
            // 
            // colFileNameSegment
            // 
            this.colFileNameSegment.Caption = "File Name Segment";
            this.colFileNameSegment.ColumnEdit = this.edtFileNameSegment;
            this.colFileNameSegment.FieldName = "FileNameSegment";
            this.colFileNameSegment.Name = "colFileNameSegment";
            this.colFileNameSegment.Visible = true;
            this.colFileNameSegment.VisibleIndex = 6;
            // 
            // edtFileNameSegment
            // 
            this.edtFileNameSegment.AutoHeight = false;
            this.edtFileNameSegment.MaxLength = 20;
            this.edtFileNameSegment.Name = "edtFileNameSegment";
            // 
            // colChequesAlwaysOnHold
            // 
            this.colChequesAlwaysOnHold.Caption = "Import Cheques On Hold";
            this.colChequesAlwaysOnHold.FieldName = "ChequesAlwaysOnHold";
            this.colChequesAlwaysOnHold.Name = "colChequesAlwaysOnHold";
            this.colChequesAlwaysOnHold.Visible = true;
            this.colChequesAlwaysOnHold.VisibleIndex = 7;
            // 
            // colReceiptReferencePrefix
            // 
            this.colReceiptReferencePrefix.Caption = "Receipt Reference Prefix";
            this.colReceiptReferencePrefix.FieldName = "ReceiptReferencePrefix";
            this.colReceiptReferencePrefix.Name = "colReceiptReferencePrefix";
            this.colReceiptReferencePrefix.Visible = true;
            this.colReceiptReferencePrefix.VisibleIndex = 4;
            // 
            // colPaymentReferencePrefix
            // 
            this.colPaymentReferencePrefix.Caption = "Payment Reference Prefix";
            this.colPaymentReferencePrefix.FieldName = "PaymentReferencePrefix";
            this.colPaymentReferencePrefix.Name = "colPaymentReferencePrefix";
            this.colPaymentReferencePrefix.Visible = true;
            this.colPaymentReferencePrefix.VisibleIndex = 8;
            // 
            // colChequeNumberAsReference
            // 
            this.colChequeNumberAsReference.Caption = "Cheque Number As Reference";
            this.colChequeNumberAsReference.FieldName = "ChequeNumberAsReference";
            this.colChequeNumberAsReference.Name = "colChequeNumberAsReference";
            this.colChequeNumberAsReference.Visible = true;
            this.colChequeNumberAsReference.VisibleIndex = 9;
            // 
            // colLastTransactionDate
            // 
            this.colLastTransactionDate.Caption = "Last Transaction Date";
            this.colLastTransactionDate.DisplayFormat.FormatString = "dd/MM/yyyy";
            this.colLastTransactionDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colLastTransactionDate.FieldName = "LastTransactionDate";
            this.colLastTransactionDate.Name = "colLastTransactionDate";
            this.colLastTransactionDate.OptionsColumn.ReadOnly = true;
            this.colLastTransactionDate.Visible = true;
            this.colLastTransactionDate.VisibleIndex = 10;
            // 
            // colLinkedCashbook
            // 
            this.colLinkedCashbook.Caption = "Linked Cashbook";
            this.colLinkedCashbook.ColumnEdit = this.edtLinkedCashbook;
            this.colLinkedCashbook.FieldName = "LinkedCashbook";
            this.colLinkedCashbook.Name = "colLinkedCashbook";
            this.colLinkedCashbook.Visible = true;
            this.colLinkedCashbook.VisibleIndex = 11;
            // 
            // edtLinkedCashbook
            // 
            this.edtLinkedCashbook.AutoHeight = false;
            this.edtLinkedCashbook.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.edtLinkedCashbook.Name = "edtLinkedCashbook";
            this.edtLinkedCashbook.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.edtLinkedCashbook.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.edtLinkedCashbook_ButtonClick);
            // 
            // tabAutoAllocations
            // 
            this.tabAutoAllocations.Controls.Add(this.sccAutoAllocations);
            this.tabAutoAllocations.Name = "tabAutoAllocations";
            this.tabAutoAllocations.Size = new System.Drawing.Size(776, 301);
            this.tabAutoAllocations.Text = "Auto Allocations";
            // 
            // sccAutoAllocations
            // 
            this.sccAutoAllocations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sccAutoAllocations.Location = new System.Drawing.Point(0, 0);
            this.sccAutoAllocations.Name = "sccAutoAllocations";
            this.sccAutoAllocations.Panel1.Controls.Add(this.btnImportExport);
            this.sccAutoAllocations.Panel1.Controls.Add(this.btnDeleteSelectedAutoAllocation);
            this.sccAutoAllocations.Panel1.Controls.Add(this.btnAutoAllocationEditor);
            this.sccAutoAllocations.Panel1.Controls.Add(this.rgAutoAllocations);
            this.sccAutoAllocations.Panel1.Text = "Panel1";
            this.sccAutoAllocations.Panel2.Controls.Add(this.grdAutoAllocations);
            this.sccAutoAllocations.Panel2.Text = "Panel2";
            this.sccAutoAllocations.Size = new System.Drawing.Size(776, 301);
            this.sccAutoAllocations.SplitterPosition = 136;
            this.sccAutoAllocations.TabIndex = 1;
            this.sccAutoAllocations.Text = "splitContainerControl2";
            // 
            // btnImportExport
            // 
            this.btnImportExport.Location = new System.Drawing.Point(4, 239);
            this.btnImportExport.Name = "btnImportExport";
            this.btnImportExport.Size = new System.Drawing.Size(75, 23);
            this.btnImportExport.TabIndex = 3;
            this.btnImportExport.Text = "Im/Export";
            this.btnImportExport.ToolTipTitle = "Import/Export Auto Allocations";
            this.btnImportExport.Click += new System.EventHandler(this.btnImportExport_Click);
            // 
            // btnDeleteSelectedAutoAllocation
            // 
            this.btnDeleteSelectedAutoAllocation.Location = new System.Drawing.Point(4, 208);
            this.btnDeleteSelectedAutoAllocation.Name = "btnDeleteSelectedAutoAllocation";
            this.btnDeleteSelectedAutoAllocation.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteSelectedAutoAllocation.TabIndex = 2;
            this.btnDeleteSelectedAutoAllocation.Text = "Delete";
            this.btnDeleteSelectedAutoAllocation.Click += new System.EventHandler(this.btnDeleteSelectedAutoAllocation_Click);
            // 
            // btnAutoAllocationEditor
            // 
            this.btnAutoAllocationEditor.Location = new System.Drawing.Point(3, 178);
            this.btnAutoAllocationEditor.Name = "btnAutoAllocationEditor";
            this.btnAutoAllocationEditor.Size = new System.Drawing.Size(75, 23);
            this.btnAutoAllocationEditor.TabIndex = 1;
            this.btnAutoAllocationEditor.Text = "Editor";
            this.btnAutoAllocationEditor.Click += new System.EventHandler(this.btnAutoAllocationEditor_Click);
            // 
            // rgAutoAllocations
            // 
            this.rgAutoAllocations.Dock = System.Windows.Forms.DockStyle.Top;
            this.rgAutoAllocations.EditValue = 1;
            this.rgAutoAllocations.Location = new System.Drawing.Point(0, 0);
            this.rgAutoAllocations.Name = "rgAutoAllocations";
            this.rgAutoAllocations.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("G", "General Ledger"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("T", "Transfers"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("D", "Customers"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("C", "Suppliers"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("1", "Auto Hold"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("2", "Remove Text"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("3", "Keep Text"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("4", "Replace Text"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("5", "Remove extra spaces")});
            this.rgAutoAllocations.Size = new System.Drawing.Size(136, 172);
            this.rgAutoAllocations.TabIndex = 0;
            this.rgAutoAllocations.SelectedIndexChanged += new System.EventHandler(this.rgAutoAllocations_SelectedIndexChanged);
            // 
            // grdAutoAllocations
            // 
            this.grdAutoAllocations.DataSource = this.tblAutoAllocationBindingSource;
            this.grdAutoAllocations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdAutoAllocations.Location = new System.Drawing.Point(0, 0);
            this.grdAutoAllocations.MainView = this.gvAutoAllocations;
            this.grdAutoAllocations.Name = "grdAutoAllocations";
            this.grdAutoAllocations.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.edtAAMapAccountCode,
            this.edtAATaxType1,
            this.edtAABankAccountSeq,
            this.edtCutStart,
            this.edtCutLength,
            this.edtDescriptionText,
            this.riteReplaceWithText});
            this.grdAutoAllocations.Size = new System.Drawing.Size(633, 301);
            this.grdAutoAllocations.TabIndex = 0;
            this.grdAutoAllocations.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvAutoAllocations});
            // 
            // tblAutoAllocationBindingSource
            // 
            this.tblAutoAllocationBindingSource.DataMember = "tblAutoAllocation";
            this.tblAutoAllocationBindingSource.DataSource = this.dsMain;
            // 
            // gvAutoAllocations
            // 
            this.gvAutoAllocations.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAADescriptionText,
            this.colAAMapAccountCode,
            this.colAATaxType1,
            this.colAABankAccountSeq,
            this.colAACutStart,
            this.colAACutLength,
            this.colDescriptionMapSeq,
            this.colReplaceWithText});
            this.gvAutoAllocations.GridControl = this.grdAutoAllocations;
            this.gvAutoAllocations.Name = "gvAutoAllocations";
            this.gvAutoAllocations.OptionsLayout.LayoutVersion = "2";
            this.gvAutoAllocations.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gvAutoAllocations.OptionsView.ShowAutoFilterRow = true;
            this.gvAutoAllocations.OptionsView.ShowGroupPanel = false;
            this.gvAutoAllocations.BeforeLoadLayout += new DevExpress.Utils.LayoutAllowEventHandler(this.gvAutoAllocations_BeforeLoadLayout);
            // 
            // colAADescriptionText
            // 
            this.colAADescriptionText.Caption = "Transaction Description";
            this.colAADescriptionText.ColumnEdit = this.edtDescriptionText;
            this.colAADescriptionText.FieldName = "DescriptionText";
            this.colAADescriptionText.Name = "colAADescriptionText";
            this.colAADescriptionText.Visible = true;
            this.colAADescriptionText.VisibleIndex = 0;
            this.colAADescriptionText.Width = 90;
            // 
            // edtDescriptionText
            // 
            this.edtDescriptionText.AutoHeight = false;
            this.edtDescriptionText.MaxLength = 150;
            this.edtDescriptionText.Name = "edtDescriptionText";
            this.edtDescriptionText.Validating += new System.ComponentModel.CancelEventHandler(this.edtDescriptionText_Validating);
            // 
            // colAAMapAccountCode
            // 
            this.colAAMapAccountCode.Caption = "Account Number";
            this.colAAMapAccountCode.ColumnEdit = this.edtAAMapAccountCode;
            this.colAAMapAccountCode.FieldName = "MapAccountCode";
            this.colAAMapAccountCode.Name = "colAAMapAccountCode";
            this.colAAMapAccountCode.Visible = true;
            this.colAAMapAccountCode.VisibleIndex = 2;
            this.colAAMapAccountCode.Width = 101;
            // 
            // edtAAMapAccountCode
            // 
            this.edtAAMapAccountCode.AutoHeight = false;
            editorButtonImageOptions1.EnableTransparency = false;
            this.edtAAMapAccountCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", -1, true, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F5), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.edtAAMapAccountCode.Name = "edtAAMapAccountCode";
            this.edtAAMapAccountCode.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.edtAAMapAccountCode_ButtonClick);
            // 
            // colAATaxType1
            // 
            this.colAATaxType1.Caption = "Tax Type";
            this.colAATaxType1.ColumnEdit = this.edtAATaxType1;
            this.colAATaxType1.FieldName = "TaxType";
            this.colAATaxType1.Name = "colAATaxType1";
            this.colAATaxType1.Visible = true;
            this.colAATaxType1.VisibleIndex = 3;
            this.colAATaxType1.Width = 82;
            // 
            // edtAATaxType1
            // 
            this.edtAATaxType1.AutoHeight = false;
            this.edtAATaxType1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.edtAATaxType1.Name = "edtAATaxType1";
            this.edtAATaxType1.NullText = "";
            // 
            // colAABankAccountSeq
            // 
            this.colAABankAccountSeq.Caption = "Bank Account";
            this.colAABankAccountSeq.ColumnEdit = this.edtAABankAccountSeq;
            this.colAABankAccountSeq.FieldName = "BankAccountSeq";
            this.colAABankAccountSeq.Name = "colAABankAccountSeq";
            this.colAABankAccountSeq.Visible = true;
            this.colAABankAccountSeq.VisibleIndex = 4;
            this.colAABankAccountSeq.Width = 87;
            // 
            // edtAABankAccountSeq
            // 
            this.edtAABankAccountSeq.AutoHeight = false;
            this.edtAABankAccountSeq.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.edtAABankAccountSeq.Name = "edtAABankAccountSeq";
            // 
            // colAACutStart
            // 
            this.colAACutStart.Caption = "Cut From";
            this.colAACutStart.ColumnEdit = this.edtCutStart;
            this.colAACutStart.FieldName = "CutStart";
            this.colAACutStart.Name = "colAACutStart";
            this.colAACutStart.Visible = true;
            this.colAACutStart.VisibleIndex = 5;
            this.colAACutStart.Width = 79;
            // 
            // edtCutStart
            // 
            this.edtCutStart.AutoHeight = false;
            this.edtCutStart.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.edtCutStart.MaxValue = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.edtCutStart.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.edtCutStart.Name = "edtCutStart";
            // 
            // colAACutLength
            // 
            this.colAACutLength.Caption = "Cut Length";
            this.colAACutLength.ColumnEdit = this.edtCutLength;
            this.colAACutLength.FieldName = "CutLength";
            this.colAACutLength.Name = "colAACutLength";
            this.colAACutLength.Visible = true;
            this.colAACutLength.VisibleIndex = 6;
            this.colAACutLength.Width = 85;
            // 
            // edtCutLength
            // 
            this.edtCutLength.AutoHeight = false;
            this.edtCutLength.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.edtCutLength.MaxValue = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.edtCutLength.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.edtCutLength.Name = "edtCutLength";
            // 
            // colDescriptionMapSeq
            // 
            this.colDescriptionMapSeq.Caption = "DescriptionMapSeq";
            this.colDescriptionMapSeq.FieldName = "DescriptionMapSeq";
            this.colDescriptionMapSeq.Name = "colDescriptionMapSeq";
            // 
            // colReplaceWithText
            // 
            this.colReplaceWithText.Caption = "Replace with Text";
            this.colReplaceWithText.ColumnEdit = this.riteReplaceWithText;
            this.colReplaceWithText.FieldName = "ReplaceWithText";
            this.colReplaceWithText.Name = "colReplaceWithText";
            this.colReplaceWithText.Visible = true;
            this.colReplaceWithText.VisibleIndex = 1;
            this.colReplaceWithText.Width = 108;
            // 
            // riteReplaceWithText
            // 
            this.riteReplaceWithText.AutoHeight = false;
            this.riteReplaceWithText.Name = "riteReplaceWithText";
            // 
            // tabStatements
            // 
            this.tabStatements.Controls.Add(this.grdStatement);
            this.tabStatements.ImageOptions.Image = global::CashbookUtilities2.Properties.Resources.BankAccount;
            this.tabStatements.Name = "tabStatements";
            this.tabStatements.Size = new System.Drawing.Size(780, 535);
            this.tabStatements.Text = "Statements";
            // 
            // grdStatement
            // 
            this.grdStatement.ContextMenuStrip = this.popStatement;
            this.grdStatement.DataSource = this.tblTransactionBindingSource;
            this.grdStatement.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdStatement.Location = new System.Drawing.Point(0, 0);
            this.grdStatement.MainView = this.gvStatement;
            this.grdStatement.Name = "grdStatement";
            this.grdStatement.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.edtGDC,
            this.edtAccountCode,
            this.edtDescription,
            this.edtReference,
            this.edtTaxType,
            this.edtCostCode,
            this.edtTransactionType,
            this.edtAccountLookUpEdit,
            this.edtReadOnly});
            this.grdStatement.Size = new System.Drawing.Size(780, 535);
            this.grdStatement.TabIndex = 0;
            this.grdStatement.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvStatement});
            // 
            // popStatement
            // 
            this.popStatement.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mniAddAutoAllocation,
            this.mniSplitTransaction1});
            this.popStatement.Name = "popStatement";
            this.popStatement.Size = new System.Drawing.Size(183, 48);
            // 
            // mniAddAutoAllocation
            // 
            this.mniAddAutoAllocation.Name = "mniAddAutoAllocation";
            this.mniAddAutoAllocation.Size = new System.Drawing.Size(182, 22);
            this.mniAddAutoAllocation.Text = "Add Auto Allocation";
            this.mniAddAutoAllocation.Click += new System.EventHandler(this.mniAddAutoAllocation_Click);
            // 
            // mniSplitTransaction1
            // 
            this.mniSplitTransaction1.Name = "mniSplitTransaction1";
            this.mniSplitTransaction1.Size = new System.Drawing.Size(182, 22);
            this.mniSplitTransaction1.Text = "Split Transaction";
            this.mniSplitTransaction1.Click += new System.EventHandler(this.mniSplitTransaction_Click);
            // 
            // tblTransactionBindingSource
            // 
            this.tblTransactionBindingSource.DataMember = "tblTransaction";
            this.tblTransactionBindingSource.DataSource = this.dsMain;
            // 
            // gvStatement
            // 
            this.gvStatement.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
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
            this.colIsAllocated,
            this.colImportBatchSeq,
            this.colBatchSeq,
            this.colOriginalDescription});
            styleFormatCondition1.Appearance.BackColor = System.Drawing.Color.Azure;
            styleFormatCondition1.Appearance.Options.UseBackColor = true;
            styleFormatCondition1.ApplyToRow = true;
            styleFormatCondition1.Column = this.colAmount;
            styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.GreaterOrEqual;
            styleFormatCondition1.Value1 = "0";
            styleFormatCondition2.Appearance.BackColor = System.Drawing.Color.LemonChiffon;
            styleFormatCondition2.Appearance.Options.UseBackColor = true;
            styleFormatCondition2.ApplyToRow = true;
            styleFormatCondition2.Column = this.colAmount;
            styleFormatCondition2.Condition = DevExpress.XtraGrid.FormatConditionEnum.Less;
            styleFormatCondition2.Value1 = "0";
            this.gvStatement.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition1,
            styleFormatCondition2});
            this.gvStatement.GridControl = this.grdStatement;
            this.gvStatement.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Auto;
            this.gvStatement.Name = "gvStatement";
            this.gvStatement.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvStatement.OptionsFilter.UseNewCustomFilterDialog = true;
            this.gvStatement.OptionsLayout.LayoutVersion = "2";
            this.gvStatement.OptionsNavigation.EnterMoveNextColumn = true;
            this.gvStatement.OptionsSelection.MultiSelect = true;
            this.gvStatement.OptionsView.ColumnAutoWidth = false;
            this.gvStatement.OptionsView.ShowAutoFilterRow = true;
            this.gvStatement.OptionsView.ShowGroupedColumns = true;
            this.gvStatement.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gvStatement_RowStyle);
            this.gvStatement.CustomRowCellEditForEditing += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gvStatement_CustomRowCellEditForEditing);
            this.gvStatement.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvStatement_FocusedRowChanged);
            this.gvStatement.BeforeLoadLayout += new DevExpress.Utils.LayoutAllowEventHandler(this.gvStatement_BeforeLoadLayout);
            // 
            // colHold
            // 
            this.colHold.Caption = "Hold";
            this.colHold.FieldName = "Hold";
            this.colHold.Name = "colHold";
            this.colHold.Visible = true;
            this.colHold.VisibleIndex = 0;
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
            this.colGDC.VisibleIndex = 1;
            // 
            // edtGDC
            // 
            this.edtGDC.AutoHeight = false;
            this.edtGDC.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.edtGDC.Name = "edtGDC";
            this.edtGDC.NullText = "";
            this.edtGDC.EditValueChanged += new System.EventHandler(this.edtGDC_EditValueChanged);
            this.edtGDC.Validating += new System.ComponentModel.CancelEventHandler(this.edtGDC_Validating);
            // 
            // colAccountNumber1
            // 
            this.colAccountNumber1.Caption = "Account Number";
            this.colAccountNumber1.FieldName = "AccountNumber";
            this.colAccountNumber1.Name = "colAccountNumber1";
            this.colAccountNumber1.OptionsColumn.AllowIncrementalSearch = false;
            this.colAccountNumber1.Visible = true;
            this.colAccountNumber1.VisibleIndex = 2;
            this.colAccountNumber1.Width = 97;
            // 
            // colTrnDate
            // 
            this.colTrnDate.Caption = "Trn Date";
            this.colTrnDate.FieldName = "TrnDate";
            this.colTrnDate.Name = "colTrnDate";
            this.colTrnDate.OptionsColumn.AllowEdit = false;
            this.colTrnDate.Visible = true;
            this.colTrnDate.VisibleIndex = 3;
            // 
            // colPeriod
            // 
            this.colPeriod.Caption = "Period";
            this.colPeriod.FieldName = "Period";
            this.colPeriod.Name = "colPeriod";
            this.colPeriod.OptionsColumn.AllowEdit = false;
            this.colPeriod.Visible = true;
            this.colPeriod.VisibleIndex = 4;
            // 
            // colDescription
            // 
            this.colDescription.Caption = "Description";
            this.colDescription.ColumnEdit = this.edtDescription;
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.Visible = true;
            this.colDescription.VisibleIndex = 6;
            this.colDescription.Width = 274;
            // 
            // edtDescription
            // 
            this.edtDescription.AutoHeight = false;
            this.edtDescription.MaxLength = 36;
            this.edtDescription.Name = "edtDescription";
            // 
            // colReference
            // 
            this.colReference.Caption = "Reference";
            this.colReference.ColumnEdit = this.edtReference;
            this.colReference.FieldName = "Reference";
            this.colReference.Name = "colReference";
            this.colReference.Visible = true;
            this.colReference.VisibleIndex = 7;
            // 
            // edtReference
            // 
            this.edtReference.AutoHeight = false;
            this.edtReference.MaxLength = 8;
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
            this.colTaxType.VisibleIndex = 8;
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
            this.colTaxAmount.VisibleIndex = 9;
            // 
            // colCostCode
            // 
            this.colCostCode.Caption = "Cost Code";
            this.colCostCode.ColumnEdit = this.edtCostCode;
            this.colCostCode.FieldName = "CostCode";
            this.colCostCode.Name = "colCostCode";
            this.colCostCode.Visible = true;
            this.colCostCode.VisibleIndex = 10;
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
            // colImportBatchSeq
            // 
            this.colImportBatchSeq.Caption = "Import Batch No.";
            this.colImportBatchSeq.FieldName = "ImportBatchSeq";
            this.colImportBatchSeq.Name = "colImportBatchSeq";
            this.colImportBatchSeq.OptionsColumn.ReadOnly = true;
            this.colImportBatchSeq.Visible = true;
            this.colImportBatchSeq.VisibleIndex = 13;
            // 
            // colBatchSeq
            // 
            this.colBatchSeq.Caption = "Export Batch No.";
            this.colBatchSeq.FieldName = "BatchSeq";
            this.colBatchSeq.Name = "colBatchSeq";
            this.colBatchSeq.OptionsColumn.ReadOnly = true;
            this.colBatchSeq.Visible = true;
            this.colBatchSeq.VisibleIndex = 14;
            // 
            // colOriginalDescription
            // 
            this.colOriginalDescription.Caption = "Original Description";
            this.colOriginalDescription.FieldName = "Description2";
            this.colOriginalDescription.Name = "colOriginalDescription";
            this.colOriginalDescription.OptionsColumn.ReadOnly = true;
            this.colOriginalDescription.Visible = true;
            this.colOriginalDescription.VisibleIndex = 15;
            // 
            // edtAccountCode
            // 
            this.edtAccountCode.AutoHeight = false;
            editorButtonImageOptions2.EnableTransparency = false;
            this.edtAccountCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", -1, true, true, false, editorButtonImageOptions2, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F5), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, "", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.edtAccountCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtAccountCode.Name = "edtAccountCode";
            this.edtAccountCode.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.edtAccountCode_ButtonClick);
            this.edtAccountCode.Validating += new System.ComponentModel.CancelEventHandler(this.edtAccountCode_Validating);
            // 
            // edtAccountLookUpEdit
            // 
            this.edtAccountLookUpEdit.AutoHeight = false;
            this.edtAccountLookUpEdit.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.edtAccountLookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.edtAccountLookUpEdit.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtAccountLookUpEdit.ImmediatePopup = true;
            this.edtAccountLookUpEdit.Name = "edtAccountLookUpEdit";
            this.edtAccountLookUpEdit.NullText = "";
            this.edtAccountLookUpEdit.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.Contains;
            this.edtAccountLookUpEdit.PopupView = this.edtAccountLookUpEditView;
            // 
            // edtAccountLookUpEditView
            // 
            this.edtAccountLookUpEditView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.edtAccountLookUpEditView.Name = "edtAccountLookUpEditView";
            this.edtAccountLookUpEditView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.edtAccountLookUpEditView.OptionsView.ShowAutoFilterRow = true;
            this.edtAccountLookUpEditView.OptionsView.ShowGroupPanel = false;
            // 
            // edtReadOnly
            // 
            this.edtReadOnly.AutoHeight = false;
            this.edtReadOnly.Name = "edtReadOnly";
            this.edtReadOnly.ReadOnly = true;
            // 
            // pnlNoDataMessage
            // 
            this.pnlNoDataMessage.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlNoDataMessage.Controls.Add(this.lblNoDataMessage);
            this.pnlNoDataMessage.Controls.Add(this.btnLinkNewCompany);
            this.pnlNoDataMessage.Location = new System.Drawing.Point(12, 65);
            this.pnlNoDataMessage.Name = "pnlNoDataMessage";
            this.pnlNoDataMessage.Size = new System.Drawing.Size(480, 170);
            this.pnlNoDataMessage.TabIndex = 4;
            // 
            // lblNoDataMessage
            // 
            this.lblNoDataMessage.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblNoDataMessage.Appearance.Options.UseFont = true;
            this.lblNoDataMessage.Location = new System.Drawing.Point(3, 3);
            this.lblNoDataMessage.Name = "lblNoDataMessage";
            this.lblNoDataMessage.Size = new System.Drawing.Size(104, 13);
            this.lblNoDataMessage.TabIndex = 1;
            this.lblNoDataMessage.Text = "lblNoDataMessage";
            // 
            // btnLinkNewCompany
            // 
            this.btnLinkNewCompany.Location = new System.Drawing.Point(3, 67);
            this.btnLinkNewCompany.Name = "btnLinkNewCompany";
            this.btnLinkNewCompany.Size = new System.Drawing.Size(121, 44);
            this.btnLinkNewCompany.TabIndex = 0;
            this.btnLinkNewCompany.Text = "Link Company";
            this.btnLinkNewCompany.Click += new System.EventHandler(this.btnLinkNewCompany_Click);
            // 
            // tblCompanyTableAdapter
            // 
            this.tblCompanyTableAdapter.ClearBeforeFill = true;
            // 
            // tblBankAccountTableAdapter
            // 
            this.tblBankAccountTableAdapter.ClearBeforeFill = true;
            // 
            // fbdLocateDatabaseFolder
            // 
            this.fbdLocateDatabaseFolder.Description = "Database Folder";
            this.fbdLocateDatabaseFolder.RootFolder = System.Environment.SpecialFolder.MyComputer;
            // 
            // defaultLookAndFeel1
            // 
            this.defaultLookAndFeel1.LookAndFeel.SkinName = "Foggy";
            // 
            // tblBankTableAdapter
            // 
            this.tblBankTableAdapter.ClearBeforeFill = true;
            // 
            // tblTransactionTableAdapter
            // 
            this.tblTransactionTableAdapter.ClearBeforeFill = true;
            // 
            // tblAutoAllocationTableAdapter
            // 
            this.tblAutoAllocationTableAdapter.ClearBeforeFill = true;
            // 
            // process1
            // 
            this.process1.StartInfo.Domain = "";
            this.process1.StartInfo.LoadUserProfile = false;
            this.process1.StartInfo.Password = null;
            this.process1.StartInfo.StandardErrorEncoding = null;
            this.process1.StartInfo.StandardOutputEncoding = null;
            this.process1.StartInfo.UserName = "";
            this.process1.SynchronizingObject = this;
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 634);
            this.Controls.Add(this.pnlNoDataMessage);
            this.Controls.Add(this.tcMain);
            this.Controls.Add(this.tsMain);
            this.Controls.Add(this.stsMain);
            this.Controls.Add(this.mnuMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mnuMain;
            this.Name = "FrmMain";
            this.Text = "Evreza Cashbook Utility";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            this.stsMain.ResumeLayout(false);
            this.stsMain.PerformLayout();
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdCompany)).EndInit();
            this.pop_grdCompany.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tblCompanyBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cvCompany)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rhlCompanyName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcMain)).EndInit();
            this.tcMain.ResumeLayout(false);
            this.tabCompanies.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sccMain)).EndInit();
            this.sccMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tcCompanyObjects)).EndInit();
            this.tcCompanyObjects.ResumeLayout(false);
            this.tabBankAccounts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdBankAccount)).EndInit();
            this.pop_grpBankAccount.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tblBankAccountBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cvBankAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtBankSeq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblBankBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtAccountName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtAccountNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtGLAccountNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtFileNameSegment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtLinkedCashbook)).EndInit();
            this.tabAutoAllocations.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sccAutoAllocations)).EndInit();
            this.sccAutoAllocations.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rgAutoAllocations.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdAutoAllocations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblAutoAllocationBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvAutoAllocations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDescriptionText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtAAMapAccountCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtAATaxType1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtAABankAccountSeq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtCutStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtCutLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riteReplaceWithText)).EndInit();
            this.tabStatements.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdStatement)).EndInit();
            this.popStatement.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tblTransactionBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvStatement)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtGDC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtReference)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtTaxType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtCostCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtTransactionType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtAccountCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtAccountLookUpEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtAccountLookUpEditView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtReadOnly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNoDataMessage)).EndInit();
            this.pnlNoDataMessage.ResumeLayout(false);
            this.pnlNoDataMessage.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
