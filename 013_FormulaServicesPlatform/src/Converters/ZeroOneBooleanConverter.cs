/*
 * Maps server 0/1 flags to bool, accepting either a string or an integer token.
 */
using System;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Converters
{
    /// <summary>
    /// 0 또는 1 서버 flag 값을 Boolean으로 컨버팅을 처리합니다.
    /// </summary>
    public sealed class ZeroOneBooleanConverter : JsonConverter<bool>
    {
        /// <inheritdoc />
        public override bool ReadJson(JsonReader reader, Type objectType, bool existingValue, bool hasExistingValue,
            JsonSerializer serializer)
        {
            // Only "1" or integer 1 gives true. "true", 2, null and floats all give false.
            return reader.TokenType == JsonToken.String
                ? reader.Value?.ToString() == "1"
                : reader.TokenType == JsonToken.Integer && Convert.ToInt32(reader.Value) == 1;
        }

        /// <inheritdoc />
        public override void WriteJson(JsonWriter writer, bool value, JsonSerializer serializer)
        {
            // Always writes a string, so an integer flag that is read in comes back out as "1" or
            // "0".
            writer.WriteValue(value ? "1" : "0");
        }
    }
}
