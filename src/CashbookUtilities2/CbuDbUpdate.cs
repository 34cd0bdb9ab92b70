/*
 * Brings a Jet/Access cashbook database from whatever schema version it records up to version 46,
 * one numbered step at a time. UpgradeDatabaseIfNeeded opens the connection, reads the stored
 * version and passes it through a chain of equality checks, the first nineteen inside
 * Upgrades0To19, so each UpgradeToN runs only when the step before it left the version at N-1.
 * Every step sends its schema or data statements through the shared connection and treats a
 * non-empty LastExceptionMessage as failure, returning -1. Otherwise it stores its own number with
 * SetDBVersion and returns it. A -1 matches no later check, so the rest of the chain is skipped
 * and the caller gets false, and the connection is disconnected on every exit.
 */
using System;
using System.Data;
using CashbookUtilities2.Tools;
using RadiusCSharp.Core.Tools;
using landanix.Database;

namespace CashbookUtilities2
{
    /// <summary>
    /// Static holder of the migration chain. It keeps no state between calls apart from the
    /// DatabaseVersion target, and all work goes through the connection passed in.
    /// </summary>
    public static class CbuDbUpdate
    {
        /// <summary>
        /// Target schema version. UpgradeDatabaseIfNeeded returns early when the stored version
        /// equals it, and UpgradeTo46 writes it as the final version. Adding a step 47 therefore
        /// means raising this to 47, giving UpgradeTo46 a literal 46, and adding a check for 46 at
        /// the end of the chain.
        /// </summary>
        private const int DatabaseVersion = 46;

        /// <summary>
        /// Forwards to the shared logger but drops empty messages. A null message throws on Length
        /// here before the logger is reached.
        /// </summary>
        private static void WriteLog(string logMessage)
        {
            if (logMessage.Length == 0)
                return;

            LoggingFunctions.WriteLog(logMessage);
        }

        /// <summary>
        /// Runs steps 1 through 19 for a database below version 19. Each check reads the value the
        /// previous step returned, so a database at 7 runs UpgradeTo08, gets 8, then runs
        /// UpgradeTo09, and so on up to UpgradeTo19. If any step returns -1, no later check
        /// matches, and the -1 goes back to the caller through the ref parameter.
        /// </summary>
        private static void Upgrades0To19(TOLEDBDatabaseConnection accessDatabaseConnection, ref int currentDbVersion)
        {
            // This guard only skips the nineteen checks. For a version of 19 or more they would
            // all miss anyway.
            if (currentDbVersion >= 19)
                return;

            if ( currentDbVersion == 0 ) currentDbVersion = UpgradeTo01(accessDatabaseConnection);
            if ( currentDbVersion == 1 ) currentDbVersion = UpgradeTo02(accessDatabaseConnection);
            if ( currentDbVersion == 2 ) currentDbVersion = UpgradeTo03(accessDatabaseConnection);
            if ( currentDbVersion == 3 ) currentDbVersion = UpgradeTo04(accessDatabaseConnection);
            if ( currentDbVersion == 4 ) currentDbVersion = UpgradeTo05(accessDatabaseConnection);
            if ( currentDbVersion == 5 ) currentDbVersion = UpgradeTo06(accessDatabaseConnection);
            if ( currentDbVersion == 6 ) currentDbVersion = UpgradeTo07(accessDatabaseConnection);
            if ( currentDbVersion == 7 ) currentDbVersion = UpgradeTo08(accessDatabaseConnection);
            if ( currentDbVersion == 8 ) currentDbVersion = UpgradeTo09(accessDatabaseConnection);
            if ( currentDbVersion == 9 ) currentDbVersion = UpgradeTo10(accessDatabaseConnection);
            if ( currentDbVersion == 10 ) currentDbVersion = UpgradeTo11(accessDatabaseConnection);
            if ( currentDbVersion == 11 ) currentDbVersion = UpgradeTo12(accessDatabaseConnection);
            if ( currentDbVersion == 12 ) currentDbVersion = UpgradeTo13(accessDatabaseConnection);
            if ( currentDbVersion == 13 ) currentDbVersion = UpgradeTo14(accessDatabaseConnection);
            if ( currentDbVersion == 14 ) currentDbVersion = UpgradeTo15(accessDatabaseConnection);
            if ( currentDbVersion == 15 ) currentDbVersion = UpgradeTo16(accessDatabaseConnection);
            if ( currentDbVersion == 16 ) currentDbVersion = UpgradeTo17(accessDatabaseConnection);
            if ( currentDbVersion == 17 ) currentDbVersion = UpgradeTo18(accessDatabaseConnection);
            if ( currentDbVersion == 18 ) currentDbVersion = UpgradeTo19(accessDatabaseConnection);
        }
        
