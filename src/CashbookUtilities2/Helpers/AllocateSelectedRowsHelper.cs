using System.Data;
using System.Windows.Forms;
using CashbookUtilities2.dsCompanyTableAdapters;
using CashbookUtilities2.Forms;
using CashbookUtilities2.Model;
using DevExpress.XtraGrid.Views.Grid;
using landanix.Tools.StringConverter;

namespace CashbookUtilities2.Helpers;

/// <summary>
/// Applies one allocation, entered once in frmAllocateSelectedRows, to every selected statement row
/// and then saves the transaction table. Only the fields the dialog filled in overwrite a row, so
/// blank fields leave each row's own values in place.
/// </summary>
public static class AllocateSelectedRowsHelper
{
    public static void Allocate(GridView gvStatement, Company company, tblTransactionTableAdapter tblTransactionTableAdapter, dsCompany dsMain, int branchId)
    {
        int[] rowSelected = gvStatement.GetSelectedRows();
        if (rowSelected.Length == 0)
        {
            MessageBox.Show("Please select at least one Transaction row.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return;
        }

        using var allocateSelectedRows = new frmAllocateSelectedRows { Company = company, BranchId = branchId };
        if (allocateSelectedRows.ShowDialog() == DialogResult.Cancel) return;

        foreach (int rowHandle in rowSelected)
        {
            DataRow currentRow = gvStatement.GetDataRow(rowHandle);
            // Row handles with no data row behind them are skipped.
            if (currentRow == null) continue;
            if (allocateSelectedRows.GDC.Length > 0) currentRow["GDC"] = allocateSelectedRows.GDC;
            if (allocateSelectedRows.Description.Length > 0) currentRow["Description"] = allocateSelectedRows.Description;
            if (allocateSelectedRows.AccountNumber.Length > 0) currentRow["AccountNumber"] = allocateSelectedRows.AccountNumber;
            // A TaxType of -1 means no tax type was chosen, so the rows keep their tax type and
            // tax amount.
            if (allocateSelectedRows.TaxType > -1)
            {
                currentRow["TaxType"] = allocateSelectedRows.TaxType;
                // Tax is recalculated from each row's own Amount, so rows with different amounts
                // get different tax amounts under the same tax type.
                currentRow["TaxAmount"] = company.AccountingSystem.TaxTable.CalcTaxPortion(TStringConverter.StringToFloat(currentRow["Amount"].ToString()), allocateSelectedRows.TaxType, true);
            }
            if (allocateSelectedRows.Reference.Length > 0) currentRow["Reference"] = allocateSelectedRows.Reference;
        }

        // One Update after the loop saves every changed row in tblTransaction, including changes
        // made before this call.
        tblTransactionTableAdapter.Update(dsMain.tblTransaction);
    }
}
