// Shared by the stand-ins for Microsoft Jet OLE DB (stubs/Jet) and Microsoft SQL Server (stubs/SqlServer) over SQLite:
// the data reader. It passes SQLite's rows on with the engines' .NET types: neither Jet nor the SQL Server tables the program
// reads have 64-bit integers, so SQLite's Int64 (keys, last insert id, count(*)) comes back as Int32. DDL affects no rows
// (SQLite would repeat the count of the last INSERT/UPDATE/DELETE).
using System.Collections;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqliteStandIn
{
    public sealed class StandInDataReader : DbDataReader
    {
        private readonly DbDataReader _reader;
        private readonly SqliteCommand _command;
        private readonly bool _ddl;

        internal StandInDataReader(DbDataReader reader, SqliteCommand command, bool ddl)
        {
            _reader = reader;
            _command = command;
            _ddl = ddl;
        }

        private static object Narrow(object value) => value is long number ? (int)number : value;
        private static Type Narrow(Type type) => type == typeof(long) ? typeof(int) : type;

        public override object GetValue(int ordinal) => Narrow(_reader.GetValue(ordinal));
        public override Type GetFieldType(int ordinal) => Narrow(_reader.GetFieldType(ordinal));

        public override int GetValues(object[] values)
        {
            int count = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < count; i++) values[i] = GetValue(i);
            return count;
        }

        public override DataTable GetSchemaTable()
        {
            DataTable schema = _reader.GetSchemaTable();
            foreach (DataRow column in schema.Rows) column["DataType"] = Narrow((Type)column["DataType"]);
            return schema;
        }

        public override void Close()
        {
            _reader.Close();
            _command.Dispose();
        }

        public override object this[int ordinal] => GetValue(ordinal);
        public override object this[string name] => GetValue(GetOrdinal(name));
        public override int Depth => _reader.Depth;
        public override int FieldCount => _reader.FieldCount;
        public override bool HasRows => _reader.HasRows;
        public override bool IsClosed => _reader.IsClosed;
        public override int RecordsAffected => _ddl ? 0 : _reader.RecordsAffected;
        public override bool NextResult() => _reader.NextResult();
        public override bool Read() => _reader.Read();
        public override string GetName(int ordinal) => _reader.GetName(ordinal);
        public override int GetOrdinal(string name) => _reader.GetOrdinal(name);
        public override string GetDataTypeName(int ordinal) => _reader.GetDataTypeName(ordinal);
        public override bool IsDBNull(int ordinal) => _reader.IsDBNull(ordinal);
        public override bool GetBoolean(int ordinal) => _reader.GetBoolean(ordinal);
        public override byte GetByte(int ordinal) => _reader.GetByte(ordinal);
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) => _reader.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
        public override char GetChar(int ordinal) => _reader.GetChar(ordinal);
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) => _reader.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
        public override DateTime GetDateTime(int ordinal) => _reader.GetDateTime(ordinal);
        public override decimal GetDecimal(int ordinal) => _reader.GetDecimal(ordinal);
        public override double GetDouble(int ordinal) => _reader.GetDouble(ordinal);
        public override float GetFloat(int ordinal) => _reader.GetFloat(ordinal);
        public override Guid GetGuid(int ordinal) => _reader.GetGuid(ordinal);
        public override short GetInt16(int ordinal) => _reader.GetInt16(ordinal);
        /// <summary>
        /// Converts whatever is stored, so "12" gives 12 and 2.5 gives 2, whereas SqlClient and
        /// OleDb readers throw InvalidCastException for a column that does not hold an Int32.
        /// </summary>
        public override int GetInt32(int ordinal) => Convert.ToInt32(_reader.GetValue(ordinal));
        public override long GetInt64(int ordinal) => _reader.GetInt64(ordinal);
        public override string GetString(int ordinal) => _reader.GetString(ordinal);
        public override IEnumerator GetEnumerator() => new DbEnumerator(this);
    }
}
