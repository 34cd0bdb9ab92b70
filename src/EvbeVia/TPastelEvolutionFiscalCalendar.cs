/*
 * Adapts the shared accounting fiscal calendar to Evolution by passing its connection to the base
 * constructor and exposing it as a SqlDbDatabaseConnection.
 */
using TelneMex;
using landanix.Database;

namespace EvbeVia
{
	public class TPastelEvolutionFiscalCalendar: TAccountingFiscalCalendar
	{
		#region Construction

		public TPastelEvolutionFiscalCalendar(TDBBaseClass ADBDatabaseConnection)
			: base(ADBDatabaseConnection)
		{
		}

		#endregion Construction

		#region Properties

		public SqlDbDatabaseConnection SQLDBDatabaseConnection => (SqlDbDatabaseConnection)_DBDatabaseConnection;

		#endregion Properties

		#region Protected Functions

		/// <summary>
		/// This override has an empty body, so nothing is loaded here.
		/// </summary>
		protected override void LoadFiscalCalendar()
		{
		}

		#endregion Protected Functions
	}
}
