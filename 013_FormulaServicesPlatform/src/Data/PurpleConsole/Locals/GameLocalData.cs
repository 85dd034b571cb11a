using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.PurpleConsole.Locals
{
    /// <summary>
    /// Local game data computed by the console.
    /// </summary>
    public class GameLocalData
    {
        /// <summary>
        /// 서비스되는 국가 목록
        /// </summary>
        [JsonProperty("country")]
        public string[] Countries { get; set; }
        
        /// <summary>
        /// 로비 페이지 URL. Store API 서비스 Base URL 포함
        /// </summary>
        [JsonProperty("lobbyUri")]
        public string LobbyUri { get; set; }
    }
}
