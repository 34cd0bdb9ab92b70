/*
 * Brings a cashbook database's schema up to the version held in cDBVersion by running numbered
 * upgrade steps in order. CheckDBVersion connects, reads the stored version and returns at once if
 * it already matches. Otherwise it passes the version through a chain of guarded calls, split
 * between Upgrades0to19 and its own body, where each step runs only when the value equals the
 * version just below its own. Each step runs its statements, checks the connection's
 * LastExceptionMessage, stores its version number and returns it, or returns -1 so that no later
 * step matches. Every stage is written to the shared static Log through wl, which needs Log to be
 * set first.
 */
using System;
using landanix.Database;
using System.Windows.Forms;
using DRAVOTRODatabaseCommon;
using BellaZo;

namespace CashbookUtilities2
{
    public static class CBUDBUpdate
    {
        /// <summary>
        /// Target schema version. CheckDBVersion treats a stored version equal to this as current,
        /// and UpgradeTo34 stores and returns this constant rather than a literal, so that step's
        /// result follows any change to it.
        /// </summary>
        private const Int32 cDBVersion = 34;
        /// <summary>
        /// Shared log that wl appends to. Nothing in this class assigns it, so it must be set
        /// before CheckDBVersion runs, or the first wl call with a non-empty message will fail on a
        /// null reference.
        /// </summary>
        public static TLogListString Log;

        /// <summary>
        /// Adds one timestamped line to Log: day, month and four-digit year, an underscore, 24-hour
        /// hours, minutes and seconds, then " : " and the message.
        /// </summary>
        private static void wl(String ALogMsg)
        {
            // Empty messages are dropped without a timestamp. A null message would throw here, but
            // every caller in this class passes a built or literal string.
            if (ALogMsg.Length == 0) return;
            CashbookUtilities2.CBUDBUpdate.Log.Add(DateTime.Now.ToString("ddMMyyyy_HHmmss") + " : " + ALogMsg);
        }

        /// <summary>
        /// Runs steps 1 to 19 and hands the reached version back through the ref parameter so
        /// CheckDBVersion can continue from it. Each guard compares against the value the line
        /// above may just have set, so one call can climb from 0 all the way to 19.
        /// </summary>
        private static void Upgrades0to19(TOLEDBDatabaseConnection AccessDatabaseConnection, ref Int32 lCurrentDBVersion)
        {

            // A step returns either its own number, which satisfies the next guard, or -1, which
            // satisfies no guard. After a failure the remaining lines are skipped and -1 passes
            // through unchanged.
            if (lCurrentDBVersion == 0) lCurrentDBVersion = UpgradeTo01(AccessDatabaseConnection);
            if (lCurrentDBVersion == 1) lCurrentDBVersion = UpgradeTo02(AccessDatabaseConnection);
            if (lCurrentDBVersion == 2) lCurrentDBVersion = UpgradeTo03(AccessDatabaseConnection);
            if (lCurrentDBVersion == 3) lCurrentDBVersion = UpgradeTo04(AccessDatabaseConnection);
            if (lCurrentDBVersion == 4) lCurrentDBVersion = UpgradeTo05(AccessDatabaseConnection);
            if (lCurrentDBVersion == 5) lCurrentDBVersion = UpgradeTo06(AccessDatabaseConnection);
            if (lCurrentDBVersion == 6) lCurrentDBVersion = UpgradeTo07(AccessDatabaseConnection);
            if (lCurrentDBVersion == 7) lCurrentDBVersion = UpgradeTo08(AccessDatabaseConnection);
            if (lCurrentDBVersion == 8) lCurrentDBVersion = UpgradeTo09(AccessDatabaseConnection);
            if (lCurrentDBVersion == 9) lCurrentDBVersion = UpgradeTo10(AccessDatabaseConnection);
            if (lCurrentDBVersion == 10) lCurrentDBVersion = UpgradeTo11(AccessDatabaseConnection);
            if (lCurrentDBVersion == 11) lCurrentDBVersion = UpgradeTo12(AccessDatabaseConnection);
            if (lCurrentDBVersion == 12) lCurrentDBVersion = UpgradeTo13(AccessDatabaseConnection);
            if (lCurrentDBVersion == 13) lCurrentDBVersion = UpgradeTo14(AccessDatabaseConnection);
            if (lCurrentDBVersion == 14) lCurrentDBVersion = UpgradeTo15(AccessDatabaseConnection);
            if (lCurrentDBVersion == 15) lCurrentDBVersion = UpgradeTo16(AccessDatabaseConnection);
            if (lCurrentDBVersion == 16) lCurrentDBVersion = UpgradeTo17(AccessDatabaseConnection);
            if (lCurrentDBVersion == 17) lCurrentDBVersion = UpgradeTo18(AccessDatabaseConnection);
            if (lCurrentDBVersion == 18) lCurrentDBVersion = UpgradeTo19(AccessDatabaseConnection);
        }

