/*
 * Extension helpers for strings used in command lines, log text and comparisons. Each method is
 * static and stateless, so the helpers can be called in any order.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace Formula.Core.Extensions
{
    public static class StringExtensions
    {
        public static string ToStringForLog(this bool boolValue)
        {
            return boolValue ? "T" : "F";
        }

        public static string AddDoubleQuotes(this string text)
        {
            // Quotes inside the text are not escaped; ChromiumBrowserBase replaces them before
            // calling this.
            return $"\"{text}\"";
        }

        public static string AddBrackets(this string text)
        {
            return $"({text})";
        }

        // example text = "HelloWorld" -> return "helloWorld"
        public static string ToCamelCase(this string text)
        {
            // Null or empty input gives an empty string. Only the first character is lowered, so
            // "URLPath" becomes "uRLPath".
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }

            return char.ToLower(text[0]) + text.Substring(1);
        }

        public static bool EqualsOrdinalIgnoreCase(this string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        public static bool EqualsOrdinal(this string a, string b)
        {
            return string.Equals(a, b, StringComparison.Ordinal);
        }

        public static string TrimWhiteSpaceOrNull(this string text)
        {
            // Only spaces and NUL characters are removed, from both ends; tabs and newlines stay.
            // A null text throws, because Trim is called on it.
            return text.Trim(' ', '\0');
        }

        public static string Compress(this string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }

            // The text is encoded as UTF-8, gzipped and then Base64-encoded. If any step throws,
            // the original text is returned, so the result may not be compressed.
            try
            {
                var bytes = Encoding.UTF8.GetBytes(text);
                using (var ms = new MemoryStream())
                {
                    using (var gzip = new GZipStream(ms, CompressionMode.Compress))
                    {
                        gzip.Write(bytes, 0, bytes.Length);
                    }

                    // ToArray runs after the inner using has closed the gzip stream, which writes
                    // its final block into ms; reading earlier would give incomplete data.
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
            catch (Exception)
            {
                return text;
            }
        }

        /// <summary>
        /// Compares whole segments by giving both strings a trailing separator and testing whether
        /// either is a prefix of the other. With '/' as separator, "a/b" and "a" become "a/b/" and
        /// "a/", which gives true. "ab" and "a" become "ab/" and "a/", which gives false. Null or
        /// empty input on either side gives false.
        /// </summary>
        public static bool StartsWith(this string a, char suffix, string b, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(a) || string.IsNullOrEmpty(b))
            {
                return false;
            }

            if (a.LastOrDefault() != suffix)
            {
                a += suffix;
            }

            if (b.LastOrDefault() != suffix)
            {
                b += suffix;
            }
            return a.StartsWith(b, stringComparison) || b.StartsWith(a, stringComparison);
        }
    }
}
