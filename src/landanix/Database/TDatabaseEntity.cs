/*
 * Base class for an entity stored through a TDBQuery on a TDBDatabaseConnection, where subclasses
 * supply the SQL texts, command parameters and the copying between fields and the query's table.
 * Load opens the select and then reads from it. Save makes sure a row exists, copies fields in,
 * sets the adapter's update, insert and delete commands, and writes the table. Delete runs its own
 * statement on the connection, not through the adapter. The constructor sets neither the
 * connection nor the query, so callers must assign both before using these methods.
 */
namespace landanix.Database
{
    /// <summary>
    /// Database Entity Base Class TDatabaseEntity
    /// </summary>
	public abstract class TDatabaseEntity
	{
        #region properties

        private TDBDatabaseConnection  FDBDatabaseConnection;
        private TDBQuery FDBQuery;
        private string FEntityName;
        #endregion

        public abstract string GetSelectSQL();
		public abstract string GetInsertSQL();
		/// <summary>
		/// GetDeleteSQL is run directly by Delete, while GetDeleteCommandSQL only becomes the
		/// adapter's delete command text in Save.
		/// </summary>
		public abstract string GetDeleteSQL();
		public abstract string GetDeleteCommandSQL();
		public abstract string GetUpdateSQL();
		/// <summary>
		/// Save calls each Set...CommandParameters only while its command has no parameters, so
		/// they run once per query object.
		/// </summary>
		public abstract void SetUpdateCommandParameters();
        public abstract void SetInsertCommandParameters();
        public abstract void SetDeleteCommandParameters();
        public abstract void Clear();
        protected abstract void AfterSave();
        protected abstract void BeforeDelete();
		protected abstract void LoadFromDB();
		protected abstract void SaveToDB();
		
        /// <summary>
        /// Property Database Connection
        /// </summary>
        public TDBDatabaseConnection   DBDatabaseConnection
        {
            get { return  FDBDatabaseConnection; }
            set { FDBDatabaseConnection = value; }
        }
        /// <summary>
        /// Property Database Query
        /// </summary>
        public TDBQuery DBQuery
        {
            get { return  FDBQuery; }
            set { FDBQuery = value; }
        }
        /// <summary>
        /// Property Entity Name
        /// </summary>
        public string EntityName
        {
            get { return  FEntityName; }
            set { FEntityName = value; }
        }
        /// <summary>
        /// Constructor
        /// </summary>
		public TDatabaseEntity(string AEntityName)
		{
			// Clear is dispatched to the subclass here, before the subclass constructor body runs
			// and while EntityName is still null.
			Clear();
			FEntityName = AEntityName;
		}
        /// <summary>
        /// Method to Load Query
        /// </summary>
		public void Load()
		{
            FDBQuery.OpenQuery(GetSelectSQL());
            LoadFromDB();
		}
 
		/// <summary>
        /// Method to save
        /// </summary>
		public void Save()
		{
			// On an empty result a blank row is added so SaveToDB has a row to fill; the adapter
			// then sends it through the insert command.
			if (DBQuery.Query.Rows.Count == 0) DBQuery.Query.Rows.Add(DBQuery.Query.NewRow());
		    SaveToDB();
            this.FDBQuery.UpdateCommand.CommandText = GetUpdateSQL() ;
            if (DBQuery.UpdateCommand.Parameters.Count == 0) SetUpdateCommandParameters();
            this.FDBQuery.InsertCommand.CommandText = GetInsertSQL() ;
            if (DBQuery.InsertCommand.Parameters.Count == 0) SetInsertCommandParameters();
            this.FDBQuery.DeleteCommand.CommandText = GetDeleteCommandSQL() ;
            if (DBQuery.DeleteCommand.Parameters.Count == 0) SetDeleteCommandParameters();
            // The adapter picks the command for each row by its state: added rows use
            // InsertCommand, modified ones UpdateCommand, deleted ones DeleteCommand.
            this.FDBQuery.DataAdapter.Update(this.FDBQuery.Query) ;
			// Runs only if the adapter update did not throw.
			AfterSave();
		}

        /// <summary>
        /// Method to delete
        /// </summary>
		public void Delete()
		{
			// If BeforeDelete throws, the delete statement is never run.
			BeforeDelete();
            FDBDatabaseConnection.ExecuteQuery(GetDeleteSQL());
		}
        /// <summary>
        /// Method to close
        /// </summary>
		public virtual void Close()
		{
            // Closes only the query; the connection is left as it is.
            DBQuery.CloseQuery();
		}
	}
}
