/*
 * Edits one auto-allocation row in a dialog. On load it fills the lookups, then loads the row
 * whose id is DescriptionMapSeq, or adds a blank row when that id is zero or less, and copies the
 * row's fields into the editors. Each change of the allocation type updates _MapTypeGDC and reruns
 * EnableDisable, which decides which editors are shown, enabled and required. Save checks the
 * input through AllowSave, writes the editors back into the first table row along with the company
 * guid, sends that row through the table adapter and closes with DialogResult.OK. Company must be
 * set before the form loads, because loading and saving both read it.
 */
using System;
using System.Windows.Forms;

using landanix.Tools.StringConverter;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using DRAVOTRO.PastelEvolution;

namespace CashbookUtilities2 {

  /// <remarks>
  /// To use this form, set the Company and DescriptionMapSeq properties before showing it.
  /// DescriptionMapSeq &lt;= 0 -> Create New
  /// DescriptionMapSeq &gt; 0 -> Edit Existing
  /// DescriptionMapSeq is an id column in the database. The table is used
  /// to map a word in the description to a pastel account.
  /// </remarks>
  public class frmAutoAllocationEditor : DevExpress.XtraEditors.XtraForm {
    private System.ComponentModel.IContainer components;
    private DevExpress.XtraEditors.LabelControl lblMapTypeGDC;
    private DevExpress.XtraEditors.LookUpEdit edtMapTypeGDC;
    private DevExpress.XtraEditors.SimpleButton btnSave;
    private DevExpress.XtraEditors.SimpleButton btnCancel;
    private DevExpress.XtraEditors.LookUpEdit edtTaxType;
    private DevExpress.XtraEditors.LabelControl lblTaxType;
    private DevExpress.XtraEditors.LookUpEdit edtBankAccountSeq;
    private DevExpress.XtraEditors.LabelControl lblBankAccountSeq;
    private DevExpress.XtraEditors.LabelControl lblDescription;
    private DevExpress.XtraEditors.TextEdit edtDescription;
    private DevExpress.XtraEditors.LabelControl lblMapAccountCode;
    private DevExpress.XtraEditors.ButtonEdit edtMapAccountCode;
    private DevExpress.XtraEditors.LabelControl lblCutStart;
    private DevExpress.XtraEditors.LabelControl lblCutLength;
    private DevExpress.XtraEditors.SpinEdit edtCutLength;
    private DevExpress.XtraEditors.SpinEdit edtCutStart;
    private DevExpress.XtraEditors.SimpleButton btnCalcCut;
    /// <summary>
    /// The binding source and the table adapter share the dsCompany table. The adapter fills it by
    /// id on load and writes it back on save, while the editors are filled and read by hand in
    /// code.
    /// </summary>
    private System.Windows.Forms.BindingSource tblAutoAllocationEditorBindingSource;
    private dsCompany dsCompany;
    private CashbookUtilities2.dsCompanyTableAdapters.tblAutoAllocationEditorTableAdapter tblAutoAllocationEditorTableAdapter;
    private TextEdit edtReplaceWithText;
    private LabelControl lblReplaceWithText;
    public frmAutoAllocationEditor() {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing ) {
      if( disposing ) {
        if (components != null) {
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
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      this.lblMapTypeGDC = new DevExpress.XtraEditors.LabelControl();
      this.edtMapTypeGDC = new DevExpress.XtraEditors.LookUpEdit();
      this.btnSave = new DevExpress.XtraEditors.SimpleButton();
      this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
      this.edtTaxType = new DevExpress.XtraEditors.LookUpEdit();
      this.lblTaxType = new DevExpress.XtraEditors.LabelControl();
      this.edtBankAccountSeq = new DevExpress.XtraEditors.LookUpEdit();
      this.lblBankAccountSeq = new DevExpress.XtraEditors.LabelControl();
      this.lblDescription = new DevExpress.XtraEditors.LabelControl();
      this.edtDescription = new DevExpress.XtraEditors.TextEdit();
      this.lblMapAccountCode = new DevExpress.XtraEditors.LabelControl();
      this.edtMapAccountCode = new DevExpress.XtraEditors.ButtonEdit();
      this.lblCutStart = new DevExpress.XtraEditors.LabelControl();
      this.lblCutLength = new DevExpress.XtraEditors.LabelControl();
      this.edtCutLength = new DevExpress.XtraEditors.SpinEdit();
      this.edtCutStart = new DevExpress.XtraEditors.SpinEdit();
      this.btnCalcCut = new DevExpress.XtraEditors.SimpleButton();
      this.dsCompany = new dsCompany();
      this.tblAutoAllocationEditorBindingSource = new System.Windows.Forms.BindingSource(this.components);
      this.tblAutoAllocationEditorTableAdapter = new CashbookUtilities2.dsCompanyTableAdapters.tblAutoAllocationEditorTableAdapter();
      this.edtReplaceWithText = new DevExpress.XtraEditors.TextEdit();
      this.lblReplaceWithText = new DevExpress.XtraEditors.LabelControl();
      ((System.ComponentModel.ISupportInitialize)(this.edtMapTypeGDC.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtTaxType.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtBankAccountSeq.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtDescription.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtMapAccountCode.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtCutLength.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtCutStart.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dsCompany)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tblAutoAllocationEditorBindingSource)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtReplaceWithText.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // lblMapTypeGDC
      // 
      this.lblMapTypeGDC.Location = new System.Drawing.Point(13, 13);
      this.lblMapTypeGDC.Name = "lblMapTypeGDC";
      this.lblMapTypeGDC.Size = new System.Drawing.Size(99, 13);
      this.lblMapTypeGDC.TabIndex = 0;
      this.lblMapTypeGDC.Text = "Auto Allocation Type";
      // 
      // edtMapTypeGDC
      // 
      this.edtMapTypeGDC.EditValue = "";
      this.edtMapTypeGDC.Location = new System.Drawing.Point(13, 32);
      this.edtMapTypeGDC.Name = "edtMapTypeGDC";
      this.edtMapTypeGDC.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.edtMapTypeGDC.Properties.NullText = "";
      this.edtMapTypeGDC.Size = new System.Drawing.Size(144, 20);
      this.edtMapTypeGDC.TabIndex = 1;
      this.edtMapTypeGDC.EditValueChanged += new System.EventHandler(this.edtMapTypeGDC_EditValueChanged);
      // 
      // btnSave
      // 
      this.btnSave.Location = new System.Drawing.Point(13, 299);
      this.btnSave.Name = "btnSave";
      this.btnSave.Size = new System.Drawing.Size(75, 23);
      this.btnSave.TabIndex = 10;
      this.btnSave.Text = "Save";
      this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(94, 299);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 11;
      this.btnCancel.Text = "Cancel";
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
      this.edtTaxType.TabIndex = 5;
      // 
      // lblTaxType
      // 
      this.lblTaxType.Location = new System.Drawing.Point(13, 148);
      this.lblTaxType.Name = "lblTaxType";
      this.lblTaxType.Size = new System.Drawing.Size(45, 13);
      this.lblTaxType.TabIndex = 5;
      this.lblTaxType.Text = "Tax Type";
      // 
      // edtBankAccountSeq
      // 
      this.edtBankAccountSeq.EditValue = 0;
      this.edtBankAccountSeq.Location = new System.Drawing.Point(13, 212);
      this.edtBankAccountSeq.Name = "edtBankAccountSeq";
      this.edtBankAccountSeq.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.edtBankAccountSeq.Properties.NullText = "";
      this.edtBankAccountSeq.Size = new System.Drawing.Size(283, 20);
      this.edtBankAccountSeq.TabIndex = 6;
      // 
      // lblBankAccountSeq
      // 
      this.lblBankAccountSeq.Location = new System.Drawing.Point(13, 193);
      this.lblBankAccountSeq.Name = "lblBankAccountSeq";
      this.lblBankAccountSeq.Size = new System.Drawing.Size(65, 13);
      this.lblBankAccountSeq.TabIndex = 7;
      this.lblBankAccountSeq.Text = "Bank Account";
      // 
      // lblDescription
      // 
      this.lblDescription.Location = new System.Drawing.Point(13, 58);
      this.lblDescription.Name = "lblDescription";
      this.lblDescription.Size = new System.Drawing.Size(53, 13);
      this.lblDescription.TabIndex = 8;
      this.lblDescription.Text = "Description";
      // 
      // edtDescription
      // 
      this.edtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.edtDescription.Location = new System.Drawing.Point(13, 77);
      this.edtDescription.Name = "edtDescription";
      this.edtDescription.Size = new System.Drawing.Size(283, 20);
      this.edtDescription.TabIndex = 2;
      // 
      // lblMapAccountCode
      // 
      this.lblMapAccountCode.Location = new System.Drawing.Point(13, 103);
      this.lblMapAccountCode.Name = "lblMapAccountCode";
      this.lblMapAccountCode.Size = new System.Drawing.Size(79, 13);
      this.lblMapAccountCode.TabIndex = 10;
      this.lblMapAccountCode.Text = "Account Number";
      // 
      // edtMapAccountCode
      // 
      this.edtMapAccountCode.Location = new System.Drawing.Point(13, 122);
      this.edtMapAccountCode.Name = "edtMapAccountCode";
      this.edtMapAccountCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.edtMapAccountCode.Size = new System.Drawing.Size(143, 20);
      this.edtMapAccountCode.TabIndex = 3;
      this.edtMapAccountCode.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.edtMapAccountCode_ButtonClick);
      // 
      // lblCutStart
      // 
      this.lblCutStart.Location = new System.Drawing.Point(13, 240);
      this.lblCutStart.Name = "lblCutStart";
      this.lblCutStart.Size = new System.Drawing.Size(44, 13);
      this.lblCutStart.TabIndex = 12;
      this.lblCutStart.Text = "Cut From";
      // 
      // lblCutLength
      // 
      this.lblCutLength.Location = new System.Drawing.Point(118, 240);
      this.lblCutLength.Name = "lblCutLength";
      this.lblCutLength.Size = new System.Drawing.Size(53, 13);
      this.lblCutLength.TabIndex = 13;
      this.lblCutLength.Text = "Cut Length";
      // 
      // edtCutLength
      // 
      this.edtCutLength.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.edtCutLength.Location = new System.Drawing.Point(118, 259);
      this.edtCutLength.Name = "edtCutLength";
      this.edtCutLength.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.edtCutLength.Properties.IsFloatValue = false;
      this.edtCutLength.Properties.Mask.EditMask = "N00";
      this.edtCutLength.Properties.MaxValue = new decimal(new int[] {
            200,
            0,
            0,
            0});
      this.edtCutLength.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.edtCutLength.Size = new System.Drawing.Size(100, 20);
      this.edtCutLength.TabIndex = 8;
      // 
      // edtCutStart
      // 
      this.edtCutStart.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.edtCutStart.Location = new System.Drawing.Point(13, 259);
      this.edtCutStart.Name = "edtCutStart";
      this.edtCutStart.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.edtCutStart.Properties.IsFloatValue = false;
      this.edtCutStart.Properties.Mask.EditMask = "N00";
      this.edtCutStart.Properties.MaxValue = new decimal(new int[] {
            200,
            0,
            0,
            0});
      this.edtCutStart.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.edtCutStart.Size = new System.Drawing.Size(100, 20);
      this.edtCutStart.TabIndex = 7;
      // 
      // btnCalcCut
      // 
      this.btnCalcCut.Location = new System.Drawing.Point(221, 257);
      this.btnCalcCut.Name = "btnCalcCut";
      this.btnCalcCut.Size = new System.Drawing.Size(75, 23);
      this.btnCalcCut.TabIndex = 9;
      this.btnCalcCut.Text = "Calc";
      this.btnCalcCut.Click += new System.EventHandler(this.btnCalcCut_Click);
      // 
      // dsCompany
      // 
      this.dsCompany.DataSetName = "dsCompany";
      this.dsCompany.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
      // 
      // tblAutoAllocationEditorBindingSource
      // 
      this.tblAutoAllocationEditorBindingSource.DataMember = "tblAutoAllocationEditor";
      this.tblAutoAllocationEditorBindingSource.DataSource = this.dsCompany;
      // 
      // tblAutoAllocationEditorTableAdapter
      // 
      this.tblAutoAllocationEditorTableAdapter.ClearBeforeFill = true;
      // 
      // edtReplaceWithText
      // 
      this.edtReplaceWithText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.edtReplaceWithText.Location = new System.Drawing.Point(162, 122);
      this.edtReplaceWithText.Name = "edtReplaceWithText";
      this.edtReplaceWithText.Size = new System.Drawing.Size(283, 20);
      this.edtReplaceWithText.TabIndex = 4;
      // 
      // lblReplaceWithText
      // 
      this.lblReplaceWithText.Location = new System.Drawing.Point(162, 103);
      this.lblReplaceWithText.Name = "lblReplaceWithText";
      this.lblReplaceWithText.Size = new System.Drawing.Size(88, 13);
      this.lblReplaceWithText.TabIndex = 16;
      this.lblReplaceWithText.Text = "Replace With Text";
      // 
      // frmAutoAllocationEditor
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(308, 341);
      this.Controls.Add(this.edtReplaceWithText);
      this.Controls.Add(this.lblReplaceWithText);
      this.Controls.Add(this.btnCalcCut);
      this.Controls.Add(this.edtCutStart);
      this.Controls.Add(this.edtCutLength);
      this.Controls.Add(this.lblCutLength);
      this.Controls.Add(this.lblCutStart);
      this.Controls.Add(this.edtMapAccountCode);
      this.Controls.Add(this.lblMapAccountCode);
      this.Controls.Add(this.edtDescription);
      this.Controls.Add(this.lblDescription);
      this.Controls.Add(this.lblBankAccountSeq);
      this.Controls.Add(this.edtBankAccountSeq);
      this.Controls.Add(this.lblTaxType);
      this.Controls.Add(this.edtTaxType);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnSave);
      this.Controls.Add(this.edtMapTypeGDC);
      this.Controls.Add(this.lblMapTypeGDC);
      this.Name = "frmAutoAllocationEditor";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Auto Allocation Editor";
      this.Load += new System.EventHandler(this.frmAutoAllocationEditor_Load);
      ((System.ComponentModel.ISupportInitialize)(this.edtMapTypeGDC.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtTaxType.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtBankAccountSeq.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtDescription.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtMapAccountCode.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtCutLength.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtCutStart.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dsCompany)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tblAutoAllocationEditorBindingSource)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtReplaceWithText.Properties)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    /// <summary>
    /// Must be set before Load, because the tax lookup, the bank account lookup, the account code
    /// lookups and the saved CompanyGuid all dereference it.
    /// </summary>
    TCompany _Company;
    private bool _AllowMapTypeGDCChange = true;
    /// <summary>
    /// Zero or less makes Load add a new row. A positive value is the id passed to the adapter's
    /// Fill.
    /// </summary>
    int _DescriptionMapSeq;
    /// <summary>
    /// Holds the current allocation type code. It changes only in edtMapTypeGDC_EditValueChanged,
    /// and every enable rule and save check reads the selector through this copy.
    /// </summary>
    string _MapTypeGDC;
    #region Set_Get Methods
    public TCompany Company {
      get { return _Company; }
      set { _Company = value; }
    }
    public int DescriptionMapSeq {
      get { return _DescriptionMapSeq; }
      set { _DescriptionMapSeq = value; }
    }
    /// <summary>
    /// The setter writes only to the editor. The field follows through the EditValueChanged
    /// handler, so the getter shows the new value only after that event has run.
    /// </summary>
    public string MapTypeGDC {
      get { return _MapTypeGDC; }
      set { edtMapTypeGDC.EditValue = value; }
    }
    /// <summary>
    /// Locks the type selector and its label, so a caller can open the editor with a fixed type.
    /// </summary>
    public bool AllowMapTypeGDCChange {
      get { return _AllowMapTypeGDCChange; }
      set {
        _AllowMapTypeGDCChange = value;
        edtMapTypeGDC.Enabled = value;
        lblMapTypeGDC.Enabled = value;
      }
    }
    /// <summary>
    /// DescriptionText, AccountNumber and TaxType read and write the editors directly, not the
    /// dataset row, so they also report edits that are not yet saved.
    /// </summary>
    public string DescriptionText {
      get { return edtDescription.EditValue.ToString(); }
      set { edtDescription.EditValue = value; }
    }
    public string AccountNumber {
      get { return edtMapAccountCode.EditValue.ToString(); }
      set { edtMapAccountCode.EditValue = value; }
    }
    public int TaxType {
      get { return TStringConverter.StringToInt(edtTaxType.EditValue.ToString()); }
      set { edtTaxType.EditValue = value; }
    }
    #endregion Set_Get methods


