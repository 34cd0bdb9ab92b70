// Stand-in for the Microsoft Jet OLE DB engine (Access) over SQLite: the data adapter (Fill, FillSchema and Update come
// from DbDataAdapter) and its RowUpdated event, where callers read @@IDENTITY after an insert.
using System.Data.Common;

namespace System.Data.OleDb
{
    public delegate void OleDbRowUpdatedEventHandler(object sender, OleDbRowUpdatedEventArgs e);

    public sealed class OleDbRowUpdatedEventArgs : RowUpdatedEventArgs
    {
        public OleDbRowUpdatedEventArgs(DataRow dataRow, IDbCommand command, StatementType statementType, DataTableMapping tableMapping)
            : base(dataRow, command, statementType, tableMapping) { }
    }

    /// <summary>
    /// Unlike OleDbDataAdapter, this has no RowUpdating event or command-taking constructors.
    /// </summary>
    public sealed class OleDbDataAdapter : DbDataAdapter
    {
        public event OleDbRowUpdatedEventHandler RowUpdated;

        protected override RowUpdatedEventArgs CreateRowUpdatedEvent(DataRow dataRow, IDbCommand command, StatementType statementType, DataTableMapping tableMapping)
            => new OleDbRowUpdatedEventArgs(dataRow, command, statementType, tableMapping);

        protected override void OnRowUpdated(RowUpdatedEventArgs value) => RowUpdated?.Invoke(this, (OleDbRowUpdatedEventArgs)value);
    }
}
