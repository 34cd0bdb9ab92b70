/*
 * Applies the company's auto-allocation rules to a table of imported statement rows. MapDataTable
 * loads the rules once and copies each live row into a TStatementTransaction. It runs
 * MapTransaction on that copy, then writes the description and hold flag back into the row, plus
 * the allocation fields when the row was unallocated. DatabaseConnection, Company and BankAccount
 * must all be set before MapDataTable runs, because the rule query uses all three.
 */
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using landanix.Database;

namespace CashbookUtilities2.Model.Mapping
{
    public class MapStatementTransactions
    {
        public TOLEDBDatabaseConnection DatabaseConnection { get; set; }
        public Company Company { get; set; }
        public BankAccount BankAccount { get; set; }

        /// <summary>
        /// Takes this company's rules that apply to every account (BankAccountSeq null or 0) or to
        /// this account. They are ordered by DescriptionMapSeq, which is the order MapTransaction
        /// tries them in, so the earliest Map rule that matches wins.
        /// </summary>
        private List<TMappedTransaction> LoadRules()
        {
            var query = new TOLEDBQuery("tblAutoAllocation", DatabaseConnection);
            query.OpenQuery($"select * from tblAutoAllocation where CompanyGuid={DatabaseConnection.SQLFormatGUID(Company.CompanyGuid)} " +
                            $"and (BankAccountSeq is null or BankAccountSeq=0 or BankAccountSeq={BankAccount.BankAccountSeq}) order by DescriptionMapSeq");
            var rules = new List<TMappedTransaction>();
            foreach (DataRow row in query.Query.Rows)
                rules.Add(new TMappedTransaction
                {
                    DatabaseConnection = DatabaseConnection,
                    DescriptionMapSeq = query.FieldAsInt(row, "DescriptionMapSeq"),
                    DescriptionText = query.FieldAsStr(row, "DescriptionText"),
                    ReplaceWithText = query.FieldAsStr(row, "ReplaceWithText"),
                    MapTypeGDC = query.FieldAsStr(row, "MapTypeGDC"),
                    MapAccountCode = query.FieldAsStr(row, "MapAccountCode"),
                    TaxType = query.FieldAsInt(row, "TaxType"),
                    BankAccountSeq = query.FieldAsInt(row, "BankAccountSeq"),
                    CutStart = query.FieldAsInt(row, "CutStart"),
                    CutLength = query.FieldAsInt(row, "CutLength")
                });
            query.CloseQuery();
            return rules;
        }

        public void MapDataTable(DataTable transactions)
        {
            List<TMappedTransaction> rules = LoadRules();
            foreach (DataRow row in transactions.Rows)
            {
                // Deleted rows can't be read, so they are passed over.
                if (row.RowState == DataRowState.Deleted) continue;
                var transaction = new TStatementTransaction
                {
                    BankAccount = BankAccount,
                    Description = row["Description"].ToString(),
                    Amount = (double)row["Amount"],
                    Hold = (bool)row["Hold"]
                };
                bool isAllocated = (bool)row["IsAllocated"];
                // Continue means no rule changed anything, so the row is left exactly as it was.
                if (MapTransaction(rules, transaction, isAllocated) == MapLoop.Continue) continue;

                row["Description"] = transaction.Description;
                row["Hold"] = transaction.Hold;
                // An allocated row keeps its own account fields, and a transaction left with an
                // empty GDC has nothing to write.
                if (isAllocated || transaction.GDC.Length == 0) continue;
                row["GDC"] = transaction.GDC;
                row["AccountNumber"] = transaction.AccountNumber;
                row["TaxType"] = transaction.TaxType;
                row["TaxAmount"] = transaction.TaxAmount;
            }
        }

        /// <summary>
        /// Text rules run first on every transaction. Type "5" collapses runs of spaces and trims,
        /// so "  ATM   FEE " becomes "ATM FEE", and it counts as a change even on clean text. The
        /// single | makes truncate, keep and replace all run for each rule. Allocated rows stop
        /// there. Otherwise every AutoHold rule runs, and then the first rule whose Map succeeds
        /// ends the search. Break tells MapDataTable to write the row back.
        /// </summary>
        private MapLoop MapTransaction(List<TMappedTransaction> rules, TStatementTransaction transaction, bool isAllocated)
        {
            bool mapped = false;
            foreach (TMappedTransaction rule in rules)
            {
                if (rule.MapTypeGDC == "5")
                {
                    transaction.Description = Regex.Replace(transaction.Description, " {2,}", " ").Trim();
                    mapped = true;
                }
                else mapped |= rule.Truncate(transaction, Company) | rule.Keep(transaction, Company) | rule.ReplaceWith(transaction, Company);
            }
            if (isAllocated) return mapped ? MapLoop.Break : MapLoop.Continue;

            foreach (TMappedTransaction rule in rules)
                mapped |= rule.AutoHold(transaction, Company);
            foreach (TMappedTransaction rule in rules)
                if (rule.Map(transaction, Company)) return MapLoop.Break;
            return mapped ? MapLoop.Break : MapLoop.Continue;
        }
    }
}
