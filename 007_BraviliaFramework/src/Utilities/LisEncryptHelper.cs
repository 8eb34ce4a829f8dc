using System.Security.Cryptography;
using System.Text;

namespace Bravilia.Utilities
{
    public static class LisEncryptHelper
    {
        /// <summary>
        /// The stored form of a LIS password: its MD5 as lower-case hex.
        /// </summary>
        public static string EncryptPassWord(string password)
        {
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder sb = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(password)))
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }
    }
}
