/*
 * Groups an accounting-system table and a bank table in one DataSet, with adapters that fill them.
 * The accounting-system table and its adapter are built from shared dsCompany base classes, which
 * are given a table name, a column description and a select statement. The bank table and its
 * adapter are the dsCompany types, reused as they are.
 */
using System.Data;

namespace CashbookUtilities2
{
    public class dsCompanySetup : DataSet
    {
        public dsCompanySetup()
        {
            DataSetName = "dsCompanySetup";
            // The property initializers below run before this constructor body, so both tables
            // already exist when they are added here.
            Tables.AddRange(new DataTable[] { tblAccountingSystem, tblBank });
        }

        public tblAccountingSystemDataTable tblAccountingSystem { get; } = new tblAccountingSystemDataTable();
        public dsCompany.tblBankDataTable tblBank { get; } = new dsCompany.tblBankDataTable();

        public class tblAccountingSystemDataTable : dsCompany.AccessDataTable<DataRow>
        {
            public tblAccountingSystemDataTable() : base("tblAccountingSystem", "AccountingSystemID:Byte AccountingSystemName")
            {
            }

            /// <summary>
            /// Rows.Find searches by primary key, so it works only if the base constructor has set
            /// one.
            /// </summary>
            public DataRow FindByAccountingSystemID(byte AccountingSystemID) => Rows.Find(AccountingSystemID);
        }
    }
}

namespace CashbookUtilities2.dsCompanySetupTableAdapters
{
    public class tblAccountingSystemTableAdapter : dsCompanyTableAdapters.AccessTableAdapter
    {
        public tblAccountingSystemTableAdapter() : base(new dsCompanySetup.tblAccountingSystemDataTable(), "tblAccountingSystem", "select * from tblAccountingSystem")
        {
        }

        public int Fill(dsCompanySetup.tblAccountingSystemDataTable dataTable) => FillTable(dataTable);
    }

    public class tblBankTableAdapter : dsCompanyTableAdapters.tblBankTableAdapter
    {
    }
}
