using System.Collections.Generic;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.PurpleOn
{
    /// <summary>
    /// 웹 서비스 응답에 사용 되는 게임 정보 입니다.
    /// </summary>
    public class MultiPlayGame
    {
        /// <summary>
        /// Games may be null, since nothing initializes it, and then it serializes as "games":
        /// null.
        /// </summary>
        [JsonProperty("games")]
        public IList<MultiPlayGameInfo> Games { get; set; }

        [JsonProperty("client_version")]
        public string ClientVersion { get; set; }

        [JsonProperty("device_id")]
        public string DeviceId { get; set; }
    }
}
