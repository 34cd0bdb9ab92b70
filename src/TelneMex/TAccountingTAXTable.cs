/*
 * Keeps the tax rate table, computes the tax part of an amount and fills WinForms and DevExpress
 * lists from the table. A subclass fills TaxPercentages in LoadTaxTable, which the constructor
 * calls right after storing the connection. Rates are fractions, as shown by the display
 * multiplying by 100 and the included-tax formula dividing by rate + 1. Tax type 0 means no tax,
 * and every list starts with a "None" entry at position 0. The combo index helpers treat a combo
 * position as the tax type itself, which only fits when types run 1, 2, 3 in array order.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

using landanix.Database;

namespace TelneMex
{

    public struct TTAXPercentage
    {
        public int TaxType;
        public string TaxTypeCode;
        public string Description;
        /// <summary>
        /// Fraction, e.g. 0.15 for 15%.
        /// </summary>
        public float TAXPercentage;
    }


    public abstract class TAccountingTAXTable
    {
        protected readonly TDBBaseClass _dbDatabaseConnection;
        public TTAXPercentage[] TaxPercentages;
        public abstract void LoadTaxTable();


        public TAccountingTAXTable(TDBBaseClass dbDatabaseConnection)
        {
            _dbDatabaseConnection = dbDatabaseConnection;
            LoadTaxTable();
        }

        /// <summary>
        /// Calculate portion of amount that is taxes.
        /// </summary>
        /// <param name="amount">Amount of transaction</param>
        /// <param name="taxType">Tax Type</param>
        /// <param name="amountIncludesTax">True if amount included tax</param>
        /// <returns>0 if no tax</returns>
        public float CalcTaxPortion(float amount, int taxType, bool amountIncludesTax)
        {
            // Throws when the type is absent; otherwise FirstOrDefault returns the first entry
            // with that type.
            float taxPerC()
            {
                if (TaxPercentages.Any(a => a.TaxType == taxType) == false)
                {
                    throw new Exception($"Tax Type {taxType} not found.");
                }
                TTAXPercentage taxCode = TaxPercentages.FirstOrDefault(a => a.TaxType == taxType);
                return taxCode.TAXPercentage;
            }

            // Types of 0 or less return 0 without touching TaxPercentages, so an unknown-type
            // exception only arises for positive types.
            if (taxType <= 0)
            {
                return 0;
            }
            else
            return amountIncludesTax ? (amount - (amount / (taxPerC() + 1))) : (amount * taxPerC());
        }


        /// <summary>
        /// Narrows the amount to float, so the result carries float precision even though it
        /// returns double.
        /// </summary>
        public double CalcTAXPortion(double AAmount, int ATAXType, bool AAmountIncludesTAX) => CalcTaxPortion((float)AAmount, ATAXType, AAmountIncludesTAX);


        public void Close()
        {
            Array.Resize(ref TaxPercentages, 0);
            TaxPercentages = null;
        }


        /// <summary>
        /// Appends "None", then items numbered from 01 in array order without clearing first; e.g.
        /// "Standard" at 0.15 shows as "01 - Standard (15.00%)".
        /// </summary>
        public void LoadComboBox(ComboBox AComboBox)
        {
            int counter = 1;

            AComboBox.Items.Add("None");
            foreach (TTAXPercentage taxPercentage in TaxPercentages)
            {
                AComboBox.Items.Add(string.Format("{0} - {1} ({2}%)", counter.ToString("0#"), taxPercentage.Description,(taxPercentage.TAXPercentage * 100).ToString("#0.00")));
                counter++;
            }
        }


        /// <summary>
        /// Same items as the ComboBox overload, for a DevExpress repository combo.
        /// </summary>
        public void LoadComboBox(RepositoryItemComboBox AComboBox)
        {
            int counter = 1;

            AComboBox.Items.Add("None");
            foreach (TTAXPercentage taxPercentage in TaxPercentages)
            {
               AComboBox.Items.Add(string.Format("{0} - {1} ({2}%)", counter.ToString("0#"), taxPercentage.Description,(taxPercentage.TAXPercentage * 100).ToString("#0.00")));
                counter++;
            }
        }


        /// <summary>
        /// First row is type 0 with an empty code; each later row's description is "code -
        /// description". Rates go into a decimal column.
        /// </summary>
        public DataTable TaxTableAsDataTable()
        {
            DataTable returnValue = NewTaxDataTable();
            AddTaxRow(returnValue, 0, "", "None", 0);
            foreach (TTAXPercentage taxPercentage in TaxPercentages)
            {
                AddTaxRow(returnValue, taxPercentage.TaxType, taxPercentage.TaxTypeCode, string.Format("{0} - {1}", taxPercentage.TaxTypeCode, taxPercentage.Description), taxPercentage.TAXPercentage);
            }

            return returnValue;
        }

        /// <summary>
        /// Column names must match those created in NewTaxDataTable.
        /// </summary>
        private static void AddTaxRow(DataTable table, int taxTypeId, string taxTypeCode, string taxTypeDescription, double taxPercentage)
        {
            DataRow newRow = table.NewRow();
            newRow["TaxType"] = taxTypeId;
            newRow["TaxTypeCode"] = taxTypeCode;
            newRow["Description"] = taxTypeDescription;
            newRow["TAXPercentage"] = taxPercentage;
            table.Rows.Add(newRow);
        }


        private static DataTable NewTaxDataTable()
        {
            DataTable returnDataTable;

            returnDataTable = new DataTable("TaxTable");
            returnDataTable.Columns.Add(new DataColumn("TaxType", typeof(Int32)));
            returnDataTable.Columns.Add(new DataColumn("TaxTypeCode", typeof(string)));
            returnDataTable.Columns.Add(new DataColumn("Description", typeof(string)));
            returnDataTable.Columns.Add(new DataColumn("TAXPercentage", typeof(decimal)));

            return returnDataTable;
        }


        /// <summary>
        /// Position equals tax type; "None" gives 0 and no selection passes through as -1, which
        /// CalcTaxPortion also treats as no tax.
        /// </summary>
        public int ComboBoxIndexToTaxType(ComboBox comboBox)
        {
            if (comboBox.SelectedIndex == 0)
                return 0;
            return comboBox.SelectedIndex;
        }


        /// <summary>
        /// Inverse of ComboBoxIndexToTaxType, with the same numbering assumption.
        /// </summary>
        public int TaxTypeToComboBoxIndex(int taxType) => taxType;


        /// <summary>
        /// First type whose rate is within 0.01 (one percentage point) of taxRate, e.g. 0.149
        /// matches 0.15; 0 if none.
        /// </summary>
        public int RateToTaxType(float taxRate) => TaxPercentages.Where(lTaxPercentage => Math.Abs(lTaxPercentage.TAXPercentage - taxRate) < 0.01).Select(lTaxPercentage => lTaxPercentage.TaxType).FirstOrDefault();


        /// <summary>
        /// Returns 0 for an unknown type, whereas CalcTaxPortion throws.
        /// </summary>
        public float TaxTypeToRate(int taxType) => TaxPercentages.Where(taxPercentage => taxPercentage.TaxType == taxType).Select(taxPercentage => taxPercentage.TAXPercentage).FirstOrDefault();


        /// <summary>
        /// Binds the table with TaxType as the stored value and Description as the only shown
        /// column.
        /// </summary>
        public void LoadItemLookUpEdit(LookUpEdit itemLookUpEdit)
        {
            DataTable dataTable = TaxTableAsDataTable();

            itemLookUpEdit.Properties.DataSource = dataTable;
            itemLookUpEdit.Properties.ValueMember = "TaxType";
            itemLookUpEdit.Properties.DisplayMember = "Description";
            itemLookUpEdit.Properties.Columns.Clear();
            itemLookUpEdit.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", 100, "Description"));
        }


        /// <summary>
        /// Same binding as the LookUpEdit overload, for a DevExpress repository item.
        /// </summary>
        public void LoadItemLookUpEdit(RepositoryItemLookUpEdit itemLookUpEdit)
        {
            DataTable dataTable = TaxTableAsDataTable();

            itemLookUpEdit.DataSource = dataTable;
            itemLookUpEdit.ValueMember = "TaxType";
            itemLookUpEdit.DisplayMember = "Description";
            itemLookUpEdit.Columns.Clear();
            itemLookUpEdit.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", 100, "Description"));
        }
    }
}
