/*
 * Holds an internet cafe check reply: whether the client is in a cafe, the cafe code, the
 * publisher code and whether multiple clients are disallowed.
 */
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data
{
	public class InternetCafeResult
	{
		[JsonProperty(PropertyName = "is_i_cafe")]
		public bool IsICafe { get; set; }

		[JsonProperty(PropertyName = "i_cafe_code")]
		public string ICafeCode { get; set; }

		[JsonProperty(PropertyName = "publisher_code")]
		public string PublisherCode { get; set; }

        [JsonProperty(PropertyName = "disallow_multi_clients")]
        public bool DisallowMultiClients { get; set; }
    }
}
