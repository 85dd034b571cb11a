namespace Formula.Services.Platform.Data.Partners.KeyTemplates
{
    using Newtonsoft.Json;

    /// <summary>
    /// AppsFlyer KeyInfo 구조체 입니다.
    /// </summary>
    public class AppsFlyerKeyInfoTemplate
    {
        /// <summary>
        /// 게임 설치 후 실행 시 전송 키 입니다.
        /// </summary>
        [JsonProperty("installGameKey")]
        public string InstallGameKey { get; set; }

        /// <summary>
        /// 게임 다운로드 시작 시 전송 키 입니다.
        /// </summary>
        [JsonProperty("downloadStartKey")]
        public string DownloadStartKey { get; set; }

        /// <summary>
        /// 다운로드 25 %, 설치 시작 25% 시 전송 키 입니다.
        /// </summary>
        [JsonProperty("download25PercentKey")]
        public string Download25PercentKey { get; set; }

        /// <summary>
        /// 다운로드 50 %, 설치 시작 50% 시 전송 키 입니다.
        /// </summary>
        [JsonProperty("download50PercentKey")]
        public string Download50PercentKey { get; set; }

        /// <summary>
        /// 다운로드 75 %, 설치 시작 75% 시 전송 키 입니다.
        /// </summary>
        [JsonProperty("download75PercentKey")]
        public string Download75PercentKey { get; set; }

        /// <summary>
        /// 다운로드 완료, 설치 완료시 완료 전송 키 입니다.
        /// </summary>
        [JsonProperty("downloadCompleteKey")]
        public string DownloadCompleteKey { get; set; }

        /// <summary>
        /// 게임 시작 버튼 클릭 시 전송 키 입니다.
        /// </summary>
        [JsonProperty("startGameKey")]
        public string StartGameKey { get; set; }

        /// <summary>
        /// 주간 재화 지급 시작 날짜 입니다.
        /// 주간 재화 지급 주의 시작 요일은 월요일 입니다.
        /// </summary>
        [JsonProperty("weeklyResourceStart")]
        public string WeeklyResourceStart { get; set; }

        /// <summary>
        /// 주간 재화 지급 종료 날짜 입니다.
        /// 주간 재화 지급 주의 종료 요일은 일요일 입니다.
        /// </summary>
        [JsonProperty("weeklyResourceEnd")]
        public string WeeklyResourceEnd { get; set; }

        /// <summary>
        /// 로비 진입 키 입니다.
        /// </summary>
        [JsonProperty("entryLobby")]
        public string EntryLobby { get; set; }
    }
}