        /// <summary>
        /// Returns true when the database is at cDBVersion or every needed step succeeded. Returns
        /// false when a step reports -1 or anything throws. The connection is opened here and
        /// always closed in finally, on every exit path including the early return.
        /// </summary>
        public static bool CheckDBVersion(TOLEDBDatabaseConnection AccessDatabaseConnection)
        {
            try
            {
                // Connect sits inside the try, so a failure to open is reported through the
                // message box like any other error, and Disconnect still runs.
                AccessDatabaseConnection.Connect();
                Int32 lCurrentDBVersion = AccessDatabaseConnection.GetDBVersion();

                wl("DB Version: " + lCurrentDBVersion.ToString());
                // Early exit for an up-to-date database, so it is neither changed nor logged as
                // updated.
                if (cDBVersion == lCurrentDBVersion) return true;

                // Each step stores its own version before returning, so if a run stops partway,
                // the next run starts from the last completed step instead of from the beginning.
                Upgrades0to19(AccessDatabaseConnection, ref lCurrentDBVersion);
                // The chain continues with the same guard pattern from 19 up to 34. A stored
                // version outside 0 to 33, including one above cDBVersion, matches no guard and
                // reaches "DB Updated complete." with a true result and no change.
                if (lCurrentDBVersion == 19) lCurrentDBVersion = UpgradeTo20(AccessDatabaseConnection);
                if (lCurrentDBVersion == 20) lCurrentDBVersion = UpgradeTo21(AccessDatabaseConnection);
                if (lCurrentDBVersion == 21) lCurrentDBVersion = UpgradeTo22(AccessDatabaseConnection);
                if (lCurrentDBVersion == 22) lCurrentDBVersion = UpgradeTo23(AccessDatabaseConnection);
                if (lCurrentDBVersion == 23) lCurrentDBVersion = UpgradeTo24(AccessDatabaseConnection);
                if (lCurrentDBVersion == 24) lCurrentDBVersion = UpgradeTo25(AccessDatabaseConnection);
                if (lCurrentDBVersion == 25) lCurrentDBVersion = UpgradeTo26(AccessDatabaseConnection);
                if (lCurrentDBVersion == 26) lCurrentDBVersion = UpgradeTo27(AccessDatabaseConnection);
                if (lCurrentDBVersion == 27) lCurrentDBVersion = UpgradeTo28(AccessDatabaseConnection);
                if (lCurrentDBVersion == 28) lCurrentDBVersion = UpgradeTo29(AccessDatabaseConnection);
                if (lCurrentDBVersion == 29) lCurrentDBVersion = UpgradeTo30(AccessDatabaseConnection);
                if (lCurrentDBVersion == 30) lCurrentDBVersion = UpgradeTo31(AccessDatabaseConnection);
                if (lCurrentDBVersion == 31) lCurrentDBVersion = UpgradeTo32(AccessDatabaseConnection);
                if (lCurrentDBVersion == 32) lCurrentDBVersion = UpgradeTo33(AccessDatabaseConnection);
                if (lCurrentDBVersion == 33) lCurrentDBVersion = UpgradeTo34(AccessDatabaseConnection);
                // -1 is the only failure signal from the steps. Statements that ran before the
                // failure stay applied, and the stored version stays at the last completed step,
                // so the next run repeats the failed step from its first statement.
                if (lCurrentDBVersion == -1)
                {
                    wl("DB Update Error\r\n" + AccessDatabaseConnection.LastExceptionMessage);
                    return false;
                }
                // Reached after the last step that applied, or when no step matched at all.
                wl("DB Updated complete.");
                return true;
            }
            catch (Exception E)
            {
                // Shows the exception text together with whatever the connection last recorded,
                // because the thrown message alone may not include the database error.
                MessageBox.Show("Could not Validate Database Version.\r\n" + E.Message + "\r\n" + AccessDatabaseConnection.LastExceptionMessage);
                wl(E.Message);
                return false;
            }
            finally { AccessDatabaseConnection.Disconnect(); }
        }

        /// <summary>
        /// Adds a five-column index on tblTransaction, so lookups that filter on company, bank
        /// account, date, amount and Description2 together can use it. Description2 exists from
        /// step 14 and was widened in step 15.
        /// </summary>
        private static Int32 UpgradeTo34(TOLEDBDatabaseConnection AAccessDatabaseConnection)
        {
            AAccessDatabaseConnection.ExecuteQuery("create index findMatch on tblTransaction (CompanyGuid, BankAccountSeq, TrnDate, Amount, Description2)");

            if (AAccessDatabaseConnection.LastExceptionMessage.Length > 0) return -1;

            // The version is stored only after the error check has passed, so a failed index
            // creation leaves the database at 33.
            AAccessDatabaseConnection.SetDBVersion(cDBVersion);
            wl(String.Format("DB Updated to version {0}", cDBVersion));
            return cDBVersion;

        }



        /// <summary>
        /// Renames the two accounting-system rows that step 20 inserted with IDs 1 and 2. Rows with
        /// other IDs are left untouched.
        /// </summary>
        private static Int32 UpgradeTo33(TOLEDBDatabaseConnection AAccessDatabaseConnection)
        {
            AAccessDatabaseConnection.ExecuteQuery("update tblAccountingSystem set AccountingSystemName=\"Pastel Partner 2007/2009\" where AccountingSystemID=1");
            AAccessDatabaseConnection.ExecuteQuery("update tblAccountingSystem set AccountingSystemName=\"Pastel Xpress 2007/2009\" where AccountingSystemID=2");



            // A single check after both updates, so the second update runs even if the first
            // recorded an error.
            if (AAccessDatabaseConnection.LastExceptionMessage.Length > 0) return -1;

            AAccessDatabaseConnection.SetDBVersion(33);
            wl("DB Updated to version " + (33).ToString());
            return 33;

        }


        /// <summary>
        /// Adds ZeroRatedTaxType to tblCompany through the connection's AddColumnToTable helper
        /// instead of raw ALTER TABLE SQL. Existing companies get no value set here.
        /// </summary>
        private static Int32 UpgradeTo32(TOLEDBDatabaseConnection AAccessDatabaseConnection)
        {
            AAccessDatabaseConnection.AddColumnToTable("tblCompany", "ZeroRatedTaxType", "TinyInt");


            if (AAccessDatabaseConnection.LastExceptionMessage.Length > 0) return -1;

            AAccessDatabaseConnection.SetDBVersion(32);
            wl("DB Updated to version " + (32).ToString());
            return 32;

        }

