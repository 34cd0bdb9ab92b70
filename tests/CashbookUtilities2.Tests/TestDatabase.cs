/*
 * Gives each test its own Access database: Create copies the shipped database file into a new temp
 * folder, opens a Jet OLE DB connection to the copy and asserts that the upgrade succeeds before
 * returning it.
 */
using System;
using System.IO;
using CashbookUtilities2.Tools;
using landanix.Database;
using Microsoft.Win32;
using Xunit;

namespace CashbookUtilities2.Tests
{
    /// <summary>A fresh copy of the template database in a folder of its own, upgraded to the current version.</summary>
    internal static class TestDatabase
    {
        static TestDatabase()
        {
            // Runs once before the class is first used, pointing the registry helpers at a
            // separate per-user key for tests.
            RegistryHelperFunctions.RegistryKey = Registry.CurrentUser.CreateSubKey(@"Software\Evreza\Cashbook Utility 2 Tests");
        }

        public static string NewFolder()
        {
            // The GUID in "N" format (32 hex digits, no hyphens) gives each call a distinct
            // folder, so copies from different tests do not overwrite one another.
            string folder = Path.Combine(Path.GetTempPath(), "cbu-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// The quotes keep a path with spaces intact as a single Data Source value.
        /// </summary>
        public static string ConnectionString(string fileName) => $"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"{fileName}\"";

        public static TOLEDBDatabaseConnection Create()
        {
            string fileName = Path.Combine(NewFolder(), DataFolderHelperFunctions.DatabaseFileName);
            File.Copy(Path.Combine(DataFolderHelperFunctions.ApplicationBaseFolder, "Database", DataFolderHelperFunctions.DatabaseFileName), fileName);
            var connection = new TOLEDBDatabaseConnection(ConnectionString(fileName), TDatabaseType.DatabaseType.Access);
            // The connection is returned only if the upgrade reports success; otherwise the
            // assertion fails the calling test.
            Assert.True(CbuDbUpdate.UpgradeDatabaseIfNeeded(connection));
            return connection;
        }
    }
}
