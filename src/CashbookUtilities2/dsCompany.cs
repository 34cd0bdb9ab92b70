/*
 * Builds the company dataset in code. Each table declares its columns as a space-separated
 * "Name[:Type]" string, which AccessDataTable turns into columns and a key. Each
 * AccessTableAdapter subclass pairs one such table with a SELECT and derives its insert, update
 * and delete commands from the table's columns. Fill runs the SELECT with positional ? parameters
 * in the order given. Update saves added, changed and deleted rows by key, and after each insert
 * into an auto-numbered table it reads @@IDENTITY to replace the row's temporary negative key. The
 * names in the column strings become both SQL column names and parameter source columns, so they
 * must match the database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;

namespace CashbookUtilities2
{
    public partial class dsCompany : DataSet
    {
        /// <summary>
        /// Shared by the rules table and the editor table, so both hold the same tblAutoAllocation
        /// columns in the same order.
        /// </summary>
        private const string AutoAllocationColumns = "DescriptionMapSeq:Int32 CompanyGuid:Guid MapTypeGDC BankAccountSeq:Int32 DescriptionText MapAccountCode TaxType:Byte CutStart:Byte CutLength:Byte ReplaceWithText";

        public dsCompany()
        {
            DataSetName = "dsCompany";
            Tables.AddRange(new DataTable[] { tblCompany, tblBankAccount, tblBank, tblTransaction, tblAutoAllocation, tblAutoAllocationEditor });
        }

        public tblCompanyDataTable tblCompany { get; } = new tblCompanyDataTable();
        public tblBankAccountDataTable tblBankAccount { get; } = new tblBankAccountDataTable();
        public tblBankDataTable tblBank { get; } = new tblBankDataTable();
        public tblTransactionDataTable tblTransaction { get; } = new tblTransactionDataTable();
        public tblAutoAllocationDataTable tblAutoAllocation { get; } = new tblAutoAllocationDataTable();
        public tblAutoAllocationEditorDataTable tblAutoAllocationEditor { get; } = new tblAutoAllocationEditorDataTable();

        /// <summary>A table of "Name[:Type]" columns (string when no type is given); the first column is the key, auto-numbered when it is an Int32.</summary>
        public abstract class AccessDataTable<TRow> : TypedTableBase<TRow> where TRow : DataRow
        {
            protected AccessDataTable(string tableName, string columns)
            {
                TableName = tableName;
                // Columns are separated by exactly one space; an extra space would produce an
                // empty column name.
                foreach (string[] column in columns.Split(' ').Select(c => c.Split(':')))
                {
                    // The type name gets "System." in front, so "TaxType:Byte" gives System.Byte.
                    // Only System types work, and the adapter further limits them to those it has
                    // an OLE DB type for.
                    Type type = column.Length == 1 ? typeof(string) : Type.GetType("System." + column[1]);
                    DataColumn dataColumn = Columns.Add(column[0], type);
                    // Flag columns default to false, so a new row never holds DBNull in a Boolean
                    // column.
                    if (type == typeof(bool)) dataColumn.DefaultValue = false;
                }
                // The first column is always the key. An Int32 key counts down from -1 (-1, -2,
                // -3), so locally added rows can't clash with positive database keys before the
                // adapter writes back the real value. A Guid key is not auto-numbered and must be
                // set by the caller.
                PrimaryKey = new[] { Columns[0] };
                Columns[0].AutoIncrement = Columns[0].DataType == typeof(int);
                Columns[0].AutoIncrementSeed = -1;
                Columns[0].AutoIncrementStep = -1;
            }
        }

        public class tblCompanyDataTable : AccessDataTable<DataRow>
        {
            public tblCompanyDataTable()
                : base("tblCompany", "CompanyGuid:Guid CompanyName TransferGLAccountNumber DatabasePath ServerName DatabaseName UserName UserPassword " +
                                     "AccountingSystemID:Byte UserID:Int32 HideBlockedAccountsInLookup:Boolean MaxLinesInBatch:Int32 ZeroRatedTaxType:Byte AccountingSystemName")
            {
                // Filled from the join in the company SELECT; being read-only, it is also left out
                // of every command AccessTableAdapter builds.
                Columns["AccountingSystemName"].ReadOnly = true;
            }
        }

        public class tblBankAccountDataTable : AccessDataTable<tblBankAccountRow>
        {
            public tblBankAccountDataTable()
                : base("tblBankAccount", "BankAccountSeq:Int32 CompanyGuid:Guid BankSeq:Int32 AccountName AccountNumber GLAccountNumber NextReference:Int32 " +
                                         "FileNameSegment BankStatementLayout:Byte ChequesAlwaysOnHold:Boolean ReceiptReferencePrefix PaymentReferencePrefix " +
                                         "NextReceiptReference:Int32 NextPaymentReference:Int32 ChequeNumberAsReference:Boolean LastTransactionDate:DateTime " +
                                         "ImportReferencePrefixType:Int32 ImportReceiptsReferencePrefix ImportPaymentReferencePrefix ImportNextAutoReferenceNumber:Int32 " +
                                         "ImportResetNextReferenceNumberInNewMonth:Boolean ImportLastResetDate:DateTime ImportAmountFilter:Int32 LinkedCashbook " +
                                         "ImportResetNextReferenceNumberDaily:Boolean")
            {
            }

            /// <summary>
            /// Makes rows of this table tblBankAccountRow instances, so BankAccountSeq can be read
            /// as a typed property.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new tblBankAccountRow(builder);
        }

        public class tblBankDataTable : AccessDataTable<DataRow>
        {
            public tblBankDataTable() : base("tblBank", "BankSeq:Int32 BankName ChequePaymentSearchString")
            {
            }
        }

        public class tblTransactionDataTable : AccessDataTable<DataRow>
        {
            public tblTransactionDataTable()
                : base("tblTransaction", "TransactionSeq:Int32 CompanyGuid:Guid BankAccountSeq:Int32 BatchSeq:Int32 ImportBatchSeq:Int32 TrnDate:DateTime " +
                                         "Period:Int32 Amount:Double Description Description2 GDC AccountNumber Reference CostCode TaxType:Byte TaxAmount:Double " +
                                         "Hold:Boolean SentToAccountingSystem:Byte TransactionType:Byte IsSplit:Boolean ParentAsTransactionSeq:Int32")
            {
                // Computed from AccountNumber: true when the trimmed value is non-empty, with null
                // counted as empty. For example, "  " gives false and "1000" gives true.
                Columns.Add("IsAllocated", typeof(bool), "Len(Trim(IsNull(AccountNumber, ''))) > 0");
            }
        }

        public class tblAutoAllocationDataTable : AccessDataTable<DataRow>
        {
            public tblAutoAllocationDataTable() : base("tblAutoAllocation", AutoAllocationColumns)
            {
            }
        }

        public class tblAutoAllocationEditorDataTable : AccessDataTable<tblAutoAllocationEditorRow>
        {
            public tblAutoAllocationEditorDataTable() : base("tblAutoAllocationEditor", AutoAllocationColumns)
            {
            }

            public void AddtblAutoAllocationEditorRow(tblAutoAllocationEditorRow row) => Rows.Add(row);

            /// <summary>
            /// Makes NewRow and Fill create tblAutoAllocationEditorRow instances for this table.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new tblAutoAllocationEditorRow(builder);
        }

        public class tblBankAccountRow : DataRow
        {
            internal tblBankAccountRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int BankAccountSeq
            {
                // Casts directly, so reading the property when the column holds DBNull throws.
                get => (int)this["BankAccountSeq"];
                set => this["BankAccountSeq"] = value;
            }
        }

        public class tblAutoAllocationEditorRow : DataRow
        {
            internal tblAutoAllocationEditorRow(DataRowBuilder builder) : base(builder)
            {
            }
        }
    }
}

namespace CashbookUtilities2.dsCompanyTableAdapters
{
    /// <summary>Fills a dsCompany table with its SELECT and saves it to one Access table by its key; new rows get their AutoIncrement key back.</summary>
    public abstract class AccessTableAdapter
    {
        /// <summary>
        /// Maps each column's CLR type to its OLE DB parameter type; a column of any other type
        /// makes Command throw KeyNotFoundException while the adapter is being built.
        /// </summary>
        private static readonly Dictionary<Type, OleDbType> ParameterTypes = new Dictionary<Type, OleDbType>
        {
            { typeof(string), OleDbType.VarWChar }, { typeof(Guid), OleDbType.Guid }, { typeof(int), OleDbType.Integer }, { typeof(byte), OleDbType.UnsignedTinyInt },
            { typeof(bool), OleDbType.Boolean }, { typeof(DateTime), OleDbType.Date }, { typeof(double), OleDbType.Double }
        };

        private readonly OleDbDataAdapter _adapter = new OleDbDataAdapter();
        private readonly string _selectCommandText;
        /// <summary>
        /// Set only while Update runs, so a nested call can see it.
        /// </summary>
        private bool _updating;

        /// <summary>
        /// Builds the three write commands once from the table's schema. Read-only columns are left
        /// out of all of them, and the key is left out of the set list. An auto-numbered key is
        /// also left out of the insert, so the database assigns it. For tblBank the insert is
        /// "insert into tblBank (BankName, ChequePaymentSearchString) values (?, ?)".
        /// </summary>
        protected AccessTableAdapter(DataTable table, string accessTableName, string selectCommandText)
        {
            _selectCommandText = selectCommandText;
            // The table passed in serves only as a schema; the one actually filled is the table
            // later handed to Fill.
            DataColumn key = table.PrimaryKey[0];
            List<DataColumn> columns = table.Columns.Cast<DataColumn>().Where(c => !c.ReadOnly && c != key).ToList();
            List<DataColumn> inserted = key.AutoIncrement ? columns : columns.Prepend(key).ToList();
            _adapter.InsertCommand = Command($"insert into {accessTableName} ({string.Join(", ", inserted.Select(c => c.ColumnName))}) values ({string.Join(", ", inserted.Select(c => "?"))})", inserted, null);
            // The trailing key parameter reads the row's Original version, so a row whose key was
            // edited is still found by its old key.
            _adapter.UpdateCommand = Command($"update {accessTableName} set {string.Join(", ", columns.Select(c => c.ColumnName + "=?"))} where {key.ColumnName}=?", columns, key);
            _adapter.DeleteCommand = Command($"delete from {accessTableName} where {key.ColumnName}=?", new List<DataColumn>(), key);
            // It runs on Connection, the same connection the insert used, because @@IDENTITY is
            // per connection; skipped or failed inserts keep their negative key.
            if (key.AutoIncrement)
                _adapter.RowUpdated += (sender, e) =>
                {
                    if (e.StatementType == StatementType.Insert && e.Status == UpdateStatus.Continue)
                        e.Row[key.ColumnName] = new OleDbCommand("select @@IDENTITY", Connection).ExecuteScalar();
                };
        }

        /// <summary>
        /// Left closed here; the data adapter opens and closes it around Fill and Update when it is
        /// closed, so a caller only has to set its ConnectionString.
        /// </summary>
        public OleDbConnection Connection { get; } = new OleDbConnection();
        public bool ClearBeforeFill { get; set; } = true;

        private OleDbCommand Command(string commandText, List<DataColumn> columns, DataColumn originalKey)
        {
            var command = new OleDbCommand(commandText, Connection);
            foreach (DataColumn column in columns)
                command.Parameters.Add(column.ColumnName, ParameterTypes[column.DataType], 0, column.ColumnName);
            if (originalKey != null)
                command.Parameters.Add(originalKey.ColumnName, ParameterTypes[originalKey.DataType], 0, originalKey.ColumnName).SourceVersion = DataRowVersion.Original;
            return command;
        }

        protected int FillTable(DataTable dataTable, params object[] parameterValues)
        {
            var selectCommand = new OleDbCommand(_selectCommandText, Connection);
            // Values fill the SELECT's ? placeholders in the order passed; the parameter names
            // play no part.
            foreach (object value in parameterValues) selectCommand.Parameters.Add(new OleDbParameter("?", value));
            _adapter.SelectCommand = selectCommand;
            // With ClearBeforeFill off, fetched rows merge into existing ones by primary key
            // instead of replacing the table.
            if (ClearBeforeFill) dataTable.Clear();
            return _adapter.Fill(dataTable);
        }

        /// <summary>Saves the changed rows; an Update asked for while one runs (from the table's row events) is left to the running one.</summary>
        public int Update(DataTable dataTable)
        {
            // A nested call returns 0 and leaves its rows to the Update already running; the
            // finally resets the flag even when the save throws.
            if (_updating) return 0;
            _updating = true;
            try
            {
                return _adapter.Update(dataTable);
            }
            finally
            {
                _updating = false;
            }
        }
    }

    public class tblCompanyTableAdapter : AccessTableAdapter
    {
        public tblCompanyTableAdapter()
            : base(new dsCompany.tblCompanyDataTable(), "tblCompany", "select tblCompany.*, tblAccountingSystem.AccountingSystemName from tblCompany " +
                                                                    "left join tblAccountingSystem on tblCompany.AccountingSystemID = tblAccountingSystem.AccountingSystemID")
        {
        }

        public int Fill(dsCompany.tblCompanyDataTable dataTable) => FillTable(dataTable);
    }

    public class tblBankAccountTableAdapter : AccessTableAdapter
    {
        public tblBankAccountTableAdapter() : base(new dsCompany.tblBankAccountDataTable(), "tblBankAccount", "select * from tblBankAccount where CompanyGuid = ?")
        {
        }

        public int Fill(dsCompany.tblBankAccountDataTable dataTable, Guid CompanyGuid) => FillTable(dataTable, CompanyGuid);
    }

    public class tblBankTableAdapter : AccessTableAdapter
    {
        public tblBankTableAdapter() : base(new dsCompany.tblBankDataTable(), "tblBank", "select * from tblBank")
        {
        }

        public int Fill(dsCompany.tblBankDataTable dataTable) => FillTable(dataTable);
    }

    public class tblTransactionTableAdapter : AccessTableAdapter
    {
        public tblTransactionTableAdapter()
            : base(new dsCompany.tblTransactionDataTable(), "tblTransaction", "select * from tblTransaction where BankAccountSeq = ? and SentToAccountingSystem = ?")
        {
        }

        public int Fill(dsCompany.tblTransactionDataTable dataTable, int BankAccountSeq, byte SentToAccountingSystem) => FillTable(dataTable, BankAccountSeq, SentToAccountingSystem);
    }

    public class tblAutoAllocationTableAdapter : AccessTableAdapter
    {
        public tblAutoAllocationTableAdapter()
            : base(new dsCompany.tblAutoAllocationDataTable(), "tblAutoAllocation", "select * from tblAutoAllocation where CompanyGuid = ? and MapTypeGDC = ?")
        {
        }

        public int Fill(dsCompany.tblAutoAllocationDataTable dataTable, Guid CompanyGuid, string MapTypeGDC) => FillTable(dataTable, CompanyGuid, MapTypeGDC);
    }

    public class tblAutoAllocationEditorTableAdapter : AccessTableAdapter
    {
        /// <summary>
        /// Fills the editor table with a single rule by DescriptionMapSeq, but saves straight into
        /// tblAutoAllocation, so edits saved here change the rules table itself.
        /// </summary>
        public tblAutoAllocationEditorTableAdapter()
            : base(new dsCompany.tblAutoAllocationEditorDataTable(), "tblAutoAllocation", "select * from tblAutoAllocation where DescriptionMapSeq = ?")
        {
        }

        public int Fill(dsCompany.tblAutoAllocationEditorDataTable dataTable, int DescriptionMapSeq) => FillTable(dataTable, DescriptionMapSeq);
    }
}
