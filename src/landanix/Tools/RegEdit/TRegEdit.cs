/*
 * Static helpers over Win32 registry keys. They check for a value name, read string values with ""
 * as fallback, read a value or create it with a default, parse a stored value as bool, create
 * subkeys and write values. Access denied while reading or creating a subkey is rethrown as a
 * plain Exception with a user message.
 */
using System;
using System.Security.AccessControl;
using Microsoft.Win32;
using landanix.Tools.StringConverter;

namespace landanix.Tools.RegEdit
{
	public static class TRegEdit
	{
		/// <summary>
		/// Shortcut to HKEY_LOCAL_MACHINE.
		/// </summary>
		public static RegistryKey LocalMachine = Registry.LocalMachine;

		public static bool ValueExists(RegistryKey ARegistryKey, string AStringName)
		{
			// string.CompareTo is case-sensitive, so a name that differs only in case is not
			// found.
			string[] strVal = ARegistryKey.GetValueNames();

			foreach (string item in strVal)
				if (item.CompareTo(AStringName) == 0)
					return true;

			return false;
		}

		public static string StringValue(RegistryKey ARegistryKey, string ASubKey, string AStringName)
		{
			// The subkey is opened read-only; a missing subkey or value gives "".
			RegistryKey subKey = ARegistryKey.OpenSubKey(ASubKey);

			if (subKey != null)
			{
				object obj = subKey.GetValue(AStringName);

				if (obj != null)
					return obj.ToString();
			}
			return "";
		}

		public static string StringValue(RegistryKey ARegistryKey, string AStringName, string ADefaultValue, bool AMustCreate)
		{
			try
			{
				// A missing value comes back as the "" default.
				object key = ARegistryKey.GetValue(AStringName, "");

				// With AMustCreate, a missing or empty value is written with the default on this
				// key and the default is returned.
				if (AMustCreate && key.ToString().Length == 0)
				{
					AddStringValue(ARegistryKey, AStringName, ADefaultValue);
					return ADefaultValue;
				}
				return key.ToString();
			}
			catch (UnauthorizedAccessException ex)
			{
				throw new Exception("You do not have sufficient user rights to access this registry key.\r\n" + ex.Message);
			}
		}

		public static bool BoolValue(RegistryKey ARegistryKey, string AStringName, bool ADefaultValue, bool AMustCreate)
		{
			// The default is stored as "True" or "False"; stored text the converter cannot read as
			// a boolean makes it throw.
			string val = StringValue(ARegistryKey, AStringName, ADefaultValue.ToString(), AMustCreate);
			return TStringConverter.StringToBool(val);
		}

		public static RegistryKey AddKey(RegistryKey ARegistryKey, string ASubKey, string AKeyName)
		{
			// Opens the parent writable; returns null when the parent subkey does not exist.
			RegistryKey subKey = ARegistryKey.OpenSubKey(ASubKey, true);
			try
			{
				if (subKey != null)
					return subKey.CreateSubKey(AKeyName);
			}
			catch (UnauthorizedAccessException ex)
			{
				throw new Exception("You do not have sufficient user rights to access this registry key.\r\n" + ex.Message);
			}
			return null;
		}

		public static void AddStringValue(RegistryKey ARegistryKey, string ASubKey, string AStringName, string AStringValue)
		{
			// Requests full control; nothing is written if the subkey is missing.
			RegistryKey subKey = ARegistryKey.OpenSubKey(ASubKey, RegistryKeyPermissionCheck.Default, RegistryRights.FullControl);
			if (subKey != null)
				subKey.SetValue(AStringName, AStringValue);
		}

		public static void AddStringValue(RegistryKey ARegistryKey, string AStringName, object AValue)
		{
			// An empty name is skipped, so no value is written.
			if (AStringName.Length == 0)
				return;

			ARegistryKey.SetValue(AStringName, AValue);
		}

	}//class TRegEdit
}//namespace
