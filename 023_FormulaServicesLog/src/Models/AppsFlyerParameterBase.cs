/*
 * Base for AppsFlyer event parameters; UserId is serialized under the JSON name np_guid.
 */
using Formula.Core.Extensions;
using Newtonsoft.Json;

namespace Formula.Services.Log.Models
{
    public class AppsFlyerParameterBase
    {
        [JsonProperty("np_guid")]
        public string UserId { get; set; }
    }
}
