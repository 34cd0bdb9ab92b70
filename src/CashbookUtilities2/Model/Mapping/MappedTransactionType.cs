/*
 * Lists the types a mapping rule can have as code and description pairs, held in two parallel
 * arrays that must stay matched by index. It loads them into a DevExpress LookUpEdit that stores
 * the code and shows the description.
 */
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace CashbookUtilities2.Model.Mapping
{
    public static class MappedTransactionType
    {
        private static readonly string[] MapTypes = { "G", "T", "D", "C", "1", "2", "3", "4", "5" };
        private static readonly string[] MapTypeDescriptions =
            { "General Ledger", "Transfers", "Customers", "Suppliers", "Auto Hold", "Remove Text", "Keep Text", "Replace Text", "Remove extra spaces" };

        /// <summary>
        /// Only the four allocation codes pass through; the text and hold types such as "1" or "5",
        /// and any other value, give an empty string.
        /// </summary>
        public static string MapTypeGDCToGDCString(string mapTypeGDC) => mapTypeGDC is "G" or "T" or "D" or "C" ? mapTypeGDC : "";

        public static void LoadItemLookUpEdit(LookUpEdit lookUpEdit)
        {
            var dataTable = new DataTable("MappedTransactionType");
            dataTable.Columns.Add("MapTypeGDC", typeof(string));
            dataTable.Columns.Add("Description", typeof(string));
            for (int i = 0; i < MapTypes.Length; i++) dataTable.Rows.Add(MapTypes[i], MapTypeDescriptions[i]);
            lookUpEdit.Properties.DataSource = dataTable;
            lookUpEdit.Properties.ValueMember = "MapTypeGDC";
            lookUpEdit.Properties.DisplayMember = "Description";
            lookUpEdit.Properties.Columns.Clear();
            lookUpEdit.Properties.Columns.Add(new LookUpColumnInfo("Description", 100, "Description"));
        }
    }
}
