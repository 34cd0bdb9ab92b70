// Shared by the stand-ins for Microsoft Jet OLE DB (stubs/Jet) and Microsoft SQL Server (stubs/SqlServer) over SQLite:
// the command (each stand-in turns its SQL dialect into SQLite's and binds its parameters), parameters and their collection.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqliteStandIn
{
    public abstract class StandInCommand<TConnection, TParameters> : DbCommand
        where TConnection : StandInConnection where TParameters : DbParameterCollection, new()
    {
        protected const RegexOptions Options = RegexOptions.IgnoreCase | RegexOptions.Singleline;

        public override string CommandText { get; set; } = "";
        /// <summary>
        /// Kept but never applied: statements run to completion, unlike ADO.NET providers, which
        /// give up after this many seconds.
        /// </summary>
        public override int CommandTimeout { get; set; } = 30;
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; } = UpdateRowSource.Both;
        public new TConnection Connection { get; set; }
        public new TParameters Parameters { get; } = new TParameters();
        protected override DbConnection DbConnection { get => Connection; set => Connection = (TConnection)value; }
        protected override DbParameterCollection DbParameterCollection => Parameters;
        /// <summary>
        /// Stored only: statements run on the connection either way, whereas SqlClient and OleDb
        /// throw when the connection has a pending transaction that the command was not given.
        /// </summary>
        protected override DbTransaction DbTransaction { get; set; }

        /// <summary>
        /// Cancel does nothing here, whereas ADO.NET providers try to stop the running command.
        /// </summary>
        public override void Cancel() { }
        public override void Prepare() { }

        protected abstract string ToSqlite(string sql, SqliteConnection engine);
        protected abstract void Bind(SqliteParameterCollection parameters);

        public override int ExecuteNonQuery()
        {
            using (DbDataReader reader = ExecuteDbDataReader(CommandBehavior.Default))
            {
                while (reader.NextResult()) { }
                return reader.RecordsAffected;
            }
        }

        public override object ExecuteScalar()
        {
            using (DbDataReader reader = ExecuteDbDataReader(CommandBehavior.Default))
                return reader.Read() ? reader.GetValue(0) : null;
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            SqliteConnection engine = (Connection ?? throw new InvalidOperationException("Connection property has not been initialized.")).Engine;
            string sql = ToSqlite(CommandText, engine);
            var command = new SqliteCommand(sql, engine);
            Bind(command.Parameters);
            try
            {
                return new StandInDataReader(command.ExecuteReader(behavior), command, Regex.IsMatch(sql, @"^(create|alter|drop)\s", Options));
            }
            catch
            {
                command.Dispose();
                throw;
            }
        }
    }

    public abstract class StandInParameter : DbParameter
    {
        public override DbType DbType { get; set; } = DbType.String;
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; } = "";
        public override int Size { get; set; }
        public override string SourceColumn { get; set; } = "";
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
        public override object Value { get; set; }
        public override void ResetDbType() => DbType = DbType.String;
    }

    public class StandInParameterCollection<T> : DbParameterCollection where T : DbParameter
    {
        private readonly List<T> _items = new List<T>();

        /// <summary>
        /// A null value is added as an item, whereas the ADO.NET providers' collections throw
        /// ArgumentNullException.
        /// </summary>
        public T Add(T value)
        {
            _items.Add(value);
            return value;
        }

        public override int Add(object value)
        {
            Add((T)value);
            return _items.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (object value in values) Add(value);
        }

        public override int Count => _items.Count;
        public override object SyncRoot => _items;
        public override void Clear() => _items.Clear();
        public override bool Contains(object value) => _items.Contains(value as T);
        public override bool Contains(string value) => IndexOf(value) >= 0;
        public override void CopyTo(Array array, int index) => ((ICollection)_items).CopyTo(array, index);
        public override IEnumerator GetEnumerator() => _items.GetEnumerator();
        public override int IndexOf(object value) => _items.IndexOf(value as T);
        public override int IndexOf(string parameterName) => _items.FindIndex(p => p.ParameterName == parameterName);
        public override void Insert(int index, object value) => _items.Insert(index, (T)value);
        public override void Remove(object value) => _items.Remove(value as T);
        public override void RemoveAt(int index) => _items.RemoveAt(index);
        public override void RemoveAt(string parameterName) => RemoveAt(IndexOf(parameterName));
        protected override DbParameter GetParameter(int index) => _items[index];
        /// <summary>
        /// A name that is not there indexes -1 and throws ArgumentOutOfRangeException, where
        /// SqlClient and OleDb throw IndexOutOfRangeException.
        /// </summary>
        protected override DbParameter GetParameter(string parameterName) => _items[IndexOf(parameterName)];
        protected override void SetParameter(int index, DbParameter value) => _items[index] = (T)value;
        protected override void SetParameter(string parameterName, DbParameter value) => SetParameter(IndexOf(parameterName), value);
    }
}
