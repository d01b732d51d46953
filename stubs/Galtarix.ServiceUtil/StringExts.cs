// Stand-in for the vendor's service utility library (Galtarix.ServiceUtil): string helpers.
using System;

namespace Galtarix.ServiceUtil
{
    public static class StringExts
    {
        public static int Compare(string strA, string strB, StringComparison comparisonType)
        {
            return string.Compare(strA, strB, comparisonType);
        }

        /// <summary>Quotes a path that holds a space, unless it is quoted already.</summary>
        public static string PathQuoteSpaces(string path)
        {
            if (string.IsNullOrEmpty(path) || path.IndexOf(' ') < 0 || (path.StartsWith("\"") && path.EndsWith("\"") && path.Length > 1))
            {
                return path;
            }
            return "\"" + path + "\"";
        }
    }
}
