using System;

namespace Bravilia.Utilities.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Whether the array holds the string.
        /// </summary>
        public static bool stringContainArray(this string[] array, string value)
        {
            return Array.IndexOf(array, value) >= 0;
        }
    }
}
