namespace Formula.Services.Platform.Data.PurpleConsole.KeyTemplates
{
    using Newtonsoft.Json;

    /// <summary>
    /// 레지스트리 설정
    /// </summary>
    public class UninstallRegistryTemplate
    {
        /// <summary>
        /// 레지스트리 Hive
        /// </summary>
        [JsonProperty("registryHive")]
        public string RegistryHive { get; set; }

        /// <summary>
        /// 레지스트리 경로
        /// </summary>
        [JsonProperty("path")]
        public string Path { get; set; }

        /// <summary>
        /// 바이너리 타입
        /// </summary>
        [JsonProperty("binaryType")]
        public string BinaryType { get; set; }
    }
}
