/*
 * SQL Server counterpart of the OLE DB query. It creates a SqlDataAdapter and four SqlCommand
 * objects with empty text on the connection, attaches the commands to the adapter, and opens a
 * reader on the select command.
 */
using System;
using System.Data.SqlClient;

namespace landanix.Database
{
    public class TSQLQuery : TDBQuery
    {
        public TSQLQuery(String AQueryName, TDBDatabaseConnection ADatabaseConnection)
            : base(AQueryName, ADatabaseConnection)
        {
        }

        public override void CreateAdapter()
        {
            DataAdapter = new SqlDataAdapter();
        }

        public override void CreateCommands()
        {
            // The adapter from CreateAdapter must already exist, and the connection has to be a
            // SqlConnection for this cast to succeed.
            SqlConnection connection = (SqlConnection)DatabaseConnection.DBConnection;
            SelectCommand = new SqlCommand("", connection);
            InsertCommand = new SqlCommand("", connection);
            UpdateCommand = new SqlCommand("", connection);
            DeleteCommand = new SqlCommand("", connection);
            DataAdapter.SelectCommand = SelectCommand;
            DataAdapter.InsertCommand = InsertCommand;
            DataAdapter.UpdateCommand = UpdateCommand;
            DataAdapter.DeleteCommand = DeleteCommand;
        }

        public override void CreateDataReader()
        {
            DataReader = SelectCommand.ExecuteReader();
        }
    }
}
