/*
 * Edits one auto-allocation rule held as row 0 of dsCompany.tblAutoAllocationEditor. On Load the
 * form fills its lookups and the table for DescriptionMapSeq, then either adds a blank row or
 * copies the row's columns into the editors. Picking a type in edtMapTypeGDC stores the code in
 * _MapTypeGDC and calls EnableDisable, which shows or enables the fields that apply to that code.
 * Save checks the input with AllowSave, writes every editor back into row 0, sends it through the
 * table adapter and sets DialogResult to OK. Company must be set before the form loads, because
 * Load reads Company.AccountingSystem.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using landanix.Tools.StringConverter;


namespace CashbookUtilities2.Forms
{
    public partial class frmAutoAllocationEditor : DevExpress.XtraEditors.XtraForm
    {
        #region Fields
        /// <summary>
        /// Set only by edtMapTypeGDC_EditValueChanged. Until that first runs it is null, so
        /// EnableDisable matches no type code but still enables Save, since null is not equal to
        /// "".
        /// </summary>
        private string _MapTypeGDC;
        private bool _AllowMapTypeGDCChange = true;
        #endregion

        #region Properties
        public string AccountNumber
        {
            get
            {
                return edtMapAccountCode.EditValue.ToString();
            }
            set
            {
                edtMapAccountCode.EditValue = value;
            }
        }

        public bool AllowMapTypeGDCChange
        {
            get
            {
                return _AllowMapTypeGDCChange;
            }
            set
            {
                _AllowMapTypeGDCChange = value;
                // The lookup and its label are disabled together, so a caller can lock the type
                // while the rest of the form stays editable.
                edtMapTypeGDC.Enabled = value;
                lblMapTypeGDC.Enabled = value;
            }
        }

        public int BankAccountId { get; set; }

        public int BranchId { get; set; }

        public Model.Company Company { get; set; }

        public int DescriptionMapSeq { get; set; }

        public string DescriptionText
        {
            get
            {
                return edtDescription.EditValue.ToString();
            }
            set
            {
                edtDescription.EditValue = value;
            }
        }

        public string MapTypeGDC
        {
            get
            {
                return _MapTypeGDC;
            }
            set
            {
                edtMapTypeGDC.EditValue = value;
            }
        }

        public int TaxType
        {
            get
            {
                return TStringConverter.StringToInt(edtTaxType.EditValue.ToString());
            }
            set
            {
                edtTaxType.EditValue = value;
            }
        }

        #endregion

        public frmAutoAllocationEditor()
        {
            InitializeComponent();
        }

        private void frmAutoAllocationEditor_Load(object sender, EventArgs e)
        {
            // The three lookups are filled before the row values are copied into them below.
            Model.Mapping.MappedTransactionType.LoadItemLookUpEdit(edtMapTypeGDC);
            Company.AccountingSystem.TaxTable.LoadItemLookUpEdit(edtTaxType);
            Model.TBankAccountLookups.LoadItemLookUpEdit(edtBankAccountSeq, Company, BankAccountId);
            // The adapter's connection is pointed at the application connection string before Fill
            // uses it.
            this.tblAutoAllocationEditorTableAdapter.Connection.ConnectionString = Tools.ApplicationConnectionStringFunctions.ApplicationConnectionString;
            // The designer sets ClearBeforeFill, so after this call the table holds only the rows
            // returned for DescriptionMapSeq.
            this.tblAutoAllocationEditorTableAdapter.Fill(dsCompany.tblAutoAllocationEditor, DescriptionMapSeq);
            // A sequence of zero or less means a new rule. Adding an empty row gives btnSave_Click
            // a row 0 to write into, and its Added state makes Update insert it rather than update
            // it.
            if (DescriptionMapSeq <= 0)
            {
                dsCompany.tblAutoAllocationEditorRow NewRow = (dsCompany.tblAutoAllocationEditorRow)dsCompany.tblAutoAllocationEditor.NewRow();
                dsCompany.tblAutoAllocationEditor.AddtblAutoAllocationEditorRow(NewRow);
            }
            else
            {
                // Editing an existing rule reads only the first row the fill returned.
                edtDescription.EditValue = dsCompany.tblAutoAllocationEditor.Rows[0]["DescriptionText"];
                edtReplaceWithText.EditValue = dsCompany.tblAutoAllocationEditor.Rows[0]["ReplaceWithText"];
                edtMapAccountCode.EditValue = dsCompany.tblAutoAllocationEditor.Rows[0]["MapAccountCode"];
                edtTaxType.EditValue = TStringConverter.StringToInt(dsCompany.tblAutoAllocationEditor.Rows[0]["TaxType"].ToString());
                edtBankAccountSeq.EditValue = dsCompany.tblAutoAllocationEditor.Rows[0]["BankAccountSeq"];
                edtCutStart.EditValue = dsCompany.tblAutoAllocationEditor.Rows[0]["CutStart"] ?? 0;
                edtCutLength.EditValue = dsCompany.tblAutoAllocationEditor.Rows[0]["CutLength"] ?? 0;
            }
            EnableDisable();
        }

        private void EnableDisable()
        {
            // The Replace With Text pair is moved onto the Account Number slot, so whichever of
            // the two is visible sits in the same place.
            edtReplaceWithText.Left = edtMapAccountCode.Left;
            lblReplaceWithText.Left = edtMapAccountCode.Left;
            edtReplaceWithText.Top = edtMapAccountCode.Top;
            lblReplaceWithText.Top = lblMapAccountCode.Top;

            // Type "4" swaps the account editor for the replace-text editor.
            edtReplaceWithText.Visible = _MapTypeGDC == "4";
            lblReplaceWithText.Visible = edtReplaceWithText.Visible;
            edtMapAccountCode.Visible = !edtReplaceWithText.Visible;
            lblMapAccountCode.Visible = edtMapAccountCode.Visible;

            // Codes G, D and C enable the account code. Only G enables bank account and tax type.
            // Codes 2 and 3 enable the cut fields. Code 5 disables the description, and an empty
            // code disables Save.
            edtMapAccountCode.Enabled = _MapTypeGDC == "G" || _MapTypeGDC == "D" || _MapTypeGDC == "C";
            lblMapAccountCode.Enabled = edtMapAccountCode.Enabled;

            btnSave.Enabled = _MapTypeGDC != "";
            edtBankAccountSeq.Enabled = _MapTypeGDC == "G";
            lblBankAccountSeq.Enabled = edtBankAccountSeq.Enabled;
            edtTaxType.Enabled = _MapTypeGDC == "G";
            lblTaxType.Enabled = edtTaxType.Enabled;

            //Cut description enabled
            edtCutStart.Enabled = _MapTypeGDC == "2" || _MapTypeGDC == "3";
            lblCutStart.Enabled = edtCutStart.Enabled;
            edtCutLength.Enabled = edtCutStart.Enabled;
            lblCutLength.Enabled = edtCutStart.Enabled;
            btnCalcCut.Enabled = edtCutStart.Enabled;
            edtDescription.Enabled = _MapTypeGDC != "5";
        }

        private void edtMapTypeGDC_EditValueChanged(object sender, EventArgs e)
        {
            _MapTypeGDC = (string)edtMapTypeGDC.EditValue;
            EnableDisable();
            // Type 5 puts fixed placeholder text in the now-disabled description, which also meets
            // the non-empty description check in AllowSave.
            if (_MapTypeGDC == "5") //remove extra spaces
                edtDescription.Text = "<Remove extra spaces>";
        }

        /// <summary>
        /// Picks the account lookup by type code: "T" returns an empty string, "D" looks up a
        /// customer, "C" looks up a supplier, and any other code looks up a GL account. Only the GL
        /// lookup can fill ADescription.
        /// </summary>
        private string LookupAccountCode(string AGDC, string ACurrentValue, ref string ADescription, int branchId)
        {
            if (AGDC == "T")
                return "";
            else if (AGDC == "D")
                return Company.AccountingSystem.LookupCustomerAccountCode(ACurrentValue, "", branchId);
            else if (AGDC == "C")
                return Company.AccountingSystem.LookupSupplierAccountCode(ACurrentValue, "", branchId);
            else
                return Company.AccountingSystem.LookupGlAccountCode(ACurrentValue, ref ADescription, "", branchId);
        }

        private void edtMapAccountCode_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (_MapTypeGDC.Length == 0)
            {
                MessageBox.Show("Please select the GDC value first.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                edtMapTypeGDC.Focus();
            }
            else
            {
                if (_MapTypeGDC == "T")
                    return;
                String LDescription = "";
                // The looked-up code replaces the editor value, and the returned description is
                // not used.
                edtMapAccountCode.EditValue = LookupAccountCode(_MapTypeGDC, (string)edtMapAccountCode.EditValue, ref LDescription, BranchId);
            }
        }

        private void btnCalcCut_Click(object sender, EventArgs e)
        {
            if (edtDescription.SelectionLength == 0)
            {
                MessageBox.Show("First select the part of the description that you want to cut.", "Calc", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // SelectionStart counts from zero, and Cut From is stored counting from one. For
                // example, selecting "ABC" in "XXABCYY" gives SelectionStart 2 and SelectionLength
                // 3, so Cut From is 3 and Cut Length is 3. Both spin editors accept only 1 to 200.
                edtCutStart.EditValue = edtDescription.SelectionStart + 1;
                edtCutLength.EditValue = edtDescription.SelectionLength;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!AllowSave())
                return;
            // Every column is written whatever the type code, so values in disabled editors are
            // saved as they stand.
            dsCompany.tblAutoAllocationEditor.Rows[0]["CompanyGuid"] = Company.CompanyGuid;
            dsCompany.tblAutoAllocationEditor.Rows[0]["MapTypeGDC"] = _MapTypeGDC;
            dsCompany.tblAutoAllocationEditor.Rows[0]["DescriptionText"] = edtDescription.EditValue;
            dsCompany.tblAutoAllocationEditor.Rows[0]["ReplaceWithText"] = edtReplaceWithText.EditValue;
            dsCompany.tblAutoAllocationEditor.Rows[0]["MapAccountCode"] = edtMapAccountCode.EditValue;
            dsCompany.tblAutoAllocationEditor.Rows[0]["TaxType"] = edtTaxType.EditValue;
            dsCompany.tblAutoAllocationEditor.Rows[0]["BankAccountSeq"] = edtBankAccountSeq.EditValue;
            // The spin editors hold decimal values, which are cast to int for the columns.
            dsCompany.tblAutoAllocationEditor.Rows[0]["CutStart"] = (int)edtCutStart.Value;
            dsCompany.tblAutoAllocationEditor.Rows[0]["CutLength"] = (int)edtCutLength.Value;
            // Update persists row 0 as an insert or an update, depending on the row's state.
            tblAutoAllocationEditorTableAdapter.Update(dsCompany.tblAutoAllocationEditor);
            this.DialogResult = DialogResult.OK;
        }

        private bool AllowSave()
        {
            // A description is required for every type. An account code is required only for types
            // G, D and C, which are the types that enable the account lookup.
            if ((edtDescription.EditValue == null) || (edtDescription.EditValue.ToString().Length == 0))
            {
                MessageBox.Show("Please enter a description.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            if (_MapTypeGDC == "G" || (_MapTypeGDC == "D") || (_MapTypeGDC == "C"))
                if ((edtMapAccountCode.EditValue == null) || (edtMapAccountCode.EditValue.ToString().Length == 0))
                {
                    MessageBox.Show("Please select an Account Code.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            return true;
        }

    }
}
