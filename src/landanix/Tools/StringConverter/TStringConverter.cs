/*
 * Converts strings to numbers and booleans through System.ComponentModel type converters, mapping
 * empty input (and null for some) to 0 or false. The decimal, double, int and long versions catch
 * conversion errors and return zero. The float, short, byte and bool versions let converter
 * exceptions reach the caller. MoveSignToFront moves a trailing minus sign to the front.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Color = System.Drawing.Color;
using landanix.Tools.StringHandling;

namespace landanix.Tools.StringConverter
{
	public static class TStringConverter
	{
		public static float StringToFloat(this string AValue)
		{
			if (AValue.Length == 0)
				return 0;

			SingleConverter converter = new SingleConverter();
			return (float)converter.ConvertTo(AValue, typeof(float));
		}

		public static decimal StringToDecimal(string AValue)
		{
			if (AValue.Length == 0)
				return 0.00M;

			try
			{
				// Without a culture argument the converter parses with the current culture; any
				// failure returns 0.00.
				return (decimal)TypeDescriptor.GetConverter(typeof(decimal)).ConvertFrom(AValue);
			}
			catch(Exception)
			{
				return 0.00M;
			}
		}

		public static double StringToDouble(this string AValue)
		{
			if (AValue.Length == 0)
				return 0;

			try
			{
				return (double)TypeDescriptor.GetConverter(typeof(double)).ConvertFrom(AValue);
			}
			catch (Exception)
			{
				return 0;
			}
		}

		public static string MoveSignToFront(string AValue)
		{
			// Empty input is returned as is; a plus sign anywhere is then removed and the result
			// returned without looking for a minus, e.g. "12+" gives "12".
			if (AValue.Length == 0)
				return AValue;

			if (AValue.Contains("+"))
				return AValue.Remove(AValue.IndexOf('+'), 1);

			if (!AValue.Contains("-"))
				return AValue;

			if (AValue[0] == '-')
				return AValue;

			// Every minus is removed and one is put in front, e.g. "12.50-" gives "-12.50".
			AValue = TStringHandling.RemoveChar(AValue, '-');

			return "-" + AValue;
		}

		public static int StringToInt(string AValue)
		{
			if (AValue == null || AValue.Length == 0)
				return 0;

			Int32Converter converter = new Int32Converter();
			try
			{
				return (int)converter.ConvertFrom(AValue);
			}
			catch(Exception)
			{
				return 0;
			}
		}

		public static short StringToShort(string AValue)
		{
			if (AValue == null || AValue.Length == 0)
				return 0;

			Int16Converter converter = new Int16Converter();
			return (short)converter.ConvertFrom(AValue);
		}

		public static long StringToLong(string AValue)
		{
			if (AValue == null || AValue.Length == 0)
				return 0;

			Int64Converter converter = new Int64Converter();

			try
			{
				return (long)converter.ConvertFrom(AValue);
			}
			catch
			{
				return 0;
			}
		}

		public static byte StringToByte(string AValue)
		{
			if (AValue == null)
				return (byte)0;

			if (AValue.Length == 0)
				return (byte)0;

			ByteConverter converter = new ByteConverter();

			return (byte)converter.ConvertTo(AValue, typeof(byte));
		}

		/// <summary>
		/// Null or empty gives false; other text must read as a boolean or the converter throws.
		/// </summary>
		public static bool StringToBool(string AValue)
		{
			if (AValue == null)
				return false;

			if (AValue.Length == 0)
				return false;

			BooleanConverter converter = new BooleanConverter();
			return (bool)converter.ConvertFrom(AValue);
		}

	}//class TStringConverter
}//namespace
