using System;

namespace Bravilia.Utilities
{
    public static class CommonConverHelper
    {
        private static readonly Random random = new Random();

        /// <summary>
        /// A new serial number: the time to the millisecond and three random digits.
        /// </summary>
        public static string CreateNo()
        {
            lock (random)
            {
                return DateTime.Now.ToString("yyyyMMddHHmmssfff") + random.Next(1000).ToString("000");
            }
        }
    }
}
