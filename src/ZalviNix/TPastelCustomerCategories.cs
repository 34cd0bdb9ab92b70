/*
 * Reads the customer categories from a Pastel database into a DataTable, using the connection
 * passed to the constructor.
 */
using System.Data;
using landanix.Database;
using landanix.BtLibA.Pastel;

namespace ZalviNix
{
  public class TPastelCustomerCategories
  {
    TPastelDatabaseConnection _PastelDatabaseConnection;
    public TPastelDatabaseConnection PastelDatabaseConnection
    {
      get { return _PastelDatabaseConnection; }
    }

    public TPastelCustomerCategories(TPastelDatabaseConnection APastelDatabaseConnection)
    {
      _PastelDatabaseConnection = APastelDatabaseConnection;
    }

    public DataTable CustomerCategoriesAsDataTable()
    {
      TBtQuery Query = new TBtQuery(_PastelDatabaseConnection.DatabaseConnection);
      // Each call builds a new query on the stored connection and returns a newly opened table, so
      // no rows are cached between calls.
      return Query.Open("CustomerCategories", "");
    }
  }
}