        /// <summary>
        /// Adds LastTransactionDate to tblBankAccount. Existing accounts are not filled in by this
        /// step.
        /// </summary>
        private static Int32 UpgradeTo31(TOLEDBDatabaseConnection AAccessDatabaseConnection)
        {
            AAccessDatabaseConnection.AddColumnToTable("tblBankAccount", "LastTransactionDate", "Date");
            
            if (AAccessDatabaseConnection.LastExceptionMessage.Length > 0) return -1;

            AAccessDatabaseConnection.SetDBVersion(31);
            wl("DB Updated to version " + (31).ToString());
            return 31;

        }

        /// <summary>
        /// Adds MaxLinesInBatch to tblCompany. No default value is written for existing companies.
        /// </summary>
        private static Int32 UpgradeTo30(TOLEDBDatabaseConnection AAccessDatabaseConnection)
        {
            AAccessDatabaseConnection.AddColumnToTable("tblCompany", "MaxLinesInBatch", "int");

            if (AAccessDatabaseConnection.LastExceptionMessage.Length > 0) return -1;

            AAccessDatabaseConnection.SetDBVersion(30);
            wl("DB Updated to version " + (30).ToString());
            return 30;

        }

        /// <summary>
        /// Widens tblBankAccount.AccountName to 255 characters through the helper, unlike steps 21
        /// to 26, which rebuild columns by hand.
        /// </summary>
        private static Int32 UpgradeTo29(TOLEDBDatabaseConnection AAccessDatabaseConnection)
        {
            AAccessDatabaseConnection.ResizeStringColumn("tblBankAccount", "AccountName", 255);

            if (AAccessDatabaseConnection.LastExceptionMessage.Length > 0) return -1;

            AAccessDatabaseConnection.SetDBVersion(29);
            wl("DB Updated to version " + (29).ToString());
            return 29;

        }

        /// <summary>
        /// Adds ReplaceWithText to tblAutoAllocation, the table name that step 20 introduced by
        /// renaming tblDescriptionMap, so this step depends on step 20 having run.
        /// </summary>
        private static Int32 UpgradeTo28(TOLEDBDatabaseConnection AAccessDatabaseConnection)
        {
            AAccessDatabaseConnection.AddColumnToTable("tblAutoAllocation", "ReplaceWithText", "varchar(36)");

            if (AAccessDatabaseConnection.LastExceptionMessage.Length > 0) return -1;

            AAccessDatabaseConnection.SetDBVersion(28);
            wl("DB Updated to version " + (28).ToString());
            return 28;

        }

        /// <summary>
        /// Adds five reference-numbering columns to tblBankAccount and a search string column to
        /// tblBank, then seeds values for rows that already exist.
        /// </summary>
        private static Int32 UpgradeTo27(TOLEDBDatabaseConnection AAccessDatabaseConnection)
        {
            AAccessDatabaseConnection.AddColumnToTable("tblBankAccount", "ReceiptReferencePrefix", "varchar(5)");
            AAccessDatabaseConnection.AddColumnToTable("tblBankAccount", "PaymentReferencePrefix", "varchar(5)");
            AAccessDatabaseConnection.AddColumnToTable("tblBankAccount", "NextReceiptReference", "Long Integer");
            AAccessDatabaseConnection.AddColumnToTable("tblBankAccount", "NextPaymentReference", "Long Integer");
            AAccessDatabaseConnection.AddColumnToTable("tblBankAccount", "ChequeNumberAsReference", "Logical");
            // Has no WHERE clause, so every existing bank account starts both counters at 1. Only
            // the two counters are set; the prefixes and ChequeNumberAsReference stay unfilled.
            AAccessDatabaseConnection.ExecuteQuery("update tblBankAccount set NextPaymentReference=1, NextReceiptReference=1");

            AAccessDatabaseConnection.AddColumnToTable("tblBank", "ChequePaymentSearchString", "varchar(50)");
            // Sets the same literal on every tblBank row, passed through SQLFormatString so it
            // arrives as a correctly quoted SQL string value.
            AAccessDatabaseConnection.ExecuteQueryFmt("update tblBank set ChequePaymentSearchString={0}",
                AAccessDatabaseConnection.SQLFormatString("CHEQUE,TJEK"));

            // This one check covers all seven statements above, so a failing column add does not
            // stop the updates that follow it.
            if (AAccessDatabaseConnection.LastExceptionMessage.Length > 0) return -1;

            AAccessDatabaseConnection.SetDBVersion(27);
            wl("DB Updated to version " + (27).ToString());
            return 27;

        }




        /// <summary>
        /// Moves the PastelCompanyODBCDataSource column from tblBankAccount to tblCompany. The old
        /// column is dropped without copying its values, and step 11 later drops the new one as
        /// well.
        /// </summary>
        private static Int32 UpgradeTo01(TOLEDBDatabaseConnection AAccessDatabaseConnection)
        {
            AAccessDatabaseConnection.ExecuteQuery("alter table tblCompany add column PastelCompanyODBCDataSource varchar(50)");
            AAccessDatabaseConnection.ExecuteQuery("alter table tblBankAccount drop column PastelCompanyODBCDataSource");


            if (AAccessDatabaseConnection.LastExceptionMessage.Length > 0) return -1;

            AAccessDatabaseConnection.SetDBVersion(1);
            wl("DB Updated to version " + (1).ToString());
            return 1;

        }

