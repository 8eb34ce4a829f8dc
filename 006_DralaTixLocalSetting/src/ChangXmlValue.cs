/*
 * Reads and writes string and ConfigKeyValueType attributes of XML elements, passing the value
 * through AES when the flag is set. Every encryption and decryption builds a fresh Aes from
 * CreateAes with the same key and IV, so a value written with the flag on reads back only with the
 * flag on. The enum helpers go through the string pair and store the member's name.
 */
namespace DralaTix.LocalSetting
{
    using System;
    using System.Security.Cryptography;
    using System.Text;
    using System.Xml;

    /// <summary>
    /// Reads and writes node attributes; an encrypted attribute holds the value AES-encrypted and
    /// Base64-encoded.
    /// </summary>
    internal static class ChangXmlValue
    {
        /// <summary>
        /// Computed once when the class is first used; a SHA-256 hash is 32 bytes, so AES runs with
        /// a 256-bit key.
        /// </summary>
        private static readonly byte[] Key = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("DralaTix.LocalSetting"));

        internal static string getStringAttribute(XmlElement xmlElement, string name, bool IsEncript)
        {
            string value = xmlElement.GetAttribute(name);
            if (!IsEncript)
            {
                return value;
            }
            // Text that is not valid Base64 throws FormatException here.
            byte[] data = Convert.FromBase64String(value);
            using (Aes aes = CreateAes())
            {
                return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(data, 0, data.Length));
            }
        }

        internal static void SetStringAttribute(XmlElement xmlElement, string name, string value, bool IsEncript)
        {
            if (IsEncript)
            {
                byte[] data = Encoding.UTF8.GetBytes(value);
                using (Aes aes = CreateAes())
                {
                    value = Convert.ToBase64String(aes.CreateEncryptor().TransformFinalBlock(data, 0, data.Length));
                }
            }
            xmlElement.SetAttribute(name, value);
        }

        /// <summary>
        /// Enum.Parse throws ArgumentException when the stored text names no member of the enum.
        /// </summary>
        internal static ConfigKeyValueType getConfigKeyValueTypeAttribute(XmlElement xmlElement, string name, bool IsEncript) =>
            (ConfigKeyValueType) Enum.Parse(typeof(ConfigKeyValueType), getStringAttribute(xmlElement, name, IsEncript));

        internal static void SetConfigKeyValueTypeAttribute(XmlElement xmlElement, string name, ConfigKeyValueType value, bool IsEncript) =>
            SetStringAttribute(xmlElement, name, value.ToString(), IsEncript);

        private static Aes CreateAes()
        {
            Aes aes = Aes.Create();
            aes.Key = Key;
            aes.IV = new byte[16];
            return aes;
        }
    }
}
