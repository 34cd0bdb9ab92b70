/*
 * Makes sure the database folder and file exist, copying a template database that ships beside the
 * executable when the file is missing. Failures are shown in message boxes and returned as false
 * rather than thrown.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace CashbookUtilities2.Tools;

public static class DatabaseUtilityFunctions
{
    public static bool CheckDatabaseExists()
    {
        try
        {
            if (!DataFolderHelperFunctions.EnsureDataPathExists()) return false;
            // The folder check runs first because File.Copy throws if the target folder is
            // missing.
            return EnsureDatabaseExists();
        }
        catch (Exception exception)
        {
            string message = $"Could not create Database file or folder.\r\n\r\n{exception.Message}";
            LoggingFunctions.WriteLog($"ERROR: {message}");
            MessageBox.Show(message, @"Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }
    }

    private static bool EnsureDatabaseExists()
    {
        var newFullDatabaseFileName = DataFolderHelperFunctions.ApplicationDatabaseLocation;
        try
        {
            if (File.Exists(newFullDatabaseFileName)) return true;
            string databaseSourceFolder = Path.Combine(DataFolderHelperFunctions.ApplicationBaseFolder, "Database", DataFolderHelperFunctions.DatabaseFileName);
            // The template is looked for in a "Database" subfolder of the application folder, then
            // in "Data". If neither exists, File.Copy throws and the catch shows the error.
            if (!File.Exists(databaseSourceFolder)) databaseSourceFolder = Path.Combine(DataFolderHelperFunctions.ApplicationBaseFolder, "Data", DataFolderHelperFunctions.DatabaseFileName);
            File.Copy(databaseSourceFolder, newFullDatabaseFileName);
            return true;
        }
        catch (Exception exception)
        {
            MessageBox.Show($"Unable to create database.\r\n\r\n{exception.Message}\r\n\r\nPlease ensure that the user has access to '{newFullDatabaseFileName}'.",
                "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }
    }
}
