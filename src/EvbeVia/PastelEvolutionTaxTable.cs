/*
 * Loads Evolution tax rates from the TaxRate table into the base class's TaxPercentages array, one
 * entry per row in query order. It uses the connection given to the base constructor, cast to
 * SqlDbDatabaseConnection.
 */
using System;
using System.Data;
using System.Linq;

using TelneMex;
using landanix.Database;

namespace EvbeVia
{
	public class PastelEvolutionTaxTable : TAccountingTAXTable
	{
		#region Properties

		/// <summary>
		/// The cast throws InvalidCastException if the base connection is any other type.
		/// </summary>
		public SqlDbDatabaseConnection SqldbDatabaseConnection => (SqlDbDatabaseConnection)_dbDatabaseConnection;

		#endregion Properties

		#region Construction

		public PastelEvolutionTaxTable(TDBBaseClass dbDatabaseConnection)
			: base(dbDatabaseConnection)
		{
		}
		#endregion Construction

		#region Public Functions

		public override void LoadTaxTable()
		{
			var query = new TSQLQuery("TaxRate", SqldbDatabaseConnection);
			try
			{
				// OpenQuery returning null is treated as failure, and the error includes the
				// connection's last exception message; the finally block closes the query either
				// way.
				if (query.OpenQuery("select idTaxRate, Code, Description, TaxRate from TaxRate") == null)
					throw new Exception("Could not open TaxRate table. (" + SqldbDatabaseConnection.LastExceptionMessage + ")");
				TaxPercentages = new TTAXPercentage[query.Query.Rows.Count];
				var rowIndex = 0;

				foreach (DataRow dataRow in query.Query.Rows)
				{
					TaxPercentages[rowIndex].TaxType = query.FieldAsInt(dataRow, "idTaxRate");
					TaxPercentages[rowIndex].TaxTypeCode = query.FieldAsStr(dataRow, "Code");
					TaxPercentages[rowIndex].Description = query.FieldAsStr(dataRow, "Description");
					// TaxRate holds percentages, so dividing by 100 gives a fraction: 15 becomes
					// 0.15.
					TaxPercentages[rowIndex].TAXPercentage = query.FieldAsFloat(dataRow, "TaxRate") / 100.0f;
					rowIndex++;
				}
			}
			finally
			{
				query.CloseQuery();
			}
		}
		#endregion
	}
}
