using Newtonsoft.Json;

namespace Formula.Services.Platform.Data
{
    /// <summary>
    /// KID 사전체크 HTTP API 요청 Body입니다.
    /// </summary>
    public class KIdPreCheckRequestBody
    {
        /// <summary>성인 인증 이후 최초 실행 시 게임코드</summary>
        [JsonProperty("app_id")]
        public string AppId { get; set; }
    }
}