        /// <summary>
        /// Creates tblDescriptionMap, which steps 13 and 16 extend and step 20 renames to
        /// tblAutoAllocation.
        /// </summary>
        private static Int32 UpgradeTo02(TOLEDBDatabaseConnection AAccessDatabaseConnection)
        {
            AAccessDatabaseConnection.ExecuteQuery(
                "create table tblDescriptionMap (DescriptionMapSeq AutoIncrement PRIMARY KEY," +
                "CompanyGuid ROWGUIDCOL," +
                "DescriptionText varchar(50)," +
                "MapTypeGDC varchar(1)," +
                "MapAccountCode varchar(10)," +
                "TaxType TinyInt)"
            );

            if (AAccessDatabaseConnection.LastExceptionMessage.Length > 0) return -1;
            AAccessDatabaseConnection.SetDBVersion(2);
            wl("DB Updated to version " + (2).ToString());
            return 2;

        }

        private static Int32 UpgradeTo03(TOLEDBDatabaseConnection AAccessDatabaseConnection)
        {
            // Changes the type of tblTransaction.Hold in place with ALTER COLUMN.
            AAccessDatabaseConnection.ExecuteQuery("alter table tblTransaction alter column Hold Logical;");


            if (AAccessDatabaseConnection.LastExceptionMessage.Length > 0) return -1;
            AAccessDatabaseConnection.SetDBVersion(3);
            wl("DB Updated to version " + (3).ToString());
            return 3;

        }

        private static Int32 UpgradeTo04(TOLEDBDatabaseConnection AAccessDatabaseConnection)
        {
            // Adds CompanyGuid to tblBatch. No value is set for existing batches.
            AAccessDatabaseConnection.ExecuteQuery("alter table tblBatch add column CompanyGuid ROWGUIDCOL;");


            if (AAccessDatabaseConnection.LastExceptionMessage.Length > 0) return -1;
            AAccessDatabaseConnection.SetDBVersion(4);
            wl("DB Updated to version " + (4).ToString());
            return 4;

        }

        /// <summary>
        /// Adds four connection-setting columns to tblCompany. Step 20 later renames PastelDBPath
        /// to DatabasePath.
        /// </summary>
        private static Int32 UpgradeTo05(TOLEDBDatabaseConnection AAccessDatabaseConnection)
        {
            AAccessDatabaseConnection.ExecuteQuery("alter table tblCompany  add column PastelDBPath varchar(255);");
            AAccessDatabaseConnection.ExecuteQuery("alter table tblCompany  add column ServerName varchar(30);");
            AAccessDatabaseConnection.ExecuteQuery("alter table tblCompany  add column UserName varchar(30);");
            AAccessDatabaseConnection.ExecuteQuery("alter table tblCompany  add column UserPassword varchar(30);");


            if (AAccessDatabaseConnection.LastExceptionMessage.Length > 0) return -1;
            AAccessDatabaseConnection.SetDBVersion(5);
            wl("DB Updated to version " + (5).ToString());
            return 5;

        }

        private static Int32 UpgradeTo06(TOLEDBDatabaseConnection AAccessDatabaseConnection)
        {
            // Adds PastelVersion. Step 20 reads it together with IsPastelPartner to set
            // AccountingSystemID, then drops it.
            AAccessDatabaseConnection.ExecuteQuery("alter table tblCompany  add column PastelVersion TinyInt;");


            if (AAccessDatabaseConnection.LastExceptionMessage.Length > 0) return -1;
            AAccessDatabaseConnection.SetDBVersion(6);
            wl("DB Updated to version " + (6).ToString());
            return 6;

        }

        private static Int32 UpgradeTo07(TOLEDBDatabaseConnection AAccessDatabaseConnection)
        {
            // Adds AutoODBCName, which step 10 drops again.
            AAccessDatabaseConnection.ExecuteQuery("alter table tblCompany  add column AutoODBCName Logical;");


            if (AAccessDatabaseConnection.LastExceptionMessage.Length > 0) return -1;
            AAccessDatabaseConnection.SetDBVersion(7);
            wl("DB Updated to version " + (7).ToString());
            return 7;

        }

        private static Int32 UpgradeTo08(TOLEDBDatabaseConnection AAccessDatabaseConnection)
        {
            // Adds IsPastelPartner, which step 20 reads and then drops.
            AAccessDatabaseConnection.ExecuteQuery("alter table tblCompany  add column IsPastelPartner Logical;");


            if (AAccessDatabaseConnection.LastExceptionMessage.Length > 0) return -1;
            AAccessDatabaseConnection.SetDBVersion(8);
            wl("DB Updated to version " + (8).ToString());
            return 8;

        }

        /// <summary>
        /// Adds a column to each of two tables with a single error check after both.
        /// </summary>
        private static Int32 UpgradeTo09(TOLEDBDatabaseConnection AAccessDatabaseConnection)
        {
            AAccessDatabaseConnection.ExecuteQuery("alter table tblTransaction  add column TransactionType TinyInt;");
            AAccessDatabaseConnection.ExecuteQuery("alter table tblBankAccount  add column ChequesAlwaysOnHold Logical;");

            if (AAccessDatabaseConnection.LastExceptionMessage.Length > 0) return -1;
            AAccessDatabaseConnection.SetDBVersion(9);
            wl("DB Updated to version " + (9).ToString());
            return 9;

        }

