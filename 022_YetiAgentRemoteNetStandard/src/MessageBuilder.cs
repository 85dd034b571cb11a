/*
 * Serializes a request id and payload into the JSON envelope that YetiAgentRemote.RequestMessage
 * sends.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace YetiAgentRemote.NetStandard
{
    public static class MessageBuilder
    {
        private static readonly JsonSerializerSettings _settings = new JsonSerializerSettings
        {
            ContractResolver = new CamelCasePropertyNamesContractResolver()
        };

        /// <summary>
        /// A null payload is still written, so BuildMessage(3, null) yields {"id":3,"data":null}.
        /// </summary>
        public static string BuildMessage(int id, object data)
        {
            return JsonConvert.SerializeObject(new RemoteMessage { Id = id, Data = data }, _settings);
        }
    }
}