        /// <summary>
        /// Returns true when the database is already at DatabaseVersion or every needed step
        /// succeeded. Returns false when a step returned -1 or an exception escaped. Each step
        /// stores its own version as it finishes, so after a failure the stored version is the last
        /// completed step, and the next call starts again at the step that failed.
        /// </summary>
        public static bool UpgradeDatabaseIfNeeded(TOLEDBDatabaseConnection accessDatabaseConnection)
        {
            try
            {
                // The connection is opened here and closed in the finally block, so it is never
                // left open for the caller after this returns.
                accessDatabaseConnection.Connect();

                var currentDbVersion = accessDatabaseConnection.GetDBVersion();
                WriteLog($"DB Version: {currentDbVersion}");

                // Matching versions skip the chain and the completion log line.
                if ( DatabaseVersion == currentDbVersion )
                    return true;

                // Versions below 19 come back as 19, or as -1 if a step failed. The checks below
                // then continue from 19.
                Upgrades0To19(accessDatabaseConnection, ref currentDbVersion);

                // A stored version that none of these checks matches, such as one above 46, runs
                // no step and still reaches the success path below.
                if ( currentDbVersion == 19 ) currentDbVersion = UpgradeTo20(accessDatabaseConnection);
                if ( currentDbVersion == 20 ) currentDbVersion = UpgradeTo21(accessDatabaseConnection);
                if ( currentDbVersion == 21 ) currentDbVersion = UpgradeTo22(accessDatabaseConnection);
                if ( currentDbVersion == 22 ) currentDbVersion = UpgradeTo23(accessDatabaseConnection);
                if ( currentDbVersion == 23 ) currentDbVersion = UpgradeTo24(accessDatabaseConnection);
                if ( currentDbVersion == 24 ) currentDbVersion = UpgradeTo25(accessDatabaseConnection);
                if ( currentDbVersion == 25 ) currentDbVersion = UpgradeTo26(accessDatabaseConnection);
                if ( currentDbVersion == 26 ) currentDbVersion = UpgradeTo27(accessDatabaseConnection);
                if ( currentDbVersion == 27 ) currentDbVersion = UpgradeTo28(accessDatabaseConnection);
                if ( currentDbVersion == 28 ) currentDbVersion = UpgradeTo29(accessDatabaseConnection);
                if ( currentDbVersion == 29 ) currentDbVersion = UpgradeTo30(accessDatabaseConnection);
                if ( currentDbVersion == 30 ) currentDbVersion = UpgradeTo31(accessDatabaseConnection);
                if ( currentDbVersion == 31 ) currentDbVersion = UpgradeTo32(accessDatabaseConnection);
                if ( currentDbVersion == 32 ) currentDbVersion = UpgradeTo33(accessDatabaseConnection);
                if ( currentDbVersion == 33 ) currentDbVersion = UpgradeTo34(accessDatabaseConnection);
                if ( currentDbVersion == 34 ) currentDbVersion = UpgradeTo35(accessDatabaseConnection);
                if ( currentDbVersion == 35 ) currentDbVersion = UpgradeTo36(accessDatabaseConnection);
                if ( currentDbVersion == 36 ) currentDbVersion = UpgradeTo37(accessDatabaseConnection);
                if ( currentDbVersion == 37 ) currentDbVersion = UpgradeTo38(accessDatabaseConnection);
                if ( currentDbVersion == 38 ) currentDbVersion = UpgradeTo39(accessDatabaseConnection);
                if ( currentDbVersion == 39 ) currentDbVersion = UpgradeTo40(accessDatabaseConnection);
                if ( currentDbVersion == 40 ) currentDbVersion = UpgradeTo41(accessDatabaseConnection);
                if ( currentDbVersion == 41 ) currentDbVersion = UpgradeTo42(accessDatabaseConnection);
                if ( currentDbVersion == 42 ) currentDbVersion = UpgradeTo43(accessDatabaseConnection);
                if ( currentDbVersion == 43 ) currentDbVersion = UpgradeTo44(accessDatabaseConnection);
                if ( currentDbVersion == 44 ) currentDbVersion = UpgradeTo45(accessDatabaseConnection);
                if ( currentDbVersion == 45 ) currentDbVersion = UpgradeTo46(accessDatabaseConnection);
                                                   
                // -1 is the failure value shared by every step. It reaches here unchanged because
                // no check in the chain matches it, and the connection's last exception text is
                // added to the log entry.
                if (currentDbVersion == -1)
                {
                    WriteLog("DB Update Error\r\n" + accessDatabaseConnection.LastExceptionMessage);
                    return false;
                }

                WriteLog("DB Updated complete.");
                return true;
            }
            catch (Exception e)
            {
                // Exceptions thrown by Connect, GetDBVersion or any step land here. The user sees
                // the exception text together with the connection's last exception text, but only
                // e.Message is logged.
                System.Windows.Forms.MessageBox.Show("Could not Validate Database Version.\r\n"
                    + e.Message + "\r\n" + accessDatabaseConnection.LastExceptionMessage);
                WriteLog(e.Message);
                return false;
            }
            finally
            {
                // Runs after success, after a -1 failure and after the catch, so every path ends
                // disconnected.
                accessDatabaseConnection.Disconnect();
            }
        }

