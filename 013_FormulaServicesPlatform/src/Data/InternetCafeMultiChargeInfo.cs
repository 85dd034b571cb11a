/*
 * Holds charging details for an internet cafe (chargeability, cafe id and code, client limit,
 * remaining time, item type and session count) and renders them as labelled text.
 */
using System.Text;
using Formula.Core.Extensions;
using Formula.Services.Platform.Converters;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data
{
    public class InternetCafeMultiChargeInfo
    {
        /// <summary>
        /// is_chargable is read through ZeroOneBooleanConverter instead of default bool reading.
        /// </summary>
        [JsonProperty(PropertyName = "is_chargable")]
        [JsonConverter(typeof(ZeroOneBooleanConverter))]
        public bool IsChargeable { get; set; }

        [JsonProperty(PropertyName = "i_cafe_id")]
        public string? ICafeID { get; set; }

        [JsonProperty(PropertyName = "i_cafe_code")]
        public string? ICafeCode { get; set; }

        [JsonProperty(PropertyName = "max_clients")]
        public int MaxClients { get; set; }

        /// <summary>
        /// The remaining time stays a string here, unlike the int counters next to it.
        /// </summary>
        [JsonProperty(PropertyName = "remain_play_time_sec")]
        public string RemainPlayTimeSec { get; set; }

        [JsonProperty(PropertyName = "time_item_type")]
        public string TimeItemType { get; set; }

        [JsonProperty(PropertyName = "session_count")]
        public int SessionCount { get; set; }

        /// <summary>
        /// Labels built with nameof follow renames, but the literal labels for ICafeID, ICafeCode,
        /// RemainPlayTimeSec and TimeItemType do not. A null value in those fields leaves its label
        /// empty.
        /// </summary>
        public override string ToString()
        {
            var stlMsg = new StringBuilder()
                .AppendBackWhiteSpace($"[{nameof(IsChargeable)}]: {IsChargeable}")
                .AppendBackWhiteSpace("[ICafeID]: " + ICafeID)
                .AppendBackWhiteSpace("[ICafeCode]: " + ICafeCode)
                .AppendBackWhiteSpace($"[{nameof(MaxClients)}]: {MaxClients}")
                .AppendBackWhiteSpace("[RemainPlayTimeSec]: " + RemainPlayTimeSec)
                .AppendBackWhiteSpace("[TimeItemType]: " + TimeItemType)
                .AppendBackWhiteSpace($"[{nameof(SessionCount)}]: {SessionCount}");

            return stlMsg.ToString();
        }
    }
}
