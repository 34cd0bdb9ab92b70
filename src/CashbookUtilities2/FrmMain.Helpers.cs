/*
 * Form helpers that keep the company and bank-account card views in step with the dataset and the
 * database. Deleting companies first removes each selected company's bank accounts with direct
 * SQL, then deletes its row from the view. Those row deletions reach the database only when
 * SaveCompanies pushes dsMain.tblCompany through its table adapter. Bank accounts are reloaded for
 * the current company, and the cursor helpers bracket long-running work.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Card;
using landanix.Database;

namespace CashbookUtilities2
{
    public partial class FrmMain : XtraForm, Interfaces.ILicenseDescriptor
    {
        private void RefreshData()
        {
            cvCompany.RefreshData();
            cvBankAccount.RefreshData();
        }

        private void SaveCompanies()
        {
            tblCompanyTableAdapter.Update(dsMain.tblCompany);
        }

        private void DeleteSelectedCompanies()
        {
            var selectedCompanies = cvCompany.GetSelectedRows();
            // Sorting ascending lets the reverse loop delete the highest row handle first, so
            // earlier handles do not shift; for example, selection {5, 2, 7} is deleted as 7, 5,
            // 2.
            System.Array.Sort(selectedCompanies);

            for (var i = selectedCompanies.Length - 1; i >= 0; i--)
            {
                // Bank accounts must go first because their query reads CompanyGuid from the data
                // row, which DeleteRow then removes.
                DeleteBankAcounts(i, selectedCompanies);
                DeleteCompany(i, selectedCompanies);
            }
        }

        private void DeleteBankAcounts(int i, int[] selectedCompanies)
        {
            var myConnection = GetAccessDBConnection();

            myConnection.ExecuteQueryFmt("delete from tblBankAccount where CompanyGuid={0}",
                                         myConnection.
                                             SQLFormatGUID(
                                                 cvCompany.GetDataRow(selectedCompanies[i])[
                                                     "CompanyGuid"].
                                                     ToString()));
        }

        private void DeleteCompany(int i, int[] selectedCompanies)
        {
            cvCompany.DeleteRow(selectedCompanies[i]);
        }

        private void LoadBankingAccounts()
        {
            // Clearing before filling leaves only the current company's accounts in the table.
            dsMain.tblBankAccount.Rows.Clear();
            tblBankAccountTableAdapter.Fill(dsMain.tblBankAccount, CurrentCompanyGuid());
        }

        private void StartProcessing()
        {
            Cursor = Cursors.WaitCursor;
            // DoEvents lets the cursor change paint before the caller's long-running work blocks
            // the UI thread.
            Application.DoEvents();
        }

        private void StopProcessing()
        {
            Cursor = Cursors.Default;
            Application.DoEvents();
        }

        private bool SelectedCompanies()
        {
            // True when the view has any rows at all, whichever of them are selected.
            return cvCompany.RowCount > 0;
        }

        private bool IsSelectedCompanyCompatible()
        {
            return Extensions.CompanyCardViewFunctions.IsCompanySelected(cvCompany) && CurrentCompany()?.AccountingSystem != null;
        }

        private void EnableAutoFiltersForAllBands()
        {
            // Only gvStatement is changed here.
            gvStatement.OptionsView.ShowAutoFilterRow = true;
        }

        private void ResetAutoFiltersForAllBands()
        {
            gvStatement.ActiveFilterEnabled = true;
            gvStatement.RefreshData();
        }
    }
}
