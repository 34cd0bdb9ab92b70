/*
 * Opens CustomerMaster as a DataTable, passing a Blocked = 0 filter only when blocked customers
 * are excluded, otherwise an empty filter.
 */
using System.Data;

using landanix.Database;

namespace landanix.BtLibA.Pastel
{
public static class TPastelCustomers
{
public static DataTable LoadCustomers(TBtDatabase ADatabase,bool AExcludeBlocked)
{
	TBtQuery Q = new TBtQuery(ADatabase);
	return Q.Open("CustomerMaster", !AExcludeBlocked ? "" : " @Blocked = 0 ");
}
}
}
