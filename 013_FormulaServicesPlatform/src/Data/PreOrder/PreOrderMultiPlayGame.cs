using System.Collections.Generic;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.PreOrder
{
    /// <summary>
    /// 선주문 게임 정보 입니다.
    /// </summary>
    public class PreOrderMultiPlayGame
    {
        public PreOrderMultiPlayGame(IList<PreOrderMultiPlayAccount> accounts)
        {
            // A null list becomes an empty one, so the request always carries
            // "multi_play_accounts": [] instead of null.
            this.Accounts = accounts ?? new List<PreOrderMultiPlayAccount>();
        }

        /// <summary>
        /// 선주문 멀티 계정 목록 입니다.
        /// </summary>
        [JsonProperty("multi_play_accounts")]
        public IList<PreOrderMultiPlayAccount> Accounts { get; }
    }
}
