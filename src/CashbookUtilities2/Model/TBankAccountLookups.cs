/*
 * Fills DevExpress lookup editors with the company's bank accounts sorted by name, headed by an
 * "All Bank Accounts" row whose BankAccountSeq is 0. The LookUpEdit overload fills the editor's
 * Properties through the repository-item overload and then selects the given account.
 */
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace CashbookUtilities2.Model
{
    public static class TBankAccountLookups
    {
        private static DataTable BankAccounts(Company company)
        {
            DataTable dataTable = company.AccessDatabaseConnection.GetDataTableFmt(
                "select BankAccountSeq, AccountName from tblBankAccount where CompanyGuid={0} order by AccountName",
                company.AccessDatabaseConnection.SQLFormatGUID(company.CompanyGuid));
            // The 0 row is inserted at position 0 after the sorted query, so it always shows
            // first; 0 is also the value LoadRules accepts as a rule for every account.
            DataRow allRow = dataTable.NewRow();
            allRow["BankAccountSeq"] = 0;
            allRow["AccountName"] = "All Bank Accounts";
            dataTable.Rows.InsertAt(allRow, 0);
            return dataTable;
        }

        public static void LoadItemLookUpEdit(RepositoryItemLookUpEdit itemLookUpEdit, Company company, int bankAccountSeq)
        {
            itemLookUpEdit.DataSource = BankAccounts(company);
            itemLookUpEdit.ValueMember = "BankAccountSeq";
            itemLookUpEdit.DisplayMember = "AccountName";
            itemLookUpEdit.Columns.Clear();
            itemLookUpEdit.Columns.Add(new LookUpColumnInfo("AccountName", 150, "Bank Account"));
        }

        public static void LoadItemLookUpEdit(LookUpEdit lookUpEdit, Company company, int bankAccountSeq)
        {
            LoadItemLookUpEdit(lookUpEdit.Properties, company, bankAccountSeq);
            // Passing 0 selects the "All Bank Accounts" row.
            lookUpEdit.EditValue = bankAccountSeq;
        }
    }
}
