using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.Partners.Resources
{
    /// <summary>
    /// OAuth 어플리케이션 정보 입니다.
    /// </summary>
    public class NcOAuthAppInfo
    {
        /// <summary>
        /// ID 입니다.
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }
    }
}