        /// <summary>
        /// Adds IsClientServer, which step 20 drops, and drops the AutoODBCName column added in
        /// step 7.
        /// </summary>
        private static Int32 UpgradeTo10(TOLEDBDatabaseConnection AAccessDatabaseConnection)
        {
            AAccessDatabaseConnection.ExecuteQuery("alter table tblCompany  add column IsClientServer Logical;");
            AAccessDatabaseConnection.ExecuteQuery("alter table tblCompany  drop column AutoODBCName;");

            if (AAccessDatabaseConnection.LastExceptionMessage.Length > 0) return -1;
            AAccessDatabaseConnection.SetDBVersion(10);
            wl("DB Updated to version " + (10).ToString());
            return 10;

        }
        /// <summary>
        /// Adds DatabaseName and drops the PastelCompanyODBCDataSource column that step 1 placed on
        /// tblCompany.
        /// </summary>
        private static Int32 UpgradeTo11(TOLEDBDatabaseConnection AAccessDatabaseConnection)
        {
            AAccessDatabaseConnection.ExecuteQuery("alter table tblCompany  add column DatabaseName varchar(50);");
            AAccessDatabaseConnection.ExecuteQuery("alter table tblCompany  drop column PastelCompanyODBCDataSource;");

            if (AAccessDatabaseConnection.LastExceptionMessage.Length > 0) return -1;
            AAccessDatabaseConnection.SetDBVersion(11);
            wl("DB Updated to version " + (11).ToString());
            return 11;

        }

        /// <summary>
        /// Inserts one bank row. Because the version is stored right after it, a successful run
        /// does not insert it again, but any rerun of this step would add a second row.
        /// </summary>
        private static Int32 UpgradeTo12(TOLEDBDatabaseConnection AAccessDatabaseConnection)
        {
            AAccessDatabaseConnection.ExecuteQuery("insert into tblBank (BankName) values (\"Investec\")");

            if (AAccessDatabaseConnection.LastExceptionMessage.Length > 0) return -1;
            AAccessDatabaseConnection.SetDBVersion(12);
            wl("DB Updated to version " + (12).ToString());
            return 12;

        }

        /// <summary>
        /// Adds BankAccountSeq to tblDescriptionMap and sets it to 0 on existing rows, so no
        /// existing row is left with a null value.
        /// </summary>
        private static Int32 UpgradeTo13(TOLEDBDatabaseConnection AAccessDatabaseConnection)
        {
            AAccessDatabaseConnection.ExecuteQuery("alter table tblDescriptionMap  add column BankAccountSeq Long Integer");
            AAccessDatabaseConnection.ExecuteQuery("update tblDescriptionMap  Set BankAccountSeq = 0");

            if (AAccessDatabaseConnection.LastExceptionMessage.Length > 0) return -1;
            AAccessDatabaseConnection.SetDBVersion(13);
            wl("DB Updated to version " + (13).ToString());
            return 13;

        }
        /// <summary>
        /// Adds Description2 and seeds it from Description on every existing transaction. At this
        /// point the column holds 36 characters; step 15 widens both columns to 150.
        /// </summary>
        private static Int32 UpgradeTo14(TOLEDBDatabaseConnection AAccessDatabaseConnection)
        {
            AAccessDatabaseConnection.ExecuteQuery("alter table tblTransaction  add column Description2 varchar(36);");
            AAccessDatabaseConnection.ExecuteQuery("update tblTransaction  Set Description2 = Description");

            if (AAccessDatabaseConnection.LastExceptionMessage.Length > 0) return -1;
            AAccessDatabaseConnection.SetDBVersion(14);
            wl("DB Updated to version " + (14).ToString());
            return 14;

        }
        /// <summary>
        /// Widens both description columns in place with ALTER COLUMN, unlike the copy-and-recreate
        /// pattern used from step 21 onward.
        /// </summary>
        private static Int32 UpgradeTo15(TOLEDBDatabaseConnection AAccessDatabaseConnection)
        {
            AAccessDatabaseConnection.ExecuteQuery("alter table tblTransaction  alter column Description varchar(150);");
            AAccessDatabaseConnection.ExecuteQuery("alter table tblTransaction  alter column Description2 varchar(150);");

            if (AAccessDatabaseConnection.LastExceptionMessage.Length > 0) return -1;
            AAccessDatabaseConnection.SetDBVersion(15);
            wl("DB Updated to version " + (15).ToString());
            return 15;

        }

        /// <summary>
        /// Adds the two cut columns and widens DescriptionText to 150, matching the transaction
        /// description width set in step 15.
        /// </summary>
        private static Int32 UpgradeTo16(TOLEDBDatabaseConnection AAccessDatabaseConnection)
        {
            AAccessDatabaseConnection.ExecuteQuery("alter table tblDescriptionMap  add column CutStart TinyInt;");
            AAccessDatabaseConnection.ExecuteQuery("alter table tblDescriptionMap  add column CutLength TinyInt;");
            AAccessDatabaseConnection.ExecuteQuery("alter table tblDescriptionMap  alter column DescriptionText varchar(150);");

            if (AAccessDatabaseConnection.LastExceptionMessage.Length > 0) return -1;
            AAccessDatabaseConnection.SetDBVersion(16);
            wl("DB Updated to version " + (16).ToString());
            return 16;

        }
        /// <summary>
        /// Creates tblImportBatch with only its key and date, then adds the remaining two columns
        /// through separate ALTER statements, and links transactions to it through a new
        /// ImportBatchSeq column.
        /// </summary>
        private static Int32 UpgradeTo17(TOLEDBDatabaseConnection AAccessDatabaseConnection)
        {
            AAccessDatabaseConnection.ExecuteQuery("create table tblImportBatch (ImportBatchSeq AutoIncrement PRIMARY KEY," +
                "DateCreated Date)");
            AAccessDatabaseConnection.ExecuteQuery("alter table tblImportBatch  add column BankAccountSeq Long Integer");
            AAccessDatabaseConnection.ExecuteQuery("alter table tblImportBatch add column CompanyGuid ROWGUIDCOL;");
            AAccessDatabaseConnection.ExecuteQuery("alter table tblTransaction  add column ImportBatchSeq Long Integer");
            // Existing transactions get ImportBatchSeq 0 instead of null, so they stay apart from
            // any real batch key.
            AAccessDatabaseConnection.ExecuteQuery("update tblTransaction  Set ImportBatchSeq = 0");

            if (AAccessDatabaseConnection.LastExceptionMessage.Length > 0) return -1;
            AAccessDatabaseConnection.SetDBVersion(17);
            wl("DB Updated to version " + (17).ToString());
            return 17;

        }



