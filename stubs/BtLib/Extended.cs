// Stand-in for BtLib (Btrieve access to Pastel data): extended reads, i.e. batches of the chosen fields of the records
// that pass a search condition such as "@NumberSubAccs = 0 & @FinancialCategory = 60" or " @ID <= 99 ".
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

namespace BtLib
{
    public class Extended
    {
        /// <summary>
        /// The reject limit is fixed at 50 in this stub, whereas Btrieve takes the reject count
        /// from each extended request.
        /// </summary>
        private const int RejectLimit = 50;
        private readonly Record _record;
        private readonly List<int> _fields = new List<int>();
        private readonly List<object[]> _results = new List<object[]>();

        internal Extended(Record record)
        {
            _record = record;
        }

        public string SearchCond { get; set; } = "";

        public string Index
        {
            get => _record.IndexNumber.ToString();
            set { if (value.Length > 0) _record.IndexNumber = short.Parse(value); }
        }

        public int MaxRecords { get; set; } = 20;

        public ExtendedMode Mode { get; set; }

        public int ResultCount => _results.Count;

        public void ClearField() => _fields.Clear();

        public void AddField(string name) => _fields.Add(_record.Col(name));

        public DataSet GetDataSet()
        {
            var dataSet = new DataSet();
            DataTable table = dataSet.Tables.Add(_record.Name);
            foreach (int field in _fields)
                table.Columns.Add(_record.GetDataColumn(field).ColumnName, _record.GetDataColumn(field).DataType);
            return dataSet;
        }

        public void Fill(DataSet dataSet)
        {
            foreach (object[] values in _results)
                dataSet.Tables[_record.Name].Rows.Add(values);
        }

        // New starts at the current record (placed by Get_First), Append after the last record examined.
        public short Read(Operation operation)
        {
            if (operation != Operation.Get_Next_Extended)
                return 1;
            if (_record.Data == null)
                return 3;
            if (_record.Current == null)
                return 8;
            var conditions = SearchCond.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries).Select(Condition).ToList();
            List<DataRow> rows = _record.Ordered();
            _results.Clear();
            int rejects = 0;
            for (int i = rows.IndexOf(_record.Current) + (Mode == ExtendedMode.Append ? 1 : 0); i < rows.Count; i++)
            {
                _record.Current = rows[i];
                if (conditions.All(c => c(rows[i])))
                {
                    _results.Add(_fields.Select(f => rows[i][f]).ToArray());
                    if (_results.Count >= MaxRecords)
                        return 0;
                }
                else if (++rejects >= RejectLimit)
                    return 60;
            }
            return 9;
        }

        private Func<DataRow, bool> Condition(string text)
        {
            Match m = Regex.Match(text, @"^\s*@(\w+)\s*(<=|>=|<>|=|<|>)\s*(.*?)\s*$");
            if (!m.Success)
                throw new Exception(62, "Bad search condition: " + text);
            int field = _record.Col(m.Groups[1].Value);
            object value = Record.ToType(m.Groups[3].Value, _record.GetDataColumn(field).DataType);
            string op = m.Groups[2].Value;
            return row =>
            {
                int c = Record.Compare(row[field], value);
                return op == "=" ? c == 0 : op == "<>" ? c != 0 : op == "<" ? c < 0 : op == "<=" ? c <= 0 : op == ">" ? c > 0 : c >= 0;
            };
        }
    }
}