    #region Show Data On Form

    #region Interface for Callers

    #endregion Interface for Callers

    #region Private Methods
    /// <summary>
    /// The lookups are filled first so that values copied from the row can match an item. Setting
    /// edtMapTypeGDC here fires its change handler, which sets _MapTypeGDC. EnableDisable is still
    /// called at the end so that a new row, whose type may never change, also gets its controls
    /// set.
    /// </summary>
    private void frmAutoAllocationEditor_Load(object sender, EventArgs e) {
      TMappedTransactionType.LoadItemLookUpEdit(edtMapTypeGDC);
      _Company.AccountingSystem.TAXTable.LoadItemLookUpEdit(edtTaxType);
      TBankAccountLookups.LoadItemLookUpEdit(edtBankAccountSeq, _Company);

      this.tblAutoAllocationEditorTableAdapter.Fill(this.dsCompany.tblAutoAllocationEditor,_DescriptionMapSeq);
      // A new record gets one blank typed row so that btnSave_Click always has a Rows[0] to write
      // into. The editors keep their designer defaults.
      if (_DescriptionMapSeq <= 0) {
        dsCompany.tblAutoAllocationEditorRow NewRow = (dsCompany.tblAutoAllocationEditorRow)this.dsCompany.tblAutoAllocationEditor.NewRow();
        this.dsCompany.tblAutoAllocationEditor.AddtblAutoAllocationEditorRow(NewRow);
      } else {
        // An existing record is expected to be the first row returned by Fill.
        this.edtMapTypeGDC.EditValue = this.dsCompany.tblAutoAllocationEditor.Rows[0]["MapTypeGDC"].ToString();
        this.edtDescription.EditValue = this.dsCompany.tblAutoAllocationEditor.Rows[0]["DescriptionText"];
        this.edtReplaceWithText.EditValue = this.dsCompany.tblAutoAllocationEditor.Rows[0]["ReplaceWithText"];
        this.edtMapAccountCode.EditValue = this.dsCompany.tblAutoAllocationEditor.Rows[0]["MapAccountCode"];
        this.edtTaxType.EditValue = TStringConverter.StringToInt(this.dsCompany.tblAutoAllocationEditor.Rows[0]["TaxType"].ToString());
        this.edtBankAccountSeq.EditValue = this.dsCompany.tblAutoAllocationEditor.Rows[0]["BankAccountSeq"];
        // Cut positions that are null in the database are shown as 0.
        this.edtCutStart.EditValue= !(this.dsCompany.tblAutoAllocationEditor.Rows[0]["CutStart"] is DBNull)? this.dsCompany.tblAutoAllocationEditor.Rows[0]["CutStart"]:0;
        this.edtCutLength.EditValue=!(this.dsCompany.tblAutoAllocationEditor.Rows[0]["CutLength"] is DBNull)? this.dsCompany.tblAutoAllocationEditor.Rows[0]["CutLength"]:0;
      }

      this.EnableDisable();
    }

