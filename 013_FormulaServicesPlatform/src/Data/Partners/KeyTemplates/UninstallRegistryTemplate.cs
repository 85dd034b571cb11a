namespace Formula.Services.Platform.Data.Partners.KeyTemplates
{
    using Newtonsoft.Json;

    /// <summary>
    /// Uninstall registry 구조체 입니다.
    /// </summary>
    public class UninstallRegistryTemplate
    {
        /// <summary>
        /// Registry hive 입니다.
        /// </summary>
        [JsonProperty("registryHive")]
        public string RegistryHive { get; set; }

        /// <summary>
        /// Registry path 입니다.
        /// </summary>
        [JsonProperty("path")]
        public string Path { get; set; }

        /// <summary>
        /// Binary type 입니다.
        /// </summary>
        [JsonProperty("binaryType")]
        public string BinaryType { get; set; }
    }
}
