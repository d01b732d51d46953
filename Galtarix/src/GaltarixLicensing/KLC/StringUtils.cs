using System;
using System.Text;

namespace Galtarix.GaltarixLicensing.KLC
{
    /// <summary>
    /// Every method returns an empty string rather than throwing on null, empty or invalid input.
    /// </summary>
    internal class StringUtils
    {

        /// <summary>
        /// If the input string is valid based64 value, it will be decode.
        /// </summary>
        /// <param name="strBase64">the Base64 value need to be converted.</param>
        /// <param name="bIsBase64">set to true if the value was decoded.</param>
        /// <returns>If input string can be decoded, it will return string after decoded, otherwise, it will return an empty string.</returns>
        public static string FromBase64String(string strBase64, out bool bIsBase64)
        {
            Encoding myEncoding = Encoding.Unicode;
            string strBase64Ret = string.Empty;
            bIsBase64 = false;
            // Null and empty input both give an empty string with bIsBase64 false, the same as
            // invalid Base64.
            if (!String.IsNullOrEmpty(strBase64)) {

                try {
                    byte[] byBase64 = Convert.FromBase64String(strBase64);
                    // Encoding.Unicode is little-endian UTF-16, so only Base64 made by
                    // ToBase64String, or other UTF-16LE bytes, decodes to the original text.
                    strBase64Ret = myEncoding.GetString(byBase64);
                    // Set only after both decoding steps succeed; any exception leaves it false
                    // and the result empty.
                    bIsBase64 = true;
                } catch (Exception){}
            }
            return strBase64Ret;
        }

        public static string ToBase64String(string strUnicode) {
            Encoding myEncoding = Encoding.Unicode;
            string strBase64 = string.Empty;
            if (!String.IsNullOrEmpty(strUnicode)) {

                try {
                    // Trim runs before encoding, so leading and trailing whitespace never reaches
                    // the Base64 text; decoding cannot restore it. For example, " ab " encodes the
                    // same as "ab".
                    strBase64 = Convert.ToBase64String(myEncoding.GetBytes(strUnicode.Trim()));
                } catch (Exception){}
            }

            return strBase64;
        }
        /// <summary>
        /// If the input string is valid UTF-8 based64 value, it will be decode.
        /// </summary>
        /// <param name="strUtf8Base64">the UTF-8 Base64 value need to be converted.</param>
        /// <param name="bIsBase64">set to true if the value was decoded.</param>
        /// <returns>If input string can be decoded, it will return string after decoded, otherwise, it will return an empty string.</returns>
        public static string FromUtf8Base64String(string strUtf8Base64, out bool bIsBase64)
        {
            Encoding myEncoding = Encoding.UTF8;
            string strResult = string.Empty;
            bIsBase64 = false;
            if (!String.IsNullOrEmpty(strUtf8Base64))
            {

                try
                {
                    byte[] byBase64 = Convert.FromBase64String(strUtf8Base64);
                    // Not interchangeable with FromBase64String: each decoder must match the
                    // encoding used by its To method.
                    strResult = myEncoding.GetString(byBase64);
                    bIsBase64 = true;
                }
                catch (Exception) { }
            }
            return strResult;
        }

        public static string ToUtf8Base64String(string strUtf8)
        {
            Encoding myEncoding = Encoding.UTF8;
            string strBase64 = string.Empty;
            if (!String.IsNullOrEmpty(strUtf8))
            {

                try
                {
                    // Trimmed as in ToBase64String; a whitespace-only input encodes to an empty
                    // string.
                    strBase64 = Convert.ToBase64String(myEncoding.GetBytes(strUtf8.Trim()));
                }
                catch (Exception) { }
            }

            return strBase64;
        }

        public static string ConvertUtf16ToUtf8(string strUtf16)
        {
            string strUtf8 = String.Empty;

            if (!String.IsNullOrEmpty(strUtf16))
            {

                // Re-encoding UTF-16 to UTF-8 and decoding it again gives a .NET string with the
                // same characters.
                byte[] utf16Bytes = Encoding.Unicode.GetBytes(strUtf16);
                byte[] convertedBytes =
                    Encoding.Convert(Encoding.Unicode, Encoding.UTF8, utf16Bytes);
                strUtf8 = Encoding.UTF8.GetString(convertedBytes);
    
            }
            return strUtf8;
        }

    }
}
