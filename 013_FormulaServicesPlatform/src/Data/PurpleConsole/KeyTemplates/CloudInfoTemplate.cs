namespace Formula.Services.Platform.Data.PurpleConsole.KeyTemplates
{
    using Newtonsoft.Json;

    /// <summary>
    /// Cloud Info template
    /// </summary>
    public class CloudInfoTemplate
    {
        /// <summary>
        /// cloud 사용 여부
        /// </summary>
        [JsonProperty("useCloudSave")]
        public bool? UseCloudSave { get; set; }

        /// <summary>
        /// Clound 저장 경로
        /// </summary>
        [JsonProperty("packageGameSaveFolderPath")]
        public GameSpecialFolderTemplate PackageGameSaveFolderPath { get; set; }
        
    }
}
