/*
 * Round-trips the program's own Access database: a company and its bank account go through the
 * model classes' Save and Load, and a transaction goes through the typed table adapter's insert,
 * update and filtered Fill. Each test instance gets its own database from TestDatabase.Create.
 */
using System;
using System.Data;
using System.Linq;
using CashbookUtilities2.dsCompanyTableAdapters;
using CashbookUtilities2.Model;
using landanix.Database;
using Xunit;

namespace CashbookUtilities2.Tests
{
    /// <summary>The program's own Access database: the model classes and the table adapters over it.</summary>
    public class DatabaseTests
    {
        private readonly TOLEDBDatabaseConnection _db = TestDatabase.Create();

        [Fact]
        public void ACompanyAndItsBankAccountAreSavedAndLoadedBack()
        {
            var company = new Company(30, _db) { CompanyName = "Evolution Co", ServerName = @"SRV\SQL", DatabaseName = "EvoDb", UserName = "sa", UserPassword = "secret", UserId = 7, MaxLinesInBatch = 500 };
            company.Save();
            var bankAccount = new BankAccount(company) { BankSeq = 1, AccountName = "Current", AccountNumber = "62000", GLAccountNumber = "8400>000", BankStatementLayout = 2, ImportResetNextReferenceNumberDaily = true, ImportLastResetDate = new DateTime(2024, 5, 1) };
            bankAccount.Save();

            // Only CompanyGuid is given, so Load must find the row by that key and fill every
            // other property from it.
            var loadedCompany = new Company(30, _db) { CompanyGuid = company.CompanyGuid };
            loadedCompany.Load();
            var loadedBankAccount = new BankAccount(loadedCompany) { BankAccountSeq = bankAccount.BankAccountSeq };
            loadedBankAccount.Load();

            Assert.True(bankAccount.BankAccountSeq > 0);
            Assert.Equal(("Evolution Co", @"SRV\SQL", "EvoDb", "sa", "secret", 7, 500),
                (loadedCompany.CompanyName, loadedCompany.ServerName, loadedCompany.DatabaseName, loadedCompany.UserName, loadedCompany.UserPassword, loadedCompany.UserId, loadedCompany.MaxLinesInBatch));
            // The raw column differs from the plain value while Load returns "secret" intact, so
            // the password is stored in a transformed form.
            Assert.NotEqual("secret", _db.GetFieldFromTableAsStr("tblCompany", "UserPassword", $"where CompanyGuid={_db.SQLFormatGUID(company.CompanyGuid)}"));
            // BankName is never assigned in this test; its expected value has to come from Load.
            Assert.Equal(("Current", "62000", "8400>000", (byte)2, true, new DateTime(2024, 5, 1), "FNB"),
                (loadedBankAccount.AccountName, loadedBankAccount.AccountNumber, loadedBankAccount.GLAccountNumber, loadedBankAccount.BankStatementLayout,
                 loadedBankAccount.ImportResetNextReferenceNumberDaily, loadedBankAccount.ImportLastResetDate, loadedBankAccount.BankName));
        }

        [Fact]
        public void TransactionsEditedThroughTheAdapterAreSavedAndFilledBack()
        {
            var ds = new dsCompany();
            var adapter = new tblTransactionTableAdapter();
            // Fill and Update open the adapter's connection themselves, so it is pointed at the
            // test database first.
            adapter.Connection.ConnectionString = _db.ConnectionString;
            adapter.Fill(ds.tblTransaction, 5, 0);
            DataRow row = ds.tblTransaction.NewRow();
            row["BankAccountSeq"] = 5;
            row["TrnDate"] = new DateTime(2024, 3, 1);
            row["Amount"] = -12.5;
            row["Description"] = "BANK CHARGES";
            row["SentToAccountingSystem"] = (byte)0;
            ds.tblTransaction.Rows.Add(row);
            // The first Update sends an insert and puts the new key into TransactionSeq; the edits
            // below make the row Modified, so the second Update sends an update of the same row.
            adapter.Update(ds.tblTransaction);
            row["GDC"] = "G";
            row["AccountNumber"] = "3050000";
            adapter.Update(ds.tblTransaction);
            int transactionSeq = (int)row["TransactionSeq"];

            var filled = new dsCompany();
            adapter.Fill(filled.tblTransaction, 5, 0);
            // The sent flag 1 finds nothing, since the row was saved with SentToAccountingSystem
            // 0, and the table is left empty, as the last assert shows.
            adapter.Fill(ds.tblTransaction, 5, 1);

            DataRow saved = Assert.Single(filled.tblTransaction.Rows.Cast<DataRow>());
            Assert.True(transactionSeq > 0);
            Assert.Equal(transactionSeq, (int)saved["TransactionSeq"]);
            // IsAllocated and Hold are never written here; they come back true and false after GDC
            // and AccountNumber are set.
            Assert.Equal(("3050000", -12.5, new DateTime(2024, 3, 1), true, false), ((string)saved["AccountNumber"], (double)saved["Amount"], (DateTime)saved["TrnDate"], (bool)saved["IsAllocated"], (bool)saved["Hold"]));
            Assert.Empty(ds.tblTransaction.Rows);
        }
    }
}
