namespace Formula.Services.Platform.Data.Partners.KeyTemplates
{
    using Newtonsoft.Json;

    /// <summary>
    /// AppsFlyer 정보 입니다.
    /// </summary>
    public class AppsFlyerInfoTemplate
    {
        /// <summary>
        /// Apps ID 입니다.
        /// </summary>
        [JsonProperty("appId")]
        public string AppId { get; set; }

        /// <summary>
        /// 개발자 키 입니다.
        /// </summary>
        [JsonProperty("devKey")]
        public string DevKey { get; set; }

        /// <summary>
        /// 패키지 명 입니다.
        /// </summary>
        [JsonProperty("packageName")]
        public string PackageName { get; set; }

        /// <summary>
        /// Apps Flyer 정보 입니다.
        /// </summary>
        [JsonProperty("appsFlyerKeyInfo")]
        public AppsFlyerKeyInfoTemplate AppsFlyerKeyInfo { get; set; }
    }
}
