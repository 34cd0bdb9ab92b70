/*
 * Binds a DataGridViewComboBoxColumn to lookup rows read from a table, with one overload for an
 * SqlDbDatabaseConnection and one for a TOLEDBDatabaseConnection that differ only in the query
 * class they build. Each overload names its query "qry" plus the column name, opens a select of
 * the value and display columns sorted by the display column, and passes the query's table to
 * ConfigureCombo. The query object is returned so the caller keeps hold of what backs the column's
 * list.
 */
using landanix.Database;
using System.Windows.Forms;

namespace landanix.Database {
    /// <summary>
    /// Tools to support a DataGridView.
    /// </summary>
    public static class TDataGridViewTools {
        /// <summary>
        /// Create a combo box in DataGridView for column with SQL Connection
        /// </summary>
        public static  TSQLQuery CreateComboColumn(DataGridView AGridList,
                                        DataGridViewComboBoxColumn AComboColumn,
                                        string ADisplayMember,
                                        string AValueMember,
                                        string ATableName,
                                        SqlDbDatabaseConnection ASqlDBDatabaseConnection) {
            // For a column named "State" the query is named "qryState".
            TSQLQuery LSQLQry = new TSQLQuery("qry" + AComboColumn.Name, ASqlDBDatabaseConnection);
            // With value "Id", display "Name" and table "Region" this runs "select Id, Name from
            // Region order by Name", so the list appears sorted by its shown text.
            LSQLQry.OpenQuery("select " + AValueMember + ", " + ADisplayMember + " from " + ATableName + " order by " + ADisplayMember);
            ConfigureCombo(AComboColumn, ADisplayMember, AValueMember, LSQLQry.Query);
            return LSQLQry;
        }
        /// <summary>
        /// Creates a combo box in DataGridView for column with OLDB Connection
        /// </summary>
        public static TOLEDBQuery CreateComboColumn(DataGridView AGridList,
                                        DataGridViewComboBoxColumn AComboColumn,
                                        string ADisplayMember,
                                        string AValueMember,
                                        string ATableName,
                                        TOLEDBDatabaseConnection AOLEDBDatabaseConnection) {
            TOLEDBQuery LOLEDBQry = new TOLEDBQuery("qry" + AComboColumn.Name, AOLEDBDatabaseConnection);
            LOLEDBQry.OpenQuery("select " + AValueMember + ", " + ADisplayMember + " from " + ATableName + " order by " + ADisplayMember);
            // The table is read only after OpenQuery, so the combo gets the rows just selected.
            ConfigureCombo(AComboColumn, ADisplayMember, AValueMember, LOLEDBQry.Query);
            return LOLEDBQry;
        }
        /// <summary>
        /// Internal method to configure combo in DataGridView
        /// </summary>
        private static void ConfigureCombo(DataGridViewComboBoxColumn AComboColumn, string ADisplayMember, string AValueMember, System.Data.DataTable ADataSource) {
            AComboColumn.DataSource = ADataSource;
            // Binding the column to a grid field with the value column's name lets each cell's
            // value be matched against ValueMember and shown through DisplayMember.
            AComboColumn.DataPropertyName = AValueMember;
            AComboColumn.DisplayMember = ADisplayMember;
            AComboColumn.ValueMember = AValueMember;
        }
    }
}
