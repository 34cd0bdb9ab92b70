/*
 * Runs a five-page wizard that links an accounting system's company, and the cashbooks picked from
 * it, to the local database reached through AccessDatabaseConnection. Next and Back shift the tab
 * index by one, and SetActivePage sets up the page that is reached. Reaching a page first checks
 * the one before it (database settings, cashbook selection, or the final save). If that check
 * fails, the wizard goes back one page. The _Company object, the _ReLoadCashbooks flag and the
 * selected system ID carry state between pages, and changes to the system or connection fields
 * reset that state.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using DevExpress.XtraEditors.Controls;

using landanix.Common;
using landanix.Tools.StringConverter;
using landanix.Database;
using landanix.Activation;
using CashbookUtilities2.AccountingSystem;
using CashbookUtilities2.Model;
using CashbookUtilities2.Tools;

namespace CashbookUtilities2.Forms
{
  /// <summary>
  /// Summary description for frmCompanySetup.
  /// </summary>
  public class frmCompanySetup : DevExpress.XtraEditors.XtraForm 
  {
    private System.ComponentModel.IContainer components;
    private DevExpress.XtraEditors.SimpleButton btnCancel;
    private DevExpress.XtraTab.XtraTabControl tcCompanySetup;
    private DevExpress.XtraTab.XtraTabPage tabAccountingSystem;
    private DevExpress.XtraTab.XtraTabPage tabAccountingSystemDatabaseLocation;
    private DevExpress.XtraEditors.SimpleButton btnNext;
    private DevExpress.XtraEditors.SimpleButton btnBack;
    private DevExpress.XtraEditors.LabelControl lblPageHeading;
    private DevExpress.XtraEditors.PanelControl panelControl1;
    private DevExpress.XtraEditors.LabelControl lblPageDescription;
    private DevExpress.XtraTab.XtraTabPage tabSelectCashbooks;
    private DevExpress.XtraTab.XtraTabPage tabCompanyDetails;
    private DevExpress.XtraTab.XtraTabPage tabFinished;
    private DevExpress.XtraEditors.LookUpEdit edtAccountingSystemID;
    private dsCompanySetup dsCompanySetup;
    private System.Windows.Forms.BindingSource tblAccountingSystemBindingSource;
    private CashbookUtilities2.dsCompanySetupTableAdapters.tblAccountingSystemTableAdapter tblAccountingSystemTableAdapter;
    private DevExpress.XtraEditors.LabelControl lblSelectAccountingSystem;
    private DevExpress.XtraEditors.LabelControl lblPervasiveSQLDataFolder;
    private DevExpress.XtraEditors.GroupControl grpSQLServer;
    private DevExpress.XtraEditors.ButtonEdit edtPervasiveSQLDataFolder;
    private DevExpress.XtraEditors.LabelControl lblServerName;
    private DevExpress.XtraEditors.TextEdit edtPassword;
    private DevExpress.XtraEditors.LabelControl lblPassword;
    private DevExpress.XtraEditors.TextEdit edtUserName;
    private DevExpress.XtraEditors.LabelControl lblUserName;
    private DevExpress.XtraEditors.TextEdit edtDatabaseName;
    private DevExpress.XtraEditors.LabelControl lblDatabaseName;
    private DevExpress.XtraEditors.TextEdit edtServerName;
    private System.Windows.Forms.FolderBrowserDialog fbdLocateDatabaseFolder;
    private DevExpress.XtraGrid.GridControl grdCashbooks;
    private DevExpress.XtraGrid.Views.Grid.GridView gvCashbooks;
    private DevExpress.XtraGrid.Columns.GridColumn colGLAccountCode;
    private DevExpress.XtraGrid.Columns.GridColumn colDescription;
    private DevExpress.XtraGrid.Columns.GridColumn colBankSeq;
    private DevExpress.XtraGrid.Columns.GridColumn colAddCashbook;
    private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit edtBankSeq;
    private System.Windows.Forms.BindingSource tblBankBindingSource;
    private CashbookUtilities2.dsCompanySetupTableAdapters.tblBankTableAdapter tblBankTableAdapter;
    private DevExpress.XtraEditors.LabelControl lblBankTransferAccount;
    private DevExpress.XtraEditors.TextEdit edtCompanyName;
    private DevExpress.XtraEditors.LabelControl lblCompanyName;
    private DevExpress.XtraEditors.ButtonEdit edtTransferGLAccountNumber;
    private DevExpress.XtraEditors.LabelControl lblSelectedCashbooks;
    private DevExpress.XtraGrid.GridControl grdSelectedCashbooks;
    private DevExpress.XtraGrid.Views.Grid.GridView gvSelectedCashbooks;
    private DevExpress.XtraGrid.Columns.GridColumn colGLAccountCodeSC;
    private DevExpress.XtraGrid.Columns.GridColumn colDescriptionSC;
    private DevExpress.XtraGrid.Columns.GridColumn colBankSeqSC;
    private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit edtBankSeqSC;
    private DevExpress.XtraEditors.LabelControl lblTransferGLAccountNumber;

    /// <summary>
    /// Supplies the connection string for both table adapters and the message sink for the company.
    /// It must be set before the form loads, because the Load handler reads it at once.
    /// </summary>
    private TOLEDBDatabaseConnection _AccessDatabaseConnection;
    private Company _Company;
    /// <summary>
    /// Set when the accounting system or any connection field changes, so the cashbook grid and
    /// company details are read again on the next visit. Cleared only after cashbooks load with at
    /// least one row.
    /// </summary>
    private bool _ReLoadCashbooks;
    /// <summary>
    /// Holds the ID chosen in the lookup; it selects the data-folder or server inputs and is passed
    /// to new Company objects.
    /// </summary>
    private byte _AccountingSystemID;
    /// <summary>
    /// Set while code writes the transfer GL editor, so its EditValueChanged handler does not
    /// overwrite the company's value with partial text.
    /// </summary>
    private bool _LookingupTransferGLAccountNumber = false;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
      this.tcCompanySetup = new DevExpress.XtraTab.XtraTabControl();
      this.tabAccountingSystem = new DevExpress.XtraTab.XtraTabPage();
      this.lblSelectAccountingSystem = new DevExpress.XtraEditors.LabelControl();
      this.edtAccountingSystemID = new DevExpress.XtraEditors.LookUpEdit();
      this.tblAccountingSystemBindingSource = new System.Windows.Forms.BindingSource(this.components);
      this.dsCompanySetup = new CashbookUtilities2.dsCompanySetup();
      this.tabAccountingSystemDatabaseLocation = new DevExpress.XtraTab.XtraTabPage();
      this.lblPervasiveSQLDataFolder = new DevExpress.XtraEditors.LabelControl();
      this.grpSQLServer = new DevExpress.XtraEditors.GroupControl();
      this.edtPassword = new DevExpress.XtraEditors.TextEdit();
      this.lblPassword = new DevExpress.XtraEditors.LabelControl();
      this.edtUserName = new DevExpress.XtraEditors.TextEdit();
      this.lblUserName = new DevExpress.XtraEditors.LabelControl();
      this.edtDatabaseName = new DevExpress.XtraEditors.TextEdit();
      this.lblDatabaseName = new DevExpress.XtraEditors.LabelControl();
      this.edtServerName = new DevExpress.XtraEditors.TextEdit();
      this.lblServerName = new DevExpress.XtraEditors.LabelControl();
      this.edtPervasiveSQLDataFolder = new DevExpress.XtraEditors.ButtonEdit();
      this.tabSelectCashbooks = new DevExpress.XtraTab.XtraTabPage();
      this.grdCashbooks = new DevExpress.XtraGrid.GridControl();
      this.gvCashbooks = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.colGLAccountCode = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colBankSeq = new DevExpress.XtraGrid.Columns.GridColumn();
      this.edtBankSeq = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
      this.tblBankBindingSource = new System.Windows.Forms.BindingSource(this.components);
      this.colAddCashbook = new DevExpress.XtraGrid.Columns.GridColumn();
      this.tabCompanyDetails = new DevExpress.XtraTab.XtraTabPage();
      this.lblTransferGLAccountNumber = new DevExpress.XtraEditors.LabelControl();
      this.lblSelectedCashbooks = new DevExpress.XtraEditors.LabelControl();
      this.grdSelectedCashbooks = new DevExpress.XtraGrid.GridControl();
      this.gvSelectedCashbooks = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.colGLAccountCodeSC = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colDescriptionSC = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colBankSeqSC = new DevExpress.XtraGrid.Columns.GridColumn();
      this.edtBankSeqSC = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
      this.edtTransferGLAccountNumber = new DevExpress.XtraEditors.ButtonEdit();
      this.lblBankTransferAccount = new DevExpress.XtraEditors.LabelControl();
      this.edtCompanyName = new DevExpress.XtraEditors.TextEdit();
      this.lblCompanyName = new DevExpress.XtraEditors.LabelControl();
      this.tabFinished = new DevExpress.XtraTab.XtraTabPage();
      this.btnNext = new DevExpress.XtraEditors.SimpleButton();
      this.btnBack = new DevExpress.XtraEditors.SimpleButton();
      this.lblPageHeading = new DevExpress.XtraEditors.LabelControl();
      this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
      this.lblPageDescription = new DevExpress.XtraEditors.LabelControl();
      this.tblAccountingSystemTableAdapter = new CashbookUtilities2.dsCompanySetupTableAdapters.tblAccountingSystemTableAdapter();
      this.fbdLocateDatabaseFolder = new System.Windows.Forms.FolderBrowserDialog();
      this.tblBankTableAdapter = new CashbookUtilities2.dsCompanySetupTableAdapters.tblBankTableAdapter();
      ((System.ComponentModel.ISupportInitialize)(this.tcCompanySetup)).BeginInit();
      this.tcCompanySetup.SuspendLayout();
      this.tabAccountingSystem.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.edtAccountingSystemID.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tblAccountingSystemBindingSource)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dsCompanySetup)).BeginInit();
      this.tabAccountingSystemDatabaseLocation.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.grpSQLServer)).BeginInit();
      this.grpSQLServer.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.edtPassword.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtUserName.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtDatabaseName.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtServerName.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtPervasiveSQLDataFolder.Properties)).BeginInit();
      this.tabSelectCashbooks.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.grdCashbooks)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gvCashbooks)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtBankSeq)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tblBankBindingSource)).BeginInit();
      this.tabCompanyDetails.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.grdSelectedCashbooks)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gvSelectedCashbooks)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtBankSeqSC)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtTransferGLAccountNumber.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtCompanyName.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
      this.panelControl1.SuspendLayout();
      this.SuspendLayout();
      // 
      // btnCancel
      // 
      this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(434, 373);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 0;
      this.btnCancel.Text = "Cancel";
      // 
      // tcCompanySetup
      // 
      this.tcCompanySetup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.tcCompanySetup.Location = new System.Drawing.Point(7, 72);
      this.tcCompanySetup.Name = "tcCompanySetup";
      this.tcCompanySetup.SelectedTabPage = this.tabAccountingSystem;
      this.tcCompanySetup.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
      this.tcCompanySetup.Size = new System.Drawing.Size(504, 295);
      this.tcCompanySetup.TabIndex = 1;
      this.tcCompanySetup.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabAccountingSystem,
            this.tabAccountingSystemDatabaseLocation,
            this.tabSelectCashbooks,
            this.tabCompanyDetails,
            this.tabFinished});
      this.tcCompanySetup.Text = "xtraTabControl1";
      // 
      // tabAccountingSystem
      // 
      this.tabAccountingSystem.Controls.Add(this.lblSelectAccountingSystem);
      this.tabAccountingSystem.Controls.Add(this.edtAccountingSystemID);
      this.tabAccountingSystem.Name = "tabAccountingSystem";
      this.tabAccountingSystem.Size = new System.Drawing.Size(495, 264);
      this.tabAccountingSystem.Text = "Accounting System";
      // 
      // lblSelectAccountingSystem
      // 
      this.lblSelectAccountingSystem.Location = new System.Drawing.Point(10, 16);
      this.lblSelectAccountingSystem.Name = "lblSelectAccountingSystem";
      this.lblSelectAccountingSystem.Size = new System.Drawing.Size(123, 13);
      this.lblSelectAccountingSystem.TabIndex = 1;
      this.lblSelectAccountingSystem.Text = "Select Accounting System";
      // 
      // edtAccountingSystemID
      // 
      this.edtAccountingSystemID.Location = new System.Drawing.Point(10, 35);
      this.edtAccountingSystemID.Name = "edtAccountingSystemID";
      this.edtAccountingSystemID.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.edtAccountingSystemID.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("AccountingSystemName", "Accounting System", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None)});
      this.edtAccountingSystemID.Properties.DataSource = this.tblAccountingSystemBindingSource;
      this.edtAccountingSystemID.Properties.DisplayMember = "AccountingSystemName";
      this.edtAccountingSystemID.Properties.NullText = "[Select Accounting System]";
      this.edtAccountingSystemID.Properties.ValueMember = "AccountingSystemID";
      this.edtAccountingSystemID.Size = new System.Drawing.Size(167, 20);
      this.edtAccountingSystemID.TabIndex = 0;
      this.edtAccountingSystemID.EditValueChanged += new System.EventHandler(this.edtAccountingSystemID_EditValueChanged);
      // 
      // tblAccountingSystemBindingSource
      // 
      this.tblAccountingSystemBindingSource.DataMember = "tblAccountingSystem";
      this.tblAccountingSystemBindingSource.DataSource = this.dsCompanySetup;
      // 
      // dsCompanySetup
      // 
      this.dsCompanySetup.DataSetName = "dsCompanySetup";
      this.dsCompanySetup.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
      // 
      // tabAccountingSystemDatabaseLocation
      // 
      this.tabAccountingSystemDatabaseLocation.Controls.Add(this.lblPervasiveSQLDataFolder);
      this.tabAccountingSystemDatabaseLocation.Controls.Add(this.grpSQLServer);
      this.tabAccountingSystemDatabaseLocation.Controls.Add(this.edtPervasiveSQLDataFolder);
      this.tabAccountingSystemDatabaseLocation.Name = "tabAccountingSystemDatabaseLocation";
      this.tabAccountingSystemDatabaseLocation.Size = new System.Drawing.Size(495, 264);
      this.tabAccountingSystemDatabaseLocation.Text = "Accounting System Database Location";
      // 
      // lblPervasiveSQLDataFolder
      // 
      this.lblPervasiveSQLDataFolder.Location = new System.Drawing.Point(7, 13);
      this.lblPervasiveSQLDataFolder.Name = "lblPervasiveSQLDataFolder";
      this.lblPervasiveSQLDataFolder.Size = new System.Drawing.Size(129, 13);
      this.lblPervasiveSQLDataFolder.TabIndex = 2;
      this.lblPervasiveSQLDataFolder.Text = "Pervasive.SQL Data Folder";
      // 
      // grpSQLServer
      // 
      this.grpSQLServer.Controls.Add(this.edtPassword);
      this.grpSQLServer.Controls.Add(this.lblPassword);
      this.grpSQLServer.Controls.Add(this.edtUserName);
      this.grpSQLServer.Controls.Add(this.lblUserName);
      this.grpSQLServer.Controls.Add(this.edtDatabaseName);
      this.grpSQLServer.Controls.Add(this.lblDatabaseName);
      this.grpSQLServer.Controls.Add(this.edtServerName);
      this.grpSQLServer.Controls.Add(this.lblServerName);
      this.grpSQLServer.Location = new System.Drawing.Point(7, 58);
      this.grpSQLServer.Name = "grpSQLServer";
      this.grpSQLServer.Size = new System.Drawing.Size(406, 204);
      this.grpSQLServer.TabIndex = 1;
      this.grpSQLServer.Text = "SQL Server";
      // 
      // edtPassword
      // 
      this.edtPassword.Location = new System.Drawing.Point(5, 178);
      this.edtPassword.Name = "edtPassword";
      this.edtPassword.Properties.PasswordChar = '*';
      this.edtPassword.Size = new System.Drawing.Size(185, 20);
      this.edtPassword.TabIndex = 4;
      this.edtPassword.EditValueChanged += new System.EventHandler(this.edtPervasiveSQLDataFolder_EditValueChanged);
      // 
      // lblPassword
      // 
      this.lblPassword.Location = new System.Drawing.Point(5, 159);
      this.lblPassword.Name = "lblPassword";
      this.lblPassword.Size = new System.Drawing.Size(46, 13);
      this.lblPassword.TabIndex = 6;
      this.lblPassword.Text = "Password";
      // 
      // edtUserName
      // 
      this.edtUserName.Location = new System.Drawing.Point(6, 133);
      this.edtUserName.Name = "edtUserName";
      this.edtUserName.Size = new System.Drawing.Size(185, 20);
      this.edtUserName.TabIndex = 3;
      this.edtUserName.EditValueChanged += new System.EventHandler(this.edtPervasiveSQLDataFolder_EditValueChanged);
      // 
      // lblUserName
      // 
      this.lblUserName.Location = new System.Drawing.Point(6, 114);
      this.lblUserName.Name = "lblUserName";
      this.lblUserName.Size = new System.Drawing.Size(52, 13);
      this.lblUserName.TabIndex = 4;
      this.lblUserName.Text = "User Name";
      // 
      // edtDatabaseName
      // 
      this.edtDatabaseName.EditValue = "";
      this.edtDatabaseName.Location = new System.Drawing.Point(6, 88);
      this.edtDatabaseName.Name = "edtDatabaseName";
      this.edtDatabaseName.Size = new System.Drawing.Size(185, 20);
      this.edtDatabaseName.TabIndex = 2;
      this.edtDatabaseName.EditValueChanged += new System.EventHandler(this.edtPervasiveSQLDataFolder_EditValueChanged);
      // 
      // lblDatabaseName
      // 
      this.lblDatabaseName.Location = new System.Drawing.Point(6, 69);
      this.lblDatabaseName.Name = "lblDatabaseName";
      this.lblDatabaseName.Size = new System.Drawing.Size(76, 13);
      this.lblDatabaseName.TabIndex = 2;
      this.lblDatabaseName.Text = "Database Name";
      // 
      // edtServerName
      // 
      this.edtServerName.EditValue = "";
      this.edtServerName.Location = new System.Drawing.Point(6, 43);
      this.edtServerName.Name = "edtServerName";
      this.edtServerName.Size = new System.Drawing.Size(185, 20);
      this.edtServerName.TabIndex = 1;
      this.edtServerName.EditValueChanged += new System.EventHandler(this.edtPervasiveSQLDataFolder_EditValueChanged);
      // 
      // lblServerName
      // 
      this.lblServerName.Location = new System.Drawing.Point(6, 24);
      this.lblServerName.Name = "lblServerName";
      this.lblServerName.Size = new System.Drawing.Size(62, 13);
      this.lblServerName.TabIndex = 0;
      this.lblServerName.Text = "Server Name";
      // 
      // edtPervasiveSQLDataFolder
      // 
      this.edtPervasiveSQLDataFolder.EditValue = "";
      this.edtPervasiveSQLDataFolder.Location = new System.Drawing.Point(7, 32);
      this.edtPervasiveSQLDataFolder.Name = "edtPervasiveSQLDataFolder";
      this.edtPervasiveSQLDataFolder.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.edtPervasiveSQLDataFolder.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.edtPervasiveSQLDataFolder_ButtonClick);
      this.edtPervasiveSQLDataFolder.Size = new System.Drawing.Size(406, 20);
      this.edtPervasiveSQLDataFolder.TabIndex = 0;
      this.edtPervasiveSQLDataFolder.EditValueChanged += new System.EventHandler(this.edtPervasiveSQLDataFolder_EditValueChanged);
      this.edtPervasiveSQLDataFolder.EnabledChanged += new System.EventHandler(this.edtPervasiveSQLDataFolder_EnabledChanged);
      // 
      // tabSelectCashbooks
      // 
      this.tabSelectCashbooks.Controls.Add(this.grdCashbooks);
      this.tabSelectCashbooks.Name = "tabSelectCashbooks";
      this.tabSelectCashbooks.Size = new System.Drawing.Size(495, 264);
      this.tabSelectCashbooks.Text = "Select Cashbooks";
      // 
      // grdCashbooks
      // 
      this.grdCashbooks.Dock = System.Windows.Forms.DockStyle.Fill;
      this.grdCashbooks.EmbeddedNavigator.Name = "";
      this.grdCashbooks.Location = new System.Drawing.Point(0, 0);
      this.grdCashbooks.MainView = this.gvCashbooks;
      this.grdCashbooks.Name = "grdCashbooks";
      this.grdCashbooks.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.edtBankSeq});
      this.grdCashbooks.Size = new System.Drawing.Size(495, 264);
      this.grdCashbooks.TabIndex = 0;
      this.grdCashbooks.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvCashbooks});
      // 
      // gvCashbooks
      // 
      this.gvCashbooks.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colGLAccountCode,
            this.colDescription,
            this.colBankSeq,
            this.colAddCashbook});
      this.gvCashbooks.GridControl = this.grdCashbooks;
      this.gvCashbooks.Name = "gvCashbooks";
      this.gvCashbooks.OptionsView.ShowGroupPanel = false;
      // 
      // colGLAccountCode
      // 
      this.colGLAccountCode.Caption = "GL Account Code";
      this.colGLAccountCode.FieldName = "GLAccountCode";
      this.colGLAccountCode.Name = "colGLAccountCode";
      this.colGLAccountCode.OptionsColumn.ReadOnly = true;
      this.colGLAccountCode.Visible = true;
      this.colGLAccountCode.VisibleIndex = 0;
      // 
      // colDescription
      // 
      this.colDescription.Caption = "Description";
      this.colDescription.FieldName = "Description";
      this.colDescription.Name = "colDescription";
      this.colDescription.OptionsColumn.ReadOnly = true;
      this.colDescription.Visible = true;
      this.colDescription.VisibleIndex = 1;
      // 
      // colBankSeq
      // 
      this.colBankSeq.Caption = "Bank";
      this.colBankSeq.ColumnEdit = this.edtBankSeq;
      this.colBankSeq.FieldName = "BankSeq";
      this.colBankSeq.Name = "colBankSeq";
      this.colBankSeq.Visible = true;
      this.colBankSeq.VisibleIndex = 2;
      // 
      // edtBankSeq
      // 
      this.edtBankSeq.AutoHeight = false;
      this.edtBankSeq.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.edtBankSeq.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("BankName", "Bank", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None)});
      this.edtBankSeq.DataSource = this.tblBankBindingSource;
      this.edtBankSeq.DisplayMember = "BankName";
      this.edtBankSeq.Name = "edtBankSeq";
      this.edtBankSeq.ValueMember = "BankSeq";
      this.edtBankSeq.EditValueChanged += new System.EventHandler(this.edtBankSeq_EditValueChanged);
      // 
      // tblBankBindingSource
      // 
      this.tblBankBindingSource.DataMember = "tblBank";
      this.tblBankBindingSource.DataSource = this.dsCompanySetup;
      // 
      // colAddCashbook
      // 
      this.colAddCashbook.Caption = "Add Cashbook";
      this.colAddCashbook.FieldName = "AddCashbook";
      this.colAddCashbook.Name = "colAddCashbook";
      this.colAddCashbook.Visible = true;
      this.colAddCashbook.VisibleIndex = 3;
      // 
      // tabCompanyDetails
      // 
      this.tabCompanyDetails.Controls.Add(this.lblTransferGLAccountNumber);
      this.tabCompanyDetails.Controls.Add(this.lblSelectedCashbooks);
      this.tabCompanyDetails.Controls.Add(this.grdSelectedCashbooks);
      this.tabCompanyDetails.Controls.Add(this.edtTransferGLAccountNumber);
      this.tabCompanyDetails.Controls.Add(this.lblBankTransferAccount);
      this.tabCompanyDetails.Controls.Add(this.edtCompanyName);
      this.tabCompanyDetails.Controls.Add(this.lblCompanyName);
      this.tabCompanyDetails.Name = "tabCompanyDetails";
      this.tabCompanyDetails.Size = new System.Drawing.Size(495, 264);
      this.tabCompanyDetails.Text = "Company Details";
      // 
      // lblTransferGLAccountNumber
      // 
      this.lblTransferGLAccountNumber.Location = new System.Drawing.Point(146, 80);
      this.lblTransferGLAccountNumber.Name = "lblTransferGLAccountNumber";
      this.lblTransferGLAccountNumber.Size = new System.Drawing.Size(139, 13);
      this.lblTransferGLAccountNumber.TabIndex = 6;
      this.lblTransferGLAccountNumber.Text = "lblTransferGLAccountNumber";
      // 
      // lblSelectedCashbooks
      // 
      this.lblSelectedCashbooks.Location = new System.Drawing.Point(7, 103);
      this.lblSelectedCashbooks.Name = "lblSelectedCashbooks";
      this.lblSelectedCashbooks.Size = new System.Drawing.Size(96, 13);
      this.lblSelectedCashbooks.TabIndex = 5;
      this.lblSelectedCashbooks.Text = "Selected Cashbooks";
      // 
      // grdSelectedCashbooks
      // 
      this.grdSelectedCashbooks.EmbeddedNavigator.Name = "";
      this.grdSelectedCashbooks.Location = new System.Drawing.Point(7, 117);
      this.grdSelectedCashbooks.MainView = this.gvSelectedCashbooks;
      this.grdSelectedCashbooks.Name = "grdSelectedCashbooks";
      this.grdSelectedCashbooks.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.edtBankSeqSC});
      this.grdSelectedCashbooks.Size = new System.Drawing.Size(484, 145);
      this.grdSelectedCashbooks.TabIndex = 4;
      this.grdSelectedCashbooks.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSelectedCashbooks});
      // 
      // gvSelectedCashbooks
      // 
      this.gvSelectedCashbooks.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colGLAccountCodeSC,
            this.colDescriptionSC,
            this.colBankSeqSC});
      this.gvSelectedCashbooks.GridControl = this.grdSelectedCashbooks;
      this.gvSelectedCashbooks.Name = "gvSelectedCashbooks";
      this.gvSelectedCashbooks.OptionsBehavior.Editable = false;
      this.gvSelectedCashbooks.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.gvSelectedCashbooks.OptionsSelection.EnableAppearanceHideSelection = false;
      this.gvSelectedCashbooks.OptionsSelection.UseIndicatorForSelection = false;
      this.gvSelectedCashbooks.OptionsView.ShowGroupPanel = false;
      this.gvSelectedCashbooks.OptionsView.ShowIndicator = false;
      // 
      // colGLAccountCodeSC
      // 
      this.colGLAccountCodeSC.Caption = "GL Account";
      this.colGLAccountCodeSC.FieldName = "GLAccountCode";
      this.colGLAccountCodeSC.Name = "colGLAccountCodeSC";
      this.colGLAccountCodeSC.OptionsColumn.ReadOnly = true;
      this.colGLAccountCodeSC.Visible = true;
      this.colGLAccountCodeSC.VisibleIndex = 0;
      // 
      // colDescriptionSC
      // 
      this.colDescriptionSC.Caption = "Description";
      this.colDescriptionSC.FieldName = "Description";
      this.colDescriptionSC.Name = "colDescriptionSC";
      this.colDescriptionSC.OptionsColumn.ReadOnly = true;
      this.colDescriptionSC.Visible = true;
      this.colDescriptionSC.VisibleIndex = 1;
      // 
      // colBankSeqSC
      // 
      this.colBankSeqSC.Caption = "Bank";
      this.colBankSeqSC.ColumnEdit = this.edtBankSeqSC;
      this.colBankSeqSC.FieldName = "BankSeq";
      this.colBankSeqSC.Name = "colBankSeqSC";
      this.colBankSeqSC.OptionsColumn.ReadOnly = true;
      this.colBankSeqSC.Visible = true;
      this.colBankSeqSC.VisibleIndex = 2;
      // 
      // edtBankSeqSC
      // 
      this.edtBankSeqSC.AutoHeight = false;
      this.edtBankSeqSC.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.edtBankSeqSC.DataSource = this.tblBankBindingSource;
      this.edtBankSeqSC.DisplayMember = "BankName";
      this.edtBankSeqSC.Name = "edtBankSeqSC";
      this.edtBankSeqSC.ReadOnly = true;
      this.edtBankSeqSC.ValueMember = "BankSeq";
      // 
      // edtTransferGLAccountNumber
      // 
      this.edtTransferGLAccountNumber.Location = new System.Drawing.Point(7, 77);
      this.edtTransferGLAccountNumber.Name = "edtTransferGLAccountNumber";
      this.edtTransferGLAccountNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.Utils.HorzAlignment.Far, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F5))});
      this.edtTransferGLAccountNumber.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.edtTransferGLAccountNumber_Properties_ButtonClick);
      this.edtTransferGLAccountNumber.Size = new System.Drawing.Size(133, 20);
      this.edtTransferGLAccountNumber.TabIndex = 3;
      this.edtTransferGLAccountNumber.EditValueChanged += new System.EventHandler(this.edtTransferGLAccountNumber_EditValueChanged);
      this.edtTransferGLAccountNumber.Leave += new System.EventHandler(this.edtTransferGLAccountNumber_Leave);
      // 
      // lblBankTransferAccount
      // 
      this.lblBankTransferAccount.Location = new System.Drawing.Point(7, 57);
      this.lblBankTransferAccount.Name = "lblBankTransferAccount";
      this.lblBankTransferAccount.Size = new System.Drawing.Size(109, 13);
      this.lblBankTransferAccount.TabIndex = 2;
      this.lblBankTransferAccount.Text = "Bank Transfer Account";
      // 
      // edtCompanyName
      // 
      this.edtCompanyName.Location = new System.Drawing.Point(7, 32);
      this.edtCompanyName.Name = "edtCompanyName";
      this.edtCompanyName.Size = new System.Drawing.Size(225, 20);
      this.edtCompanyName.TabIndex = 1;
      this.edtCompanyName.EditValueChanged += new System.EventHandler(this.edtCompanyName_EditValueChanged);
      // 
      // lblCompanyName
      // 
      this.lblCompanyName.Location = new System.Drawing.Point(7, 13);
      this.lblCompanyName.Name = "lblCompanyName";
      this.lblCompanyName.Size = new System.Drawing.Size(75, 13);
      this.lblCompanyName.TabIndex = 0;
      this.lblCompanyName.Text = "Company Name";
      // 
      // tabFinished
      // 
      this.tabFinished.Name = "tabFinished";
      this.tabFinished.Size = new System.Drawing.Size(495, 264);
      this.tabFinished.Text = "Finished";
      // 
      // btnNext
      // 
      this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
      this.btnNext.Location = new System.Drawing.Point(332, 373);
      this.btnNext.Name = "btnNext";
      this.btnNext.Size = new System.Drawing.Size(75, 23);
      this.btnNext.TabIndex = 2;
      this.btnNext.Text = "&Next >";
      this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
      // 
      // btnBack
      // 
      this.btnBack.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
      this.btnBack.Location = new System.Drawing.Point(251, 373);
      this.btnBack.Name = "btnBack";
      this.btnBack.Size = new System.Drawing.Size(75, 23);
      this.btnBack.TabIndex = 3;
      this.btnBack.Text = "< &Back";
      this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
      // 
      // lblPageHeading
      // 
      this.lblPageHeading.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
      this.lblPageHeading.Appearance.Options.UseFont = true;
      this.lblPageHeading.Location = new System.Drawing.Point(14, 8);
      this.lblPageHeading.Name = "lblPageHeading";
      this.lblPageHeading.Size = new System.Drawing.Size(61, 18);
      this.lblPageHeading.TabIndex = 4;
      this.lblPageHeading.Text = "Heading";
      // 
      // panelControl1
      // 
      this.panelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.panelControl1.Controls.Add(this.lblPageDescription);
      this.panelControl1.Controls.Add(this.lblPageHeading);
      this.panelControl1.Location = new System.Drawing.Point(5, 3);
      this.panelControl1.Name = "panelControl1";
      this.panelControl1.Size = new System.Drawing.Size(504, 65);
      this.panelControl1.TabIndex = 5;
      // 
      // lblPageDescription
      // 
      this.lblPageDescription.Location = new System.Drawing.Point(14, 32);
      this.lblPageDescription.Name = "lblPageDescription";
      this.lblPageDescription.Size = new System.Drawing.Size(83, 13);
      this.lblPageDescription.TabIndex = 5;
      this.lblPageDescription.Text = "Page description.";
      // 
      // tblAccountingSystemTableAdapter
      // 
      this.tblAccountingSystemTableAdapter.ClearBeforeFill = true;
      // 
      // fbdLocateDatabaseFolder
      // 
      this.fbdLocateDatabaseFolder.Description = "Database Folder";
      this.fbdLocateDatabaseFolder.RootFolder = System.Environment.SpecialFolder.MyComputer;
      // 
      // tblBankTableAdapter
      // 
      this.tblBankTableAdapter.ClearBeforeFill = true;
      // 
      // frmCompanySetup
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(516, 408);
      this.Controls.Add(this.panelControl1);
      this.Controls.Add(this.btnBack);
      this.Controls.Add(this.btnNext);
      this.Controls.Add(this.tcCompanySetup);
      this.Controls.Add(this.btnCancel);
      this.Name = "frmCompanySetup";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Company Setup";
      this.Load += new System.EventHandler(this.frmCompanySetup_Load);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCompanySetup_FormClosing);
      ((System.ComponentModel.ISupportInitialize)(this.tcCompanySetup)).EndInit();
      this.tcCompanySetup.ResumeLayout(false);
      this.tabAccountingSystem.ResumeLayout(false);
      this.tabAccountingSystem.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.edtAccountingSystemID.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tblAccountingSystemBindingSource)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dsCompanySetup)).EndInit();
      this.tabAccountingSystemDatabaseLocation.ResumeLayout(false);
      this.tabAccountingSystemDatabaseLocation.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.grpSQLServer)).EndInit();
      this.grpSQLServer.ResumeLayout(false);
      this.grpSQLServer.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.edtPassword.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtUserName.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtDatabaseName.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtServerName.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtPervasiveSQLDataFolder.Properties)).EndInit();
      this.tabSelectCashbooks.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.grdCashbooks)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gvCashbooks)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtBankSeq)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tblBankBindingSource)).EndInit();
      this.tabCompanyDetails.ResumeLayout(false);
      this.tabCompanyDetails.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.grdSelectedCashbooks)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gvSelectedCashbooks)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtBankSeqSC)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtTransferGLAccountNumber.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtCompanyName.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
      this.panelControl1.ResumeLayout(false);
      this.panelControl1.PerformLayout();
      this.ResumeLayout(false);

    }
    #endregion

    public TOLEDBDatabaseConnection AccessDatabaseConnection
    {
      get { return _AccessDatabaseConnection; }
      set { _AccessDatabaseConnection = value; }
    }

    public bool IsActivated { get; set; }

    /// <summary>
    /// Null after the form closes with DialogResult.Cancel; kept once the Finished page turns the
    /// Cancel button into an OK-returning Close.
    /// </summary>
    public Company Company
    {
      get { return _Company; }
    }

    public bool ReLoadCashbooks
    {
      get { return _ReLoadCashbooks; }
      // Setting true also blanks the company name, which is what lets LoadCompanyDetails refill it
      // from the newly chosen source.
      set
      {
        _ReLoadCashbooks = value;
        if (_ReLoadCashbooks) edtCompanyName.Text = "";
       }
    }

    public frmCompanySetup()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
    }

    /// <summary>
    /// Both adapters take their connection string before any Fill. Banks are filled first because
    /// the lookup editors in both cashbook grids are bound to tblBank.
    /// </summary>
    private void frmCompanySetup_Load(object sender, System.EventArgs e)
    {
      tblBankTableAdapter.Connection.ConnectionString = _AccessDatabaseConnection.ConnectionString;
      tblAccountingSystemTableAdapter.Connection.ConnectionString = _AccessDatabaseConnection.ConnectionString;
      // First fill the Bank Table since we may need this for the Grid
      tblBankTableAdapter.Fill(dsCompanySetup.tblBank);
      LoadAccountingSystems();

      SetActivePage(0);
      // The designer hides the tab headers, and they are shown only once the first page is set up.
      tcCompanySetup.ShowTabHeader = DevExpress.Utils.DefaultBoolean.True;
    }

    /// <summary>
    /// Fills every accounting system row, then deletes the rows the activation serial does not
    /// cover. Module 1 missing removes systems 3 and 1; module 4 or 2 missing removes 4 and 2;
    /// module 8 missing removes 30. The serial number comes from the registry value
    /// actSerialNumber, with an empty default.
    /// </summary>
    private void LoadAccountingSystems()
    {
      // Set up list of Accounting Systems we are allowed to link to
      tblAccountingSystemTableAdapter.Fill(dsCompanySetup.tblAccountingSystem);

      // First ensure we have the correct Serial Number
      TActivation evrezaActivation = new TActivation();
      evrezaActivation.SerialNumber = RegistryHelperFunctions.GetRegistryStringValue("actSerialNumber", "");

      // Check if we have access to BTWrapper
      DataRow accountingSystemRow;
      if (!evrezaActivation.ModuleActivated((byte)1, evrezaActivation.SerialNumber))
      {
        accountingSystemRow = dsCompanySetup.tblAccountingSystem.FindByAccountingSystemID(3);
        accountingSystemRow.Delete();
        accountingSystemRow = dsCompanySetup.tblAccountingSystem.FindByAccountingSystemID(1);
        accountingSystemRow.Delete();
      }

      // Check if we have access to BtLib2
      if (!evrezaActivation.ModuleActivated((byte)4, evrezaActivation.SerialNumber) || !evrezaActivation.ModuleActivated((byte)2, evrezaActivation.SerialNumber))
      {
        accountingSystemRow = dsCompanySetup.tblAccountingSystem.FindByAccountingSystemID(4);
        accountingSystemRow.Delete();
        accountingSystemRow = dsCompanySetup.tblAccountingSystem.FindByAccountingSystemID(2);
        accountingSystemRow.Delete();
      }

      // Check if we have access to Evolution BtLib
      if (!evrezaActivation.ModuleActivated((byte)8, evrezaActivation.SerialNumber))
      {
        accountingSystemRow = dsCompanySetup.tblAccountingSystem.FindByAccountingSystemID(30);
        accountingSystemRow.Delete();
      }

      // Deleted rows leave the binding source's view, so a count of zero here means the lookup has
      // nothing to choose. The form still opens after the message.
      if (((BindingSource)edtAccountingSystemID.Properties.DataSource).Count == 0) 
        MessageBox.Show(string.Format("Your Serial Number {0} does not allow for access to any Accounting Systems. Please contact Evreza for assistance.", evrezaActivation.SerialNumber));
    }

    private void frmCompanySetup_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
      // Closing by Cancel, the title-bar close, or anything else that leaves DialogResult as
      // Cancel throws the company away, so callers can test Company for null.
      if (DialogResult == DialogResult.Cancel) _Company = null;
    }

    /// <summary>
    /// Expects the tab index to already equal APageIndex, since both navigation buttons change it
    /// before calling. Checks that move backwards call this again with the lower index. Example: on
    /// page 1, Next sets index 2; if the database check fails, index 1 is set up again with its
    /// fields unchanged.
    /// </summary>
    private void SetActivePage(int APageIndex)
    {
      tcCompanySetup.SelectedTabPageIndex = APageIndex;
      btnNext.Text = "&Next >";
      if (tcCompanySetup.SelectedTabPage == tabAccountingSystem) 
      {
        SetHeader("Accounting System", "Please select the Accounting System that you are linking to.");
        btnBack.Enabled = false;
        btnNext.Enabled = (edtAccountingSystemID.EditValue == null) ? false : true;
        edtAccountingSystemID.Focus();
      }
      else if (tcCompanySetup.SelectedTabPage == tabAccountingSystemDatabaseLocation) 
      {
        SetHeader("Database Location", "Please provide information on how to link to the Accouting System.");
        btnBack.Enabled = true;
        btnNext.Enabled = true;
        // SQL-database systems use the server group, and the others use the data folder, so just
        // one input area is enabled.
        edtPervasiveSQLDataFolder.Enabled = !AccountingSystemType.IsSQLDatabase(_AccountingSystemID);
        grpSQLServer.Enabled = !edtPervasiveSQLDataFolder.Enabled;

        if (edtPervasiveSQLDataFolder.Enabled) edtPervasiveSQLDataFolder.Focus(); else edtServerName.Focus();
      }
      else if (tcCompanySetup.SelectedTabPage == tabSelectCashbooks) 
      {
        // The company is built or refreshed from the connection fields before validation, because
        // the connection test runs on the company's accounting system.
        CreateCompany();
        if (!ValidateDatabase()) {
          SetActivePage(--tcCompanySetup.SelectedTabPageIndex);
          return;
        }
        SetHeader("Select Cashbooks", "Please select the cashbooks that you want to link.");
        btnBack.Enabled = true;
        btnNext.Enabled = true;

        // Ensure pending screen updates
        Application.DoEvents();
        // Runs only when a reload is pending, so going Back and Next again keeps earlier ticks and
        // bank choices.
        LoadCashbooks();
        gvCashbooks.Focus();
      }
      else if (tcCompanySetup.SelectedTabPage == tabCompanyDetails) 
      {
        if (!ValidateSelectedCashbooks()) {
          SetActivePage(--tcCompanySetup.SelectedTabPageIndex);
          return;
        }
        SetHeader("Verify Company", "Please verify the company information.");
        btnBack.Enabled = true;
        btnNext.Enabled = true;
        btnNext.Text = "Link";

        // The summary grid gets a fresh filtered copy on each visit, so edits made here never
        // reach the selection grid.
        grdSelectedCashbooks.DataSource = GetSelectedCashbooks();
        LoadCompanyDetails();
        edtCompanyName.Focus();
      }
      else if (tcCompanySetup.SelectedTabPage == tabFinished) 
      {
        // Saving happens on entry to the Finished page. Afterwards Back and Next are disabled, so
        // the link cannot be saved twice.
        if (!LinkNewCompany()) {
          SetActivePage(--tcCompanySetup.SelectedTabPageIndex);
          return;
        }
        SetHeader("Finished", "The company has been linked to the Cashbook Utility.");
        btnBack.Enabled = false;
        btnNext.Enabled = false;
        btnCancel.Text = "Close";
        btnCancel.DialogResult = DialogResult.OK;
        btnCancel.Focus();
      }
    }

    /// <summary>
    /// Saves the company first, then one bank account per ticked cashbook through a single
    /// BankAccount instance. BankAccountSeq is set back to 0 before each row's fields are filled
    /// and saved. Returns true in every case.
    /// </summary>
    private bool LinkNewCompany()
    {
      BankAccount bankAccount;

      _Company.Save();

      // Now save the cashbooks
      DataTable selectedCashbooks = GetSelectedCashbooks();
      bankAccount = new BankAccount(_Company);
      foreach (DataRow dr in selectedCashbooks.Rows) 
      {
        bankAccount.BankAccountSeq = 0;
        bankAccount.GLAccountNumber = dr["GLAccountCode"].ToString();
        // Example: a masked GL number and the description "Main Bank" give "<masked number> Main
        // Bank". The file name segment keeps the unmasked number.
        bankAccount.AccountName = _Company.AccountingSystem.MaskGlAccountNumber(bankAccount.GLAccountNumber) + " " + dr["Description"].ToString();
        bankAccount.FileNameSegment = bankAccount.GLAccountNumber;
        bankAccount.BankSeq = TStringConverter.StringToInt(dr["BankSeq"].ToString());
        bankAccount.Save();
      }
      return true;
    }

    /// <summary>
    /// Copy keeps the schema and Rows.Clear empties it; then each row whose AddCashbook converts to
    /// true is imported. The view's DataSource is read as a DataView over the table bound in
    /// LoadCashbooks.
    /// </summary>
    private DataTable GetSelectedCashbooks()
    {
      DataTable result = ((DataView)gvCashbooks.DataSource).Table.Copy();
      result.Rows.Clear();
      foreach (DataRow dr in ((DataView)gvCashbooks.DataSource).Table.Rows) 
      {
        if (TStringConverter.StringToBool(dr["AddCashbook"].ToString())) result.ImportRow(dr);
      }
      return result;
    }

    private bool ValidateSelectedCashbooks()
    {
      // No cashbooks were loaded, so Next is refused without a message; LoadCashbooks has already
      // explained why.
      if (gvCashbooks.DataSource == null) return false;

      // Check that all selected cashbooks are linked to a bank
      foreach (DataRow dr in ((DataView)gvCashbooks.DataSource).Table.Rows) 
      {
        if (TStringConverter.StringToBool(dr["AddCashbook"].ToString()))
        {
          // A ticked row whose BankSeq converts to 0, including one with no bank chosen, blocks
          // the whole selection.
          if (TStringConverter.StringToInt(dr["BankSeq"].ToString()) == 0)
          {
            MessageBox.Show("Not all selected Cashbooks have been linked to a Bank.", "Error");
            return false;
          }
        }
      }
      return true;
    }

    /// <summary>
    /// Checks only the inputs of the active mode, then tests the connection with the values
    /// CreateCompany has just copied.
    /// </summary>
    private bool ValidateDatabase()
    {
      if (!AccountingSystemType.IsSQLDatabase(_AccountingSystemID))
      {
        // Check that all fields have been set
        if (edtPervasiveSQLDataFolder.Text.Length == 0)
        {
          MessageBox.Show("Please specify the Pervasive.SQL (Accounting System) Data folder.", "Error");
          return false;
        }
      }
      else
      {
        // Check that all fields have been set
        if ((edtDatabaseName.Text.Length == 0) || (edtServerName.Text.Length == 0))
        {
          MessageBox.Show("Please specify the SQL Server Server Name and Database Name.", "Error");
          return false;
        }      
      }

      // Check that we can connect
      if (!_Company.AccountingSystem.TestDatabaseConnection())
      {
        MessageBox.Show("Unable to connect to the database. Please verify that the database information is correct.", "Error");
        return false;
      }
      return true;
    }

    private void LoadCompanyDetails()
    {
      // Load Company Details
      if ((!_ReLoadCashbooks) && (edtCompanyName.Text.Length > 0)) return;

      _Company.AccountingSystem.LoadCompanyDetailsFromAccountingSystem();
      edtCompanyName.Text = _Company.CompanyName;
      edtTransferGLAccountNumber.Text = _Company.TransferGlAccountNumber;
      lblTransferGLAccountNumber.Text = _Company.AccountingSystem.GetGlAccountDescription(edtTransferGLAccountNumber.Text);
    }

    private void LoadCashbooks()
    {
      if (!_ReLoadCashbooks) return;
      
      // Set up list of available banks
      DataTable c = _Company.AccountingSystem.GetCashbooks();
      // An empty result clears the grid but leaves the reload flag set, so the next visit to the
      // page queries again.
      if (c.Rows.Count == 0)
      {
        grdCashbooks.DataSource = null;
        MessageBox.Show("There are no Cashbooks in the selected Database. Please verify that the database location information is correct.");
        return;
      }
      grdCashbooks.DataSource = c;
      // Goes through the property, but setting false does not touch the company name.
      ReLoadCashbooks = false;
    }

    private void CreateCompany()
    {
      // Reuses the current company unless a new accounting system cleared it. Connection fields
      // are copied on every call, so edits made after going Back take effect.
      if (_Company == null) _Company = new Company(_AccountingSystemID, _AccessDatabaseConnection);
      _Company.DatabasePath = edtPervasiveSQLDataFolder.Text;
      _Company.ServerName   = edtServerName.Text;
      _Company.DatabaseName = edtDatabaseName.Text;
      _Company.UserName     = edtUserName.Text;
      _Company.UserPassword = edtPassword.Text;
      _Company.OnWriteMessage += new TWriteMessage(_AccessDatabaseConnection.WriteMessage);
    }

    private void SetHeader(string APageHeading, string APageDescription)
    {
      lblPageHeading.Text = APageHeading;
      lblPageDescription.Text = APageDescription;
    }

    private void btnBack_Click(object sender, System.EventArgs e)
    {
      // The pre-decrement changes the tab index first, so SetActivePage receives the new index.
      SetActivePage(--tcCompanySetup.SelectedTabPageIndex);
    }

    private void btnNext_Click(object sender, System.EventArgs e)
    {
      SetActivePage(++tcCompanySetup.SelectedTabPageIndex);
    }

    /// <summary>
    /// Changing the system discards the company and forces a reload. A null selection keeps the
    /// previous ID but disables Next.
    /// </summary>
    private void edtAccountingSystemID_EditValueChanged(object sender, System.EventArgs e)
    {
      _Company = null;
      ReLoadCashbooks = true;
      if (edtAccountingSystemID.EditValue != null)
        _AccountingSystemID = TStringConverter.StringToByte(edtAccountingSystemID.EditValue.ToString());
      btnNext.Enabled = (edtAccountingSystemID.EditValue == null) ? false : true;
    }

    /// <summary>
    /// Starts in the folder last picked, which is stored in the registry, and stores the new choice
    /// only when the dialog is not cancelled.
    /// </summary>
    private void edtPervasiveSQLDataFolder_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
      // Locate PervasiveSQL Database Folder
      fbdLocateDatabaseFolder.SelectedPath = RegistryHelperFunctions.GetRegistryStringValue("fbdLocateDatabaseFolder", "");

      if (fbdLocateDatabaseFolder.ShowDialog() == DialogResult.Cancel) return;
      edtPervasiveSQLDataFolder.Text = fbdLocateDatabaseFolder.SelectedPath;
      RegistryHelperFunctions.SetRegistryStringValue("fbdLocateDatabaseFolder", fbdLocateDatabaseFolder.SelectedPath);
    }

    private void edtPervasiveSQLDataFolder_EnabledChanged(object sender, System.EventArgs e)
    {
      lblPervasiveSQLDataFolder.Enabled = edtPervasiveSQLDataFolder.Enabled;
    }

    /// <summary>
    /// Picking a bank for a row also ticks that row for linking.
    /// </summary>
    private void edtBankSeq_EditValueChanged(object sender, System.EventArgs e)
    {
      // Set AddCashbook field when Bank is changed
      DataRow focusedRow = gvCashbooks.GetDataRow(gvCashbooks.FocusedRowHandle);
      if (focusedRow != null) focusedRow["AddCashbook"] = 1;
    }

    /// <summary>
    /// Shared by the data folder and all four server fields, so any connection change leads to
    /// fresh cashbooks and company details.
    /// </summary>
    private void edtPervasiveSQLDataFolder_EditValueChanged(object sender, System.EventArgs e)
    {
      // Reload Cashbooks if the link to the database changes
      ReLoadCashbooks = true;
    }

    /// <summary>
    /// The lookup returns the chosen code and updates descr by reference. The flag stays set while
    /// the editor text is written, so EditValueChanged does not replace the company value.
    /// </summary>
    private void edtTransferGLAccountNumber_Properties_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
      _LookingupTransferGLAccountNumber = true;
      string descr = lblTransferGLAccountNumber.Text;
      _Company.TransferGlAccountNumber = _Company.AccountingSystem.LookupGlAccountCode(edtTransferGLAccountNumber.Text, ref descr, GridLayoutHelperFunctions.FormatGridLayoutFileName("GLLookup"), 0);
      btnNext.Focus();
      lblTransferGLAccountNumber.Text = descr;
      edtTransferGLAccountNumber.Text = _Company.TransferGlAccountNumber;
      _LookingupTransferGLAccountNumber = false;
    }

    private void edtTransferGLAccountNumber_EditValueChanged(object sender, System.EventArgs e)
    {
      if (_LookingupTransferGLAccountNumber) return;
      _Company.TransferGlAccountNumber = edtTransferGLAccountNumber.Text;
    }

    /// <summary>
    /// Completes the typed number through the accounting system, writes it back under the flag only
    /// if it differs, and then shows its description. An empty description marks the code invalid,
    /// and the company's value is then cleared while the editor keeps the text.
    /// </summary>
    private void edtTransferGLAccountNumber_Leave(object sender, System.EventArgs e)
    {
      _Company.TransferGlAccountNumber = _Company.AccountingSystem.AutoCompleteGlAccountNumber(_Company.TransferGlAccountNumber);
      if (_Company.TransferGlAccountNumber.CompareTo(edtTransferGLAccountNumber.Text) != 0)
      {
        _LookingupTransferGLAccountNumber = true;
        edtTransferGLAccountNumber.Text = _Company.TransferGlAccountNumber;
        _LookingupTransferGLAccountNumber = false;
      }
      lblTransferGLAccountNumber.Text = _Company.AccountingSystem.GetGlAccountDescription(_Company.TransferGlAccountNumber);

      if (lblTransferGLAccountNumber.Text.Length == 0)
      {
        lblTransferGLAccountNumber.Text = "Invalid GL Account Code: " + _Company.TransferGlAccountNumber;
        _Company.TransferGlAccountNumber = "";
      }
    }

    private void edtCompanyName_EditValueChanged(object sender, System.EventArgs e)
    {
      // Text changes that come before CreateCompany, such as the blanking done by ReLoadCashbooks,
      // have no company to update.
      if (_Company == null) return;
      _Company.CompanyName = edtCompanyName.Text;
    }
  }
}
