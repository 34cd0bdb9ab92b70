/*
 * Encrypts text with AES under a key and IV derived from a fixed phrase and returns it as Base64,
 * and reverses that. Null or empty input is returned unchanged.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace RadiusCSharp.Core.Tools;

public static class PasswordEncryptor
{
    private static readonly byte[] Key = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("Evreza Cashbook Utility 2"));
    /// <summary>
    /// The 16-byte MD5 hash matches the AES block size, and the 32-byte SHA-256 key gives AES-256.
    /// Because both values are fixed, equal text always encrypts to equal output.
    /// </summary>
    private static readonly byte[] IV = MD5.Create().ComputeHash(Key);

    public static string EncryptString(string text) =>
        string.IsNullOrEmpty(text) ? text : Convert.ToBase64String(Transform(Encoding.UTF8.GetBytes(text), true));

    public static string DecryptString(string text) =>
        string.IsNullOrEmpty(text) ? text : Encoding.UTF8.GetString(Transform(Convert.FromBase64String(text), false));

    private static byte[] Transform(byte[] data, bool encrypt)
    {
        using Aes aes = Aes.Create();
        using ICryptoTransform transform = encrypt ? aes.CreateEncryptor(Key, IV) : aes.CreateDecryptor(Key, IV);
        return transform.TransformFinalBlock(data, 0, data.Length);
    }
}
