namespace landanix.Database
{
    /// <summary>
    ///  Base Method SQLDatabase Persistent Entity
    /// </summary>
	public abstract class TDBPersistent
	{
        TDBDatabaseConnection _DBDatabaseConnection;

        /// <summary>
        /// Abstract database method for Insert
        /// </summary>
        protected abstract void Insert();
        /// <summary>
        /// Abstract database method for Update
        /// </summary>
        protected abstract void Update();
        /// <summary>
        /// Abstract database method for IsNewRecord
        /// </summary>
        protected abstract bool IsNewRecord();
        /// <summary>
        /// Abstract database method for Load
        /// </summary>

        public abstract bool Load();

        /// <summary>
        /// Abstract Database method for Clear
        /// </summary>
        public abstract void Clear();
        /// <summary>
        /// Abstract database method for Delete
        /// </summary>
        public abstract void Delete();
        /// <summary>
        /// Constructor Takes an Database Connection as parameter
        /// </summary>
        public TDBPersistent(TDBDatabaseConnection ADBDatabaseConnection)
		{
			_DBDatabaseConnection = ADBDatabaseConnection;
			// This call to Clear happens inside the base constructor. The derived override runs
			// after the derived field initializers but before the derived constructor body, so it
			// must not depend on anything that body sets. The connection is assigned first so
			// Clear can already use it.
			Clear();
			
		}
        /// <summary>
        /// Base Property Database Connection
        /// </summary>
        public  TDBDatabaseConnection DBDatabaseConnection
        {
            get { return  _DBDatabaseConnection; }
            set { _DBDatabaseConnection = value; }
        }
        /// <summary>
        /// Save the Result-Set to the database according to defined update/insert/delete Queries in the Lower Level Classes
        /// </summary>
        public void Save()
		{
			// IsNewRecord alone picks the branch: new records are inserted, all others updated.
			// Save never deletes.
			if (!IsNewRecord()) Update(); else Insert();
		}
	}
}
