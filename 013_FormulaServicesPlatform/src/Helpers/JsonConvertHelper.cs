/*
 * Serializes any object to camel-cased JSON through one shared settings instance, returning an
 * empty string when the input is null or serialization throws.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Formula.Services.Platform.Helpers
{
    public static class JsonConvertHelper
    {
        /// <summary>
        /// Shared by every call, so any change to these settings alters all output of ToJsonString.
        /// </summary>
        public static readonly JsonSerializerSettings DefaultJsonSerializerSettings = new JsonSerializerSettings
        {
            ContractResolver = new CamelCasePropertyNamesContractResolver()
        };

        public static string ToJsonString(object data,
            Formatting format = Formatting.None)
        {
            var outPut = string.Empty;
            if (data == null) return outPut;

            try
            {
                outPut = JsonConvert.SerializeObject(data, format, DefaultJsonSerializerSettings);
            }
            catch
            {
                // ignoring
            }

            return outPut;
        }
    }
}
