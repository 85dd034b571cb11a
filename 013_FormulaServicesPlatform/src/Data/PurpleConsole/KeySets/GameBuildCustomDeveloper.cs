namespace Formula.Services.Platform.Data.PurpleConsole.KeySets
{
    using System;
    using Newtonsoft.Json;
    using Formula.Services.Platform.Data.PurpleConsole.KeyTemplates;

    /// <summary>
    /// Game Build Custom Developer
    /// </summary>
    /// <seealso cref="Formula.Services.Platform.Data.PurpleConsole.KeySets.GameBuildDeveloper" />
    public class GameBuildCustomDeveloper
    {
        /// <summary>
        /// AppsFlyer 정보
        /// </summary>
        [JsonProperty("appsFlyerInfo")]
        public AppsFlyerInfoTemplate AppsFlyerInfo { get; set; }

        /// <summary>
        /// Gets or sets the type of the content build.
        /// </summary>
        /// <value>
        /// The type of the content build.
        /// </value>
        /// <remarks>
        /// launcher: Live launcher content,
        /// other string: An enumeration of GameContentTypeFlags. Use '|' to connect multiple values. (e.g. App|ENS..)
        /// </remarks>
        [JsonProperty("buildContentType")]
        public string BuildContentType { get; set; }

        /// <summary>
        /// Gets or sets the ICO icon image.
        /// </summary>
        /// <value>
        /// The ICO icon image.
        /// </value>
        [JsonProperty("icoGameImage")]
        public string IcoGameImage { get; set; }

        /// <summary>
        /// 설치화면 이미지 주소
        /// </summary>
        [JsonProperty("installGameImage")]
        public string InstallGameImage { get; set; }

        /// <summary>
        /// Gets or sets the legacy uninstall registry key.
        /// </summary>
        /// <value>
        /// The legacy uninstall registry key.
        /// </value>
        /// <remarks>
        /// Obsolete. Use UninstallRegistryConfigs instead.
        /// </remarks>
        [JsonProperty("legacyUninstallRegistryKey")]
        public string LegacyUninstallRegistryKey { get; set; }

        /// <summary>
        /// 20x20 사이즈 이미지 
        /// </summary>
        /// <value>
        /// The multi game image.
        /// </value>
        [JsonProperty("multiGameImage")]
        public string MultiGameImage { get; set; }

        /// <summary>
        /// Noti 아이콘 사용 이미지 
        /// </summary>
        [JsonProperty("notiGameImage")]
        public string NotiGameImage { get; set; }

        /// <summary>
        /// Gets or sets the type of the publisher.
        /// </summary>
        /// <value>
        /// The type of the publisher.
        /// </value>
        [JsonProperty("publisherType")]
        public string PublisherType { get; set; }

        /// <summary>
        /// Gets or sets the reserved size of the installation.
        /// </summary>
        /// <value>
        /// The reserved size of the installation.
        /// </value>
        /// <remarks>
        /// 예약 사이즈(byte)(설치 완료되면 없어짐) / InstallSize +
        /// </remarks>
        [JsonProperty("reservedInstallationSize")]
        public ulong? ReservedInstallationSize { get; set; }

        /// <summary>
        /// 시작화면 메뉴 폴더 경로
        /// </summary>
        [JsonProperty("startMenuFilePaths")]
        public string[] StartMenuFilePaths { get; set; }

        /// <summary>
        /// Gets or sets the uninstall directory paths.
        /// </summary>
        /// <value>
        /// The uninstall directory paths.
        /// </value>
        [JsonProperty("uninstallDirectoryPaths")]
        public string[] UninstallDirectoryPaths { get; set; }

        /// <summary>
        /// Gets or sets the uninstall registry configs.
        /// </summary>
        /// <value>
        /// The uninstall registry configs.
        /// </value>
        [JsonProperty("uninstallRegistryConfigs")]
        public UninstallRegistryTemplate UninstallRegistryConfigs { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [use game server information argument].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [use game server information argument]; otherwise, <c>false</c>.
        /// </value>
        /// <remarks>
        /// Obsolete.
        /// </remarks>
        [JsonProperty("useGameServerInfoArgument")]
        public bool? UseGameServerInfoArgument { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [use only supported uninstall registry].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [use only supported uninstall registry]; otherwise, <c>false</c>.
        /// </value>
        [JsonProperty("useOnlySupportedUninstallRegistry")]
        public bool? UseOnlySupportedUninstallRegistry { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [supports automatic installation reservation].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [supports automatic installation reservation]; otherwise, <c>false</c>.
        /// </value>
        [JsonProperty("supportsAutoInstallReservation")]
        public bool? SupportsAutoInstallReservation { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [use save game character information].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [use save game character information]; otherwise, <c>false</c>.
        /// </value>
        /// <remarks>
        /// device_build_db.use_save_game.character_info
        /// </remarks>
        [JsonProperty("useSaveGameCharacterInfo")]
        public bool? UseSaveGameCharacterInfo { get; set; }

        /// <summary>
        /// 디아블로 HD:EVO 사용 여부
        /// </summary>
        /// <returns></returns>
        [JsonProperty("useHdEvoMode")]
        public bool? UseHDEvoMode { get; set; }

        /// <summary>
        /// 점검 여부 무시 설정
        /// </summary>
        [JsonProperty("disableMaintenanceTime")]
        public bool? DisableMaintenanceTime { get; set; }
    }
}
