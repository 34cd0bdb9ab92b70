using System.Collections.Generic;
using System.Data;
using CashbookUtilities2.Model;
using DevExpress.LookAndFeel;
using DevExpress.XtraGrid.Views.Grid;
using landanix.PrintDocument;

namespace CashbookUtilities2.Helpers;

public static class PrintReportHelper
{
    public static void PrintReport(dsCompany.tblTransactionDataTable tblTransaction, GridView gvStatement, UserLookAndFeel lookAndFeel, Company company, BankAccount bankAccount)
    {
        var lines = new List<string>
        {
            "Company: " + company.CompanyName,
            bankAccount.PrintText(),
            "",
            $"{"Date",-10} {"Reference",-15} {"Description",-36} {"GDC",-3} {"Account",-12} {"Tax",3} {"Tax Amount",12} {"Amount",12}"
        };
        for (int i = 0; i < gvStatement.RowCount; i++)
        {
            DataRow row = gvStatement.GetDataRow(i);
            lines.Add($"{row["TrnDate"],-10:dd/MM/yyyy} {row["Reference"],-15} {row["Description"],-36} {row["GDC"],-3} {row["AccountNumber"],-12} " +
                      $"{row["TaxType"],3} {row["TaxAmount"],12:0.00} {row["Amount"],12:0.00}");
        }

        var printText = new TPrintText { LinesToPrint = lines.ToArray(), DocumentTitle = "Statement Transactions" };
        printText.PrintFont = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 8);
        printText.Print("Statement Transactions");
    }
}
