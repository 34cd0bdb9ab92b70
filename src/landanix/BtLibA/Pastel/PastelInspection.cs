/*
 * Finds out which Pastel version a data folder holds by reading the Version value from its
 * SystemParameters table, and converts that version to and from integers and a combo box
 * selection. GetPastelRegKeyName and GetPastelProgramFolder locate an installed Pastel program
 * through its registry key. DDFsOK uses that folder to copy any of the four DDF files that the
 * data folder lacks. Every detection failure ends as vNone rather than an exception, while DDFsOK
 * throws when files cannot be supplied.
 */
using System;
using System.Linq;
using System.IO;
using System.Windows.Forms;

using landanix.Database;
using landanix.Tools.RegEdit;

namespace landanix.BtLibA.Pastel
{
    public static class TPastelInspection
    {
        public static TPastelVersion GetPastelVersion(string ADataPath)
        {
            // Processes pending window messages before the database is opened.
            Application.DoEvents();

            TBtDatabase d = new TBtDatabase(ADataPath);

            if (!d.IsConnectionOK())
                return TPastelVersion.vNone;

            TBtQuery q = new TBtQuery(d);
            try
            {
                q.Open("SystemParameters", "", "Version");
                // A non-empty LastErrorCode means the query failed, and this is reported as an
                // undetected version instead of an error.
                if (q.LastErrorCode.Length != 0)
                    return TPastelVersion.vNone;

                if (q.Query.Rows.Count == 0)
                    return TPastelVersion.vNone;

                // An empty or one-character value makes an index below throw, and the catch turns
                // that into vNone.
                string Version = q.FieldAsStr(0, "Version");

                // The first character is tested before the second, so a value starting with 9 or 8
                // wins even if its second character is 7 or 6; otherwise the second character
                // decides between v7 and v6.
                if (Version[0] == '9')
                    return TPastelVersion.v9;

                if (Version[0] == '8')
                    return TPastelVersion.v8;

                if (Version[1] == '7')
                    return TPastelVersion.v7;

                if (Version[1] == '6')
                    return TPastelVersion.v6;

                return TPastelVersion.vNone;
            }
            catch (System.Exception )
            {
                return TPastelVersion.vNone;
            }
        }

        /// <summary>
        /// Inverse of TPastelVersionToInt for 6 to 9; 0 and any other number give vNone, and vNone
        /// maps back to 0.
        /// </summary>
        public static TPastelVersion IntToTPastelVersion(int AValue)
        {
            switch (AValue)
            {
                case 6:
                    return TPastelVersion.v6;

                case 7:
                    return TPastelVersion.v7;

                case 8:
                    return TPastelVersion.v8;

                case 9:
                    return TPastelVersion.v9;

                default:
                    return TPastelVersion.vNone;

            }
        }

        /// <summary>
        /// The item order must match the indices in ComboBoxToTPastelVersion. Items are appended,
        /// so the combo box needs to be empty first or every index shifts.
        /// </summary>
        public static void AddVersionsToComboBox(ComboBox AComboBox)
        {
            AComboBox.Items.Add("Please select");
            AComboBox.Items.Add("Pastel 2007 (9)");
            AComboBox.Items.Add("Pastel 2005 (8)");
            AComboBox.Items.Add("Pastel 2004 (7)");
            AComboBox.Items.Add("Pastel 6");
        }

        /// <summary>
        /// Index 0 (Please select) and -1 (nothing selected) both fall to vNone.
        /// </summary>
        public static TPastelVersion ComboBoxToTPastelVersion(ComboBox AComboBox)
        {
            switch (AComboBox.SelectedIndex)
            {
                case 4:
                    return TPastelVersion.v6;

                case 3:
                    return TPastelVersion.v7;

                case 2:
                    return TPastelVersion.v8;

                case 1:
                    return TPastelVersion.v9;

                default:
                    return TPastelVersion.vNone;

            }
        }

