/*
 * Loads the 99 Pastel tax types into TaxPercentages by reading a rate and a description for each
 * from the TaxParameters and TaxDescription tables. The per-type field names are built first, then
 * both queries are opened with those fields. Each type is then filled from position 0 of both
 * queries, and both queries are closed whatever happens.
 */
using TelneMex;
using landanix.Database;


namespace ZalviNix
{
	public class PastelAccountingTaxTable:TAccountingTAXTable
	{
		public landanix.BtLibA.Pastel.TPastelDatabaseConnection PastelDatabaseConnection { get => (landanix.BtLibA.Pastel.TPastelDatabaseConnection)_dbDatabaseConnection; }

		public PastelAccountingTaxTable(TDBBaseClass ADBDatabaseConnection):base(ADBDatabaseConnection)
		{
		}


		public override void LoadTaxTable()
		{
			// Index n holds tax type n+1, so tax type 1 sits at index 0.
			TaxPercentages=new TTAXPercentage[99];

			TBtQuery LJTaxPercentages = new TBtQuery(PastelDatabaseConnection.DatabaseConnection);
			TBtQuery LJTaxDescriptions = new TBtQuery(PastelDatabaseConnection.DatabaseConnection);
			try
			{
				string[] LJTaxRateFields = new string[99];
				string[] LJTaxDescField = new string[99];
				for (int n = 0; n < 99; n++)
				{
					// Field names are one-based, so n = 0 asks for the field of tax type 1.
					LJTaxRateFields[n] = PastelDatabaseConnection.PastelFieldNames.GL_TaxPercentn(n+1);
					LJTaxDescField[n] = PastelDatabaseConnection.PastelFieldNames.GL_TaxDescn(n + 1);
				}

				// A null from Open counts as failure, and the connection's last error code is put
				// into the message.
				if (LJTaxPercentages.Open("TaxParameters", "", LJTaxRateFields)==null)
					throw new System.Exception("Could not open TaxParameters table. (" + PastelDatabaseConnection.DatabaseConnection.LastErrorCode + ")");

				if (LJTaxDescriptions.Open("TaxDescription", "", LJTaxDescField) == null)
					throw new System.Exception("Could not open TaxDescription table. (" + PastelDatabaseConnection.DatabaseConnection.LastErrorCode + ")");

				for (int n = 0; n < 99; n++)
				{
					TaxPercentages[n].TaxType = n + 1;
					// The "0#" format pads to two digits, so 7 becomes "07" and 12 stays "12".
					TaxPercentages[n].TaxTypeCode = string.Format("{0:0#}", n + 1);
					TaxPercentages[n].Description = LJTaxDescriptions.FieldAsStr(0, PastelDatabaseConnection.PastelFieldNames.GL_TaxDescn(n + 1));
					// The stored rate is divided by 10000, so a stored 1500 becomes 0.15.
					TaxPercentages[n].TAXPercentage = LJTaxPercentages.FieldAsFloat(0, PastelDatabaseConnection.PastelFieldNames.GL_TaxPercentn(n + 1)) / 10000;
				}
			}
			finally
			{
				// Both queries are closed here even when an Open fails or a read throws.
				LJTaxPercentages.CloseQuery();
				LJTaxDescriptions.CloseQuery();
			}
		}
	}
}
