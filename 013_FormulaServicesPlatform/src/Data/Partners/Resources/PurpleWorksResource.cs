using Formula.Services.Platform.Data.Partners.Parameters;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.Partners.Resources
{
    /// <summary>
    /// PurpleWorks 리소스 입니다.
    /// </summary>
    public class PurpleWorksResource
    {
        /// <summary>
        /// 앱그룹 ID 입니다.
        /// </summary>
        [JsonProperty("gameId")]
        public string GroupId { get; set; }

        /// <summary>
        /// 앱그룹 명 입니다.
        /// </summary>
        [JsonProperty("gameName")]
        public string GameName { get; set; }

        /// <summary>
        /// 스토어 AuthToken 모드 입니다.
        /// </summary>
        [JsonProperty("storeAuthTokenMode")]
        public string StoreAuthTokenMode { get; set; }

        /// <summary>
        /// OAuth2 setting 목록 입니다.
        /// </summary>
        [JsonProperty("ncOauthV2")]
        public NcOAuthV2[] NcOAuth { get; set; }
    }
}
