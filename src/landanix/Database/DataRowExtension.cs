using System;
using System.Data;

namespace landanix.Database
{
    /// <summary>
    /// Returns the value of the specified DataColumn of the Given DataRow in the specified format.
    /// </summary>
    public static class ColumnValueFunctionsFunctions
    {
        /// <summary>
        /// Returns the value of the specified DataColumn of the Given DataRow 
        /// </summary>
        public static object ColumnValue(this DataRow dataRow, string columnName) => dataRow[columnName];
        /// <summary>
        /// Returns the value of the specified DataColumn of the Given DataRow as a Long.
        /// </summary>
        public static long AsLong(this object columnValue) => ValueOrDefault(columnValue, Convert.ToInt64, 0);
        /// <summary>
        /// Returns the value of the specified DataColumn of the Given DataRow as a Long.
        /// </summary>
        public static long AsLong(this DataRow dataRow, string columnName) => ColumnValue(dataRow, columnName).ValueOrDefault(Convert.ToInt64, 0);
        /// <summary>
        /// Returns the value of the specified DataColumn of the Given DataRow as a Int.
        /// </summary>
        public static int AsInt(this object columnValue)
        {
            // Any exception from the conversion is swallowed here, not only overflow. A string
            // such as "abc" (FormatException) or a type with no integer conversion
            // (InvalidCastException) also ends up as zero. AsLong, AsDouble and the other
            // converters have no such guard and let those exceptions through.
            try
            {
                // Null and DBNull never reach Convert.ToInt32, because ValueOrDefault returns 0
                // for them first. Fractional values are rounded to the nearest even integer, so
                // 2.5 gives 2 and 3.5 gives 4. A value such as 3000000000L overflows and lands in
                // the catch.
                return columnValue.ValueOrDefault(Convert.ToInt32, 0);
            }
            catch
            { // fix cases where data can overflow.. give up and return zero.
                // Zero is also what a null or DBNull value yields, so callers cannot tell a stored
                // 0, a missing value and a failed conversion apart. The DataRow overload passes
                // AsInt as its converter, so it gets the same fallback.
                return 0;
            }
        }

        /// <summary>
        /// Returns the value of the specified DataColumn of the Given DataRow as a Int.
        /// </summary>
        public static int AsInt(this DataRow dataRow, string columnName) => ColumnValue(dataRow, columnName).ValueOrDefault(AsInt, 0);
        /// <summary>
        /// Returns the value of the specified DataColumn of the Given DataRow as a Double.
        /// </summary>
        public static double AsDouble(this object columnValue) => columnValue.ValueOrDefault(Convert.ToDouble, 0.0);
        /// <summary>
        /// Returns the value of the specified DataColumn of the Given DataRow as a Double.
        /// </summary>
        public static double AsDouble(this DataRow dataRow, string columnName) => ColumnValue(dataRow, columnName).ValueOrDefault(Convert.ToDouble, 0.0);
        /// <summary>
        /// Returns the value of the specified DataColumn of the Given DataRow as a DateTime.
        /// </summary>
        public static DateTime AsDateTime(this object columnValue) => columnValue.ValueOrDefault(Convert.ToDateTime, DateTime.MinValue);
        /// <summary>
        /// Returns the value of the specified DataColumn of the Given DataRow as a DateTime.
        /// </summary>
        public static DateTime AsDateTime(this DataRow dataRow, string columnName) => ColumnValue(dataRow, columnName).ValueOrDefault(Convert.ToDateTime, DateTime.MinValue);
        /// <summary>
        /// Returns the value of the specified DataColumn of the Given DataRow as a String.
        /// </summary>
        public static string AsString(this object columnValue) => columnValue.ValueOrDefault(Convert.ToString, string.Empty);
        /// <summary>
        /// Returns the value of the specified DataColumn of the Given DataRow as a String.
        /// </summary>
        public static string AsString(this DataRow dataRow, string columnName) => ColumnValue(dataRow, columnName).ValueOrDefault(Convert.ToString, string.Empty);
        /// <summary>
        /// Returns the value of the specified DataColumn of the Given DataRow as an Object.
        /// </summary>
        public static object AsObject(this DataRow dataRow, string columnName) => ColumnValue(dataRow, columnName);
        /// <summary>
        /// Returns the value of the specified DataColumn of the Given DataRow as a Boolean value.
        /// </summary>
        public static bool AsBool(this object columnValue) => columnValue.ValueOrDefault(Convert.ToBoolean, false);
        /// <summary>
        /// Returns the value of the specified DataColumn of the Given DataRow as a Boolean value.
        /// </summary>
        public static bool AsBool(this DataRow dataRow, string columnName) => ColumnValue(dataRow, columnName).ValueOrDefault(Convert.ToBoolean, false);
        // A Generic solution so we dont have to do class specific implementations.
        private static T ValueOrDefault<T>(this object columnValue, Func<object, T> convertFunc, T defaultValue) => columnValue.IsNotDbNull()
            ? convertFunc.Invoke(columnValue)
            : defaultValue;
        /// <summary>
        /// Returns True if a value exists in the specified columnName (Is not DBNull)
        /// </summary>
        public static bool ColumnNotDbNull(this DataRow dataRow, string columnName) => dataRow[columnName].IsNotDbNull();
        /// <summary>
        /// Returns True if the value is not DbNull.
        /// </summary>
        public static bool IsNotDbNull(this object columnValue) => !columnValue.IsDbNull();
        /// <summary>
        /// Returns True if the value is null or is DbNull
        /// </summary>
        public static bool IsDbNull(this object columnValue) => columnValue == null || Convert.IsDBNull(columnValue);
    }
}
