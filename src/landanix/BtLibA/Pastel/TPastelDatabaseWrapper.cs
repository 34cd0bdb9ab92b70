/*
 * Wraps one database connection to a data folder for a given version. CreateDatabaseConnection
 * runs the DDFsOK inspection on the path before it opens the database and stores the path. The
 * account checks and AddPathToFileName depend on that state until Close clears it.
 */
using System.IO;

using landanix.Database;
using landanix.Tools;

namespace landanix.BtLibA.Pastel
{
public class TPastelDatabaseConnection : landanix.Database.TDBBaseClass
{
	public TProgressBarTools ProgressBarTools {get;set;}
	public TPastelVersion PastelVersion {get;}
	public TPastelFieldNames PastelFieldNames {get;}
	public TBtDatabase DatabaseConnection {get;set;}
	/// <summary>
	/// Defaults to true and is passed to DDFsOK, so set it before calling CreateDatabaseConnection.
	/// </summary>
	public bool IsPastelPartner = true;
	public string DataPath {get;set;}

	public TPastelDatabaseConnection(TPastelVersion APastelVersion)
	{
		PastelVersion = APastelVersion;
		PastelFieldNames = new TPastelFieldNames(APastelVersion);
		ProgressBarTools = new TProgressBarTools();
	}
	public void CreateDatabaseConnection(string ADataPath)
	{
		TPastelInspection.DDFsOK(ADataPath, PastelVersion, IsPastelPartner);
		DatabaseConnection= new TBtDatabase(ADataPath);
		DataPath = ADataPath;
	}
	public void Close()
	{
		if(DatabaseConnection != null)
		{
			DatabaseConnection.CloseDB();
			DatabaseConnection = null;
			
		}
		// DataPath is cleared even when no connection was open.
		DataPath = "";
	}
	public bool IsValidGLAccountNumber(string AAccountNumber)
	{
		// The lookup field name comes from PastelFieldNames, so it follows the version given to
		// the constructor.
		return (DatabaseConnection.RecordExists("LedgerMaster", PastelFieldNames.GL_AccountNumber(), AAccountNumber));
	}
	public bool IsValidARAccountNumber(string AAccountNumber)
	{
		return (DatabaseConnection.RecordExists("CustomerMaster", PastelFieldNames.AR_AccountNumber(), AAccountNumber));
	}
	public bool IsValidAPAccountNumber(string AAccountNumber)
	{
		return (DatabaseConnection.RecordExists("SupplierMaster", PastelFieldNames.AP_AccountNumber(), AAccountNumber));
	}
	public string AddPathToFileName(string AFileName)
	{
		// Once Close has emptied DataPath, Path.Combine("", "a.dat") returns just "a.dat".
		return Path.Combine(DataPath,AFileName);
	}
}
}