        /// <summary>
        /// Inserts one bank row, in the same way as steps 12 and 19.
        /// </summary>
        private static Int32 UpgradeTo18(TOLEDBDatabaseConnection AAccessDatabaseConnection)
        {
            AAccessDatabaseConnection.ExecuteQuery("insert into tblBank (BankName) values (\"Mercantile\")");

            if (AAccessDatabaseConnection.LastExceptionMessage.Length > 0) return -1;
            AAccessDatabaseConnection.SetDBVersion(18);
            wl("DB Updated to version " + (18).ToString());
            return 18;

        }

        /// <summary>
        /// Inserts one bank row, in the same way as steps 12 and 18.
        /// </summary>
        private static Int32 UpgradeTo19(TOLEDBDatabaseConnection AAccessDatabaseConnection)
        {
            AAccessDatabaseConnection.ExecuteQuery("insert into tblBank (BankName) values (\"Netcash\")");

            if (AAccessDatabaseConnection.LastExceptionMessage.Length > 0) return -1;
            AAccessDatabaseConnection.SetDBVersion(19);
            wl("DB Updated to version " + (19).ToString());
            return 19;

        }

        /// <summary>
        /// Replaces the per-company Pastel flags with a lookup table of accounting systems, renames
        /// and adds company columns, and renames tblDescriptionMap to tblAutoAllocation. Later
        /// steps such as 26, 28 and 33 depend on the names set here.
        /// </summary>
        private static Int32 UpgradeTo20(TOLEDBDatabaseConnection AAccessDatabaseConnection)
        {
            // IDs 1 to 4 and 30 are fixed values. The mapping updates below and step 33 refer to
            // them by number.
            AAccessDatabaseConnection.ExecuteQuery("create table tblAccountingSystem (AccountingSystemID TinyInt PRIMARY KEY,AccountingSystemName varchar(50))");
            AAccessDatabaseConnection.ExecuteQuery("insert into tblAccountingSystem (AccountingSystemID, AccountingSystemName) values (1, \"Pastel Partner 2007\")");
            AAccessDatabaseConnection.ExecuteQuery("insert into tblAccountingSystem (AccountingSystemID, AccountingSystemName) values (2, \"Pastel Xpress 2007\")");
            AAccessDatabaseConnection.ExecuteQuery("insert into tblAccountingSystem (AccountingSystemID, AccountingSystemName) values (3, \"Pastel Partner 2005\")");
            AAccessDatabaseConnection.ExecuteQuery("insert into tblAccountingSystem (AccountingSystemID, AccountingSystemName) values (4, \"Pastel Xpress 2005\")");
            AAccessDatabaseConnection.ExecuteQuery("insert into tblAccountingSystem (AccountingSystemID, AccountingSystemName) values (30, \"Pastel Evolution\")");

            // Renames through the helper, giving the column's type so it can be recreated under
            // the new name.
            AAccessDatabaseConnection.RenameColumn("tblCompany", "PastelDBPath", "DatabasePath", "varchar(255)");
            AAccessDatabaseConnection.AddColumnToTable("tblCompany", "AccountingSystemID", "TinyInt");
            // Maps the two old flags onto the new ID. IsPastelPartner -1 is true and 0 is false,
            // and PastelVersion 9 or 8 picks between the 2007 and 2005 entries, so -1 with 9 gives
            // ID 1 and 0 with 8 gives ID 4. Companies matching none of the four pairs are left
            // untouched by these updates.
            AAccessDatabaseConnection.ExecuteQuery("update tblCompany set AccountingSystemID = 1 where IsPastelPartner=-1 and PastelVersion=9");
            AAccessDatabaseConnection.ExecuteQuery("update tblCompany set AccountingSystemID = 3 where IsPastelPartner=-1 and PastelVersion=8");
            AAccessDatabaseConnection.ExecuteQuery("update tblCompany set AccountingSystemID = 2 where IsPastelPartner=0 and PastelVersion=9");
            AAccessDatabaseConnection.ExecuteQuery("update tblCompany set AccountingSystemID = 4 where IsPastelPartner=0 and PastelVersion=8");

            // The drops must come after the mapping updates, which read PastelVersion and
            // IsPastelPartner.
            AAccessDatabaseConnection.DropColumnFromTable("tblCompany", "PastelVersion");
            AAccessDatabaseConnection.DropColumnFromTable("tblCompany", "IsPastelPartner");
            AAccessDatabaseConnection.DropColumnFromTable("tblCompany", "IsClientServer");

            // Any exception from this drop is swallowed, so a database without
            // AccountingApplication is still upgraded.
            try { AAccessDatabaseConnection.DropColumnFromTable("tblCompany", "AccountingApplication"); }
            catch (Exception) { }
            // Renamed last, after all the tblCompany changes. The single check below covers every
            // statement in this step.
            AAccessDatabaseConnection.RenameTable("tblDescriptionMap", "tblAutoAllocation");

            if (AAccessDatabaseConnection.LastExceptionMessage.Length > 0) return -1;
            AAccessDatabaseConnection.SetDBVersion(20);
            wl("DB Updated to version " + (20).ToString());
            return 20;

        }

