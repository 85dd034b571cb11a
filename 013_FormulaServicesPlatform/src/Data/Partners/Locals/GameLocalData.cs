namespace Formula.Services.Platform.Data.Partners.Locals
{
    using Newtonsoft.Json;

    /// <summary>
    /// 앱그룹 로컬 데이타 입니다.
    /// </summary>
    public class GameLocalData
    {
        /// <summary>
        /// 국가 ID 목록 입니다.
        /// </summary>
        [JsonProperty("country")]
        public string[] Countries { get; set; }

        /// <summary>
        /// 로비 Uri 입니다.
        /// </summary>
        [JsonProperty("lobbyUri")]
        public string LobbyUri { get; set; }
    }
}
