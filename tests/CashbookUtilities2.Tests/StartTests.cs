/*
 * Checks start-up behaviour that depends on registry values: database creation and upgrade,
 * activation, and the custom database location. Before each test, the constructor points Database
 * at a fresh folder and clears CustomDatabaseLocation. Afterwards, Dispose deletes these values
 * and the activation values, so no test sees another test's registry state. The tests read
 * locations, connection strings and activation results through the static helper classes.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using CashbookUtilities2.Interfaces;
using CashbookUtilities2.Tools;
using landanix.Database;
using Xunit;

namespace CashbookUtilities2.Tests
{
    /// <summary>What the main window does at start: database, activation, database location.</summary>
    public class StartTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own folder.
        /// </summary>
        private readonly string _folder = TestDatabase.NewFolder();

        public StartTests()
        {
            RegistryHelperFunctions.SetRegistryStringValue("Database", _folder);
            RegistryHelperFunctions.SetRegistryStringValue("CustomDatabaseLocation", "");
        }

        public void Dispose()
        {
            // Passing false means DeleteValue does not throw for a value the test never set.
            foreach (string name in new[] { "Database", "CustomDatabaseLocation", "actActivationCode", "actSerialNumber", "actCompanyName", "actExpirationDate" })
                RegistryHelperFunctions.RegistryKey.DeleteValue(name, false);
        }

        private class LicenseDescriptor : ILicenseDescriptor
        {
            /// <summary>
            /// IsActivated starts as true, so the activation test shows ProcessActivation switching
            /// it to false.
            /// </summary>
            public bool IsActivated { get; set; } = true;
            public DateTime ExpirationDate { get; set; }
        }

        [Fact]
        public void StartCreatesTheDatabaseFromTheTemplateAndUpgradesIt()
        {
            // With Database pointing at a new folder, the check reports the database as present at
            // that folder joined with DatabaseFileName.
            Assert.True(DatabaseUtilityFunctions.CheckDatabaseExists());
            Assert.Equal(Path.Combine(_folder, DataFolderHelperFunctions.DatabaseFileName), DataFolderHelperFunctions.ApplicationDatabaseLocation);

            var connection = new TOLEDBDatabaseConnection(ApplicationConnectionStringFunctions.ApplicationConnectionString, TDatabaseType.DatabaseType.Access);
            // The upgrade reports true; afterwards the database is at version 46 and holds five
            // accounting systems and ten banks in BankSeq order.
            Assert.True(CbuDbUpdate.UpgradeDatabaseIfNeeded(connection));

            Assert.Equal(46, connection.GetDBVersion());
            Assert.Equal(5, connection.RecordCount("tblAccountingSystem", ""));
            Assert.Equal(new[] { "FNB", "ABSA", "Nedbank", "Standard Bank", "Investec", "Mercantile", "Netcash", "Capitec", "BoE", "Generic" },
                connection.GetDataTable("select BankName from tblBank order by BankSeq").AsEnumerable().Select(r => (string)r["BankName"]));
            // A Bank with only its BankSeq set from the enum reads its name from the database.
            Assert.Equal("Netcash", new Bank(connection) { BankSeq = (int)Bank.BankType.btNetcash }.BankName);
        }

        [Fact]
        public void AWrongActivationCodeLeavesTheProgramInDemoMode()
        {
            RegistryHelperFunctions.SetRegistryStringValue("actActivationCode", "ABCDEF-ABCDEF-ABCDEF-ABCDEF-ABCDEF-ABCDEF-ABCDEF-ABCDEF");
            RegistryHelperFunctions.SetRegistryStringValue("actSerialNumber", "1-ABCDEFGHIJ");
            RegistryHelperFunctions.SetRegistryStringValue("actCompanyName", "Test Company");
            // The expiry is a year ahead in dd/MM/yyyy format, so the date is still in the future.
            RegistryHelperFunctions.SetRegistryStringValue("actExpirationDate", DateTime.Today.AddYears(1).ToString("dd/MM/yyyy"));
            var licenseDescriptor = new LicenseDescriptor();

            licenseDescriptor.ProcessActivation(true);

            Assert.False(licenseDescriptor.IsActivated);
        }

        [Fact]
        public void TheNextStartUsesTheCustomDatabaseLocationWhileItsFileExists()
        {
            string customFile = Path.Combine(TestDatabase.NewFolder(), "Custom.mdb");
            RegistryHelperFunctions.SetRegistryStringValue("CustomDatabaseLocation", customFile);
            // A custom path is ignored while no file exists there.
            Assert.Equal(Path.Combine(_folder, DataFolderHelperFunctions.DatabaseFileName), DataFolderHelperFunctions.ApplicationDatabaseLocation);

            // Once the file exists, even empty, both the location and the connection string switch
            // to it.
            File.WriteAllText(customFile, "");

            Assert.Equal(customFile, DataFolderHelperFunctions.ApplicationDatabaseLocation);
            Assert.Contains(customFile, ApplicationConnectionStringFunctions.ApplicationConnectionString);
        }
    }
}
