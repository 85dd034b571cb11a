/*
 * Adds game size, memory, disk and version figures to the base AppsFlyer parameters, each under
 * its own JSON name.
 */
using Formula.Core.Extensions;
using Newtonsoft.Json;

namespace Formula.Services.Log.Models
{
    public class ElratroL2MAppsFlyerParameters : AppsFlyerParameterBase
    {
        /// <summary>
        /// The nullable ints stay null when not set; the JSON name CDN_name does not match the
        /// property name GlobalVersion.
        /// </summary>
        [JsonProperty("CDN_name")]
        public int? GlobalVersion { get; set; }

        [JsonProperty("size")]
        public int? UpdatedGameSize { get; set; }

        [JsonProperty("total_size")]
        public int? TotalGameSize { get; set; }

        [JsonProperty("free_ram_size")]
        public int? AvailableRamSize { get; set; }

        [JsonProperty("total_ram_size")]
        public int? TotalRamSize { get; set; }

        [JsonProperty("free_disk_size")]
        public int? AvailableDiskSize { get; set; }

        [JsonProperty("total_disk_size")]
        public int? TotalDiskSize { get; set; }
    }
}
