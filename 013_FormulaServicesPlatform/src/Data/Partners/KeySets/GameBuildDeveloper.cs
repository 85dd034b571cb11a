namespace Formula.Services.Platform.Data.Partners.KeySets
{
    using Newtonsoft.Json;
    
    /// <summary>
    /// 게임 빌드의 Developer KeySet 입니다.
    /// </summary>
    public class GameBuildDeveloper
    {
        /// <summary>
        /// 설정 타입입니다.
        /// </summary>
        [JsonProperty("appConfigType")]
        public string AppConfigType { get; set; }
 
        /// <summary>
        /// 게임 애플리케이션 URI 입니다.
        /// </summary>
        [JsonProperty("appUri")]
        public string AppUri { get; set; }

        /// <summary>
        /// 멀티플레이 계정을 Bulk 형식으로 관리할 수 있는지 여부입니다.
        /// </summary>
        [JsonProperty("canManageMultiplayAccountsInBulk")]
        public bool? CanManageMultiplayAccountsInBulk { get; set; }

        /// <summary>
        /// 게임 빌드 타입입니다.
        /// </summary>
        [JsonProperty("gameBuildType")]
        public string GameBuildType { get; set; }

        /// <summary>
        /// 게임 인스톨러 정보입니다.
        /// </summary>
        [JsonProperty("gameInstallerType")]
        public string GameInstallerType { get; set; }

        /// <summary>
        /// 게임 언인스톨 레지스트리 키입니다.
        /// </summary>
        [JsonProperty("gameUninstallRegistryKey")]
        public string GameUninstallRegistryKey { get; set; }

        /// <summary>
        /// 점검 정보를 수정할 수 있는 권한 목록입니다.
        /// </summary>
        [JsonProperty("maintenanceRoles")]
        public string[] MaintenanceRoles { get; set; }

        /// <summary>
        /// 게임 실행 정보를 표시할 지 여부입니다.
        /// </summary>
        [JsonProperty("useGameExecutionInfo")]
        public bool? UseGameExecutionInfo { get; set; }

        /// <summary>
        /// 점검 푸시 설정 사용 여부입니다.
        /// </summary>
        [JsonProperty("useMaintenancePushSetting")]
        public bool? UseMaintenancePushSetting { get; set; }

        /// <summary>
        /// 파일 검증 권한 목록입니다.
        /// </summary>
        [JsonProperty("validFilesRoles")]
        public string[] ValidFilesRoles { get; set; }

        /// <summary>
        /// 재설치 여부입니다.
        /// </summary>
        [JsonProperty("needReinstall")]
        public bool NeedReinstall { get; set; }

        /// <summary>
        /// 정식 출시 여부입니다.
        /// </summary>
        [JsonProperty("isRelease")]
        public bool IsRelease { get; set; }

        /// <summary>
        /// 업데이트 시 유지할 파일 패턴 입니다.
        /// </summary>
        [JsonProperty("reinstallKeepFilePattern")]
        public string ReinstallKeepFilePattern { get; set; }
    }
}
