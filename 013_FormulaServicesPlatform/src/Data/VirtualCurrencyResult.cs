using System.Collections.Generic;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data
{
    /// <summary>
    /// 지급된 가상화폐 정보
    /// </summary>
    public class VirtualCurrencyResult
    {
        /// <summary>
        /// 가상화폐 정보 개수
        /// </summary>
        [ JsonProperty(PropertyName = "balance_info_list_count") ]
        public int BalanceInfoListCount { get; set; }
        /// <summary>
        /// 가상화폐 잔액 정보
        /// </summary>
        [ JsonProperty(PropertyName = "balance_info_list") ]
        public IList< BalanceInfo > BalanceInfos { get; } = new List< BalanceInfo >();
    }
}
