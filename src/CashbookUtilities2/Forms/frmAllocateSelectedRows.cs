/*
 * Dialog that collects one allocation: GDC, account number, description, tax type and reference.
 * The caller reads the values back through the form's properties. Company must be set before
 * showing, because Load fills the tax lookup and sets field length limits from its accounting
 * system. The account number stays disabled until a GDC is chosen. Its button then opens the
 * lookup that matches that GDC.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using landanix.Tools.StringConverter;
using CashbookUtilities2.Model;

namespace CashbookUtilities2.Forms
{
    public partial class frmAllocateSelectedRows : DevExpress.XtraEditors.XtraForm
    {
        public frmAllocateSelectedRows()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Holds the chosen tax type. The value -1 means none, and TaxType returns -1 until the tax
        /// lookup changes.
        /// </summary>
        private int _TaxType = -1;

        private void frmAllocateSelectedRows_Load(object sender, EventArgs e)
        {
            TelneMex.TGDC.LoadItemLookUpEdit(edtGDC);

            Company.AccountingSystem.TaxTable.LoadItemLookUpEdit(edtTaxType);

            // max lengths
            edtDescription.Properties.MaxLength = CashbookUtilities2.AccountingSystem.AccountingSystemType.MaxDescriptionLength(Company.AccountingSystemId);
            edtReference.Properties.MaxLength = CashbookUtilities2.AccountingSystem.AccountingSystemType.MaxReferenceLength(Company.AccountingSystemId);
        }

        // property for form retrieval of account number
        public string AccountNumber
        {
            set => edtAccountNumber.EditValue = value;
            get => edtAccountNumber.EditValue == null ? "" : edtAccountNumber.EditValue.ToString();
        }

        public int BranchId { get; set; }

        public Company Company { get; set; }

        public string Description
        {
            set => edtDescription.EditValue = value;
            get => edtDescription.EditValue == null ? "" : edtDescription.EditValue.ToString();
        }

        // property for form retrieval of GDC value
        public string GDC
        {
            set => edtGDC.EditValue = value;
            get => edtGDC.EditValue == null ? ""
                    : edtGDC.EditValue.ToString();
        }

        // property for form retrieval of reference
        public string Reference
        {
            set => edtReference.EditValue = value;
            get => edtReference.EditValue == null ? "" : edtReference.EditValue.ToString();
        }

        // property for form retrieval of tax type
        public int TaxType
        {
            // Setting writes to the lookup, and _TaxType updates when that raises
            // EditValueChanged. Reading returns the field, not the lookup's value.
            set => edtTaxType.EditValue = value;
            get => _TaxType;
        }

        // lookup account code
        private string LookupAccountCode(string AGDC, string ACurrentValue, ref string ADescription, int branchId)
        {
            if (AGDC == "T")
                return "";
            if (AGDC == "D")
                return Company.AccountingSystem.LookupCustomerAccountCode(ACurrentValue, "", branchId);
            if (AGDC == "C")
                return Company.AccountingSystem.LookupSupplierAccountCode(ACurrentValue, "", branchId);
            return Company.AccountingSystem.LookupGlAccountCode(ACurrentValue, ref ADescription, "", branchId);
        }

        private void edtMapAccountCode_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // lookup account code
            if (GDC.Length == 0)
            {
                MessageBox.Show("Please select the GDC value first.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                edtGDC.Focus();
            }
            else
            {
                // T has no account to look up, so the button does nothing and the field keeps its
                // value.
                if (GDC == "T")
                    return;

                string ADescription = "";
                edtAccountNumber.EditValue = LookupAccountCode(GDC, (string)edtAccountNumber.EditValue, ref ADescription, BranchId);
            }
        }

        private void edtGDC_EditValueChanged(object sender, EventArgs e)
        {
            edtAccountNumber.Enabled = true;
        }

        /// <summary>
        /// A null value resets the field to -1. Any other value goes through its string form; for
        /// example, 3 becomes "3" and then 3.
        /// </summary>
        private void edtTaxType_EditValueChanged(object sender, EventArgs e)
        {
            if (edtTaxType.EditValue == null)
                _TaxType = -1;
            else
                _TaxType = TStringConverter.StringToInt(edtTaxType.EditValue.ToString());
        }
    }
}
