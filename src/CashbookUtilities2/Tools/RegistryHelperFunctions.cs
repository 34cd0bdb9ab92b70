/*
 * Reads and writes string and boolean values under one per-user registry key held in a static
 * field. Initialise must run before any other member, since the key is null until then and every
 * other member uses it.
 */
using Microsoft.Win32;
using landanix.Tools.RegEdit;

namespace CashbookUtilities2.Tools;

public static class RegistryHelperFunctions
{
    public static RegistryKey RegistryKey;

    public static void Initialise()
    {
        // CreateSubKey opens the key if it already exists and creates it otherwise.
        RegistryKey = Registry.CurrentUser.CreateSubKey(@"Software\Evreza\Cashbook Utility 2");
    }

    public static void DeleteRegistryEntriesWPrefix(string prefix)
    {
        // Every value whose name starts with the prefix is deleted, so an empty prefix removes all
        // values under the key.
        string[] valueNames = RegistryKey.GetValueNames();
        foreach (string valueName in valueNames)
            if (valueName.StartsWith(prefix))
                RegistryKey.DeleteValue(valueName);
    }
        
    public static string GetRegistryStringValue(string stringValueName, string defaultValue)
        => TRegEdit.StringValue(RegistryKey, stringValueName, defaultValue, true);

    public static void SetRegistryStringValue(string valueName, string value)
    {
        TRegEdit.AddStringValue(RegistryKey, valueName, value);
    }

    public static void SetRegistryStringValue(string valueName, bool value)
    {
        TRegEdit.AddStringValue(RegistryKey, valueName, value);
    }

    public static string ReadStringValue(string keyName, string defaultValue, bool createIfMissing) => TRegEdit.StringValue(RegistryKey, keyName, defaultValue, createIfMissing);

    public static bool ReadBoolValue(string keyName, bool defaultValue, bool createIfMissing) => TRegEdit.BoolValue(RegistryKey, keyName, defaultValue, createIfMissing);
}
