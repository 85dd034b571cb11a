using Newtonsoft.Json;

namespace Formula.Services.Platform.Data
{
    /// <summary>
    /// 가상화폐 정보
    /// </summary>
    public class BalanceInfo
    {
        /// <summary>
        /// 가상화폐 그룹 아이디
        /// </summary>
        [JsonProperty(PropertyName = "currency_group_id")]
        public int CurrencyGroupId { get; set; }
        /// <summary>
        /// 가상화폐 아이디
        /// </summary>
        [JsonProperty(PropertyName = "currency_id")]
        public int CurrencyId { get; set; }
        /// <summary>
        /// 가상화폐 잔액
        /// </summary>
        [JsonProperty(PropertyName = "balance")]
        public long Balance { get; set; }
    }
}
