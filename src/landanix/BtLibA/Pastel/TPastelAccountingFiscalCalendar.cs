/*
 * Reads the fiscal calendar from the first row of the LedgerParameters table. It loads the current
 * period, whether a thirteenth period is in use, the number of periods this year and last year,
 * and the description, start and end date of thirteen periods for each year. Field names come from
 * the connection's PastelFieldNames, and the query is closed whether the load succeeds or throws.
 */
using landanix.Database;
using TelneMex;

namespace landanix.BtLibA.Pastel
{
    /// <summary>
    /// Fiscal periods of this and last year, read from the Pastel LedgerParameters record.
    /// </summary>
    public class TPastelAccountingFiscalCalendar : TAccountingFiscalCalendar
    {
        public TPastelAccountingFiscalCalendar(TDBBaseClass ADBDatabaseConnection)
            : base(ADBDatabaseConnection)
        {
        }

        /// <summary>
        /// The constructor accepts any TDBBaseClass, so a connection of another type fails with an
        /// InvalidCastException here when first used.
        /// </summary>
        public TPastelDatabaseConnection PastelDatabaseConnection => (TPastelDatabaseConnection)_DBDatabaseConnection;

        protected override void LoadFiscalCalendar()
        {
            TPastelFieldNames PAF = PastelDatabaseConnection.PastelFieldNames;
            TBtQuery LQuery = new TBtQuery(PastelDatabaseConnection.DatabaseConnection);
            try
            {
                // A null result from Open and an empty table are both treated as failure.
                if (LQuery.Open("LedgerParameters", "") == null || LQuery.Query.Rows.Count == 0)
                    throw new System.Exception("Could not read the LedgerParameters table. (" + LQuery.LastErrorCode + ")");

                CurrentPeriod = LQuery.FieldAsInt(0, PAF.GL_CurrentPeriod());
                // Any non-zero value turns thirteenth-period processing on.
                ThirteenthPeriodProcessing = LQuery.FieldAsInt(0, PAF.GL_Per13Processing()) != 0;
                NumberOfPeriodsThis = LQuery.FieldAsByte(0, PAF.GL_NumberPeriodsThis());
                NumberOfPeriodsLast = LQuery.FieldAsByte(0, PAF.GL_NumberPeriodsLast());
                // All thirteen slots are filled whatever the period counts say. The field-name
                // builders are 1-based, so i = 0 reads period 1.
                for (int i = 0; i < 13; i++)
                {
                    FiscalPeriodsThis[i].Description = LQuery.FieldAsStr(0, PAF.GL_PerDescThisn(i + 1));
                    FiscalPeriodsThis[i].DateStart = LQuery.FieldAsDateTime(0, PAF.GL_PerStartThisn(i + 1));
                    FiscalPeriodsThis[i].DateEnd = LQuery.FieldAsDateTime(0, PAF.GL_PerEndThisn(i + 1));
                    FiscalPeriodsLast[i].Description = LQuery.FieldAsStr(0, PAF.GL_PerDescLastn(i + 1));
                    FiscalPeriodsLast[i].DateStart = LQuery.FieldAsDateTime(0, PAF.GL_PerStartLastn(i + 1));
                    FiscalPeriodsLast[i].DateEnd = LQuery.FieldAsDateTime(0, PAF.GL_PerEndLastn(i + 1));
                }
            }
            finally
            {
                LQuery.CloseQuery();
            }
        }
    }
}
