namespace Formula.Services.Platform.Data.Partners.KeyTemplates
{
    using Newtonsoft.Json;

    /// <summary>
    /// 클라우드 정보 입니다.
    /// </summary>
    public class CloudInfoTemplate
    {
        /// <summary>
        /// 클라우드 사용 여부 입니다.
        /// </summary>
        [JsonProperty("useCloudSave")]
        public bool? UseCloudSave { get; set; }

        /// <summary>
        /// 패키지의 게임 데이터 경로를 특정 경로에서 찾도록 한다.
        /// </summary>
        [JsonProperty("packageGameSaveFolderPath")]
        public GameSpecialFolderTemplate PackageGameSaveFolderPath { get; set; }
    }
}
