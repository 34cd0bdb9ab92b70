/*
 * Supplies the OLE DB objects that TDBQuery works with: an OleDbDataAdapter, select, insert,
 * update and delete commands with empty text on the shared connection, and a reader over the
 * select command.
 */
using System;
using System.Data.OleDb;

namespace landanix.Database
{
    public class TOLEDBQuery : TDBQuery
    {
        public TOLEDBQuery(String AQueryName, TDBDatabaseConnection ADatabaseConnection)
            : base(AQueryName, ADatabaseConnection)
        {
        }

        public override void CreateAdapter()
        {
            DataAdapter = new OleDbDataAdapter();
        }

        public override void CreateCommands()
        {
            // CreateAdapter must have run first, and the connection must be an OleDbConnection, or
            // this cast throws.
            OleDbConnection connection = (OleDbConnection)DatabaseConnection.DBConnection;
            SelectCommand = new OleDbCommand("", connection);
            InsertCommand = new OleDbCommand("", connection);
            UpdateCommand = new OleDbCommand("", connection);
            DeleteCommand = new OleDbCommand("", connection);
            DataAdapter.SelectCommand = SelectCommand;
            DataAdapter.InsertCommand = InsertCommand;
            DataAdapter.UpdateCommand = UpdateCommand;
            DataAdapter.DeleteCommand = DeleteCommand;
        }

        public override void CreateDataReader()
        {
            // The select command needs its text set and an open connection before this call.
            DataReader = SelectCommand.ExecuteReader();
        }
    }
}
