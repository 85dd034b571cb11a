using System;
using System.IO;
using Formula.Services.Platform.Data;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Converters
{
    /// <summary>
    /// Json string value를 <see cref="ClientPlayDataInfo"/>로 변환하는 컨버터.
    /// </summary>
    public sealed class JsonStringValueToClientPlayDataInfoConverter : JsonConverter<ClientPlayDataInfo>
    {
        /// <summary>
        /// Json 포맷으로 변환합니다.
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="value"></param>
        /// <param name="serializer"></param>
        public override void WriteJson(JsonWriter writer, ClientPlayDataInfo value, JsonSerializer serializer)
        {
            // A null value writes nothing at all, so the caller's property gets no value token
            // from this converter.
            if (value == null)
                return;

            // The object is serialized to text first and then written as one JSON string, so the
            // payload nests as an escaped string inside the outer document.
            using (var sw = new StringWriter())
            {
                serializer?.Serialize(sw, value);
                writer?.WriteValue(sw.ToString());
            }
        }

        /// <summary>
        /// <see cref="ClientPlayDataInfo"/>로 변환합니다.
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="objectType"></param>
        /// <param name="existingValue"></param>
        /// <param name="hasExistingValue"></param>
        /// <param name="serializer"></param>
        /// <returns></returns>
        public override ClientPlayDataInfo ReadJson(JsonReader reader, Type objectType,
            ClientPlayDataInfo existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            try
            {
                // The token is read as a string, then parsed again as its own JSON document; a
                // malformed inner string ends up in the catch and yields null.
                return JsonConvert.DeserializeObject<ClientPlayDataInfo>(serializer?.Deserialize<string>(reader));
            }
            catch (Exception)
            {
                // ignored
            }

            return default;
        }
    }
}