    /// <summary>
    /// The replace text editor and the account code editor are placed in the same spot, and only
    /// one is visible: type "4" shows the replace text. For example, type "G" shows and enables the
    /// account code, bank account and tax type and disables the cut fields. Type "2" or "3" enables
    /// only the cut fields and Calc, and an empty type disables Save.
    /// </summary>
    private void EnableDisable() {
      edtReplaceWithText.Left = edtMapAccountCode.Left;
      lblReplaceWithText.Left = edtMapAccountCode.Left;
      edtReplaceWithText.Top = edtMapAccountCode.Top;
      lblReplaceWithText.Top = lblMapAccountCode.Top;
      edtReplaceWithText.Visible = _MapTypeGDC == "4";
      lblReplaceWithText.Visible = edtReplaceWithText.Visible;
      edtMapAccountCode.Visible = !edtReplaceWithText.Visible;
      lblMapAccountCode.Visible = edtMapAccountCode.Visible;


      edtMapAccountCode.Enabled = (_MapTypeGDC == "G" || _MapTypeGDC == "D" || _MapTypeGDC == "C");
      lblMapAccountCode.Enabled = edtMapAccountCode.Enabled;
      btnSave.Enabled = !string.IsNullOrEmpty(_MapTypeGDC);
      edtBankAccountSeq.Enabled = _MapTypeGDC == "G";
      lblBankAccountSeq.Enabled = edtBankAccountSeq.Enabled;
      edtTaxType.Enabled = _MapTypeGDC == "G";
      lblTaxType.Enabled = edtTaxType.Enabled;
      edtCutStart.Enabled = _MapTypeGDC == "2" || _MapTypeGDC == "3";
      lblCutStart.Enabled = edtCutStart.Enabled;
      edtCutLength.Enabled = edtCutStart.Enabled;
      lblCutLength.Enabled = edtCutStart.Enabled;
      btnCalcCut.Enabled = edtCutStart.Enabled;
    }
    #endregion Private Methods


