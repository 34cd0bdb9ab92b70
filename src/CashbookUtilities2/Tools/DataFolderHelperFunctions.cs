/*
 * Works out where the database file and the per-user data folders live, combining registry values
 * with defaults under the user's Documents folder. ApplicationDatabaseLocation uses a custom file
 * named in the registry when that file exists. Otherwise it joins the data folder with the
 * registry's database name. The data folder comes from the registry only if that path is rooted
 * and writable. Several getters create missing folders as a side effect of being read.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace CashbookUtilities2.Tools;

public static class DataFolderHelperFunctions
{
    public const string DatabaseFileName = "CashbookUtilities.mdb";

    public static string ApplicationBaseFolder => Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

    public static string ApplicationDatabaseLocation
    {
        get
        {
            string databaseCustomFileName = LoadCustomDatabaseFileName();
            // A blank custom value, or one naming a missing file, falls back to the normal
            // location.
            return File.Exists(databaseCustomFileName) ? 
                databaseCustomFileName : GetDatabaseFullPathFileName();
        }
    }

    public static string CommonDataPath
    {
        get
        {
            // SpecialFolder.Personal is the user's Documents folder, and reading this property
            // creates the subfolder if needed.
            string result = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"Evreza\Evreza Cashbook Utility Version 2");
            if (!Directory.Exists(result)) Directory.CreateDirectory(result);
            return result;
        }
    }

    private static string LoadCustomDatabaseFileName() => RegistryHelperFunctions.GetRegistryStringValue("CustomDatabaseLocation", "").Trim();

    private static string GetDatabaseFullPathFileName()
    {
        string dataPath = GetDataPath();
        // If the registry's database name is itself rooted, Path.Combine returns it unchanged and
        // dataPath is ignored.
        return Path.Combine(dataPath, RegistryHelperFunctions.GetRegistryStringValue("DatabaseName", DatabaseFileName));
    }

    private static string GetDataPath()
    {
        string dataPath = GetDataPathFromRegistryOfDefault();

        // A path with neither a drive colon nor a UNC double backslash is treated as relative to
        // the executable's folder, so "Data" becomes "<app folder>\Data".
        bool isLocalPath = !dataPath.Contains(":") && !dataPath.Contains(@"\\");

        if (isLocalPath) dataPath = Path.Combine(ApplicationBaseFolder, dataPath);

        return dataPath;
    }

    public static string GetDataPathFromRegistryOfDefault()
    {
        string dataPathDefault = Path.Combine(CommonDataPath, "Database");
        string dataPath = RegistryHelperFunctions.GetRegistryStringValue("Database", dataPathDefault);
        // Both a relative registry value and an unwritable folder fall back to the default under
        // Documents.
        if (!Path.IsPathRooted(dataPath)) dataPath = dataPathDefault;
        if (!HasAccessToPath(dataPath)) dataPath = dataPathDefault;
        if (!Directory.Exists(dataPath)) Directory.CreateDirectory(dataPath);
        return dataPath;
    }

    public static bool EnsureDataPathExists()
    {
        string dataPath = GetDataPathFromRegistryOfDefault();
        if (Directory.Exists(dataPath)) return true;

        try
        {
            Directory.CreateDirectory(dataPath);
            return true;
        }
        catch (Exception exception)
        {
            MessageBox.Show($"Unable to create database folder.\r\n\r\n{exception.Message}\r\n\r\nPlease ensure that the user has access to '{dataPath}'.",
                "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }
    }

    private static bool HasAccessToPath(string path)
    {
        // A folder that does not exist yet counts as no access, so it also falls back to the
        // default.
        if (!Directory.Exists(path)) return false;

        string testFileName = Path.Combine(path, "write-test.txt");
        try
        {
            File.WriteAllText(testFileName, "test");
            return true;
        }
        catch
        {
            return false;
        }
        finally
        {
            // The probe file is removed whether the write succeeded or not.
            if (File.Exists(testFileName)) File.Delete(testFileName);
        }
    }

    public static string CombineWithApplicationRootPath(string thisPath) => Path.Combine(ApplicationBaseFolder, thisPath);
}
