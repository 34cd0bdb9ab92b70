/*
 * Small numeric helpers: byte comparers for ascending or descending sorts, decimal-to-int
 * conversion, mapping between bool and int, and an all-digits test.
 */
using System.ComponentModel;

namespace landanix.Tools
{
	public static class TMath
	{
		public static int CompareByteDesc(byte x, byte y)
		{
			// Swapping the operands gives descending order.
			return y.CompareTo(x);
		}

		public static int CompareByteAsc(byte x, byte y)
		{
			return x.CompareTo(y);
		}

		public static int DecimalToInt(decimal AValue)
		{
			DecimalConverter converter = new DecimalConverter();
			return (int)converter.ConvertTo(AValue, typeof(int));
		}

		public static int BoolToInt(bool AValue)
		{
			return AValue ? 1 : 0;
		}

		public static bool IntToBool(int AValue)
		{
			// Only 1 maps to true; 2 or -1 give false.
			return (AValue == 1 ? 1 : 0) != 0;
		}

		public static bool IsNumber(string AString)
		{
			string temp = AString;
			// An empty string returns true; a sign or decimal point makes "-5" or "1.5" return
			// false.
			foreach (char c in temp)
				if (char.IsNumber(c) == false)
					return false;

			return true;
		}
	}//class
}//namespace
