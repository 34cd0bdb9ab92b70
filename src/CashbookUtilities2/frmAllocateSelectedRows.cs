/*
 * Collects allocation details (a GDC code, description, account number, tax type and reference)
 * and exposes them through properties. Company must be set before the form loads, because the Load
 * handler fills the GDC and tax lookups and caps description and reference lengths from that
 * company's accounting system. Choosing a GDC enables the account field, whose button runs a
 * customer, supplier or GL lookup picked by the code. The tax type is cached in a field on each
 * change, not read from the editor.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Windows.Forms;


using DevExpress.XtraEditors;

using EvbeVia;
using EvbeVia.Allocations;
using TelneMex;

using landanix.Tools.StringConverter;

#endregion


namespace CashbookUtilities2
    {
    public partial class frmAllocateSelectedRows : XtraForm
        {
        /// <summary>
        /// Must be assigned before the form is shown; Load uses it without a null check.
        /// </summary>
        private TCompany _Company;
        public TCompany Company
            {
            get { return _Company; }
            set { _Company = value; }
            }
        public frmAllocateSelectedRows()
            {
            InitializeComponent();
            }

        private void frmAllocateSelectedRows_Load(object sender, EventArgs e)
            {
            TGDC.LoadItemLookUpEdit(edtGDC);
            _Company.AccountingSystem.TAXTable.LoadItemLookUpEdit(edtTaxType);

            edtDescription.Properties.MaxLength = AccountingSystemType.MaxDescriptionLength(_Company.AccountingSystemID);
            edtReference.Properties.MaxLength = AccountingSystemType.MaxReferenceLength(_Company.AccountingSystemID);
            }

        public string GDC
            {
            // Empty editors read back as "" rather than null, so callers can test Length.
            get { return (edtGDC.EditValue == null ? "" : edtGDC.EditValue.ToString()); }
            set { edtGDC.EditValue = value; }
            }
        public string Description
            {
            get { return (edtDescription.EditValue == null ? "" : edtDescription.EditValue.ToString()); }
            set { edtDescription.EditValue = value; }
            }
        public string AccountNumber
            {
            get { return (edtAccountNumber.EditValue == null ? "" : edtAccountNumber.EditValue.ToString()); }
            set { edtAccountNumber.EditValue = value; }
            }

        /// <summary>
        /// -1 means no tax type; the setter only writes the editor, and this field follows through
        /// edtTaxType_EditValueChanged.
        /// </summary>
        private int _TaxType = -1;
        public int TaxType
            {
            get { return _TaxType; }
            set { edtTaxType.EditValue = value; }
            }
        public string Reference
            {
            get { return (edtReference.EditValue == null ? "" : edtReference.EditValue.ToString()); }
            set { edtReference.EditValue = value; }
            }

        /// <summary>
        /// "D" routes to the customer lookup, "C" to supplier and "T" returns ""; any other code
        /// goes to GL, the only lookup that can fill ADescription.
        /// </summary>
        private string LookupAccountCode(string AGDC, string ACurrentValue, ref string ADescription)
            {
            // Look up account code
            if (AGDC == "T") return ""; // Don't do anything
            if (AGDC == "D") return _Company.AccountingSystem.LookupCustomerAccountCode(ACurrentValue, "");
            if (AGDC == "C") return _Company.AccountingSystem.LookupSupplierAccountCode(ACurrentValue, "");
            return _Company.AccountingSystem.LookupGLAccountCode(ACurrentValue, ref ADescription, "");
            }

        private void edtMapAccountCode_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
            {
            if (GDC.Length == 0)
                {
                MessageBox.Show("Please select the GDC value first.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                edtGDC.Focus();
                return ;
                }

            // Returning early keeps the current value, where LookupAccountCode would blank it.
            if (GDC == "T") return;
            string Description = "";
            // The GL description returned by reference is discarded; only the code is stored.
            edtAccountNumber.EditValue = LookupAccountCode(GDC, (string)edtAccountNumber.EditValue, ref Description);
            }

        private void edtGDC_EditValueChanged(object sender, EventArgs e)
            {
            edtAccountNumber.Enabled = true;
            }

        private void edtTaxType_EditValueChanged(object sender, EventArgs e)
            {
            if (edtTaxType.EditValue == null)
                {
                _TaxType = -1;
                return;
                }

            // An edit value of 3 becomes "3" and then 3.
            _TaxType = TStringConverter.StringToInt(edtTaxType.EditValue.ToString());
            }
        }
    }
