/*
 * Small string helpers: a formatting passthrough, replacing or removing characters by rebuilding
 * the string, swapping two positions, turning characters into bytes, and testing for any of
 * several substrings.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace landanix.Tools.StringHandling
{
	public class TStringHandling
	{
      public static string Format(string AFormat, params object[] AValues) => string.Format(AFormat, AValues);

      public static string ReplaceChar(string AValue, char ANewChar, int AIndex)
      {
         // Removing and then inserting at the same index replaces one character.
         AValue = AValue.Remove(AIndex, 1);
         AValue = AValue.Insert(AIndex, ANewChar.ToString());

         return AValue;
      }

		public static string RemoveChar(string AValue, char ACharToRemove)
		{
			// Removes every occurrence, e.g. "a-b-c" with '-' gives "abc".
			while(AValue.IndexOf(ACharToRemove) >= 0)
				AValue = AValue.Remove(AValue.IndexOf(ACharToRemove), 1);

			return AValue;
		}

		//TStringHandling.SwapCharacters()
		public static string SwapCharacters(string value, int position1, int position2)
		{
			if(position1 >= value.Length || position2 >= value.Length)
				throw new Exception("SwapCharacters Index greater than string length.");

			char ch = value[position1];

         // The first character is saved beforehand because this step overwrites it; "abc" with 0
         // and 2 gives "cba".
         value = ReplaceChar(value, value[position2], position1);
         value = ReplaceChar(value, ch, position2);

			return value;
		}//SwapCharacters()

      //StringHandling.StringToBytes()
      public static byte[] StringToBytes(string AValue)
		{
         byte[] lBytes = new byte[AValue.Length];

         // One byte per character; Convert.ToByte throws OverflowException for characters above
         // 255.
         for(int i = 0; i < AValue.Length; i++)
            lBytes[i] = Convert.ToByte(AValue[i]);

			return lBytes;
		}

		public static bool StringContains(string text, string[] containsValues)
		{
			// True when any value occurs in text; an empty array gives false.
			return containsValues.Any(text.Contains);
		}
	}
}
