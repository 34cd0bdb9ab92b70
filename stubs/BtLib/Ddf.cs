// Stand-in for BtLib (Btrieve access to Pastel data), over plain text files in the company data folder:
//   File.ddf     one table name per line; the table's rows are in <Table>.txt beside it.
//   Index.ddf    lines "<Table> TAB <index number> TAB <key field>"; reads run in key order of the record's index (0 unless set).
//   Field.ddf, Attrib.ddf  not read; they exist so that the four DDFs that PastelInspection looks for are there.
//   <Table>.txt  tab-separated: a header of field names ("Name:int" or "Name:double" for numbers, else text), then one row per line.
// Status codes: 0 ok, 1 bad operation, 3 not open, 4 key not found, 5 duplicate key, 6 no such index, 8 no current record,
// 9 end of file, 12 no such file/table, 60 reject limit, 62 unknown field or bad search condition.
using System;
using System.Collections.Generic;
using System.IO;

namespace BtLib
{
    public class Ddf
    {
        private readonly string _folder;
        private HashSet<string> _tables = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, Dictionary<short, string>> _indexes = new Dictionary<string, Dictionary<short, string>>(StringComparer.OrdinalIgnoreCase);

        public Ddf(string path)
        {
            _folder = Path.GetFullPath(path);
            string fileDdf = Path.Combine(_folder, "File.ddf");
            if (!File.Exists(fileDdf))
                throw new Exception(12, "No table definitions (File.ddf) in " + _folder);
            foreach (string line in File.ReadAllLines(fileDdf))
                if (line.Trim().Length > 0)
                    _tables.Add(line.Trim());

            string indexDdf = Path.Combine(_folder, "Index.ddf");
            if (File.Exists(indexDdf))
                foreach (string line in File.ReadAllLines(indexDdf))
                {
                    string[] parts = line.Split('\t');
                    if (parts.Length < 3)
                        continue;
                    if (!_indexes.TryGetValue(parts[0].Trim(), out var keys))
                        _indexes[parts[0].Trim()] = keys = new Dictionary<short, string>();
                    keys[short.Parse(parts[1])] = parts[2].Trim();
                }
        }

        public Record GetRecord(string tableName)
        {
            if (_tables == null || !_tables.Contains(tableName))
                throw new Exception(12, "Unknown table " + tableName);
            _indexes.TryGetValue(tableName, out var keys);
            return new Record(tableName, Path.Combine(_folder, tableName + ".txt"), keys ?? new Dictionary<short, string>());
        }

        public void Unload()
        {
            _tables = null;
        }
    }
}
