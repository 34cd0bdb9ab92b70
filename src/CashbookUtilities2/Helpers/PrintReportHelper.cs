using System.Collections.Generic;
using System.Data;
using CashbookUtilities2.Model;
using DevExpress.LookAndFeel;
using DevExpress.XtraGrid.Views.Grid;
using landanix.PrintDocument;

namespace CashbookUtilities2.Helpers;

/// <summary>
/// Prints the statement grid as fixed-width text on landscape pages: the company and bank account,
/// a blank line, column headings, then one line per visible row. Headings and rows use the same
/// column widths, so they stay aligned only in the monospace font set below. A printer error is
/// shown as a warning instead of being thrown.
/// </summary>
public static class PrintReportHelper
{
    public static void PrintReport(dsCompany.tblTransactionDataTable tblTransaction, GridView gvStatement, UserLookAndFeel lookAndFeel, Company company, BankAccount bankAccount)
    {
        var lines = new List<string>
        {
            "Company: " + company.CompanyName,
            bankAccount.PrintText(),
            "",
            $"{"Date",-10} {"Reference",-15} {"Description",-36} {"GDC",-3} {"Account",-10} {"Tax",3} {"Tax Amount",11} {"Amount",11}"
        };
        // Visible indexes are turned into row handles, so the output follows the grid's current
        // sorting and filtering. Rows without a data row are left out.
        for (int i = 0; i < gvStatement.RowCount; i++)
        {
            DataRow row = gvStatement.GetDataRow(gvStatement.GetRowHandle(i));
            if (row == null) continue;
            lines.Add($"{row["TrnDate"],-10:dd/MM/yyyy} {row["Reference"],-15} {row["Description"],-36} {row["GDC"],-3} {row["AccountNumber"],-10} " +
                      $"{row["TaxType"],3} {row["TaxAmount"],11:0.00} {row["Amount"],11:0.00}");
        }

        try
        {
            var printText = new LandscapePrintText { LinesToPrint = lines.ToArray(), DocumentTitle = "Statement Transactions" };
            // A monospace font is needed so the padded columns line up.
            printText.PrintFont = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 8);
            printText.Print("Statement Transactions");
        }
        catch (System.Drawing.Printing.InvalidPrinterException exception)
        {
            System.Windows.Forms.MessageBox.Show(exception.Message, "Print", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
        }
    }

    /// <summary>
    /// Turns on landscape in the constructor for the document the base class prints.
    /// </summary>
    private sealed class LandscapePrintText : TPrintText
    {
        public LandscapePrintText() => _PrintDocument.DefaultPageSettings.Landscape = true;
    }
}