        /// <summary>
        /// Changes GLAccountNumber to varchar(41) by copying it to a temporary column, dropping and
        /// recreating the original, and copying the values back.
        /// </summary>
        private static Int32 UpgradeTo21(TOLEDBDatabaseConnection AAccessDatabaseConnection)
        {
            AAccessDatabaseConnection.ExecuteQuery("alter table tblBankAccount  add column GLAccountNumber2 varchar(41);");
            AAccessDatabaseConnection.ExecuteQuery("update tblBankAccount  set GLAccountNumber2=GLAccountNumber;");
            // Checked before the drop, so if copying to the temporary column failed, the original
            // column and its values are kept.
            if (AAccessDatabaseConnection.LastExceptionMessage.Length > 0) return -1;
            // From here the values exist only in GLAccountNumber2 until the copy back below
            // succeeds.
            AAccessDatabaseConnection.ExecuteQuery("alter table tblBankAccount  drop column GLAccountNumber;");
            AAccessDatabaseConnection.ExecuteQuery("alter table tblBankAccount  add column GLAccountNumber varchar(41);");
            AAccessDatabaseConnection.ExecuteQuery("update tblBankAccount  set GLAccountNumber=GLAccountNumber2;");
            // Checked before the temporary column is dropped. If the copy back failed, the step
            // returns -1 with the data still held in GLAccountNumber2.
            if (AAccessDatabaseConnection.LastExceptionMessage.Length > 0) return -1;
            AAccessDatabaseConnection.ExecuteQuery("alter table tblBankAccount  drop column GLAccountNumber2;");

            if (AAccessDatabaseConnection.LastExceptionMessage.Length > 0) return -1;
            AAccessDatabaseConnection.SetDBVersion(21);
            wl("DB Updated to version " + (21).ToString());
            return 21;

        }

        /// <summary>
        /// Changes tblTransaction.AccountNumber to varchar(41) with the same copy, drop, recreate
        /// and copy-back sequence as step 21, including the checks that keep one copy of the data.
        /// </summary>
        private static Int32 UpgradeTo22(TOLEDBDatabaseConnection AAccessDatabaseConnection)
        {
            AAccessDatabaseConnection.ExecuteQuery("alter table tblTransaction  add column AccountNumber2 varchar(41);");
            AAccessDatabaseConnection.ExecuteQuery("update tblTransaction  set AccountNumber2=AccountNumber;");
            if (AAccessDatabaseConnection.LastExceptionMessage.Length > 0) return -1;
            AAccessDatabaseConnection.ExecuteQuery("alter table tblTransaction  drop column AccountNumber;");
            AAccessDatabaseConnection.ExecuteQuery("alter table tblTransaction  add column AccountNumber varchar(41);");
            AAccessDatabaseConnection.ExecuteQuery("update tblTransaction  set AccountNumber=AccountNumber2;");
            if (AAccessDatabaseConnection.LastExceptionMessage.Length > 0) return -1;
            AAccessDatabaseConnection.ExecuteQuery("alter table tblTransaction  drop column AccountNumber2;");

            if (AAccessDatabaseConnection.LastExceptionMessage.Length > 0) return -1;
            AAccessDatabaseConnection.SetDBVersion(22);
            wl("DB Updated to version " + (22).ToString());
            return 22;

        }

