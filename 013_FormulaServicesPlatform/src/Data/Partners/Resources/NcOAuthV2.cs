using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.Partners.Resources
{
    /// <summary>
    /// OAuth2 구성 입니다.
    /// </summary>
    public class NcOAuthV2
    {
        /// <summary>
        /// OAuth 타입 명 입니다.
        /// </summary>
        [JsonProperty("oauthType")]
        public string OAuthTypename { get; set; }

        /// <summary>
        /// OAuth 앱 정보 입니다.
        /// </summary>
        [JsonProperty("client")]
        public NcOAuthAppInfo Client { get; set; }
    }
}
