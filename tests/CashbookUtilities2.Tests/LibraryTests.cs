/*
 * Checks the shared library helpers the importers rely on: the CSV reader's handling of quoted
 * commas and blank lines, and the string and date conversions used for bank amounts and dates.
 */
using System;
using System.IO;
using landanix.ImportExport;
using landanix.Tools.DateTimeTools;
using landanix.Tools.StringConverter;
using Xunit;

namespace CashbookUtilities2.Tests
{
    public class LibraryTests
    {
        [Fact]
        public void CsvFileKeepsQuotedDelimitersInsideTheirCell()
        {
            var fileName = Path.GetTempFileName();
            // The blank middle line is skipped, so the two records sit at indexes 0 and 1.
            File.WriteAllLines(fileName, new[] { "2024/01/31,\"Shop, Cape Town\",-12.50", "", "2024/02/01,Salary,1000.00" });
            var csv = new TImportExportCSVFile(fileName) { NumberOfColumns = 3 };

            csv.Import();

            Assert.Equal(2, csv.RecordCount());
            Assert.Equal("Shop, Cape Town", csv.GetCellValue(0, 1));
            Assert.Equal("-12.50", csv.GetCellValue(0, 2));
            Assert.Equal("Salary", csv.GetCellValue(1, 1));
        }

        [Fact]
        public void ImporterConversionsReadBankAmountsAndDates()
        {
            // A trailing minus sign is moved to the front before parsing.
            Assert.Equal("-150.25", TStringConverter.MoveSignToFront("150.25-"));
            Assert.Equal(-150.25, TStringConverter.StringToDouble(TStringConverter.MoveSignToFront("150.25-")));
            // Text that cannot be parsed converts to 0 rather than throwing.
            Assert.Equal(0, TStringConverter.StringToDouble("not a number"));
            Assert.Equal(new DateTime(2024, 3, 7), TDateTimeTools.yyyymmddToDate("20240307"));
            // The string is read day first, so 07/03/2024 is 7 March.
            Assert.Equal(new DateTime(2024, 3, 7), TDateTimeTools.StringDMYToDateTime("07/03/2024"));
        }
    }
}
