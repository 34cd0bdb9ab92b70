using System;
using System.Data;

namespace landanix.Database
{
    /// <summary>
    /// Collection of methods that operate on a DataTable
    /// </summary>
    public static class DataTableTools
    {
        /// <summary>
        /// Returns a Data Table containing the Specified Values and Format for use as a combo list datasource. 
        /// </summary>
        public static DataTable ItemsAsDataTable(string ATableName, int[] AValues, string[] AText)
        {
            // Values and text are paired by index, so a mismatch is rejected before any table is
            // built. Null arrays throw here.
            if (AValues.Length != AText.Length)
                throw new Exception("The Values and Text parameters for method ItemsAsDataTable must be the same length.");

            DataTable LDataTable = new DataTable(ATableName);

            LDataTable.Columns.Add(new DataColumn("Value", Type.GetType("System.Int32")));
            LDataTable.Columns.Add(new DataColumn("Text", Type.GetType("System.String")));

            // Row i holds AValues[i] and AText[i]. Empty arrays give the two columns and no rows.
            for (int i = 0; i < AValues.Length; i++)
                LDataTable.Rows.Add(new object[] { AValues[i], AText[i] });

            return LDataTable;
        }
    }
}
