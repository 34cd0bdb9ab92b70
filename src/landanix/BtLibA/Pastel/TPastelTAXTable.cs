/*
 * Fills the inherited TAXPercentages array with 99 tax entries, reading percentages from row 0 of
 * TaxParameters and descriptions from row 0 of TaxDescription, then closes both queries.
 */
using System;
using landanix.Database;
using landanix.Tools.StringHandling;

namespace landanix.BtLibA.Pastel
{
	public class TPastelAccountingTAXTable : TelneMex.TAccountingTAXTable
	{
		public TPastelDatabaseConnection PastelDatabaseConnection
		{
			get 
			{ 
				return (TPastelDatabaseConnection)_DBDatabaseConnection; 
			}
		}
		
		public TPastelAccountingTAXTable(TDBBaseClass ADBDatabaseConnection) : base(ADBDatabaseConnection)
		{
		}

		public override void LoadTaxTable()
		{
			TAXPercentages = new TelneMex.TTAXPercentage[99];
			TBtQuery bq = new TBtQuery(PastelDatabaseConnection.DatabaseConnection);
			TBtQuery bq2 = new TBtQuery(PastelDatabaseConnection.DatabaseConnection);

			try
			{
				string[] FieldNames= new string[99], FieldNames2= new string[99];
				for (int i = 0; i < 99; i++)
				{
					FieldNames[i] = PastelDatabaseConnection.PastelFieldNames.GL_TaxPercentn(i + 1);
					FieldNames2[i] = PastelDatabaseConnection.PastelFieldNames.GL_TaxDescn(i + 1);
				}

				// A null from Open aborts the load with the connection's last error code; finally
				// still closes both queries.
				if (bq.Open("TaxParameters", "", FieldNames) == null)
					throw new Exception("Could not open TaxParameters table. (" + PastelDatabaseConnection.DatabaseConnection.LastErrorCode + ")");
				
				if (bq2.Open("TaxDescription", "", FieldNames2) == null)
					throw new Exception("Could not open TaxDescription table. (" + PastelDatabaseConnection.DatabaseConnection.LastErrorCode + ")");

				for (int i = 0; i < 99; i++)
				{
					// Slot i holds tax type i + 1, so types run 1 to 99.
					TAXPercentages[i].TaxType = i + 1;
					TAXPercentages[i].Description = bq2.FieldAsStr(0, PastelDatabaseConnection.PastelFieldNames.GL_TaxDescn(i + 1));
					// Stored percentages are divided by 10000: a stored 1500 becomes 0.15.
					TAXPercentages[i].TAXPercentage = bq.FieldAsFloat(0, PastelDatabaseConnection.PastelFieldNames.GL_TaxPercentn(i + 1)) / 10000f;
				}
			}
			finally
			{
				bq.CloseQuery();
				bq2.CloseQuery();
			}
		}
	}
}
