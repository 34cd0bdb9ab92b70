using System;
using System.IO;
using System.Windows.Forms;


namespace BellaZo
{
    /// <summary>
    /// Static utility methods for reading and writing small text files.
    /// </summary>
    public class srStream
    {
        /// <summary>
        /// Reads the whole contents of a text file into a string.
        /// </summary>
        /// <param name="AFileName">The path of the file to read.</param>
        /// <returns>The file's full text content.</returns>
        /// <exception cref="System.Exception">Thrown if the file does not
        /// exist.</exception>
        public static String ReadTextFromFile(String AFileName)
        {
            if (!File.Exists(AFileName))
                throw new Exception("File " + AFileName + " does not exist.");

            // StreamReader detects the encoding from a byte order mark and otherwise reads UTF-8.
            TextReader trAppUpdateDefault = new StreamReader(AFileName);
            String vText = trAppUpdateDefault.ReadToEnd();
            trAppUpdateDefault.Close();
            return vText;
        }

        /// <summary>
        /// Overwrites a text file with the given string content, creating the
        /// file if it does not already exist.
        /// </summary>
        /// <param name="AText">The text to write.</param>
        /// <param name="AFileName">The path of the file to write.</param>
        public static void WriteTextToFile(String AText, String AFileName)
        {
            // The file is truncated or created. A missing directory or a denied path throws to the
            // caller, and the text is written as UTF-8.
            TextWriter t = new StreamWriter(AFileName);
            t.Write(AText);
            t.Close();
        }
    }
}