        /// <summary>
        /// Widens the four connection-detail columns of tblCompany to 255 characters, up from 30
        /// (set by UpgradeTo05) and 50 for DatabaseName (set by UpgradeTo11). It then rewrites each
        /// row with those four values passed through PasswordEncryptor.EncryptString. The widening
        /// comes first so the rewritten values go into the larger columns.
        /// </summary>
        private static int UpgradeTo45(TOLEDBDatabaseConnection accessDatabaseConnection)
        {
            accessDatabaseConnection.ResizeStringColumn("tblCompany", "ServerName", 255);
            accessDatabaseConnection.ResizeStringColumn("tblCompany", "DatabaseName", 255);
            accessDatabaseConnection.ResizeStringColumn("tblCompany", "UserName", 255);
            accessDatabaseConnection.ResizeStringColumn("tblCompany", "UserPassword", 255);

            // Reads every company row before any update is issued, then sends one update per row.
            // With no rows the loop does nothing, and the version is still set if no error was
            // recorded.
            var companyTable = accessDatabaseConnection.GetDataTable("select CompanyGuid, ServerName, DatabaseName, UserName, UserPassword from tblCompany").AsEnumerable();
            foreach (var companyRecord in companyTable)
            {
                // A null result from EncryptString is stored as an empty string. The escaped
                // braces in the where clause render as a Jet GUID literal of the form {guid {…}},
                // with the Guid in its default form of 32 hex digits split by hyphens.
                accessDatabaseConnection.ExecuteQuery(
                    $@"update tblCompany
                   set ServerName={accessDatabaseConnection.SQLFormatString(PasswordEncryptor.EncryptString(companyRecord.Field<string>("ServerName")) ?? "")}, 
                       DatabaseName={accessDatabaseConnection.SQLFormatString(PasswordEncryptor.EncryptString(companyRecord.Field<string>("DatabaseName")) ?? "")}, 
                       UserName={accessDatabaseConnection.SQLFormatString(PasswordEncryptor.EncryptString(companyRecord.Field<string>("UserName")) ?? "")}, 
                       UserPassword={accessDatabaseConnection.SQLFormatString(PasswordEncryptor.EncryptString(companyRecord.Field<string>("UserPassword")) ?? "")}
                  where CompanyGuid={{guid {{{companyRecord.Field<Guid>("CompanyGuid")}}}}} ");
            }

            // Checked once, after the loop, so an update that fails for any row is noticed only
            // after every row has been processed.
            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;

            accessDatabaseConnection.SetDBVersion(45);

            WriteLog($"DB Updated to version {45}");

            return 45;
        }

        /// <summary>
        /// Widens the same four tblCompany columns again, passing int.MaxValue as the size. Which
        /// column type that produces is decided inside ResizeStringColumn. As the last step it
        /// writes DatabaseVersion rather than a literal number.
        /// </summary>
        private static int UpgradeTo46(TOLEDBDatabaseConnection accessDatabaseConnection)
        {
            accessDatabaseConnection.ResizeStringColumn("tblCompany", "ServerName", int.MaxValue);
            accessDatabaseConnection.ResizeStringColumn("tblCompany", "DatabaseName", int.MaxValue);
            accessDatabaseConnection.ResizeStringColumn("tblCompany", "UserName", int.MaxValue);
            accessDatabaseConnection.ResizeStringColumn("tblCompany", "UserPassword", int.MaxValue);

            // One check covers all four resize calls.
            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;

            accessDatabaseConnection.SetDBVersion(DatabaseVersion);

            WriteLog($"DB Updated to version {DatabaseVersion}");

            return DatabaseVersion;
        }

        /// <summary>
        /// Adds a bank row named Generic. Only BankName is given, so the other columns take their
        /// defaults.
        /// </summary>
        private static int UpgradeTo44(TOLEDBDatabaseConnection accessDatabaseConnection)
        {
            // Jet SQL accepts double-quoted string literals, which is why the C# escapes the
            // quotes here and in the other bank inserts.
            accessDatabaseConnection.ExecuteQuery("insert into tblBank (BankName) values (\"Generic\")");

            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;

            accessDatabaseConnection.SetDBVersion(44);

            WriteLog($"DB Updated to version {44}");

            return 44;
        }

        /// <summary>
        /// Adds the Logical flag ImportResetNextReferenceNumberDaily to tblBankAccount, alongside
        /// the monthly reset flag and ImportLastResetDate added by UpgradeTo36. This step sets no
        /// value on existing rows.
        /// </summary>
        private static int UpgradeTo43(TOLEDBDatabaseConnection accessDatabaseConnection)
        {
            accessDatabaseConnection.AddColumnToTable("tblBankAccount", "ImportResetNextReferenceNumberDaily", "Logical");

            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;

            accessDatabaseConnection.SetDBVersion(43);

            WriteLog($"DB Updated to version {43}");

            return 43;
        }

        /// <summary>
        /// Adds LinkedCashbook, a 50-character text column, to each bank account. No value is
        /// filled in here.
        /// </summary>
        private static int UpgradeTo42(TOLEDBDatabaseConnection accessDatabaseConnection)
        {
            accessDatabaseConnection.AddColumnToTable("tblBankAccount", "LinkedCashbook", "varchar(50)");

            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;

            accessDatabaseConnection.SetDBVersion(42);

            WriteLog($"DB Updated to version {42}");

            return 42;
        }

        /// <summary>
        /// Adds a bank row named BoE.
        /// </summary>
        private static int UpgradeTo41(TOLEDBDatabaseConnection accessDatabaseConnection)
        {
            accessDatabaseConnection.ExecuteQuery("insert into tblBank (BankName) values (\"BoE\")");

            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;

            accessDatabaseConnection.SetDBVersion(41);

            WriteLog($"DB Updated to version {41}");

            return 41;
        }

        /// <summary>
        /// Adds a bank row named Capitec.
        /// </summary>
        private static int UpgradeTo40(TOLEDBDatabaseConnection accessDatabaseConnection)
        {
            accessDatabaseConnection.ExecuteQuery("insert into tblBank (BankName) values (\"Capitec\")");

            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;

            accessDatabaseConnection.SetDBVersion(40);

            WriteLog($"DB Updated to version {40}");

            return 40;
        }

        /// <summary>
        /// Adds a unique index on tblTransaction.TransactionSeq and a plain index on
        /// SentToAccountingSystem, the column that UpgradeTo23 created.
        /// </summary>
        private static int UpgradeTo39(TOLEDBDatabaseConnection accessDatabaseConnection)
        {
            try
            {
                // A unique index can be created only if the existing TransactionSeq values are
                // already distinct. Otherwise the database rejects the statement.
                accessDatabaseConnection.ExecuteQuery("create unique index PKTransactionSeq on tblTransaction (TransactionSeq)");
                accessDatabaseConnection.ExecuteQuery("create index SentToAccountingSystem_idx_4454f on tblTransaction (SentToAccountingSystem)");

                if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                    return -1;

                accessDatabaseConnection.SetDBVersion(39);

                WriteLog($"DB Updated to version {39}");
            }
            catch (Exception ex)
            {
                // An exception from either statement is logged here, and execution continues to
                // the return below.
                WriteLog(ex.Message);
            }

            return 39;
        }

        /// <summary>
        /// Renames the accounting-system entries with ids 1 and 2 for the third time. UpgradeTo33,
        /// UpgradeTo35 and this step each overwrite the name, so a database that runs the whole
        /// chain ends with these texts.
        /// </summary>
        private static int UpgradeTo38(TOLEDBDatabaseConnection accessDatabaseConnection)
        {
            accessDatabaseConnection.ExecuteQuery("update tblAccountingSystem set AccountingSystemName=\"Pastel Partner 2007 and after\" where AccountingSystemID=1");
            accessDatabaseConnection.ExecuteQuery("update tblAccountingSystem set AccountingSystemName=\"Pastel Xpress 2007 and after\" where AccountingSystemID=2");

            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;

            accessDatabaseConnection.SetDBVersion(38);

            WriteLog($"DB Updated to version {38}");

            return 38;
        }

        /// <summary>
        /// Adds the int column ImportAmountFilter to tblBankAccount. Existing rows get no value
        /// from this step.
        /// </summary>
        private static int UpgradeTo37(TOLEDBDatabaseConnection accessDatabaseConnection)
        {
            accessDatabaseConnection.AddColumnToTable("tblBankAccount", "ImportAmountFilter", "int");

            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;

            accessDatabaseConnection.SetDBVersion(37);

            WriteLog($"DB Updated to version {37}");

            return 37;
        }

        /// <summary>
        /// Adds six import-reference columns to tblBankAccount. All six calls run before the single
        /// error check, so a failure recorded by an early call does not stop the later ones. The
        /// step then returns -1 without storing version 36.
        /// </summary>
        private static int UpgradeTo36(TOLEDBDatabaseConnection accessDatabaseConnection)
        {
            accessDatabaseConnection.AddColumnToTable("tblBankAccount", "ImportReferencePrefixType", "int");
            accessDatabaseConnection.AddColumnToTable("tblBankAccount", "ImportReceiptsReferencePrefix", "varchar(10)");
            accessDatabaseConnection.AddColumnToTable("tblBankAccount", "ImportPaymentReferencePrefix", "varchar(10)");
            accessDatabaseConnection.AddColumnToTable("tblBankAccount", "ImportNextAutoReferenceNumber", "int");  
            accessDatabaseConnection.AddColumnToTable("tblBankAccount", "ImportResetNextReferenceNumberInNewMonth", "Logical");             
            accessDatabaseConnection.AddColumnToTable("tblBankAccount", "ImportLastResetDate", "Date");             

            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;

            accessDatabaseConnection.SetDBVersion(36);

            WriteLog($"DB Updated to version {36}");

            return 36;
        }

        /// <summary>
        /// Second renaming of the entries with ids 1 and 2. UpgradeTo38 replaces these texts again.
        /// </summary>
        private static int UpgradeTo35(TOLEDBDatabaseConnection accessDatabaseConnection)
        {
            accessDatabaseConnection.ExecuteQuery("update tblAccountingSystem set AccountingSystemName=\"Pastel Partner 2007+\" where AccountingSystemID=1");
            accessDatabaseConnection.ExecuteQuery("update tblAccountingSystem set AccountingSystemName=\"Pastel Xpress 2007+\" where AccountingSystemID=2");

            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;

            accessDatabaseConnection.SetDBVersion(35);

            WriteLog($"DB Updated to version {35}");

            return 35;
        }

        /// <summary>
        /// Adds the composite index findMatch over CompanyGuid, BankAccountSeq, TrnDate, Amount and
        /// Description2. As with any multi-column index, a lookup can seek on it only through a
        /// leading run of these columns, starting with CompanyGuid.
        /// </summary>
        private static int UpgradeTo34(TOLEDBDatabaseConnection accessDatabaseConnection)
        {
            accessDatabaseConnection.ExecuteQuery("create index findMatch on tblTransaction (CompanyGuid, BankAccountSeq, TrnDate, Amount, Description2)");

            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;

            accessDatabaseConnection.SetDBVersion(34);

            WriteLog($"DB Updated to version {34}");

            return 34;
        }

        /// <summary>
        /// First renaming of the entries with ids 1 and 2 since UpgradeTo20 seeded them.
        /// </summary>
        private static int UpgradeTo33(TOLEDBDatabaseConnection accessDatabaseConnection)
        {
            accessDatabaseConnection.ExecuteQuery("update tblAccountingSystem set AccountingSystemName=\"Pastel Partner 2007/2009\" where AccountingSystemID=1");
            accessDatabaseConnection.ExecuteQuery("update tblAccountingSystem set AccountingSystemName=\"Pastel Xpress 2007/2009\" where AccountingSystemID=2");

            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;

            accessDatabaseConnection.SetDBVersion(33);

            WriteLog($"DB Updated to version {33}");

            return 33;
        }

        /// <summary>
        /// Adds ZeroRatedTaxType as a TinyInt on tblCompany. Existing companies get no value from
        /// this step.
        /// </summary>
        private static int UpgradeTo32(TOLEDBDatabaseConnection accessDatabaseConnection)
        {
            accessDatabaseConnection.AddColumnToTable("tblCompany", "ZeroRatedTaxType", "TinyInt");             

            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;

            accessDatabaseConnection.SetDBVersion(32);

            WriteLog($"DB Updated to version {32}");

            return 32;
        }

        /// <summary>
        /// Adds the Date column LastTransactionDate to tblBankAccount.
        /// </summary>
        private static int UpgradeTo31(TOLEDBDatabaseConnection accessDatabaseConnection)
        {
            accessDatabaseConnection.AddColumnToTable("tblBankAccount", "LastTransactionDate", "Date"); 

            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;

            accessDatabaseConnection.SetDBVersion(31);

            WriteLog($"DB Updated to version {31}");

            return 31;
        }

        /// <summary>
        /// Adds MaxLinesInBatch to tblCompany. Existing companies get no value from this step.
        /// </summary>
        private static int UpgradeTo30(TOLEDBDatabaseConnection accessDatabaseConnection)
        {
            accessDatabaseConnection.AddColumnToTable("tblCompany", "MaxLinesInBatch", "int"); 

            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;

            accessDatabaseConnection.SetDBVersion(30);

            WriteLog($"DB Updated to version {30}");

            return 30;
        }

        /// <summary>
        /// Widens tblBankAccount.AccountName to 255 characters through the connection's resize
        /// helper rather than a raw alter statement.
        /// </summary>
        private static int UpgradeTo29(TOLEDBDatabaseConnection accessDatabaseConnection)
        {
            accessDatabaseConnection.ResizeStringColumn("tblBankAccount", "AccountName", 255);

            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;

            accessDatabaseConnection.SetDBVersion(29);

            WriteLog($"DB Updated to version {29}");

            return 29;
        }

        /// <summary>
        /// Adds ReplaceWithText to tblAutoAllocation. That table name exists only after the rename
        /// in UpgradeTo20, so this step depends on that step having run.
        /// </summary>
        private static int UpgradeTo28(TOLEDBDatabaseConnection accessDatabaseConnection)
        {
            accessDatabaseConnection.AddColumnToTable("tblAutoAllocation", "ReplaceWithText", "varchar(36)");

            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;

            accessDatabaseConnection.SetDBVersion(28);

            WriteLog($"DB Updated to version {28}");

            return 28;
        }

        /// <summary>
        /// Adds reference-number settings to tblBankAccount and starts both counters at 1 for every
        /// existing account. It then adds ChequePaymentSearchString to tblBank and sets every bank
        /// to the same text.
        /// </summary>
        private static int UpgradeTo27(TOLEDBDatabaseConnection accessDatabaseConnection)
        {
            accessDatabaseConnection.AddColumnToTable("tblBankAccount", "ReceiptReferencePrefix", "varchar(5)");             
            accessDatabaseConnection.AddColumnToTable("tblBankAccount", "PaymentReferencePrefix", "varchar(5)");             
            accessDatabaseConnection.AddColumnToTable("tblBankAccount", "NextReceiptReference", "Long Integer");             
            accessDatabaseConnection.AddColumnToTable("tblBankAccount", "NextPaymentReference", "Long Integer");             
            accessDatabaseConnection.AddColumnToTable("tblBankAccount", "ChequeNumberAsReference", "Logical");             

            // Must run after both Long Integer columns exist. Without this update, existing
            // accounts would have no counter value.
            accessDatabaseConnection.ExecuteQuery("update tblBankAccount set NextPaymentReference=1, NextReceiptReference=1");             

            accessDatabaseConnection.AddColumnToTable("tblBank", "ChequePaymentSearchString", "varchar(50)"); 
            // SQLFormatString turns the text into a quoted SQL literal before ExecuteQueryFmt
            // places it at {0}.
            accessDatabaseConnection.ExecuteQueryFmt("update tblBank set ChequePaymentSearchString={0}", accessDatabaseConnection.SQLFormatString("CHEQUE,TJEK"));            

            // This single check covers all seven calls above.
            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;

            accessDatabaseConnection.SetDBVersion(27);

            WriteLog($"DB Updated to version {27}");

            return 27;
        }

        /// <summary>
        /// Moves PastelCompanyODBCDataSource from tblBankAccount to tblCompany as a new empty
        /// 50-character column. No values are copied before the drop, and UpgradeTo11 later drops
        /// the column from tblCompany as well.
        /// </summary>
        private static int UpgradeTo01(TOLEDBDatabaseConnection accessDatabaseConnection)
        {
            accessDatabaseConnection.ExecuteQuery("alter table tblCompany add column PastelCompanyODBCDataSource varchar(50)");
            accessDatabaseConnection.ExecuteQuery("alter table tblBankAccount drop column PastelCompanyODBCDataSource");

            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;

            accessDatabaseConnection.SetDBVersion(1);

            WriteLog($"DB Updated to version {1}");

            return 1;
        }

        /// <summary>
        /// Creates tblDescriptionMap with an AutoIncrement key. UpgradeTo13 and UpgradeTo16 extend
        /// it, UpgradeTo20 renames it to tblAutoAllocation, and later steps change it under the new
        /// name.
        /// </summary>
        private static int UpgradeTo02(TOLEDBDatabaseConnection accessDatabaseConnection)
        {
            accessDatabaseConnection.ExecuteQuery("create table tblDescriptionMap (DescriptionMapSeq AutoIncrement PRIMARY KEY,CompanyGuid ROWGUIDCOL,DescriptionText varchar(50),MapTypeGDC varchar(1),MapAccountCode varchar(10),TaxType TinyInt)");

            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;

            accessDatabaseConnection.SetDBVersion(2);
            
            WriteLog($"DB Updated to version {2}");

            return 2;
        }

        /// <summary>
        /// Changes tblTransaction.Hold in place to the Jet Logical (Yes/No) type.
        /// </summary>
        private static int UpgradeTo03(TOLEDBDatabaseConnection accessDatabaseConnection)
        {
            accessDatabaseConnection.ExecuteQuery("alter table tblTransaction alter column Hold Logical;");

            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;

            accessDatabaseConnection.SetDBVersion(3);

            WriteLog($"DB Updated to version {3}");

            return 3;
        }

        /// <summary>
        /// Adds CompanyGuid to tblBatch, using the same ROWGUIDCOL type as the CompanyGuid columns
        /// of the other tables.
        /// </summary>
        private static int UpgradeTo04(TOLEDBDatabaseConnection accessDatabaseConnection)
        {
            accessDatabaseConnection.ExecuteQuery("alter table tblBatch add column CompanyGuid ROWGUIDCOL;");

            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;

            accessDatabaseConnection.SetDBVersion(4);

            WriteLog($"DB Updated to version {4}");

            return 4;
        }

        /// <summary>
        /// Adds PastelDBPath, ServerName, UserName and UserPassword to tblCompany. UpgradeTo20
        /// renames PastelDBPath, and UpgradeTo45 and UpgradeTo46 widen the other three.
        /// </summary>
        private static int UpgradeTo05(TOLEDBDatabaseConnection accessDatabaseConnection)
        {
            accessDatabaseConnection.ExecuteQuery("alter table tblCompany  add column PastelDBPath varchar(255);");
            accessDatabaseConnection.ExecuteQuery("alter table tblCompany  add column ServerName varchar(30);");
            accessDatabaseConnection.ExecuteQuery("alter table tblCompany  add column UserName varchar(30);");
            accessDatabaseConnection.ExecuteQuery("alter table tblCompany  add column UserPassword varchar(30);");

            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;

            accessDatabaseConnection.SetDBVersion(5);

            WriteLog($"DB Updated to version {5}");

            return 5;
        }

        /// <summary>
        /// Adds PastelVersion. UpgradeTo20 reads its values 8 and 9 to choose AccountingSystemID
        /// and then drops it.
        /// </summary>
        private static int UpgradeTo06(TOLEDBDatabaseConnection accessDatabaseConnection)
        {
            accessDatabaseConnection.ExecuteQuery("alter table tblCompany  add column PastelVersion TinyInt;");

            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;

            accessDatabaseConnection.SetDBVersion(6);

            WriteLog($"DB Updated to version {6}");

            return 6;
        }

        /// <summary>
        /// Adds AutoODBCName, which UpgradeTo10 drops again.
        /// </summary>
        private static int UpgradeTo07(TOLEDBDatabaseConnection accessDatabaseConnection)
        {
            accessDatabaseConnection.ExecuteQuery("alter table tblCompany  add column AutoODBCName Logical;");

            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;

            accessDatabaseConnection.SetDBVersion(7);

            WriteLog($"DB Updated to version {7}");

            return 7;
        }

        /// <summary>
        /// Adds IsPastelPartner, which UpgradeTo20 reads together with PastelVersion and then
        /// drops.
        /// </summary>
        private static int UpgradeTo08(TOLEDBDatabaseConnection accessDatabaseConnection)
        {
            accessDatabaseConnection.ExecuteQuery("alter table tblCompany  add column IsPastelPartner Logical;");

            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;

            accessDatabaseConnection.SetDBVersion(8);

            WriteLog($"DB Updated to version {8}");

            return 8;
        }

        /// <summary>
        /// Adds TransactionType to tblTransaction and ChequesAlwaysOnHold to tblBankAccount.
        /// </summary>
        private static int UpgradeTo09(TOLEDBDatabaseConnection accessDatabaseConnection)
        {
            accessDatabaseConnection.ExecuteQuery("alter table tblTransaction  add column TransactionType TinyInt;");
            accessDatabaseConnection.ExecuteQuery("alter table tblBankAccount  add column ChequesAlwaysOnHold Logical;");

            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;

            accessDatabaseConnection.SetDBVersion(9);

            WriteLog($"DB Updated to version {9}");

            return 9;
        }

        /// <summary>
        /// Adds IsClientServer and drops AutoODBCName from tblCompany. UpgradeTo20 drops
        /// IsClientServer again.
        /// </summary>
        private static int UpgradeTo10(TOLEDBDatabaseConnection accessDatabaseConnection)
        {
            accessDatabaseConnection.ExecuteQuery("alter table tblCompany  add column IsClientServer Logical;");                                    
            accessDatabaseConnection.ExecuteQuery("alter table tblCompany  drop column AutoODBCName;");                                    

            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;

            accessDatabaseConnection.SetDBVersion(10);

            WriteLog($"DB Updated to version {10}");

            return 10;
        }

        /// <summary>
        /// Adds DatabaseName and drops PastelCompanyODBCDataSource, the column that UpgradeTo01
        /// placed on tblCompany.
        /// </summary>
        private static int UpgradeTo11(TOLEDBDatabaseConnection accessDatabaseConnection)
        {
            accessDatabaseConnection.ExecuteQuery("alter table tblCompany  add column DatabaseName varchar(50);");
            accessDatabaseConnection.ExecuteQuery("alter table tblCompany  drop column PastelCompanyODBCDataSource;");

            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;

            accessDatabaseConnection.SetDBVersion(11);

            WriteLog($"DB Updated to version {11}");

            return 11;
        }

        /// <summary>
        /// Adds a bank row named Investec.
        /// </summary>
        private static int UpgradeTo12(TOLEDBDatabaseConnection accessDatabaseConnection)
        {
            accessDatabaseConnection.ExecuteQuery("insert into tblBank (BankName) values (\"Investec\")");

            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;

            accessDatabaseConnection.SetDBVersion(12);

            WriteLog($"DB Updated to version {12}");

            return 12;
        }

        /// <summary>
        /// Adds BankAccountSeq to tblDescriptionMap and sets it to 0 on every existing row, so
        /// existing mappings hold 0 rather than no value.
        /// </summary>
        private static int UpgradeTo13(TOLEDBDatabaseConnection accessDatabaseConnection)
        {
            accessDatabaseConnection.ExecuteQuery("alter table tblDescriptionMap  add column BankAccountSeq Long Integer");
            accessDatabaseConnection.ExecuteQuery("update tblDescriptionMap  Set BankAccountSeq = 0");

            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;

            accessDatabaseConnection.SetDBVersion(13);

            WriteLog($"DB Updated to version {13}");

            return 13;
        }

        /// <summary>
        /// Adds Description2 and copies Description into it for every existing transaction. The
        /// column starts at 36 characters, and UpgradeTo15 widens both columns to 150.
        /// </summary>
        private static int UpgradeTo14(TOLEDBDatabaseConnection accessDatabaseConnection)
        {
            accessDatabaseConnection.ExecuteQuery("alter table tblTransaction  add column Description2 varchar(36);");
            accessDatabaseConnection.ExecuteQuery("update tblTransaction  Set Description2 = Description");

            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;

            accessDatabaseConnection.SetDBVersion(14);

            WriteLog($"DB Updated to version {14}");

            return 14;
        }

        /// <summary>
        /// Widens both description columns to 150 characters, in place.
        /// </summary>
        private static int UpgradeTo15(TOLEDBDatabaseConnection accessDatabaseConnection)
        {
            accessDatabaseConnection.ExecuteQuery("alter table tblTransaction  alter column Description varchar(150);");
            accessDatabaseConnection.ExecuteQuery("alter table tblTransaction  alter column Description2 varchar(150);");

            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;

            accessDatabaseConnection.SetDBVersion(15);

            WriteLog($"DB Updated to version {15}");

            return 15;
        }

        /// <summary>
        /// Adds CutStart and CutLength and widens DescriptionText to 150 characters, the width
        /// UpgradeTo15 gave the transaction descriptions.
        /// </summary>
        private static int UpgradeTo16(TOLEDBDatabaseConnection accessDatabaseConnection)
        {
            accessDatabaseConnection.ExecuteQuery("alter table tblDescriptionMap  add column CutStart TinyInt;");
            accessDatabaseConnection.ExecuteQuery("alter table tblDescriptionMap  add column CutLength TinyInt;");
            accessDatabaseConnection.ExecuteQuery("alter table tblDescriptionMap  alter column DescriptionText varchar(150);");

            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;

            accessDatabaseConnection.SetDBVersion(16);

            WriteLog($"DB Updated to version {16}");

            return 16;
        }

        /// <summary>
        /// Creates tblImportBatch and links transactions to it through a new ImportBatchSeq column,
        /// set to 0 for every existing transaction.
        /// </summary>
        private static int UpgradeTo17(TOLEDBDatabaseConnection accessDatabaseConnection)
        {
            // The table must exist before the two alter statements that follow add BankAccountSeq
            // and CompanyGuid to it.
            accessDatabaseConnection.ExecuteQuery("create table tblImportBatch (ImportBatchSeq AutoIncrement PRIMARY KEY,DateCreated Date)");
            accessDatabaseConnection.ExecuteQuery("alter table tblImportBatch  add column BankAccountSeq Long Integer");
            accessDatabaseConnection.ExecuteQuery("alter table tblImportBatch add column CompanyGuid ROWGUIDCOL;");
            accessDatabaseConnection.ExecuteQuery("alter table tblTransaction  add column ImportBatchSeq Long Integer");      
            accessDatabaseConnection.ExecuteQuery("update tblTransaction  Set ImportBatchSeq = 0");

            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;

            accessDatabaseConnection.SetDBVersion(17);

            WriteLog($"DB Updated to version {17}");

            return 17;
        }

        /// <summary>
        /// Adds a bank row named Mercantile.
        /// </summary>
        private static int UpgradeTo18(TOLEDBDatabaseConnection accessDatabaseConnection)
        {
            accessDatabaseConnection.ExecuteQuery("insert into tblBank (BankName) values (\"Mercantile\")");

            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;

            accessDatabaseConnection.SetDBVersion(18);

            WriteLog($"DB Updated to version {18}");

            return 18;
        }

        /// <summary>
        /// Adds a bank row named Netcash.
        /// </summary>
        private static int UpgradeTo19(TOLEDBDatabaseConnection accessDatabaseConnection)
        {
            accessDatabaseConnection.ExecuteQuery("insert into tblBank (BankName) values (\"Netcash\")");

            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;

            accessDatabaseConnection.SetDBVersion(19);

            WriteLog($"DB Updated to version {19}");

            return 19;
        }

        /// <summary>
        /// Introduces tblAccountingSystem and replaces the IsPastelPartner/PastelVersion pair on
        /// tblCompany with AccountingSystemID. It also renames PastelDBPath and tblDescriptionMap.
        /// </summary>
        private static int UpgradeTo20(TOLEDBDatabaseConnection accessDatabaseConnection)
        {
            // Seeds ids 1 to 4 and 30. The updates below assign only ids 1 to 4.
            accessDatabaseConnection.ExecuteQuery("create table tblAccountingSystem (AccountingSystemID TinyInt PRIMARY KEY,AccountingSystemName varchar(50))");
            accessDatabaseConnection.ExecuteQuery("insert into tblAccountingSystem (AccountingSystemID, AccountingSystemName) values (1, \"Pastel Partner 2007\")");
            accessDatabaseConnection.ExecuteQuery("insert into tblAccountingSystem (AccountingSystemID, AccountingSystemName) values (2, \"Pastel Xpress 2007\")");
            accessDatabaseConnection.ExecuteQuery("insert into tblAccountingSystem (AccountingSystemID, AccountingSystemName) values (3, \"Pastel Partner 2005\")");
            accessDatabaseConnection.ExecuteQuery("insert into tblAccountingSystem (AccountingSystemID, AccountingSystemName) values (4, \"Pastel Xpress 2005\")");
            accessDatabaseConnection.ExecuteQuery("insert into tblAccountingSystem (AccountingSystemID, AccountingSystemName) values (30, \"Pastel Evolution\")");
            
            accessDatabaseConnection.RenameColumn("tblCompany", "PastelDBPath", "DatabasePath", "varchar(255)");

            accessDatabaseConnection.AddColumnToTable("tblCompany", "AccountingSystemID", "TinyInt");

            // -1 is the value Jet stores for a true Logical field. Partner with version 9 maps to
            // 1, Partner with 8 to 3, Xpress (0) with 9 to 2, and Xpress with 8 to 4. A company
            // with any other combination gets no id from these updates.
            accessDatabaseConnection.ExecuteQuery("update tblCompany set AccountingSystemID = 1 where IsPastelPartner=-1 and PastelVersion=9");
            accessDatabaseConnection.ExecuteQuery("update tblCompany set AccountingSystemID = 3 where IsPastelPartner=-1 and PastelVersion=8");
            accessDatabaseConnection.ExecuteQuery("update tblCompany set AccountingSystemID = 2 where IsPastelPartner=0 and PastelVersion=9");
            accessDatabaseConnection.ExecuteQuery("update tblCompany set AccountingSystemID = 4 where IsPastelPartner=0 and PastelVersion=8");

            // The mapping above reads these columns, so the drops must come after it.
            accessDatabaseConnection.DropColumnFromTable("tblCompany", "PastelVersion");
            accessDatabaseConnection.DropColumnFromTable("tblCompany", "IsPastelPartner");
            accessDatabaseConnection.DropColumnFromTable("tblCompany", "IsClientServer");

            try
            {
                // Any exception from dropping AccountingApplication is thrown away, so this drop
                // never ends the step early.
                accessDatabaseConnection.DropColumnFromTable("tblCompany", "AccountingApplication");
            }
            catch (Exception )
            {
                //ignore
            }

            // Every later step, from UpgradeTo26 on, refers to this table as tblAutoAllocation.
            accessDatabaseConnection.RenameTable("tblDescriptionMap", "tblAutoAllocation");

            // One check covers every call above.
            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;

            accessDatabaseConnection.SetDBVersion(20);
            
            WriteLog($"DB Updated to version {20}");

            return 20;
        }

        /// <summary>
        /// Rebuilds tblBankAccount.GLAccountNumber as varchar(41) by copying through a temporary
        /// GLAccountNumber2. The sequence is: add the temporary column, copy into it, drop the
        /// original, re-add it with the new width, copy back, then drop the temporary column.
        /// </summary>
        private static int UpgradeTo21(TOLEDBDatabaseConnection accessDatabaseConnection)
        {
            accessDatabaseConnection.ExecuteQuery("alter table tblBankAccount  add column GLAccountNumber2 varchar(41);");
            accessDatabaseConnection.ExecuteQuery("update tblBankAccount  set GLAccountNumber2=GLAccountNumber;");
            // Checked before the drop, so if the copy into GLAccountNumber2 failed, the original
            // column and its data are still in place.
            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;
            accessDatabaseConnection.ExecuteQuery("alter table tblBankAccount  drop column GLAccountNumber;");
            accessDatabaseConnection.ExecuteQuery("alter table tblBankAccount  add column GLAccountNumber varchar(41);");
            accessDatabaseConnection.ExecuteQuery("update tblBankAccount  set GLAccountNumber=GLAccountNumber2;");
            // Checked before GLAccountNumber2 is dropped, so if the copy back failed, the data is
            // still held in the temporary column.
            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;
            accessDatabaseConnection.ExecuteQuery("alter table tblBankAccount  drop column GLAccountNumber2;");

            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;

            accessDatabaseConnection.SetDBVersion(21); 

            WriteLog($"DB Updated to version {21}");

            return 21;
        }

        /// <summary>
        /// Applies the same copy-through-temporary rebuild to tblTransaction.AccountNumber, again
        /// at 41 characters.
        /// </summary>
        private static int UpgradeTo22(TOLEDBDatabaseConnection accessDatabaseConnection)
        {
            accessDatabaseConnection.ExecuteQuery("alter table tblTransaction  add column AccountNumber2 varchar(41);");
            accessDatabaseConnection.ExecuteQuery("update tblTransaction  set AccountNumber2=AccountNumber;");
            // Guards the drop of AccountNumber, as in UpgradeTo21.
            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;
            accessDatabaseConnection.ExecuteQuery("alter table tblTransaction  drop column AccountNumber;");
            accessDatabaseConnection.ExecuteQuery("alter table tblTransaction  add column AccountNumber varchar(41);");
            accessDatabaseConnection.ExecuteQuery("update tblTransaction  set AccountNumber=AccountNumber2;");
            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;
            accessDatabaseConnection.ExecuteQuery("alter table tblTransaction  drop column AccountNumber2;");

            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;

            accessDatabaseConnection.SetDBVersion(22);

            WriteLog($"DB Updated to version {22}");

            return 22;
        }

        /// <summary>
        /// Rebuilds Reference and CostCode at 20 characters with the same copy-through-temporary
        /// pattern. It uses that pattern again to turn SentToPastel into SentToAccountingSystem,
        /// keeping the TinyInt values.
        /// </summary>
        private static int UpgradeTo23(TOLEDBDatabaseConnection accessDatabaseConnection)
        {
            accessDatabaseConnection.ExecuteQuery("alter table tblTransaction  add column Reference2 varchar(20);");
            accessDatabaseConnection.ExecuteQuery("update tblTransaction  set Reference2=Reference;");
            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;
            accessDatabaseConnection.ExecuteQuery("alter table tblTransaction  drop column Reference;");
            accessDatabaseConnection.ExecuteQuery("alter table tblTransaction  add column Reference varchar(20);");
            accessDatabaseConnection.ExecuteQuery("update tblTransaction  set Reference=Reference2;");
            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;
            accessDatabaseConnection.ExecuteQuery("alter table tblTransaction  drop column Reference2;");

            // CostCode follows only after Reference's temporary column is dropped, so at most one
            // temporary column exists at a time.
            accessDatabaseConnection.ExecuteQuery("alter table tblTransaction  add column CostCode2 varchar(20);");
            accessDatabaseConnection.ExecuteQuery("update tblTransaction  set CostCode2=CostCode;");
            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;
            accessDatabaseConnection.ExecuteQuery("alter table tblTransaction  drop column CostCode;");
            accessDatabaseConnection.ExecuteQuery("alter table tblTransaction  add column CostCode varchar(20);");
            accessDatabaseConnection.ExecuteQuery("update tblTransaction  set CostCode=CostCode2;");
            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;
            accessDatabaseConnection.ExecuteQuery("alter table tblTransaction  drop column CostCode2;");

            // Here the re-added column has a new name, so the copy back goes into
            // SentToAccountingSystem and no column named SentToPastel remains afterwards.
            accessDatabaseConnection.ExecuteQuery("alter table tblTransaction  add column SentToPastel2 TinyInt;");
            accessDatabaseConnection.ExecuteQuery("update tblTransaction  set SentToPastel2=SentToPastel;");
            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;
            accessDatabaseConnection.ExecuteQuery("alter table tblTransaction  drop column SentToPastel;");
            accessDatabaseConnection.ExecuteQuery("alter table tblTransaction  add column SentToAccountingSystem TinyInt;");
            accessDatabaseConnection.ExecuteQuery("update tblTransaction  set SentToAccountingSystem=SentToPastel2;");
            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;
            accessDatabaseConnection.ExecuteQuery("alter table tblTransaction  drop column SentToPastel2;");

            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;

            accessDatabaseConnection.SetDBVersion(23);

            WriteLog($"DB Updated to version {23}");

            return 23;
        }

        /// <summary>
        /// Adds the int column UserID to tblCompany.
        /// </summary>
        private static int UpgradeTo24(TOLEDBDatabaseConnection accessDatabaseConnection)
        {
            accessDatabaseConnection.ExecuteQuery("alter table tblCompany  add column UserID int;");

            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;

            accessDatabaseConnection.SetDBVersion(24);

            WriteLog($"DB Updated to version {24}");

            return 24;
        }

        /// <summary>
        /// Adds the Logical flag HideBlockedAccountsInLookup to tblCompany.
        /// </summary>
        private static int UpgradeTo25(TOLEDBDatabaseConnection accessDatabaseConnection)
        {
            accessDatabaseConnection.ExecuteQuery("alter table tblCompany  add column HideBlockedAccountsInLookup Logical;");

            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;

            accessDatabaseConnection.SetDBVersion(25);

            WriteLog($"DB Updated to version {25}");

            return 25;
        }

        /// <summary>
        /// Rebuilds TransferGLAccountNumber on tblCompany and MapAccountCode on tblAutoAllocation
        /// at 41 characters, the width UpgradeTo21 and UpgradeTo22 gave the other account-number
        /// columns. MapAccountCode was created at 10 characters.
        /// </summary>
        private static int UpgradeTo26(TOLEDBDatabaseConnection accessDatabaseConnection)
        {
            accessDatabaseConnection.ExecuteQuery("alter table tblCompany  add column TransferGLAccountNumber2 varchar(41);");
            accessDatabaseConnection.ExecuteQuery("update tblCompany  set TransferGLAccountNumber2=TransferGLAccountNumber;");
            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;
            accessDatabaseConnection.ExecuteQuery("alter table tblCompany  drop column TransferGLAccountNumber;");
            accessDatabaseConnection.ExecuteQuery("alter table tblCompany  add column TransferGLAccountNumber varchar(41);");
            accessDatabaseConnection.ExecuteQuery("update tblCompany  set TransferGLAccountNumber=TransferGLAccountNumber2;");
            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;
            accessDatabaseConnection.ExecuteQuery("alter table tblCompany  drop column TransferGLAccountNumber2;");

            // MapAccountCode is rebuilt only after the TransferGLAccountNumber rebuild has
            // finished, with the same error checks before each drop.
            accessDatabaseConnection.ExecuteQuery("alter table tblAutoAllocation  add column MapAccountCode2 varchar(41);");
            accessDatabaseConnection.ExecuteQuery("update tblAutoAllocation  set MapAccountCode2=MapAccountCode;");
            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;
            accessDatabaseConnection.ExecuteQuery("alter table tblAutoAllocation  drop column MapAccountCode;");
            accessDatabaseConnection.ExecuteQuery("alter table tblAutoAllocation  add column MapAccountCode varchar(41);");
            accessDatabaseConnection.ExecuteQuery("update tblAutoAllocation  set MapAccountCode=MapAccountCode2;");
            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;
            accessDatabaseConnection.ExecuteQuery("alter table tblAutoAllocation  drop column MapAccountCode2;");

            if (accessDatabaseConnection.LastExceptionMessage.Length > 0)
                return -1;

            accessDatabaseConnection.SetDBVersion(26);

            WriteLog($"DB Updated to version {26}");

            return 26;
        }
    }
}
