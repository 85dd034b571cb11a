namespace Formula.Services.Platform.Data.Partners.KeySets
{
    using Newtonsoft.Json;
    using Formula.Services.Platform.Data.Partners.KeyTemplates;

    /// <summary>
    /// 게임 빌드 Developer Custom 설정 클래스 입니다.
    /// </summary>
    public class GameBuildCustomDeveloper
    {
        /// <summary>
        /// 게임 AppsFlyer 정보입니다.
        /// </summary>
        [JsonProperty("appsFlyerInfo")]
        public AppsFlyerInfoTemplate AppsFlyerInfo { get; set; }

        /// <summary>
        /// 게임 콘텐츠 타입입니다.
        /// </summary>
        [JsonProperty("buildContentType")]
        public string BuildContentType { get; set; }
        
        /// <summary>
        /// 게임에서 관리하는 캐릭터 정보를 확인할 수 있는 URI 목록입니다.
        /// </summary>
        [JsonProperty("characterUris")]
        public string[] CharacterUris { get; set; }

        /// <summary>
        /// 아이콘 이미지 위치입니다.
        /// </summary>
        [JsonProperty("icoGameImage")]
        public string IcoGameImage { get; set; }

        /// <summary>
        /// 인스톨 배경 이미지 위치입니다.
        /// </summary>
        [JsonProperty("installGameImage")]
        public string InstallGameImage { get; set; }

        /// <summary>
        /// 기존 버전의 삭제 레지스트리 키입니다.
        /// </summary>
        [JsonProperty("legacyUninstallRegistryKey")]
        public string LegacyUninstallRegistryKey { get; set; }

        /// <summary>
        /// 멀티 플레이 이미지 입니다.
        /// </summary>
        [JsonProperty("multiGameImage")]
        public string MultiGameImage { get; set; }

        /// <summary>
        /// 알림센터 아이콘 이미지 위치입니다.
        /// </summary>
        [JsonProperty("notiGameImage")]
        public string NotiGameImage { get; set; }

        /// <summary>
        /// 게임 퍼블리셔 타입입니다.
        /// </summary>
        [JsonProperty("publisherType")]
        public string PublisherType { get; set; }

        /// <summary>
        /// 예약 다운로드 시 필요한 만큼 확보해야하는 용량입니다.(Bytes)
        /// </summary>
        [JsonProperty("reservedInstallationSize")]
        public ulong? ReservedInstallationSize { get; set; }

        /// <summary>
        /// MS 스타트 메뉴 폴더 아래에 생성하는 파일 경로 목록입니다.
        /// </summary>
        [JsonProperty("startMenuFilePaths")]
        public string[] StartMenuFilePaths { get; set; }

        /// <summary>
        /// 삭제 시 제거할 폴더 경로 목록입니다.
        /// </summary>
        [JsonProperty("uninstallDirectoryPaths")]
        public string[] UninstallDirectoryPaths { get; set; }

        /// <summary>
        /// 삭제 시 사용하는 레지스트리 key 입니다.
        /// </summary>
        [JsonProperty("uninstallRegistryConfigs")]
        public UninstallRegistryTemplate UninstallRegistryConfigs { get; set; }
        
        /// <summary>
        /// 게임 서버 정보를 실행 옵션에 포함할지 여부입니다.
        /// </summary>
        [JsonProperty("useGameServerInfoArgument")]
        public bool? UseGameServerInfoArgument { get; set; }
        
        /// <summary>
        /// 지원하는 삭제 레지스트리만 전처리합니다.
        /// </summary>
        [JsonProperty("useOnlySupportedUninstallRegistry")]
        public bool? UseOnlySupportedUninstallRegistry { get; set; }

        /// <summary>
        /// 예약 다운로드 지원 여부입니다.
        /// </summary>
        [JsonProperty("supportsAutoInstallReservation")]
        public bool? SupportsAutoInstallReservation { get; set; }

        /// <summary>
        /// 실행 시 접속 정보에 캐릭터 정보를 포함할지의 여부입니다.
        /// </summary>
        [JsonProperty("useSaveGameCharacterInfo")]
        public bool? UseSaveGameCharacterInfo { get; set; }

        /// <summary>
        /// HD_EVO 모드입니다.
        /// </summary>
        [JsonProperty("useHdEvoMode")]
        public bool? UseHDEvoMode { get; set; }

        /// <summary>
        /// 실행시 점검 시작 시간을 참조하지 않습니다. 
        /// </summary>
        [JsonProperty("disableMaintenanceTime")]
        public bool? DisableMaintenanceTime { get; set; }
    }
}
