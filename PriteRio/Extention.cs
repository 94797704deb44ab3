/*
 * Turns a 14-character string into date-time layout by inserting separators; null, empty or any
 * other length gives an empty string.
 */
using System;

namespace PriteRio
{
    public class  Extention
    {
        /// <summary>
        /// string类型转时间
        /// </summary>
        public static string ToDate(string str)
        {
            if (String.IsNullOrEmpty(str))
            {
                return "";
            }
            if (str.Length != 14)
            {
                return "";
            }
            // Each insert shifts later positions by one, so 12345678901234 becomes 1234-56-78
            // 90:12:34.
            return str.Insert(4, "-").Insert(7, "-").Insert(10, " ").Insert(13, ":").Insert(16, ":");
        }
    }
}
