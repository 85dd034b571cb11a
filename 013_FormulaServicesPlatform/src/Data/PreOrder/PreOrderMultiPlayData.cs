using System.Collections.Generic;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.PreOrder
{
    /// <summary>
    /// 선주문에 사용 되는 데이타 입니다.
    /// </summary>
    public class PreOrderMultiPlayData
    {
        /// <summary>
        /// Games is stored without a null guard, unlike the per-game account lists. A null list
        /// serializes as "games": null.
        /// </summary>
        public PreOrderMultiPlayData(string deviceId, string appGroupCode, string userId, IList<PreOrderMultiPlayGame> games)
        {
            this.DeviceId = deviceId;
            this.AppGroupCode = appGroupCode;
            this.UserId = userId;
            this.Games = games;
        }

        /// <summary>
        /// 단말 ID 입니다.
        /// </summary>
        [JsonProperty("device_id")]
        public string DeviceId { get; }

        /// <summary>
        /// 선주문 App GroupCode 입니다.
        /// </summary>
        [JsonProperty("game_group_id")]
        public string AppGroupCode { get; }

        /// <summary>
        /// Device ID에 해당하는 PID 입니다.
        /// </summary>
        [JsonProperty("group_user_id")]
        public string UserId { get; }

        /// <summary>
        /// 게임 정보 입니다.
        /// </summary>
        [JsonProperty("games")]
        public IList<PreOrderMultiPlayGame> Games { get; }
    }
}
