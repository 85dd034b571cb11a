/*
 * Reads values out of Newtonsoft JSON tokens by property name. Each helper returns null, or false
 * for booleans, when the token or property is absent instead of throwing. Lookups build on each
 * other: GetProperty finds the JProperty, GetValueAsObject takes its value, and the string,
 * boolean, array, string-array and dictionary readers sit on top, so a null at any step simply
 * propagates.
 */
using System.Collections.Generic;
using System.Linq;
using Formula.Core.Extensions;
using Newtonsoft.Json.Linq;

namespace Formula.Data.Extensions
{
    public static class ConfigParserExtensions
    {
        public static IEnumerable<JToken> GetProperties(this JToken jObject)
        {
            return jObject?.Children().OfType<JProperty>().ToList();
        }

        public static IEnumerable<JToken> GetPropertiesAndExcept(this JToken jObject, params string[] exceptPropertyNames)
        {
            // A null exceptPropertyNames makes the Any call yield null, which is not true, so
            // every property is kept.
            return jObject?.Children().OfType<JProperty>().Where(property => exceptPropertyNames?.Any(x => x.EqualsOrdinal(property.Name)) != true).ToList();
        }

        public static JToken GetProperty(this JToken jObject, string propertyName)
        {
            // Returns the first matching JProperty itself, not its value; a missing name gives
            // null.
            return jObject?.Children().OfType<JProperty>().FirstOrDefault(x => x.Name.EqualsOrdinal(propertyName));
        }

        public static JToken GetValueAsObject(this JToken jObject, string propertyName)
        {
            var property = jObject?.GetProperty(propertyName);
            // A JProperty's only child is its value token, so FirstOrDefault unwraps the value.
            return property?.FirstOrDefault();
        }

        public static string GetValueAsString(this JToken jObject, string propertyName)
        {
            var property = jObject?.GetValueAsObject(propertyName);
            return property?.Value<string>();
        }

        public static bool GetValueAsBoolean(this JToken jObject, string propertyName)
        {
            var property = jObject?.GetValueAsObject(propertyName);
            // A missing property or a null token reads as false.
            return property?.Value<bool>() ?? false;
        }

        public static IEnumerable<JToken> GetValueAsArray(this JToken jObject, string dataRootKey)
        {
            var dataRoot = jObject?.GetValueAsObject(dataRootKey);
            return dataRoot?.Children().ToList();
        }

        public static IEnumerable<string> GetValueAsStringArray(this JToken jObject, string dataRootKey)
        {
            var dataRoot = jObject?.GetValueAsArray(dataRootKey);
            return dataRoot?.Select(x => x.Value<string>()).ToList();
        }

        public static IDictionary<string, JToken> GetValueAsDictionary(this JToken jObject, string dataRootKey, string dataKey)
        {
            var dataRoot = jObject?.GetValueAsArray(dataRootKey);
            // Each array element is keyed by its own dataKey string; two elements with the same
            // key, or one without that key, make ToDictionary throw.
            return dataRoot?.ToDictionary(x => x.GetValueAsString(dataKey), x => x);
        }

        public static bool TryGetConfigValue(this IDictionary<string, JToken> dictionary, string key, out JToken value)
        {
            if (dictionary == null)
            {
                value = null;
                return false;
            }

            return dictionary.TryGetValue(key, out value);
        }
    }
}
