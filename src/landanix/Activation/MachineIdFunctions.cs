/*
 * Provides a per-machine identifier that is generated once and then kept in an encrypted file
 * under the common application data folder. GetMachineId reads the file and, when it is missing or
 * decrypts to blank text, creates a new id and writes it, so later calls return that same value.
 */
using System;
using System.Security.Cryptography;
using System.IO;
using System.Text;

namespace landanix.Activation
{
    public static class MachineIdFunctions
    {
        private static string StoreFileName
        {
            get 
            {
                var parentFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                return Path.Combine(parentFolder, @"Evreza\key-store\cbu.key");
            }
        }
        public static string GetMachineId()
        {
            var machineId = ReadFromFile();
            if (string.IsNullOrWhiteSpace (machineId))
                machineId = CreateMachineId();
            return machineId;
        }
        private static string ReadFromFile()
        {
            return File.Exists(StoreFileName)
                ? File.ReadAllText(StoreFileName).DecryptFromBase64().GetString()
                : "";
        }
        private static string CreateMachineId()
        {
            // The id is the absolute value of a fresh GUID string's hash, written in decimal, so
            // it holds only digits, at most ten.
            var machineId = Math.Abs(Guid.NewGuid().ToString().GetHashCode()).ToString();
            WriteToFile(machineId);
            return machineId;
        }
        private static void WriteToFile(string machineId)
        {
            if (!Directory.Exists(Path.GetDirectoryName(StoreFileName)))
                Directory.CreateDirectory(Path.GetDirectoryName(StoreFileName));
            File.WriteAllText(StoreFileName, machineId.Encrypt().ToBase64());
        }

    }


}
