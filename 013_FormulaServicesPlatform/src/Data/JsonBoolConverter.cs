/*
 * Converts bools, writing them as 1 or 0 and reading a 1 back as true.
 */
using System;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data
{
    public class JsonBoolConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object? value, JsonSerializer serializer)
        {
            if (writer == null) throw new ArgumentNullException(nameof(writer));

            writer.WriteValue((bool)value ? 1 : 0);
        }

        public override object? ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader == null) throw new ArgumentNullException(nameof(reader));

            // The token's text is compared with "1": a number 1 or a string "1" gives true, while
            // null, 0 and any other text give false.
            return reader.Value?.ToString() == "1";
        }

        public override bool CanConvert(Type objectType)
        {
            // Matches only plain bool; bool? does not pass this check.
            return objectType == typeof(bool);
        }
    }
}
