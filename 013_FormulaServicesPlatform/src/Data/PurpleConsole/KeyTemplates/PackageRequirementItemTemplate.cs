namespace Formula.Services.Platform.Data.PurpleConsole.KeyTemplates
{
    using Newtonsoft.Json;

    /// <summary>
    /// Package Requirement Item Template
    /// </summary>
    public class PackageRequirementItemTemplate
    {
        /// <summary>
        /// 요구 패키지 플러그인 type
        /// </summary>
        [JsonProperty("packageType")]
        public string PackageType { get; set; }

        /// <summary>
        /// 설치 기록을 무시할지 여부
        /// </summary>
        [JsonProperty("ignoreInstallHistory")]
        public bool? IgnoreInstallHistory { get; set; }
    }
}
