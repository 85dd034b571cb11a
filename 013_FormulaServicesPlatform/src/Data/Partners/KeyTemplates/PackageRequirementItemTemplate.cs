namespace Formula.Services.Platform.Data.Partners.KeyTemplates
{
    using Newtonsoft.Json;

    /// <summary>
    /// 패키지에 대한 요구 항목 템플릿 입니다.
    /// </summary>
    public class PackageRequirementItemTemplate
    {
        /// <summary>
        /// 패키지 형태입니다.
        /// </summary>
        [JsonProperty("packageType")]
        public string PackageType { get; set; }

        /// <summary>
        /// 게임 앱 설치 이력을 무시합니다.
        /// </summary>
        [JsonProperty("ignoreInstallHistory")]
        public bool? IgnoreInstallHistory { get; set; }
    }
}
