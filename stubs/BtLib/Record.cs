// Stand-in for BtLib (Btrieve access to Pastel data): one table file opened as a record with a data buffer and a position.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;

namespace BtLib
{
    public class Record
    {
        private readonly string _file;
        private readonly Dictionary<short, string> _keys;
        private string _header;
        private object[] _buffer;
        internal DataTable Data;
        internal DataRow Current;

        internal Record(string name, string file, Dictionary<short, string> keys)
        {
            Name = name;
            _file = file;
            _keys = keys;
        }

        internal string Name { get; }

        public short IndexNumber { get; set; }

        public int ColumnCount => Table.Columns.Count;

        public DataColumn GetDataColumn(int index) => Table.Columns[index];

        public Extended GetExtended() => new Extended(this);

        public object this[string field]
        {
            get => _buffer[Col(field)];
            set => _buffer[Col(field)] = ToType(value, Table.Columns[Col(field)].DataType);
        }

        public void Open()
        {
            if (!File.Exists(_file))
                throw new Exception(12, "File not found: " + _file);
            string[] lines = File.ReadAllLines(_file);
            _header = lines.Length > 0 ? lines[0] : "";
            Data = new DataTable(Name);
            foreach (string cell in _header.Split('\t'))
            {
                string[] nameType = cell.Split(':');
                Data.Columns.Add(nameType[0].Trim(), nameType.Length < 2 ? typeof(string)
                    : nameType[1].Trim() == "int" ? typeof(int) : nameType[1].Trim() == "double" ? typeof(double) : typeof(string));
            }
            foreach (string line in lines.Skip(1).Where(l => l.Length > 0))
            {
                string[] cells = line.Split('\t');
                Data.Rows.Add(Data.Columns.Cast<DataColumn>().Select(c => ToType(c.Ordinal < cells.Length ? cells[c.Ordinal] : "", c.DataType)).ToArray());
            }
            _buffer = Data.Columns.Cast<DataColumn>().Select(c => ToType("", c.DataType)).ToArray();
            Current = null;
        }

        public void Close()
        {
            Data = null;
            Current = null;
        }

        public short Read(Operation operation)
        {
            if (Data == null)
                return 3;
            List<DataRow> rows = Ordered();
            switch (operation)
            {
                case Operation.Get_Equal:
                    if (!_keys.TryGetValue(IndexNumber, out string key))
                        return 6;
                    int k = Col(key);
                    Current = rows.FirstOrDefault(r => Compare(r[k], _buffer[k]) == 0);
                    break;
                case Operation.Get_First:
                    Current = rows.FirstOrDefault();
                    if (Current == null)
                        return 9;
                    break;
                default:
                    return 1;
            }
            if (Current == null)
                return 4;
            _buffer = Current.ItemArray;
            return 0;
        }

        public short Write(Operation operation)
        {
            if (Data == null)
                return 3;
            if (operation == Operation.Insert)
            {
                // Only index 0 is checked for a duplicate key before an insert, whereas Btrieve
                // checks every key that does not allow duplicates.
                if (_keys.TryGetValue(0, out string key) && Data.Rows.Cast<DataRow>().Any(r => Compare(r[Col(key)], _buffer[Col(key)]) == 0))
                    return 5;
                Current = Data.Rows.Add(_buffer);
            }
            else if (operation == Operation.Update)
            {
                if (Current == null)
                    return 8;
                Current.ItemArray = _buffer;
            }
            else
                return 1;
            File.WriteAllLines(_file, new[] { _header }.Concat(Data.Rows.Cast<DataRow>().Select(r =>
                string.Join("\t", r.ItemArray.Select(v => Convert.ToString(v, CultureInfo.InvariantCulture))))));
            return 0;
        }

        private DataTable Table => Data ?? throw new Exception(3, "Table not open: " + Name);

        internal int Col(string field)
        {
            int index = Table.Columns.IndexOf(field);
            if (index < 0)
                throw new Exception(62, "Unknown field " + Name + "." + field);
            return index;
        }

        internal List<DataRow> Ordered()
        {
            IEnumerable<DataRow> rows = Data.Rows.Cast<DataRow>();
            // An index number with no line in Index.ddf gives the rows in file order with status 0
            // in this stub, whereas Btrieve rejects an unknown key number with status 6.
            if (_keys.TryGetValue(IndexNumber, out string key))
            {
                int k = Col(key);
                rows = rows.OrderBy(r => r[k], Comparer<object>.Create(Compare));
            }
            return rows.ToList();
        }

        internal static object ToType(object value, Type type)
        {
            if (type == typeof(string))
                return Convert.ToString(value, CultureInfo.InvariantCulture) ?? "";
            string text = Convert.ToString(value, CultureInfo.InvariantCulture)?.Trim();
            return string.IsNullOrEmpty(text) ? Activator.CreateInstance(type) : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        internal static int Compare(object a, object b) => a is string || b is string
            ? string.CompareOrdinal(a.ToString().Trim(), b.ToString().Trim())
            : Convert.ToDouble(a).CompareTo(Convert.ToDouble(b));
    }
}
