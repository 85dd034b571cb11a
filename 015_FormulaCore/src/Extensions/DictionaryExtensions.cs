using System.Collections.Generic;
using System.Linq;

namespace Formula.Core.Extensions
{
    /// <summary>
    /// Extension class for <see cref="System.Collections.Generic.IDictionary{TKey,TValue}"/>
    /// </summary>
    public static class DictionaryExtensions
    {
        public static string ToQueryString(this IDictionary<string, string> dictionary)
        {
            // Keys and values are not URL-encoded.
            List<string> keyValues = dictionary.Select(item => item.Key + "=" + item.Value).ToList();
            return string.Join("&", keyValues);
        }

        public static string GetOrDefault(this IDictionary<string, string> dictionary, string key)
        {
            if (dictionary == null)
            {
                return null;
            }

            // A null key throws even though a null dictionary does not.
            return dictionary.TryGetValue(key, out var value) ? value : null;
        }

        public static bool GetOrDefaultAsBoolean(this IDictionary<string, string> dictionary, string key)
        {
            if (dictionary == null)
            {
                return false;
            }

            // A missing key, an unparsable value and "false" all give false.
            return dictionary.TryGetValue(key, out string value) && bool.TryParse(value, out bool rValue) && rValue;
        }
    }
}
