// Stand-in for the Microsoft Jet OLE DB engine (Access) over SQLite: parameters. Jet binds them by position to the ?
// marks of the command text; names only matter to the program.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;

namespace System.Data.OleDb
{
    public enum OleDbType
    {
        Integer = 3, Double = 5, Date = 7, Boolean = 11, UnsignedTinyInt = 17, Guid = 72, VarChar = 129, VarWChar = 202
    }

    public sealed class OleDbParameter : DbParameter
    {
        public OleDbParameter() { }
        public OleDbParameter(string name, object value) { ParameterName = name; Value = value; }
        public OleDbParameter(string name, OleDbType dataType, int size, string srcColumn) { ParameterName = name; OleDbType = dataType; Size = size; SourceColumn = srcColumn; }

        public OleDbType OleDbType { get; set; } = OleDbType.VarWChar;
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

    public sealed class OleDbParameterCollection : DbParameterCollection
    {
        private readonly List<OleDbParameter> _items = new List<OleDbParameter>();

        public OleDbParameter Add(OleDbParameter value)
        {
            _items.Add(value);
            return value;
        }

        public OleDbParameter Add(string parameterName, OleDbType oleDbType, int size, string sourceColumn) => Add(new OleDbParameter(parameterName, oleDbType, size, sourceColumn));

        public override int Add(object value)
        {
            Add((OleDbParameter)value);
            return _items.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (object value in values) Add(value);
        }

        public override int Count => _items.Count;
        public override object SyncRoot => _items;
        public override void Clear() => _items.Clear();
        public override bool Contains(object value) => _items.Contains(value as OleDbParameter);
        public override bool Contains(string value) => IndexOf(value) >= 0;
        public override void CopyTo(Array array, int index) => ((ICollection)_items).CopyTo(array, index);
        public override IEnumerator GetEnumerator() => _items.GetEnumerator();
        public override int IndexOf(object value) => _items.IndexOf(value as OleDbParameter);
        public override int IndexOf(string parameterName) => _items.FindIndex(p => p.ParameterName == parameterName);
        public override void Insert(int index, object value) => _items.Insert(index, (OleDbParameter)value);
        public override void Remove(object value) => _items.Remove(value as OleDbParameter);
        public override void RemoveAt(int index) => _items.RemoveAt(index);
        public override void RemoveAt(string parameterName) => RemoveAt(IndexOf(parameterName));
        protected override DbParameter GetParameter(int index) => _items[index];
        protected override DbParameter GetParameter(string parameterName) => _items[IndexOf(parameterName)];
        protected override void SetParameter(int index, DbParameter value) => _items[index] = (OleDbParameter)value;
        protected override void SetParameter(string parameterName, DbParameter value) => SetParameter(IndexOf(parameterName), value);
    }
}
