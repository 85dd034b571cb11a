/*
 * Json.NET converter that reads a millisecond Unix timestamp into a local DateTime.
 */
using Newtonsoft.Json;
using System;

namespace Formula.Services.Lime.Data.Converters
{
    /// <summary>
    /// UTC Timestamp를 LocalTime으로 변경해 주는 ConVerter
    /// </summary>
    public class UtcDateTimeConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            // Only non-nullable DateTime matches, so DateTime? properties are not handled by this
            // converter.
            return objectType == typeof(DateTime);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if(reader == null)
            {
                throw new ArgumentNullException(nameof(reader));
            }

            // The token must be an integer, which Json.NET boxes as long. For example, 60000
            // becomes one minute past the Unix epoch in UTC, then is shifted to the machine's time
            // zone.
            return DateTimeOffset.FromUnixTimeMilliseconds((long)reader.Value).DateTime.ToLocalTime();
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotImplementedException();
        }
    }
}
