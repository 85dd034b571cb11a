namespace Formula.Services.Platform.Data.Partners.KeyTemplates
{
    using Newtonsoft.Json;

    /// <summary>
    /// 게임 데이터 경로 입니다.
    /// </summary>
    public class GameSpecialFolderTemplate
    {
        /// <summary>
        /// 게임 special folder 입니다.
        /// </summary>
        [JsonProperty("specialFolder")]
        public string SpecialFolder { get; set; }

        /// <summary>
        /// special folder 하위 게임 데이터 경로 입니다.
        /// </summary>
        [JsonProperty("appendPath")]
        public string AppendPath { get; set; }
    }
}
