/*
 * Static date helpers with no shared state: they build day and month bounds, format dates in fixed
 * patterns, parse strings into dates, normalise separators, and turn ages and time spans into
 * decimals. Some methods build on others: MakeDayRange starts from StripTime, yyyymmddToDate
 * rebuilds a dashed string and hands it to StringToDateTime, and DateDiffToDouble passes its
 * difference to TimeSpanToDouble. The parsers return DateTime.MinValue for null or near-empty
 * input instead of throwing.
 */
using System;
using System.Globalization;

namespace landanix.Tools.DateTimeTools
{
    public static class TDateTimeTools
    {
        

        /// <summary>
        /// The start is midnight of the given day and the end is 23:59:59 on the same day, so any
        /// fraction of the last second falls outside the range.
        /// </summary>
        public static void MakeDayRange(DateTime ADateTime, out DateTime AStartDate, out DateTime AEndDate)

        {
            AStartDate = StripTime(ADateTime);
            AEndDate = AStartDate;
            AEndDate = AEndDate.AddHours(23);
            AEndDate = AEndDate.AddMinutes(59);
            AEndDate = AEndDate.AddSeconds(59);
        }

        public static DateTime StripTime(DateTime ADateTime)
        {
            // Subtracting the time of day leaves midnight of the same date.
            return ADateTime.Subtract(ADateTime.TimeOfDay);
        }

        /// <summary>
        /// Called as an extension method. In custom formats "/" and ":" become the current
        /// culture's separators, so the output can vary by culture.
        /// </summary>
        public static string DateTimeAsStringDMY(this DateTime ADateTime, bool AIncludeTime)
        {
            if (AIncludeTime){
                return ADateTime.ToString("dd/MM/yyyy HH:mm:ss");
            }else{
                return ADateTime.ToString("dd/MM/yyyy");
            }
            
        }

        public static string DateTimeAsStringYMD(DateTime ADateTime, bool AIncludeTime)
        {
            if (AIncludeTime){
                return ADateTime.ToString("yyyy-MM-dd HH:mm:ss");
            }else{
                return ADateTime.ToString("yyyy-MM-dd");
            }
            
        }

        public static string DateTimeAsStringMDY(DateTime ADateTime, bool AIncludeTime)
        {
            if (AIncludeTime){
                return ADateTime.ToString("MM/dd/yyyy HH:mm:ss");
            }else{
                return ADateTime.ToString("MM/dd/yyyy");
            }
            
        }

        public static string DateTimeAsStringYMD_NoDashes(DateTime ADateTime, bool AIncludeTime)
        {
            if (AIncludeTime){
                // Gives digits only, with an underscore between date and time, for example 8
                // digits, "_", then 6 digits.
                return ADateTime.ToString("yyyyMMdd_HHmmss");
            }else{
                return ADateTime.ToString("yyyyMMdd");
            }
            
        }

        public static string DateTimeAsStringYMDPervasive(DateTime ADateTime)
        {
            return ADateTime.ToString("yyyy-MM-dd");
        }

        public static string DateTimeAsStringMMDD(DateTime ADateTime)
        {
            return ADateTime.ToString("MMdd");
        }

        /// <summary>
        /// Expects at least 8 characters: year in 0-3, month in 4-5, day in 6-7. Shorter input
        /// makes Substring throw, and characters after the eighth are ignored.
        /// </summary>
        public static DateTime yyyymmddToDate(string ADateStr)
        {
            var y = ADateStr.Substring(0,4);
            var m = ADateStr.Substring(4,2);
            var d = ADateStr.Substring(6,2);
            return StringToDateTime(y + "-" + m + "-" + d);
        }

        public static DateTime StringToDateTime(string AValue)
        {
            
            if (AValue == null) {
                return DateTime.MinValue;
            }
            if (AValue.Length < 2){
                return DateTime.MinValue;
            }
            // Parses with the current culture, so ambiguous day and month order depends on that
            // culture's settings.
            return DateTime.Parse(AValue);
        }

        public static DateTime StringToDateTime(string dateString, string dateFormat)
        {
            if (dateString == null){
                return DateTime.MinValue;
            }
            if (dateString.Length < 2){
                return DateTime.MinValue;
            }

            // The empty culture name selects the invariant culture. ParseExact throws unless the
            // input matches dateFormat exactly.
            IFormatProvider culture = new CultureInfo("", true);
            return DateTime.ParseExact(dateString, dateFormat, culture);
        }
        public static DateTime StringDMYToDateTime(string AValue)
        {
            if (AValue == null)
            {
                return DateTime.MinValue;
            }
            if (AValue.Length == 0)
            {
                return DateTime.MinValue;
            }
            // Needs at least three parts, or the indexing throws. Parts after the third, such as a
            // time after a space, are dropped before the date is reordered to year-month-day.
            string[] a = AValue.Split(new char[] {'/', '-', '.', ' '});
            string day = a[0];
            string month = a[1];
            string year = a[2];

            AValue = year + "-" + month + "-" + day;

            return DateTime.Parse(AValue);
        }


        public static DateTime FirstDayOfMonth(DateTime ADate)
        {
            return new DateTime(ADate.Year, ADate.Month, 1);
        }

        public static DateTime LastDayOfMonth(DateTime ADate)
        {
            // DaysInMonth accounts for leap years.
            return new DateTime(ADate.Year, ADate.Month,
                                DateTime.DaysInMonth(ADate.Year,
                                                     ADate.Month));
        }

        public static string CheckDateSeparator(string ADateString, char ASeparator)
        {
            char separator = ASeparator;
            // Looks only at the first non-digit character. If it already matches, the string is
            // returned unchanged; otherwise every copy of it is replaced, so "1.2.3" with '/'
            // becomes "1/2/3".
            foreach (char s in ADateString)
            {
                separator = s;
                if (Char.IsDigit(s)) continue;
                if (s == ASeparator) return ADateString;
                break;
            }
            if (Char.IsDigit(separator)) return ADateString;
            return ADateString.Replace(separator, ASeparator);
        }

        public static double CalcAgeYYMM(DateTime ADateOfBirth)
        {
            TimeSpan age;
            double result;
            int years;
            int months;

            age = DateTime.Today.Subtract(ADateOfBirth);
            // 365.25 days approximates a year. A result of 30.5 gives 30 years and 6 months,
            // returned as 30.06.
            result = age.TotalDays/365.25;

            years = (int) Math.Truncate(result);
            months = (int) Math.Truncate((result - years)*12);

            return years + (double) months/100;
        }


        public static double DateDiffToDouble( DateTime AStartDate, DateTime AEndDate)
        {
            try

            {
                return TimeSpanToDouble(AEndDate.Subtract(AStartDate));
            }

            catch (Exception)

            {
                // Any exception from the subtraction or the conversion is reported as 0.
                return 0;
            }
        }

        public static double TimeSpanToDouble(TimeSpan timeSpan)
        {
            // Returns total hours, with minutes as a fraction and seconds dropped. For example, 1
            // day, 2 h and 30 min gives 24 + 2 + 0.5 = 26.5.
            return timeSpan.Days * 24 + timeSpan.Hours + timeSpan.Minutes / 60.0;
        }

}
}
