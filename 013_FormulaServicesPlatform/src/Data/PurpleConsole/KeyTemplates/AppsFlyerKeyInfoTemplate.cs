namespace Formula.Services.Platform.Data.PurpleConsole.KeyTemplates
{
    using Newtonsoft.Json;

    /// <summary>
    /// AppsFlyer KeyInfoTemplate
    /// </summary>
    public class AppsFlyerKeyInfoTemplate
    {
        /// <summary>
        /// Game 을 설치했을 때 발생하는 이벤트 key값
        /// </summary>
        [JsonProperty("installGameKey")]
        public string InstallGameKey { get; set; }

        /// <summary>
        /// 다운로드를 시작할 때 발생하는 이벤트 key값
        /// </summary>
        [JsonProperty("downloadStartKey")]
        public string DownloadStartKey { get; set; }

        /// <summary>
        /// 다운로드 진행률이 25%가 되었을 때 발생하는 이벤트 key값
        /// </summary>
        [JsonProperty("download25PercentKey")]
        public string Download25PercentKey { get; set; }

        /// <summary>
        /// 다운로드 진행률이 50%가 되었을 때 발생하는 이벤트 key값
        /// </summary>
        [JsonProperty("download50PercentKey")]
        public string Download50PercentKey { get; set; }

        /// <summary>
        /// 다운로드 진행률이 75%가 되었을 때 발생하는 이벤트 key값
        /// </summary>
        [JsonProperty("download75PercentKey")]
        public string Download75PercentKey { get; set; }

        /// <summary>
        /// 다운로드가 완료되었을 때 발생하는 이벤트 key값
        /// </summary>
        [JsonProperty("downloadCompleteKey")]
        public string DownloadCompleteKey { get; set; }

        /// <summary>
        /// Game 업데이트 후 실행될 때마다 발생하는 이벤트 key값
        /// </summary>
        [JsonProperty("startGameKey")]
        public string StartGameKey { get; set; }

        /// <summary>
        /// 이벤트 발생 주기 키. 시작 일시.
        /// </summary>
        [JsonProperty("weeklyResourceStart")]
        public string WeeklyResourceStart { get; set; }

        /// <summary>
        /// 이벤트 발생 주기 키. 끝 일시.
        /// </summary>
        [JsonProperty("weeklyResourceEnd")]
        public string WeeklyResourceEnd { get; set; }

        /// <summary>
        /// Game 로비에 진입했을 때 발생하는 이벤트 key 값
        /// </summary>
        [JsonProperty("entryLobby")] 
        public string EntryLobby { get; set; }
    }
}