    #region SUPPORTING_METHODS
    /// <summary>
    /// Chooses the lookup by type. "T" returns an empty code, "D" uses the customer lookup, "C" the
    /// supplier lookup, and any other type the GL lookup, which is the only branch that fills
    /// ADescription.
    /// </summary>
    private string LookupAccountCode(string AGDC, string ACurrentValue, ref string ADescription) {
      if (AGDC == "T")
        return "";
      if (AGDC == "D")
        return this._Company.AccountingSystem.LookupCustomerAccountCode(ACurrentValue, "");
      else if (AGDC == "C")
        return this._Company.AccountingSystem.LookupSupplierAccountCode(ACurrentValue, "");
      return this._Company.AccountingSystem.LookupGLAccountCode(ACurrentValue, ref ADescription, "");
    }

    #endregion SUPPORTING_METHODS

    #endregion Show Data On Form


    #region Event Handlers
    /// <summary>
    /// Keeps _MapTypeGDC in step with the selector and applies the enable rules again.
    /// </summary>
    private void edtMapTypeGDC_EditValueChanged(object sender, EventArgs e) {
      _MapTypeGDC = (string)edtMapTypeGDC.EditValue;
      this.EnableDisable();
    }

    /// <summary>
    /// The current code is passed in as the starting value, and the code that comes back replaces
    /// it. Type "T" skips the lookup.
    /// </summary>
    private void edtMapAccountCode_ButtonClick(object sender, ButtonPressedEventArgs e) {
      if (_MapTypeGDC.Length == 0) {
        MessageBox.Show("Please select the GDC value first.", "Error", 
          MessageBoxButtons.OK, 
          MessageBoxIcon.Warning);
        edtMapTypeGDC.Focus();
        return;
      }
      if (_MapTypeGDC == "T") {
        return; //no lookup
      }
      string lDescription = "";
      edtMapAccountCode.EditValue = this.LookupAccountCode(_MapTypeGDC, 
        (string)edtMapAccountCode.EditValue, ref lDescription);
    }

