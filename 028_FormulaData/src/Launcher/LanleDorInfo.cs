/*
 * Holds an app id and two paths bound from the JSON keys "32Bit" and "64Bit".
 */
using Newtonsoft.Json;

namespace Formula.Data.Launcher
{
    public class LanleDorInfo
    {
        public string AppId { get; set; }

        [JsonProperty("32Bit")]
        public string Path32Bit { get; set; }

        [JsonProperty("64Bit")]
        public string Path64Bit { get; set; }
    }
}
