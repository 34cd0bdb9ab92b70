/*
 * Pairs a database connection with a transaction on it so both travel together as one read-only
 * value; neither argument is checked.
 */
using System.Data.Common;

namespace EvbeVia
{
	public class EvolutionDatabaseTransaction
	{
		#region Public Properties

		public DbConnection Connection { get; }

		public DbTransaction Transaction { get; }

		#endregion

		#region Constructors

		public EvolutionDatabaseTransaction(DbConnection connection, DbTransaction transaction)
		{
			Connection = connection;
			Transaction = transaction;
		}
		#endregion
	}
}
