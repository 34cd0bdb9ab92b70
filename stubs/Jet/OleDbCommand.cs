// Stand-in for the Microsoft Jet OLE DB engine (Access) over SQLite: the command. It turns the Access SQL the program
// sends into SQLite SQL ("strings", {guid {..}}, #dates#, @@IDENTITY, Access DDL types, ALTER COLUMN, DROP COLUMN,
// SELECT * INTO) and binds the ? parameters by position. Yes/No (Logical) columns are never Null, as in Jet. ALTER COLUMN
// rewrites the declared type in SQLite's schema (the stored values need no change: SQLite keeps any value in any column).
using System.Data.Common;
using System.Data.SqliteStandIn;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbCommand : StandInCommand<OleDbConnection, OleDbParameterCollection>
    {
        private static readonly Regex Literal = new Regex(@"""((?:[^""]|"""")*)""|'(?:[^']|'')*'|\{guid\s*\{([0-9a-f-]+)\}\}|#([^#\r\n]+)#|@@IDENTITY", Options);
        private static readonly string[][] AccessTypes =
        {
            new[] { @"\bAutoIncrement(\s+PRIMARY\s+KEY)?", "INTEGER PRIMARY KEY AUTOINCREMENT" },
            new[] { @"\bROWGUIDCOL\b", "GUID" },
            new[] { @"\bLogical\b", "Logical NOT NULL ON CONFLICT REPLACE DEFAULT 0" }
        };
        private const string TableSql = "select sql from sqlite_master where type='table' and name=@p0 collate nocase";
        private static readonly Regex AlterColumn = new Regex(@"^alter\s+table\s+(\S+)\s+alter\s+column\s+(\S+)\s+(.+)$", Options);
        private static readonly Regex DropColumn = new Regex(@"^alter\s+table\s+(\S+)\s+drop\s+column\s+(\S+)$", Options);
        private static readonly Regex SelectInto = new Regex(@"^select\s+\*\s+into\s+(\S+)\s+from\s+(\S+)(.*)$", Options);

        public OleDbCommand(string cmdText, OleDbConnection connection) { CommandText = cmdText; Connection = connection; }

        protected override DbParameter CreateDbParameter() => new OleDbParameter();

        protected override void Bind(SqliteParameterCollection parameters)
        {
            foreach (OleDbParameter parameter in Parameters)
                parameters.Add(new SqliteParameter { Value = parameter.Value is bool yes ? (yes ? -1 : 0) : parameter.Value ?? DBNull.Value });
        }

        protected override string ToSqlite(string accessSql, SqliteConnection engine)
        {
            string sql = Literal.Replace(accessSql, m =>
                m.Groups[1].Success ? "'" + m.Groups[1].Value.Replace("\"\"", "\"").Replace("'", "''") + "'"
                : m.Groups[2].Success ? "'" + m.Groups[2].Value.ToLowerInvariant() + "'"
                : m.Groups[3].Success ? "'" + DateTime.Parse(m.Groups[3].Value, CultureInfo.InvariantCulture).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'"
                : m.Value.StartsWith("@") ? "last_insert_rowid()" : m.Value).Trim().TrimEnd(';').Trim();
            if (Regex.IsMatch(sql, @"^(create\s+table|alter\s+table\s+\S+\s+add)\s", Options))
                foreach (string[] type in AccessTypes) sql = Regex.Replace(sql, type[0], type[1], Options);

            Match match = AlterColumn.Match(sql);
            if (match.Success)
            {
                string table = match.Groups[1].Value, column = match.Groups[2].Value, create = Query(engine, TableSql, table);
                string altered = Regex.Replace(create, $@"([(,]\s*{Regex.Escape(column)}\s+)(Long\s+Integer|\w+(\s*\(\s*\d+\s*\))?)", "${1}" + match.Groups[3].Value, Options);
                if (altered != create)
                {
                    long version = long.Parse(Query(engine, "PRAGMA schema_version"));
                    Run(engine, "PRAGMA writable_schema=ON");
                    Run(engine, "update sqlite_master set sql=@p0 where type='table' and name=@p1 collate nocase", altered, table);
                    Run(engine, $"PRAGMA schema_version={version + 1}; PRAGMA writable_schema=OFF");
                }
                return $"update {table} set {column}={column} where 0";
            }
            match = DropColumn.Match(sql);
            // Indexes made by CREATE INDEX on the column are dropped before SQLite's own DROP
            // COLUMN runs, so an indexed column still goes; Jet refuses to drop a field that is
            // part of an index.
            if (match.Success)
                Run(engine, Query(engine, "select group_concat('drop index ' || il.name, ';') from pragma_index_list(@p0) il, pragma_index_info(il.name) ii where il.origin='c' and ii.name=@p1 collate nocase",
                    match.Groups[1].Value, match.Groups[2].Value));
            match = SelectInto.Match(sql);
            if (!match.Success) return sql;
            // The new table is built from the source's stored CREATE TABLE, so it keeps the
            // source's primary key and AUTOINCREMENT, while a Jet make-table query copies the
            // fields but no primary key.
            Run(engine, Regex.Replace(Query(engine, TableSql, match.Groups[2].Value), @"^create\s+table\s+(""[^""]*""|\[[^\]]*\]|[^\s(]+)", "CREATE TABLE " + match.Groups[1].Value, Options));
            return $"insert into {match.Groups[1].Value} select * from {match.Groups[2].Value}{match.Groups[3].Value}";
        }

        private static string Query(SqliteConnection engine, string sql, params object[] values)
        {
            using (SqliteCommand command = Command(engine, sql, values)) return Convert.ToString(command.ExecuteScalar());
        }

        private static void Run(SqliteConnection engine, string sql, params object[] values)
        {
            if (sql.Length > 0)
                using (SqliteCommand command = Command(engine, sql, values)) command.ExecuteNonQuery();
        }

        private static SqliteCommand Command(SqliteConnection engine, string sql, object[] values)
        {
            var command = new SqliteCommand(sql, engine);
            for (int i = 0; i < values.Length; i++) command.Parameters.Add(new SqliteParameter("@p" + i, values[i]));
            return command;
        }
    }
}
