/*
 * Game entry for web service messages that pairs a game ID and a game app ID with that game's
 * multi-play accounts.
 */
using System.Collections.Generic;
using Formula.Services.Platform.Data.PreOrder;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.PurpleOn
{
    /// <summary>
    /// 웹 서비스 통신 에 사용 되는 게임 정보 입니다.
    /// </summary>
    public class MultiPlayGameInfo
    {
        public MultiPlayGameInfo(string gameId, string gameAppId, IList<MultiPlayAccountInfo> accounts)
        {
            this.GameId = gameId;
            this.GameAppId = gameAppId;
            // A null list becomes an empty one, so "multi_play_accounts" serializes as [] rather
            // than null. A given list is kept by reference, not copied.
            this.Accounts = accounts ?? new List<MultiPlayAccountInfo>();
        }

        [JsonProperty("game_id")]
        public string GameId { get; }

        [JsonProperty("game_app_id")]
        public string GameAppId { get; }

        [JsonProperty("multi_play_accounts")]
        public IList<MultiPlayAccountInfo> Accounts { get; }
    }
}