        public static int TPastelVersionToInt(TPastelVersion AValue)
        {
            switch (AValue)
            {
                case TPastelVersion.vNone:
                    return 0;

                case TPastelVersion.v6:
                    return 6;

                case TPastelVersion.v7:
                    return 7;

                case TPastelVersion.v8:
                    return 8;

                case TPastelVersion.v9:
                    return 9;

                default:
                    return 0;

            }
        }

        /// <summary>
        /// v6 and unknown versions return an empty key; v7 ignores AIsPartner because only one key
        /// is given for it.
        /// </summary>
        public static string GetPastelRegKeyName(TPastelVersion APastelVersion, bool AIsPartner)
        {
            switch (APastelVersion)
            {
                case TPastelVersion.v6:
                    return "";

                case TPastelVersion.v7:
                    return @"SOFTWARE\Softline\Pastel Partner 2004";

                case TPastelVersion.v8:
                    return @"SOFTWARE\Softline\" + (AIsPartner ? "Pastel Partner 2005" : "Pastel Xpress 2005");

                case TPastelVersion.v9:
                    return @"SOFTWARE\Softline\" + (AIsPartner ? "Pastel Partner 2007" : "Pastel Xpress 2007");

                default:
                    return "";

            }
        }

        public static string GetPastelProgramFolder(TPastelVersion APastelVersion, bool AIsPartner)
        {
            string RegKeyName = TPastelInspection.GetPastelRegKeyName(APastelVersion, AIsPartner);
            // Reads the Path value from the version's key under the local-machine hive.
            return TRegEdit.StringValue(TRegEdit.LocalMachine, RegKeyName, "Path");
        }

        /// <summary>
        /// check if the ddf files are in the DB folder, if not copy from the Pastle program folder
        /// </summary>
        /// <param name="ADataPath"></param>
        /// <returns></returns>
        public static bool DDFsOK(string ADataPath, TPastelVersion APastelVersion, bool AIsPastelPartner)
        {
            // This is the only path that returns false; once the data folder exists the method
            // returns true or throws.
            if (!Directory.Exists(ADataPath))
                return false;

            bool DDFFound1 = File.Exists(Path.Combine(ADataPath, "Attrib.ddf"));
            bool DDFFound2 = File.Exists(Path.Combine(ADataPath, "Field.ddf"));
            bool DDFFound3 = File.Exists(Path.Combine(ADataPath, "File.ddf"));
            bool DDFFound4 = File.Exists(Path.Combine(ADataPath, "Index.ddf"));

            if ((DDFFound1) && (DDFFound2) && (DDFFound3) && (DDFFound4))
                return true;

            //copy the files from the korrect pastel folder
            string PastelProgramFolder = GetPastelProgramFolder(APastelVersion, AIsPastelPartner);

            // Reached only when at least one file is missing, so a program folder that cannot be
            // found is an error rather than a false result.
            if (!Directory.Exists(PastelProgramFolder))
                throw new Exception("Unable to access the Pastel Program Folder: " + PastelProgramFolder);

            try
            {
                // Only missing files are copied, so File.Copy, which does not overwrite here, does
                // not hit an existing destination.
                if (!DDFFound1)
                    System.IO.File.Copy(Path.Combine(PastelProgramFolder, "Attrib.ddf"), Path.Combine(ADataPath, "Attrib.ddf"));

                if (!DDFFound2)
                    System.IO.File.Copy(Path.Combine(PastelProgramFolder, "Field.ddf"), Path.Combine(ADataPath, "Field.ddf"));

                if (!DDFFound3)
                    System.IO.File.Copy(Path.Combine(PastelProgramFolder, "File.ddf"), Path.Combine(ADataPath, "File.ddf"));

                if (!DDFFound4)
                    System.IO.File.Copy(Path.Combine(PastelProgramFolder, "Index.ddf"), Path.Combine(ADataPath, "Index.ddf"));
            }
            catch (Exception ex)
            {
                // Only the original message is carried over, appended to the text; the original
                // exception is not attached as the inner exception.
                throw new Exception("Could not copy DDF file. Please ensure that the DDF files are in the Pastel folder.\r\n\r\nContact your Pastel dealer for more information.\r\n\r\nOriginal error:\r\n\r\n" + ex.Message);
            }
            return true;
        }

    }
}
