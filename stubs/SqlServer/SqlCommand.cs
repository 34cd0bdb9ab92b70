// Stand-in for Microsoft SQL Server (the SqlClient provider) over SQLite: the command, its parameters and the data adapter.
// It turns the T-SQL the program sends into SQLite SQL: ISNULL -> ifnull, [dbo]. dropped, SET DATEFORMAT accepted (dates are
// ISO text), SCOPE_IDENTITY() -> the id of the last INSERT of the same command (NULL in a command without one, as in a
// separate batch on SQL Server), @@IDENTITY -> the id of the connection's last INSERT, a decimal as on SQL Server.
// Parameters bind by name, given with or without '@'. The declared column types give the
// .NET types: bit -> bool, int -> Int32, float -> double, datetime -> DateTime; INTEGER PRIMARY KEY is the identity column.
using System.Data.Common;
using System.Data.SqliteStandIn;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlClient
{
    public sealed class SqlCommand : StandInCommand<SqlConnection, StandInParameterCollection<SqlParameter>>
    {
        private static readonly Regex TSql = new Regex(@"'(?:[^']|'')*'|\binsert\s|\bisnull\s*\(|\bscope_identity\s*\(\s*\)|@@identity\b|\[dbo\]\.|\bdbo\.|\bset\s+dateformat\s+\w+", Options);

        public SqlCommand(string cmdText, SqlConnection connection) { CommandText = cmdText; Connection = connection; }

        protected override DbParameter CreateDbParameter() => new SqlParameter();

        protected override void Bind(SqliteParameterCollection parameters)
        {
            foreach (SqlParameter parameter in Parameters)
                parameters.Add(new SqliteParameter((parameter.ParameterName.StartsWith("@") ? "" : "@") + parameter.ParameterName, parameter.Value ?? DBNull.Value));
        }

        protected override string ToSqlite(string tsql, SqliteConnection engine)
        {
            bool inserted = false, identity = false;
            string sql = TSql.Replace(tsql, m =>
            {
                string token = m.Value.ToLowerInvariant();
                if (token.StartsWith("'")) return m.Value;
                if (token.StartsWith("insert")) inserted = true;
                if (token.StartsWith("@@identity")) identity = true;
                return token.StartsWith("insert") ? m.Value
                    : token.StartsWith("isnull") ? "ifnull("
                    : token.StartsWith("scope_identity") ? (inserted ? "last_insert_rowid()" : "null")
                    : token.StartsWith("@@identity") ? "last_insert_rowid()"
                    : "";
            }).Trim();
            if (identity) sql = "types [decimal]; " + sql;
            return sql.TrimEnd(';').Trim().Length == 0 ? "select null where 0" : sql;
        }
    }

    public sealed class SqlParameter : StandInParameter
    {
        public SqlParameter() { }
        public SqlParameter(string parameterName, object value) { ParameterName = parameterName; Value = value; }
    }

    /// <summary>
    /// An empty body: this stub has only the parameterless constructor, unlike SqlClient's
    /// SqlDataAdapter, which also takes a select command, or a query and a connection.
    /// </summary>
    public sealed class SqlDataAdapter : DbDataAdapter { }
}
