/*
 * Extension helpers that turn strings or bytes into Windows DPAPI-protected blobs and back, with
 * Base64 wrappers for storing them as text. Strings become bytes by copying their UTF-16 code
 * units raw, two bytes per char, and GetString reverses that, so the two must be used as a pair
 * rather than mixed with an Encoding. Protection uses machine scope with a fixed entropy array, so
 * any account on the same machine can unprotect a blob, while a blob made on another machine
 * fails.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace landanix.Activation
{
    public static class EncryptionFunctions
    {
        private static readonly byte[] Entropy = new byte[] { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07 };

        public static byte[] Encrypt(this string data)
        {
            return Encrypt(data.GetBytes());
        }

        public static string EncryptToBase64(this byte[] data)
        {
            return Encrypt(data).ToBase64();
        }

        public static string ToBase64(this byte[] data)
        {
            return Convert.ToBase64String(data);
        }

        public static byte[] Encrypt(this byte[] data)
        {
            // Unprotect needs this same entropy and scope, so changing either makes every stored
            // blob unreadable.
            return ProtectedData.Protect(data, Entropy, DataProtectionScope.LocalMachine);
        }

        public static string DecryptToString(this byte[] data)
        {
            return Decrypt(data).GetString();
        }

        public static string GetString(this byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0)
                return string.Empty;
            char[] chars = new char[bytes.Length / 2];
            Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);
            return new string(chars);
        }
        /// <summary>
        /// Converts a string to a byte Array
        /// </summary>
        /// <param name="str">A String to convert to a byte array</param>
        /// <returns>Returns an array of bytes</returns>
        private static byte[] GetBytes(this string str)
        {
            if (String.IsNullOrEmpty(str))
                return new byte[0];
            byte[] bytes = new byte[str.Length * 2];
            Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
            return bytes;
        }

        public static byte[] DecryptFromBase64(this string base64EncryptedData)
        {
            return Decrypt(Convert.FromBase64String(base64EncryptedData));
        }

        public static byte[] Decrypt(this byte[] encryptedData)
        {
            // Throws a CryptographicException when the blob was altered or protected on a
            // different machine.
            return ProtectedData.Unprotect(encryptedData, Entropy, DataProtectionScope.LocalMachine);
        }
    }
}