    private void btnCalcCut_Click(object sender, EventArgs e) {
      if (edtDescription.SelectionLength==0) {
        MessageBox.Show("First select the part of the description that you want to cut.", "Calc", 
          MessageBoxButtons.OK, 
          MessageBoxIcon.Warning);
        return;
      }
      // SelectionStart counts from 0 but the cut start counts from 1. Selecting "ABC" in "XXABCYY"
      // gives a start of 3 and a length of 3, inside the spin editors' range of 1 to 200.
      edtCutStart.EditValue = edtDescription.SelectionStart+1;
      edtCutLength.EditValue = edtDescription.SelectionLength;
    }

    /// <summary>
    /// Values go into the first row, which Load either filled or added. Update then inserts a new
    /// row or updates the existing one, depending on its row state. Setting DialogResult closes the
    /// modal form with OK.
    /// </summary>
    private void btnSave_Click(object sender, EventArgs e) {
      if (!this.AllowSave()) {
        return;
      }
      this.dsCompany.tblAutoAllocationEditor.Rows[0]["CompanyGuid"]=this._Company.CompanyGuid;
      this.dsCompany.tblAutoAllocationEditor.Rows[0]["MapTypeGDC"] = this._MapTypeGDC;
      this.dsCompany.tblAutoAllocationEditor.Rows[0]["DescriptionText"] = this.edtDescription.EditValue;
      this.dsCompany.tblAutoAllocationEditor.Rows[0]["ReplaceWithText"] = this.edtReplaceWithText.EditValue;
      this.dsCompany.tblAutoAllocationEditor.Rows[0]["MapAccountCode"] = this.edtMapAccountCode.EditValue;
      this.dsCompany.tblAutoAllocationEditor.Rows[0]["TaxType"] = this.edtTaxType.EditValue;
      this.dsCompany.tblAutoAllocationEditor.Rows[0]["BankAccountSeq"] = this.edtBankAccountSeq.EditValue;
      // The cut values are stored as integers even when the cut editors are disabled.
      this.dsCompany.tblAutoAllocationEditor.Rows[0]["CutStart"] = (int)this.edtCutStart.Value;
      this.dsCompany.tblAutoAllocationEditor.Rows[0]["CutLength"] = (int)this.edtCutLength.Value;

      this.tblAutoAllocationEditorTableAdapter.Update(this.dsCompany.tblAutoAllocationEditor);
      this.DialogResult = DialogResult.OK;
    }

    /// <summary>
    /// A description is always required. An account code is required only for types G, D and C, the
    /// same types for which its editor is enabled.
    /// </summary>
    private bool AllowSave() {
      if (this.edtDescription.EditValue == null || this.edtDescription.EditValue.ToString().Length==0) {
        MessageBox.Show("Please enter a description.", "ERROR", 
          MessageBoxButtons.OK, 
          MessageBoxIcon.Warning);
        return false;
      }
      if (_MapTypeGDC == "G" || _MapTypeGDC == "D" || _MapTypeGDC == "C") {
        if (this.edtMapAccountCode.EditValue == null || this.edtMapAccountCode.EditValue.ToString().Length == 0) {
          MessageBox.Show("Please select an Account Code.", "ERROR", 
            MessageBoxButtons.OK, 
            MessageBoxIcon.Warning);
          return false;
        }
      }
      return true;
    }
    #endregion Event Handlers

  }
}
