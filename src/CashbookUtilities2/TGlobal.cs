/*
 * Works out where the application keeps its database and saved grid layouts, and saves those
 * layouts as XML files. Each path comes from the first source found: a command-line value held in
 * a static field, then a string value under a shared registry key, then a default under a fixed
 * install folder. Load, save and delete build the layout file name from the grid's Name through
 * one formatter, so all three use the same file. The registry key must be assigned before any path
 * or registry method is called.
 */
namespace CashbookUtilities2 {
    using System;
    using System.IO;
    using System.Windows.Forms;
    using Microsoft.Win32;
    using landanix.Tools.RegEdit;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.Utils;
    using landanix.Tools;

    public static class TGlobal {

        public const string cRegistryPath = @"Software\Evreza\Cashbook Utility";
        public const string cCommonDataPath = @"C:\Program Files\Evreza\Evreza Cashbook Utility";

        /// <summary>
        /// Passed as the default for the "DatabaseName" registry value, so it is used only when
        /// that value and the command-line name are both absent.
        /// </summary>
        public static string DatabaseFileName = "CashbookUtilities.mdb";
        /// <summary>
        /// An empty string means no command-line override; the path methods test only Length, so
        /// these fields must never be set to null.
        /// </summary>
        public static string DatabaseFileNameCL = "";
        public static string DatabasePathCL = "";
        
        /// <summary>
        /// Every registry read, write and delete uses this key, and nothing here assigns it.
        /// </summary>
        public static RegistryKey _RegistryKey;

        /// <summary>
        /// Example: with DatabasePathCL empty and no "Database" registry value, the result is the
        /// install folder combined with "Database".
        /// </summary>
        public static string GetDataPath() {
            if (DatabasePathCL.Length > 0) {
                return DatabasePathCL;
            } else {
                return GetRegistryStringValue("Database", Path.Combine(cCommonDataPath, "Database"));
            }
        }

        /// <summary>
        /// The file name and the folder are chosen separately, so a command-line name can be
        /// combined with a registry folder, or the reverse.
        /// </summary>
        public static string GetDatabaseFullPathFileName() {
            if (DatabaseFileNameCL.Length > 0) {
                return Path.Combine(GetDataPath(), DatabaseFileNameCL);
            } else {
                return Path.Combine(GetDataPath(), GetRegistryStringValue("DatabaseName", DatabaseFileName));
            }
        }

        /// <summary>
        /// Returns true only after a restore from an existing file succeeds; a missing file or any
        /// exception gives false.
        /// </summary>
        public static bool LoadGridLayout(BaseView ADataGridView) {
            string theFullFileName = FormatGridLayoutFileName(ADataGridView);
            try {
                if (File.Exists(theFullFileName)) {
                    ADataGridView.RestoreLayoutFromXml(theFullFileName, DevExpress.Utils.OptionsLayoutBase.FullLayout);
                    return true;
                } else {
                    return false;
                }
            }
            catch {
                return false;
            }
        }

        /// <summary>
        /// Any failure while writing is swallowed, so a save can fail without notice and leave an
        /// older file in place.
        /// </summary>
        public static void SaveGridLayout(BaseView ADataGridView) {
            try {
                ADataGridView.SaveLayoutToXml(FormatGridLayoutFileName(ADataGridView), DevExpress.Utils.OptionsLayoutBase.FullLayout);
            }
            catch {
            }
            
            
        }

        public static void DeleteGridLayout(BaseView ADataGridView) {
            try {
                string theFullFileName = FormatGridLayoutFileName(ADataGridView);

                if (File.Exists(theFullFileName)) {
                    File.Delete(theFullFileName);

                }
            }
            catch {
            }


        }

        public static string FormatGridLayoutFileName(BaseView ADataGridView) {
            return FormatGridLayoutFileName(ADataGridView.Name);
        }

        public static string FormatGridLayoutFileName(DataGridView ADataGridView) {
            return FormatGridLayoutFileName(ADataGridView.Name);
        }

        /// <summary>
        /// Creates the layout folder when it is missing, so save always has a directory to write
        /// into; grids with the same Name share one file.
        /// </summary>
        public static string FormatGridLayoutFileName(string AGridName) {
            string theFilePath;
            theFilePath = GetRegistryStringValue("Layout", Path.Combine(cCommonDataPath, "Layout"));
            if (!Directory.Exists(theFilePath)) {
                Directory.CreateDirectory(theFilePath);
            }

            return Path.Combine(theFilePath, AGridName + ".xml");
        }

        public static string CBUApplicationPath() {
            string myPath = Path.GetDirectoryName(Application.ExecutablePath);
            // When the executable runs from this build output folder, the project folder is
            // returned in its place.
            if (myPath.Contains(@"C:\Evreza\Development\csharp\Projects\CashbookUtilities2\CashbookUtilities2\bin\Debug")) {
                myPath = @"C:\Evreza\Development\csharp\Projects\CashbookUtilities2\CashbookUtilities2";
            }
            return myPath;
        }

        public static string CombineApplicationPath(string AThisPath) {
            return Path.Combine(CBUApplicationPath(), AThisPath);
        }

        /// <summary>
        /// An empty prefix matches every value name. The names are copied into an array first, so
        /// deleting values inside the loop does not affect the iteration.
        /// </summary>
        public static void DeleteRegistryEntriesWPrefix(string APrefix) {
            string[] theregistryvaluelist;
            theregistryvaluelist = _RegistryKey.GetValueNames();
            foreach (string theregistryvalue in theregistryvaluelist) {
                if (theregistryvalue.StartsWith(APrefix)) {
                    _RegistryKey.DeleteValue(theregistryvalue);
                }


            }

        }

        public static string GetRegistryStringValue(string AStringValueName, string ADefaultValue) {
            return TRegEdit.StringValue(_RegistryKey, AStringValueName, ADefaultValue, true);

        }

        public static void SetRegistryStringValue(string AStringValueName, string AStringValue) {

            TRegEdit.AddStringValue(_RegistryKey, AStringValueName, AStringValue);
        }
    }
}
