/*
 * Holds up to 13 fiscal periods for this year and for last year, and converts between dates,
 * period numbers and combo box positions. A subclass fills FiscalPeriodsThis, FiscalPeriodsLast
 * and the period counts in LoadFiscalCalendar, which the base constructor calls right after
 * storing the connection, before the subclass constructor body runs. Period numbers are 1-based; a
 * "100" form adds 100 for this year, and last year's periods come back negative. The lookups that
 * take a period number accept both plain and 100 forms and validate them first. After Close both
 * arrays are null, so any later lookup throws.
 */
using System;
using System.Windows.Forms;

using landanix.Database;

namespace TelneMex
{
    /// <summary>
    /// One period's description and its date range, inclusive at both ends.
    /// </summary>
    public struct TFiscalPeriod
    {
        public string Description;
        public DateTime DateStart;
        public DateTime DateEnd;
    }

    public abstract class TAccountingFiscalCalendar
    {
        protected TDBBaseClass _DBDatabaseConnection;
        public int CurrentPeriod;
        /// <summary>
        /// Read by GetLastPeriodThisIndex and LastPeriodNumber to decide whether the last used slot
        /// counts as an extra period.
        /// </summary>
        public bool ThirteenthPeriodProcessing;

        public byte NumberOfPeriodsThis;
        public byte NumberOfPeriodsLast;
        /// <summary>
        /// Always 13 slots; NumberOfPeriodsThis tells how many are filled, and unused slots keep
        /// DateTime.MinValue for both dates.
        /// </summary>
        public TFiscalPeriod[] FiscalPeriodsThis = new TFiscalPeriod[13];
        public TFiscalPeriod[] FiscalPeriodsLast = new TFiscalPeriod[13];

        protected abstract void LoadFiscalCalendar();

        public TAccountingFiscalCalendar(TDBBaseClass ADBDatabaseConnection)
        {
            _DBDatabaseConnection = ADBDatabaseConnection;
            LoadFiscalCalendar();
        }


        /// <summary>
        /// Scans slots 0 to 12, testing this year before last year at each slot, so a date present
        /// in both matches this year. Returns the 1-based period, negated for last year (slot 2 of
        /// last year gives -3), or 0 if none matches. CompareTo includes the time of day, so a time
        /// after DateEnd on the last day does not match.
        /// </summary>
        public int GetPeriodForDate(DateTime  ATrnDate)
        {
            for (int i = 0; i < 13; i++)
            {
                if ((ATrnDate.CompareTo(FiscalPeriodsThis[i].DateStart) >= 0) &
                    (ATrnDate.CompareTo(FiscalPeriodsThis[i].DateEnd) <= 0))
                {
                    return i + 1;
                }
                if ((ATrnDate.CompareTo(FiscalPeriodsLast[i].DateStart) >= 0) &
                    (ATrnDate.CompareTo(FiscalPeriodsLast[i].DateEnd) <= 0))
                {
                    return (i + 1) * -1; // Negative return value means its in last year
                }
            }
            return 0;
        }


        /// <summary>
        /// Convert date into a period number offset by 100.
        /// </summary>
        /// <param name="ATrnDate"></param>
        /// <returns>This years period plus 100 - Last years period is negative - 0 if not found</returns>
        public int GetPeriodForDate100(DateTime ATrnDate)
        {
            // Same scan and order as GetPeriodForDate; only this year's result changes, e.g. slot
            // 2 gives 103 while last year's slot 2 still gives -3.
            for (int i = 0; i < 13; i++)
            {
                if ((ATrnDate.CompareTo(FiscalPeriodsThis[i].DateStart) >= 0) &
                    (ATrnDate.CompareTo(FiscalPeriodsThis[i].DateEnd) <= 0))
                {
                    return i + 101;
                }
                if ((ATrnDate.CompareTo(FiscalPeriodsLast[i].DateStart) >= 0) &
                    (ATrnDate.CompareTo(FiscalPeriodsLast[i].DateEnd) <= 0))
                {
                    return (i + 1) * -1; // Negative return value means its in last year
                }
            }
            return 0;
        }


