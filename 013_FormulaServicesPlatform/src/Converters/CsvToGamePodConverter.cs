/*
 * Read-only converter that turns a comma-separated JSON string into LegacyGamePod objects.
 * CanConvert returns false, so the converter only applies where it is attached explicitly, and
 * WriteJson writes nothing.
 */
using Formula.Data.Game;
using Newtonsoft.Json;
using System;
using System.Linq;


namespace Formula.Services.Platform.Converters
{
    public class CsvToGamePodConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader?.Value is string csv)
            {
                try
                {
                    // Example: " a, ,b " yields pods for "a" and "b". The sequence is lazy, so the
                    // LegacyGamePod constructors run only when it is enumerated. Non-string tokens
                    // return null.
                    return csv.Split(',')
                        .Select(x => x.Trim())
                        .Where(x => !string.IsNullOrEmpty(x))
                        .Select(x => new LegacyGamePod(x));
                }
                catch (Exception)
                {
                    /* For debugging purpose only */
                }
            }

            return null;
        }

        public override bool CanConvert(Type objectType) => false;


        public override bool CanRead { get; } = true;
    }
}
