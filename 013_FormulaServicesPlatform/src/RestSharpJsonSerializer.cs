using Newtonsoft.Json;
using RestSharp;
using RestSharp.Serializers;

namespace Formula.Services.Platform
{
    /// <summary>
    /// JSON request bodies written with Newtonsoft.Json, so the models' JsonProperty names apply.
    /// </summary>
    public class RestSharpJsonSerializer : ISerializer
    {
        public ContentType ContentType { get; set; } = ContentType.Json;

        public string Serialize(object obj) => JsonConvert.SerializeObject(obj);
    }
}
