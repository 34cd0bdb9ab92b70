/*
 * Builds and checks activation codes made of four hyphen-joined segments: hashes of company name,
 * machine id and serial number, plus an encoded expiration date. Each segment is a short string
 * padded to 12 characters, mapped character by character to letters and split by a hyphen after
 * six. Checking regenerates the code from the same inputs and compares, while date queries parse a
 * code back into the private _En fields, which every expand or generate call overwrites.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace landanix.Activation
{
	public class TActivation
	{
		public const byte cModule001 = 0x01;
		public const byte cModule002 = 0x02;
		public const byte cModule003 = 0x04; 
		public const byte cModule004 = 0x08; 
		public const byte cModule005 = 0x10; 
		public const byte cModule006 = 0x20; 
		public const byte cModule007 = 0x80; 
		public const byte cModule008 = 0xFF;

		/// <summary>
		/// Four segments of 13 characters plus three joining hyphens; codes of any other length are
		/// rejected before splitting.
		/// </summary>
		public byte cActivationCodeLength = 55;
		public string ActivationCode { get; set; } = "";
		public string CompanyName { get; set; }
		public DateTime ExpirationDate { get; set; }
		public bool IsActivated { get; set; } = false;
		public string MachineID { get; set; }
		public string SerialNumber { get; set; }

		private string _EnCompanyName;
		private string _EnExpirationDate;
		private string _EnMachineID;
		private string _EnSerialNumber;

		public String GetMachineID2()
		{
			return MachineIdFunctions.GetMachineId();
		}

		/// <summary>
		/// Example: "+12345" pads to "+12345000000", maps to "MTEYWBSSSSSS" and becomes
		/// "MTEYWB-SSSSSS"; characters absent from the map are dropped.
		/// </summary>
		private string HashToString(string hashValue)
		{
			string rtn = "";
			hashValue = hashValue.PadRight(12, '0');

			Dictionary<char, char> map = new Dictionary<char, char>();
			CreateEncodeMap(map);

			char mapChar = ' ';
			foreach (char chr in hashValue)
			{
				if (map.TryGetValue(chr, out mapChar))
					rtn = rtn + mapChar;
			}
			return rtn.Insert(6, "-");
		}

		/// <summary>
		/// Positive values get a '+' so the segment starts with M; zero has no sign and encodes as
		/// "SSSSSS-SSSSSS".
		/// </summary>
		private string HashToString(int AHashValue)
		{
			return HashToString((AHashValue > 0 ? "+" : "") + AHashValue.ToString());
		}

		/// <summary>
		/// Inverse of HashToString: removes the first hyphen, which must be present, and maps
		/// letters back to digits, signs and slashes.
		/// </summary>
		private string StringToHash(string AHashString)
		{
			string rtn = "";
			AHashString = AHashString.Remove(AHashString.IndexOf('-'), 1);
			Dictionary<char, char> map = new Dictionary<char, char>();
			CreateDecodeMap(map);

			char mapChar = ' ';
			foreach (char chr in AHashString)
			{
				if (map.TryGetValue(chr, out mapChar))
					rtn = rtn + mapChar;
			}
			return rtn;
		}

		private void CreateEncodeMap(Dictionary<char, char> AMap)
		{
			AMap.Add('/', 'F');
			AMap.Add('-', 'P');
			AMap.Add('+', 'M');
			AMap.Add('1', 'T');
			AMap.Add('2', 'E');
			AMap.Add('3', 'Y');
			AMap.Add('4', 'W');
			AMap.Add('5', 'B');
			AMap.Add('6', 'X');
			AMap.Add('7', 'K');
			AMap.Add('8', 'G');
			AMap.Add('9', 'Q');
			AMap.Add('0', 'S');
		}

		private void CreateDecodeMap(Dictionary<char, char> AMap)
		{
			AMap.Add('F', '/');
			AMap.Add('P', '-');
			AMap.Add('M', '+');
			AMap.Add('T', '1');
			AMap.Add('E', '2');
			AMap.Add('Y', '3');
			AMap.Add('W', '4');
			AMap.Add('B', '5');
			AMap.Add('X', '6');
			AMap.Add('K', '7');
			AMap.Add('G', '8');
			AMap.Add('Q', '9');
			AMap.Add('S', '0');
		}

		private string FormatActivationCode()
		{
			return _EnCompanyName + "-" + _EnMachineID + "-" + _EnSerialNumber + "-" + _EnExpirationDate;
		}

		/// <summary>
		/// Polynomial hash over the bytes of AValue: each step multiplies the running hash by a
		/// factor that is itself multiplied by MULT, with int arithmetic wrapping on overflow. The
		/// loop runs to the string's length, so StringToBytes must yield at least one byte per
		/// character.
		/// </summary>
		public String GetHashCode(String AValue)
		{
			const int BASE = 63689;
			const int MULT = 378551;
			byte[] bytes = landanix.Tools.StringHandling.TStringHandling.StringToBytes(AValue);
			int b = BASE;
			int hash = 0;
			for (int i = 0; i < AValue.Length; i++)
			{
				hash = hash * b + bytes[i];
				b = b * MULT;
			}
			// Clearing the sign bit keeps the result non-negative, so it has at most ten digits
			// and fits the 12-character segment.
			hash &= Int32.MaxValue;
			return HashToString(hash);
		}

		/// <summary>
		/// Returns ten random characters from capital letters and digits, each chosen by a non-zero
		/// random byte modulo 35.
		/// </summary>
		public String GetSerialNumber()
		{
			int size = 10;

			char[] chars = new char[62];
			string temp = "ABCDEFGHIJKLMNOPQRSTUVWXYZ1234567890";
			chars = temp.ToCharArray();

			int size1 = size;

			byte[] data = new byte[1];
			RNGCryptoServiceProvider crypto = new RNGCryptoServiceProvider();
			crypto.GetNonZeroBytes(data);

			size1 = size;
			data = new byte[size1];
			crypto.GetNonZeroBytes(data);

			StringBuilder result = new StringBuilder(size1);
			foreach (byte b in data)
				result.Append(chars[b % (chars.Length - 1)]);

			return result.ToString();
		}

		/// <summary>
		/// Example: modules 0x05 gives "5-" followed by the random part, which
		/// GetModulesFromSerialNumber reads back.
		/// </summary>
		public String GetSerialNumber2(byte Modules)
		{
			String Result = Modules.ToString() + "-" + GetSerialNumber();
			return Result;
		}
        /// <summary>
        /// True only when every bit of Module is set in the serial's mask: with serial "5-..."
        /// cModule003 (4) passes and cModule002 (2) fails.
        /// </summary>
        public bool ModuleActivated(byte Module, string SerialNumber)
        {
            byte mod = GetModulesFromSerialNumber(SerialNumber);
            return (Module & mod) == Module;
        }
		/// <summary>
		/// A serial with no hyphen carries no modules and yields 0; otherwise the text before the
		/// first hyphen is parsed as the mask.
		/// </summary>
		private byte GetModulesFromSerialNumber(string SerialNumber)
		{
			string[] s = SerialNumber.Split('-');
			if (s.Length == 1) return 0;
			else return landanix.Tools.StringConverter.TStringConverter.StringToByte(s[0]);
		}
		/// <summary>
		/// A missing name, serial or machine id gives an empty code; the result is also stored in
		/// ActivationCode.
		/// </summary>
		internal String GenerateActivationCode()
		{
			if ((CompanyName == null) || (SerialNumber == null) || (MachineID == null))
				return "";

			_EnCompanyName = GetHashCode(CompanyName);
			_EnSerialNumber = GetHashCode(SerialNumber);
			_EnMachineID = GetHashCode(MachineID);
			_EnExpirationDate = EncodeExpirationDate(ExpirationDate);

			return ActivationCode = FormatActivationCode();
		}
		/// <summary>
		/// Splits into eight parts and rejoins them in pairs in the order FormatActivationCode
		/// wrote them; a wrong length leaves the previous _En values unchanged.
		/// </summary>
		private void ExpandActivationCode(String AActivationCode)
		{
			if (AActivationCode.Length != cActivationCodeLength)
				return;

			AActivationCode = AActivationCode.ToUpper();
			String[] tempArr = AActivationCode.Split('-');
			_EnCompanyName = String.Format("{0}-{1}", tempArr[0], tempArr[1]);
			_EnMachineID = String.Format("{0}-{1}", tempArr[2], tempArr[3]);
			_EnSerialNumber = String.Format("{0}-{1}", tempArr[4], tempArr[5]);
			_EnExpirationDate = String.Format("{0}-{1}", tempArr[6], tempArr[7]);
		}

		/// <summary>
		/// The five swaps use disjoint index pairs covering positions 0 to 9, so applying the
		/// method twice restores the input; encode and decode both rely on that.
		/// </summary>
		private string SwapDateChars(string AExpirationDate)
		{
			AExpirationDate = landanix.Tools.StringHandling.TStringHandling.SwapCharacters(AExpirationDate, 2, 0);
			AExpirationDate = landanix.Tools.StringHandling.TStringHandling.SwapCharacters(AExpirationDate, 8, 5);
			AExpirationDate = landanix.Tools.StringHandling.TStringHandling.SwapCharacters(AExpirationDate, 3, 1);
			AExpirationDate = landanix.Tools.StringHandling.TStringHandling.SwapCharacters(AExpirationDate, 6, 4);
			AExpirationDate = landanix.Tools.StringHandling.TStringHandling.SwapCharacters(AExpirationDate, 9, 7);
			return AExpirationDate;
		}

		/// <summary>
		/// The date is written day-month-year with '/' separators and scrambled but not hashed, so
		/// it can be decoded again.
		/// </summary>
		private String EncodeExpirationDate(DateTime AExpirationDate)
		{
			return HashToString(SwapDateChars(landanix.Tools.DateTimeTools.TDateTimeTools.CheckDateSeparator(
				landanix.Tools.DateTimeTools.TDateTimeTools.DateTimeAsStringDMY(AExpirationDate, false), '/')));
		}

		private DateTime DecodeExpirationDate(String AEncodedExpirationDate)
		{
			// Keeps the first ten decoded characters, discarding the padding HashToString added,
			// before unscrambling and parsing.
			return landanix.Tools.DateTimeTools.TDateTimeTools.StringDMYToDateTime(SwapDateChars(StringToHash(AEncodedExpirationDate).Substring(0, 10)));
		}

		public DateTime GetExpirationDate(String AActivationCode)
		{
			if (AActivationCode.Length != cActivationCodeLength)
				return DateTime.MinValue;

			ExpandActivationCode(AActivationCode);
			return DecodeExpirationDate(_EnExpirationDate);
		}

		/// <summary>
		/// Overwrites the public properties with the arguments, then compares a fresh code with the
		/// given one; since the date is inside the code, a different expiration date also fails.
		/// </summary>
		public bool IsAcitvationCodeValid(String AActivationCode,
			String ASerialNumber, String ACompanyName, String AMachineID, DateTime AExpirationDate)
		{
			SerialNumber = ASerialNumber;
			CompanyName = ACompanyName;
			MachineID = AMachineID;
			ExpirationDate = AExpirationDate;

			return GenerateActivationCode().CompareTo(AActivationCode) == 0;
		}

		/// <summary>
		/// A wrong-length code counts as expired; otherwise it is expired only when ADate is
		/// strictly after the decoded expiry, so the expiry day itself passes.
		/// </summary>
		public bool HasApplicationExpired(String AActivationCode, DateTime ADate)
		{
			if (AActivationCode.Length != cActivationCodeLength)
				return true;
			ExpandActivationCode(AActivationCode);
			DateTime expiryDate = DecodeExpirationDate(_EnExpirationDate);
			return (ADate.CompareTo(expiryDate) > 0);
		}
           
		/// <summary>
		/// Example: expiry 10 June with 7 days gives 3 June, so 4 June returns true and 3 June
		/// false; a wrong-length code also returns true.
		/// </summary>
		public bool LessThanDaysToExpiry(String AActivationCode, DateTime ADate, int ANumberOfDays)
		{
			if (AActivationCode.Length != cActivationCodeLength)
				return true;

			ExpandActivationCode(AActivationCode);
			DateTime expiryDate = DecodeExpirationDate(_EnExpirationDate);
			int n1 = (ANumberOfDays * -1);
			DateTime date2 = expiryDate.AddDays(n1);
			int compare2 = ADate.CompareTo(date2);
			return compare2 > 0;
		}
	}
}
