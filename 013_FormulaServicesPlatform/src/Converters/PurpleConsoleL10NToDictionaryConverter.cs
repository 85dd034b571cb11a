namespace Formula.Services.Platform.Converters
{
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using Formula.Services.Platform.Data.PurpleConsole;

    /// <summary>
    /// PurpleConsole L10N Conttent -> Dictionary 형식 
    /// </summary>
    /// <seealso cref="Newtonsoft.Json.JsonConverter{Formula.Services.Platform.Data.PurpleConsole.L10NName}" />
    public class PurpleConsoleL10NToDictionaryConverter : JsonConverter<L10NName>
    {
        private const string DefaultKey = "default";

        /// <summary>
        /// Writes the JSON representation of the object.
        /// </summary>
        /// <param name="writer">The <see cref="JsonWriter" /> to write to.</param>
        /// <param name="value">The value.</param>
        /// <param name="serializer">The calling serializer.</param>
        /// <exception cref="NotSupportedException"></exception>
        public override void WriteJson(JsonWriter writer, L10NName value, JsonSerializer serializer)
        {
            // Only deserialization is supported; serializing an L10NName with this converter
            // always throws.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Reads the JSON representation of the object.
        /// </summary>
        /// <param name="reader">The <see cref="JsonReader" /> to read from.</param>
        /// <param name="objectType">Type of the object.</param>
        /// <param name="existingValue">The existing value of object being read.</param>
        /// <param name="hasExistingValue">The existing value has a value.</param>
        /// <param name="serializer">The calling serializer.</param>
        /// <returns>
        /// The object value.
        /// </returns>
        public override L10NName ReadJson(JsonReader reader, Type objectType, L10NName existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            // Returns null instead of throwing when called without a reader or serializer.
            if (reader == null || serializer == null)
            {
                return null;
            }

            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }

            // The dictionary is always created, so an empty object yields an empty map rather than
            // null.
            L10NName result = new L10NName() { L10NLanguages = new Dictionary<string, string>() };

            // Reads tokens until the end of the current object, alternating property name and
            // value. A nested object or array value would have its own tokens read as keys, so
            // only flat string values are handled.
            while (reader.Read() && reader.TokenType != JsonToken.EndObject)
            {
                // The "default" key fills Default and never lands in L10NLanguages. The match is
                // case-sensitive, so "Default" is treated as a language key.
                if (reader.Value is string key && key == DefaultKey)
                {
                    if (reader.Read())
                    {
                        result.Default = reader.Value as string;
                    }
                }
                else
                {
                    // Non-string values become null through the "as" casts. A later duplicate key
                    // overwrites the earlier one, and an empty key is skipped along with its
                    // value.
                    var l10NKey = reader.Value as string;
                    if (!string.IsNullOrEmpty(l10NKey) && reader.Read())
                    {
                        result.L10NLanguages[l10NKey] = reader.Value as string;
                    }
                }
            }

            return result;
        }
    }
}
