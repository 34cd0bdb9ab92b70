/*
 * Builds a Jet OLE DB connection string whose data source is the resolved database path in double
 * quotes.
 */
namespace CashbookUtilities2.Tools;

public static class ApplicationConnectionStringFunctions
{
    public static string ApplicationConnectionString => @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" +
                                                       $"\"{DataFolderHelperFunctions.ApplicationDatabaseLocation}\"";
}
