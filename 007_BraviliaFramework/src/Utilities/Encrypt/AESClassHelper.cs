using System;
using System.Security.Cryptography;
using System.Text;

namespace Bravilia.Utilities.Encrypt
{
    public static class AESClassHelper
    {
        /// <summary>
        /// AES-128 (ECB, PKCS7) of the UTF-8 text, as upper-case hex so that it can stand in a URL;
        /// the key is the first 16 UTF-8 bytes of key, zero-padded.
        /// </summary>
        public static string Encrypt(string plainText, string key)
        {
            byte[] keyBytes = Encoding.UTF8.GetBytes(key);
            Array.Resize(ref keyBytes, 16);
            using (Aes aes = Aes.Create())
            {
                aes.Key = keyBytes;
                aes.Mode = CipherMode.ECB;
                aes.Padding = PaddingMode.PKCS7;
                byte[] data = Encoding.UTF8.GetBytes(plainText);
                byte[] cipher = aes.CreateEncryptor().TransformFinalBlock(data, 0, data.Length);
                return BitConverter.ToString(cipher).Replace("-", "");
            }
        }
    }
}