        /// <summary>
        /// Rebuilds Reference and CostCode as varchar(20) through temporary columns. It also moves
        /// SentToPastel into a new SentToAccountingSystem column, so that column is renamed and
        /// given a new type in one pass.
        /// </summary>
        private static Int32 UpgradeTo23(TOLEDBDatabaseConnection AAccessDatabaseConnection)
        {
            AAccessDatabaseConnection.ExecuteQuery("alter table tblTransaction  add column Reference2 varchar(20);");
            AAccessDatabaseConnection.ExecuteQuery("update tblTransaction  set Reference2=Reference;");
            if (AAccessDatabaseConnection.LastExceptionMessage.Length > 0) return -1;
            AAccessDatabaseConnection.ExecuteQuery("alter table tblTransaction  drop column Reference;");
            AAccessDatabaseConnection.ExecuteQuery("alter table tblTransaction  add column Reference varchar(20);");
            AAccessDatabaseConnection.ExecuteQuery("update tblTransaction  set Reference=Reference2;");
            if (AAccessDatabaseConnection.LastExceptionMessage.Length > 0) return -1;
            AAccessDatabaseConnection.ExecuteQuery("alter table tblTransaction  drop column Reference2;");

            AAccessDatabaseConnection.ExecuteQuery("alter table tblTransaction  add column CostCode2 varchar(20);");
            AAccessDatabaseConnection.ExecuteQuery("update tblTransaction  set CostCode2=CostCode;");
            if (AAccessDatabaseConnection.LastExceptionMessage.Length > 0) return -1;
            AAccessDatabaseConnection.ExecuteQuery("alter table tblTransaction  drop column CostCode;");
            AAccessDatabaseConnection.ExecuteQuery("alter table tblTransaction  add column CostCode varchar(20);");
            AAccessDatabaseConnection.ExecuteQuery("update tblTransaction  set CostCode=CostCode2;");
            if (AAccessDatabaseConnection.LastExceptionMessage.Length > 0) return -1;
            AAccessDatabaseConnection.ExecuteQuery("alter table tblTransaction  drop column CostCode2;");

            // Same pattern as the two blocks above, except that the column recreated below has a
            // new name and the old SentToPastel is not recreated.
            AAccessDatabaseConnection.ExecuteQuery("alter table tblTransaction  add column SentToPastel2 TinyInt;");
            AAccessDatabaseConnection.ExecuteQuery("update tblTransaction  set SentToPastel2=SentToPastel;");
            if (AAccessDatabaseConnection.LastExceptionMessage.Length > 0) return -1;
            AAccessDatabaseConnection.ExecuteQuery("alter table tblTransaction  drop column SentToPastel;");
            // Code that reads SentToPastel must use SentToAccountingSystem once this step has run.
            AAccessDatabaseConnection.ExecuteQuery("alter table tblTransaction  add column SentToAccountingSystem TinyInt;");
            AAccessDatabaseConnection.ExecuteQuery("update tblTransaction  set SentToAccountingSystem=SentToPastel2;");
            if (AAccessDatabaseConnection.LastExceptionMessage.Length > 0) return -1;
            AAccessDatabaseConnection.ExecuteQuery("alter table tblTransaction  drop column SentToPastel2;");


            if (AAccessDatabaseConnection.LastExceptionMessage.Length > 0) return -1;
            AAccessDatabaseConnection.SetDBVersion(23);
            wl("DB Updated to version " + (23).ToString());
            return 23;

        }

        /// <summary>
        /// Adds UserID to tblCompany. No value is set for existing companies.
        /// </summary>
        private static Int32 UpgradeTo24(TOLEDBDatabaseConnection AAccessDatabaseConnection)
        {
            AAccessDatabaseConnection.ExecuteQuery("alter table tblCompany  add column UserID int;");


            if (AAccessDatabaseConnection.LastExceptionMessage.Length > 0) return -1;
            AAccessDatabaseConnection.SetDBVersion(24);
            wl("DB Updated to version " + (24).ToString());
            return 24;

        }

        /// <summary>
        /// Adds HideBlockedAccountsInLookup to tblCompany. Existing rows are not set.
        /// </summary>
        private static Int32 UpgradeTo25(TOLEDBDatabaseConnection AAccessDatabaseConnection)
        {
            AAccessDatabaseConnection.ExecuteQuery("alter table tblCompany  add column HideBlockedAccountsInLookup Logical;");


            if (AAccessDatabaseConnection.LastExceptionMessage.Length > 0) return -1;
            AAccessDatabaseConnection.SetDBVersion(25);
            wl("DB Updated to version " + (25).ToString());
            return 25;

        }

        /// <summary>
        /// Rebuilds TransferGLAccountNumber on tblCompany and MapAccountCode on tblAutoAllocation
        /// as varchar(41) with the temporary-column pattern from step 21.
        /// </summary>
        private static Int32 UpgradeTo26(TOLEDBDatabaseConnection AAccessDatabaseConnection)
        {
            AAccessDatabaseConnection.ExecuteQuery("alter table tblCompany  add column TransferGLAccountNumber2 varchar(41);");
            AAccessDatabaseConnection.ExecuteQuery("update tblCompany  set TransferGLAccountNumber2=TransferGLAccountNumber;");
            if (AAccessDatabaseConnection.LastExceptionMessage.Length > 0) return -1;
            AAccessDatabaseConnection.ExecuteQuery("alter table tblCompany  drop column TransferGLAccountNumber;");
            AAccessDatabaseConnection.ExecuteQuery("alter table tblCompany  add column TransferGLAccountNumber varchar(41);");
            AAccessDatabaseConnection.ExecuteQuery("update tblCompany  set TransferGLAccountNumber=TransferGLAccountNumber2;");
            if (AAccessDatabaseConnection.LastExceptionMessage.Length > 0) return -1;
            AAccessDatabaseConnection.ExecuteQuery("alter table tblCompany  drop column TransferGLAccountNumber2;");

            // Uses the tblAutoAllocation name, so this block fails on a database where step 20's
            // rename did not happen.
            AAccessDatabaseConnection.ExecuteQuery("alter table tblAutoAllocation  add column MapAccountCode2 varchar(41);");
            AAccessDatabaseConnection.ExecuteQuery("update tblAutoAllocation  set MapAccountCode2=MapAccountCode;");
            if (AAccessDatabaseConnection.LastExceptionMessage.Length > 0) return -1;
            AAccessDatabaseConnection.ExecuteQuery("alter table tblAutoAllocation  drop column MapAccountCode;");
            AAccessDatabaseConnection.ExecuteQuery("alter table tblAutoAllocation  add column MapAccountCode varchar(41);");
            AAccessDatabaseConnection.ExecuteQuery("update tblAutoAllocation  set MapAccountCode=MapAccountCode2;");
            if (AAccessDatabaseConnection.LastExceptionMessage.Length > 0) return -1;
            AAccessDatabaseConnection.ExecuteQuery("alter table tblAutoAllocation  drop column MapAccountCode2;");


            if (AAccessDatabaseConnection.LastExceptionMessage.Length > 0) return -1;
            AAccessDatabaseConnection.SetDBVersion(26);
            wl("DB Updated to version " + (26).ToString());
            return 26;

        }




    }
}
