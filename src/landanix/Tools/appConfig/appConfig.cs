/*
 * Reads app settings as strings, numbers, booleans, fonts and colors, and writes them back to an
 * executable's config file. Reads use ConfigurationManager.AppSettings of the running process,
 * while writes open the file at the static ExecutablePath, so the constructor taking a path must
 * run before any SaveSetting call. Each save refreshes the appSettings section so later reads see
 * the new value. A font is spread over five keys that share the setting name as a prefix, and a
 * color is kept by its name.
 */
using System.Configuration;
using System.Drawing;
using landanix.Tools.StringConverter;

namespace landanix.Tools.appConfig
{
    public class appConfig
    {
        /// <summary>
        /// Static and shared by all instances, so each construction with a path overwrites it.
        /// </summary>
        public static string ExecutablePath;

        public appConfig()
        {
        }

        public appConfig(string AExecutablePath)
        {
            ExecutablePath = AExecutablePath;
        }

        #region Read from config file

        /// <summary>
        /// A key with an empty value still counts as existing; only an absent key gives false.
        /// </summary>
        public static bool SettingExists(string ASettingName)
        {
            return ConfigurationManager.AppSettings[ASettingName] != null;
        }

        public static string SettingAsString(string ASettingName)
        {
            return ConfigurationManager.AppSettings[ASettingName] ?? "";
        }

        public static int SettingAsInt(string ASettingName)
        {
            return TStringConverter.StringToInt(ConfigurationManager.AppSettings[ASettingName]);
        }

        public static float SettingAsFloat(string ASettingName)
        {
            return TStringConverter.StringToFloat(ConfigurationManager.AppSettings[ASettingName]);
        }

        public static bool SettingAsBool(string ASettingName)
        {
            return TStringConverter.StringToBool(ConfigurationManager.AppSettings[ASettingName]);
        }

        public static Font SettingAsFont(string ASettingName)
        {
            // A missing or empty family key means no font was saved, so the method returns null
            // instead of building one. Size and the three style keys go through the numeric and
            // boolean converters, and the styles are combined as flags.
            if (SettingAsString(ASettingName + ".Font.FontFamily").Length == 0) return null;
            var ff = new FontFamily(SettingAsString(ASettingName + ".Font.FontFamily"));
            var f = new Font(ff, SettingAsFloat(ASettingName + ".Font.Size"),
                             (SettingAsBool(ASettingName + ".Font.Bold") ? FontStyle.Bold : FontStyle.Regular)
                             | (SettingAsBool(ASettingName + ".Font.Italic") ? FontStyle.Italic : FontStyle.Regular)
                             | (SettingAsBool(ASettingName + ".Font.Underline")
                                ?
                                    FontStyle.Underline
                                : FontStyle.Regular));
            return f;
        }

        public static Color SettingAsColor(string ASettingName)
        {
            // A missing or empty value gives Color.Empty; otherwise the stored name is turned back
            // into a color.
            if (SettingAsString(ASettingName).Length == 0) return Color.Empty;
            return Color.FromName(SettingAsString(ASettingName));
        }

        #endregion

        #region Write to config file

        public static void SaveSetting(string ASettingName, string ASettingValue)
        {
            // Adds the key when it is absent and overwrites it otherwise. Modified mode writes
            // only the changed parts.
            Configuration config = ConfigurationManager.OpenExeConfiguration(ExecutablePath);
            if (config.AppSettings.Settings[ASettingName] == null)
                config.AppSettings.Settings.Add(ASettingName, ASettingValue);
            else
                config.AppSettings.Settings[ASettingName].Value = ASettingValue;
            config.Save(ConfigurationSaveMode.Modified);
            // Without this refresh, ConfigurationManager keeps its cached section and later reads
            // return the old value.
            ConfigurationManager.RefreshSection("appSettings");
        }

        public static void SaveSetting(string ASettingName, bool ASettingValue)
        {
            // bool.ToString writes "True" or "False".
            SaveSetting(ASettingName, ASettingValue.ToString());
        }

        public static void SaveSetting(string ASettingName, int ASettingValue)
        {
            SaveSetting(ASettingName, ASettingValue.ToString());
        }

        public static void SaveSetting(string ASettingName, float ASettingValue)
        {
            // ToString uses the current culture, so the decimal separator depends on the machine.
            SaveSetting(ASettingName, ASettingValue.ToString());
        }

        /// <summary>
        /// Writes the five keys that SettingAsFont reads back, each as a separate save of the file.
        /// </summary>
        public static void SaveSetting(string ASettingName, Font ASettingValue)
        {
            SaveSetting(ASettingName + ".Font.FontFamily", ASettingValue.FontFamily.Name);
            SaveSetting(ASettingName + ".Font.Size", ASettingValue.Size);
            SaveSetting(ASettingName + ".Font.Bold", ASettingValue.Bold);
            SaveSetting(ASettingName + ".Font.Italic", ASettingValue.Italic);
            SaveSetting(ASettingName + ".Font.Underline", ASettingValue.Underline);
        }

        public static void SaveSetting(string ASettingName, Color ASettingValue)
        {
            // Color.Name is the value that SettingAsColor passes to Color.FromName.
            SaveSetting(ASettingName, ASettingValue.Name);
        }

        #endregion
    }
}
