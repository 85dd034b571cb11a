using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.PurpleConsole.KeyTemplates
{
    /// <summary>
    /// AppsFlyer 데이터를 전달하는 Template입니다.
    /// </summary>
    public class AppsFlyerInfoTemplate
    {
        /// <summary>
        /// Android 앱 Package ID
        /// </summary>
        [JsonProperty("appId")]
        public string AppId { get; set; }
        
        /// <summary>
        /// AppsFlyer에서 발급된 Dev Key
        /// </summary>
        [JsonProperty("devKey")]
        public string DevKey { get; set; }
        
        /// <summary>
        /// Package Name
        /// </summary>
        [JsonProperty("packageName")]
        public string PackageName { get; set; }
        
        /// <summary>
        /// AppsFlyer SMD 연동을 위한 정보
        /// </summary>
        [JsonProperty("appsFlyerKeyInfo")]
        public AppsFlyerKeyInfoTemplate AppsFlyerKeyInfo { get; set; }
    }
}
