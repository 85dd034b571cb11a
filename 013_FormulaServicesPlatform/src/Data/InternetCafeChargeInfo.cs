/*
 * Carries three JSON fields, a charge flag and two integers, which Newtonsoft.Json maps onto
 * properties by key.
 */
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data
{
    public class InternetCafeChargeInfo
    {
        /// <summary>
        /// The JSON key, not the property name, must match the incoming payload's spelling.
        /// </summary>
        [JsonProperty("is_chargable")  ]
        public bool IsChargeable { get; set; }

        [JsonProperty("time_item_type")]
        public int TimeItemType { get; set; }

        [JsonProperty("remain_play_time_sec")]
        public int RemainPlayTimeSec { get; set; }

    }
}
