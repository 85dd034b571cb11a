/*
 * Holds the recommended game codes read from the "gameCodes" JSON array.
 */
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.Contents
{
    public class RecommendGameCodeInfo
    {
        /// <summary>
        /// 추천 게임 리스트
        /// </summary>
        [JsonProperty("gameCodes")]
        public string[] GameCodes { get; set; }
    }
}
