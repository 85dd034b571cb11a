/*
 * Newtonsoft.Json converter for string values that keeps a configured suffix on read and strips it
 * on write. ReadJson appends _param to a non-empty JSON string unless it already ends with it,
 * ignoring case. WriteJson removes every occurrence of _param before writing.
 */
using System;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Converters
{
    public class AddUriParameterConverter : JsonConverter
    {
        private readonly string _param;

        public AddUriParameterConverter(string param)
        {
            _param = param;
        }


        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            if (writer is null) return;
            // Replace removes all occurrences, not only a trailing one: with _param "?x=1",
            // "a?x=1" is written as "a". A null value is written as a JSON null.
            writer.WriteValue(string.IsNullOrEmpty(_param) ? value?.ToString() : value?.ToString().Replace(_param, string.Empty));
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            object uri = reader?.Value;

            if (uri is string uriString && !string.IsNullOrEmpty(uriString))
            {
                try
                {
                    // Example with _param "?x=1": "a" reads as "a?x=1", and "A?X=1" stays as it
                    // is. Empty strings and non-string tokens return null.
                    return string.IsNullOrEmpty(_param) || uriString.EndsWith(_param, StringComparison.OrdinalIgnoreCase)
                        ? uriString
                        : uriString + _param;
                }
                catch (Exception)
                {
                    /* For debugging purpose only */
                }
            }

            return null;
        }

        public override bool CanConvert(Type objectType) => objectType == typeof(string);
    }
}