        /// <summary>
        /// Clears the list, then adds "01 - description" style items for the used periods only, so
        /// item index i is period i + 1, the mapping ComboBoxIndexToPeriod depends on.
        /// </summary>
        public void ComboBoxLoadThis(ComboBox AComboBox)
        {
            AComboBox.Items.Clear();
            for (int i = 0; i < NumberOfPeriodsThis; i++)
            {
                AComboBox.Items.Add(string.Format("{0} - {1}", (i + 1).ToString("00"), FiscalPeriodsThis[i].Description));
            }
        }


        /// <summary>
        /// No selection (-1) gives 0, which IsValidThisYearPeriod rejects.
        /// </summary>
        public int ComboBoxIndexToPeriod(ComboBox AComboBox)
        {
            if (AComboBox.SelectedIndex == -1)
                return 0;
            return AComboBox.SelectedIndex + 1;
        }

        /// <summary>
        /// Zero-based slot index: 12 with thirteenth period processing, otherwise 11, regardless of
        /// NumberOfPeriodsThis.
        /// </summary>
        public int GetLastPeriodThisIndex()
        {
            if (ThirteenthPeriodProcessing)
                return 12;
            return 11;
        }

        /// <summary>
        /// Leaves both arrays null; call only when the calendar is no longer needed.
        /// </summary>
        public void Close()
        {
            Array.Resize(ref FiscalPeriodsThis, 0);
            FiscalPeriodsThis = null;
            Array.Resize(ref FiscalPeriodsLast, 0);
            FiscalPeriodsLast = null;
        }

        /// <summary>
        /// Accepts plain (1 to 13) or 100 form (101 to 113); e.g. 113 becomes 13, valid only if
        /// NumberOfPeriodsThis is 13. Zero, negative (last year) and 100 itself are rejected.
        /// </summary>
        public bool IsValidThisYearPeriod(int APeriod)
        {
            if (APeriod > 100)
                APeriod -= 100;
            if ((APeriod < 1) || (APeriod > 13)) // Its not a valid 100 period so must be a valid period
                return false;

            if ((NumberOfPeriodsThis < 13) & (APeriod == 13))
                return false;

            return true;
        }

        /// <summary>
        /// E.g. 13 periods with thirteenth period processing gives 12; 12 periods without it also
        /// gives 12.
        /// </summary>
        public int LastPeriodNumber => NumberOfPeriodsThis - (ThirteenthPeriodProcessing ? 1 : 0);


        /// <summary>
        /// Year of the end date of that period, e.g. LastPeriodNumber 12 reads slot 11.
        /// </summary>
        public int FiscalYear => FiscalPeriodsThis[LastPeriodNumber - 1].DateEnd.Year;


        /// <summary>
        /// Zero-based slot for either form: 105 and 5 both give 4. Callers validate the period
        /// first.
        /// </summary>
        private static int PeriodIndex(int APeriod)
        {
            return (APeriod > 100 ? APeriod - 100 : APeriod) - 1;
        }


        public DateTime GetDateEndOfPeriod(int APeriod)
        {
            if (!IsValidThisYearPeriod(APeriod))
                return DateTime.MinValue;
            return FiscalPeriodsThis[PeriodIndex(APeriod)].DateEnd;
        }


        public DateTime  GetDateStartOfPeriod(int APeriod)
        {
            if (!IsValidThisYearPeriod(APeriod))
                return DateTime.MinValue;
            return FiscalPeriodsThis[PeriodIndex(APeriod)].DateStart;
        }


        /// <summary>
        /// Builds a date from the year and month of the period's start date, clamping ADay to that
        /// month's length, e.g. a period starting in February 2024 with ADay 31 gives 29 February
        /// 2024. ADay below 1 is not clamped and makes the DateTime constructor throw.
        /// </summary>
        public DateTime GetDayOfPeriod(int APeriod, int ADay)
        {
            DateTime workDate;
            int daysInMonth;

            if (!IsValidThisYearPeriod(APeriod))
                return DateTime.MinValue;
            workDate = FiscalPeriodsThis[PeriodIndex(APeriod)].DateStart;
            daysInMonth = DateTime.DaysInMonth(workDate.Year, workDate.Month);
            if (ADay > daysInMonth)
                ADay = daysInMonth;
            return new DateTime(workDate.Year, workDate.Month, ADay);
        }
    
    }
}
