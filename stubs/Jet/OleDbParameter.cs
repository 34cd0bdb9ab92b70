// Stand-in for the Microsoft Jet OLE DB engine (Access) over SQLite: parameters. Jet binds them by position to the ?
// marks of the command text; names only matter to the program.
using System.Data.SqliteStandIn;

namespace System.Data.OleDb
{
    public enum OleDbType
    {
        Integer = 3, Double = 5, Date = 7, Boolean = 11, UnsignedTinyInt = 17, Guid = 72, VarChar = 129, VarWChar = 202
    }

    public sealed class OleDbParameter : StandInParameter
    {
        public OleDbParameter() { }
        public OleDbParameter(string name, object value) { ParameterName = name; Value = value; }
        public OleDbParameter(string name, OleDbType dataType, int size, string srcColumn) { ParameterName = name; OleDbType = dataType; Size = size; SourceColumn = srcColumn; }

        public OleDbType OleDbType { get; set; } = OleDbType.VarWChar;
    }

    public sealed class OleDbParameterCollection : StandInParameterCollection<OleDbParameter>
    {
        public OleDbParameter Add(string parameterName, OleDbType oleDbType, int size, string sourceColumn) => Add(new OleDbParameter(parameterName, oleDbType, size, sourceColumn));
    }
}
