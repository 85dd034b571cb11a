/*
 * Maps one JSON balance entry: a currency group id paired with its integer balance.
 */
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data
{
    public class CoinBalanceInfo
    {
        [JsonProperty("currency_group_id")]
        public int CurrencyGroupId { get; set; }

        [JsonProperty("balance")]
        public int Balance { get; set; }
    }
}
