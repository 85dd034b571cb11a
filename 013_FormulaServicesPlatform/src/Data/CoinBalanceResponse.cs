/*
 * Deserializes a JSON list of coin balance entries together with the count the response reports
 * for that list.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data
{
    public class CoinBalanceResponse
    {
        [JsonProperty("balance_info_list")]
        public IEnumerable<CoinBalanceInfo> CoinBalanceInfos { get; set; }

        [JsonProperty("balance_info_list_count")]
        public int BalanceInfoListCount { get; set; }
    }
}
