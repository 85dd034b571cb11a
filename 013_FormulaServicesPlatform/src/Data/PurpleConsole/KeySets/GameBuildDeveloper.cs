namespace Formula.Services.Platform.Data.PurpleConsole.KeySets
{
    using Newtonsoft.Json;

    /// <summary>
    /// Game Build Developer
    /// </summary>
    /// <seealso cref="Formula.Services.Platform.Data.PurpleConsole.KeySets.L10NItem" />
    public class GameBuildDeveloper
    {
        /// <summary>
        /// Gets or sets the type of the application configuration.
        /// </summary>
        /// <value>
        /// The type of the application configuration.
        /// </value>
        [JsonProperty("appConfigType")]
        public string AppConfigType { get; set; }

        /// <summary>
        /// Gets or sets the application URI.
        /// </summary>
        /// <value>
        /// The application URI.
        /// </value>
        [JsonProperty("appUri")]
        public string AppUri { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance can manage multiplay accounts in bulk.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance can manage multiplay accounts in bulk; otherwise, <c>false</c>.
        /// </value>
        [JsonProperty("canManageMultiplayAccountsInBulk")]
        public bool? CanManageMultiplayAccountsInBulk { get; set; }

        /// <summary>
        /// Gets or sets the type of the game build.
        /// </summary>
        /// <value>
        /// The type of the game build.
        /// </value>
        [JsonProperty("gameBuildType")]
        public string GameBuildType { get; set; }

        /// <summary>
        /// Gets or sets the type of the game installer.
        /// </summary>
        /// <value>
        /// The type of the game installer.
        /// </value>
        [JsonProperty("gameInstallerType")]
        public string GameInstallerType { get; set; }

        /// <summary>
        /// Gets or sets the game uninstall registry key.
        /// </summary>
        /// <value>
        /// The game uninstall registry key.
        /// </value>
        /// <remarks>
        /// This key has been migrated to KeyInfo.BuildContentType. However, there is a remaining time for data migration. So, we should support both.
        /// </remarks>
        [JsonProperty("gameUninstallRegistryKey")]
        public string GameUninstallRegistryKey { get; set; }

        /// <summary>
        /// Gets or sets the maintenance roles.
        /// </summary>
        /// <value>
        /// The maintenance roles.
        /// </value>
        [JsonProperty("maintenanceRoles")]
        public string[] MaintenanceRoles { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [use game execution information].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [use game execution information]; otherwise, <c>false</c>.
        /// </value>
        /// <remarks>
        ///This key has been migrated to KeyInfo.BuildContentType. However, there is a remaining time for data migration. So, we should support both.
        /// </remarks>
        [JsonProperty("useGameExecutionInfo")]
        public bool? UseGameExecutionInfo { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [use maintenance push setting].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [use maintenance push setting]; otherwise, <c>false</c>.
        /// </value>
        [JsonProperty("useMaintenancePushSetting")]
        public bool? UseMaintenancePushSetting { get; set; }

        /// <summary>
        /// Gets or sets the valid files roles.
        /// </summary>
        /// <value>
        /// The valid files roles.
        /// </value>
        [JsonProperty("validFilesRoles")]
        public string[] ValidFilesRoles { get; set; }

        /// <summary>
        /// Installation 하기 위해서 기존에 설치하였던 파일 완전히 지우고 다시 받아야 하는지 여부.
        /// 값이 true 인 경우 AutoInstallationBuildsHandler 에 의해서 ISettingValue_CustomOperatorData 에 어드민이 명시한 예외 파일들외 폴더를 모두 지운 이후 인스톨을 실행하며
        /// 값이 false 인 경우 AutoInstallationBuildsHandler 는 ISettingValue_CustomOperatorData 파일 지우지 않음. 
        /// 생략되어 있는 경우 false 로 처리됨.
        /// </summary>
        [JsonProperty("needReinstall")]
        public bool NeedReinstall { get; set; }

        /// <summary>
        /// 리인스톨 할 때 보관할 파일 패턴.
        /// </summary>
        [JsonProperty("reinstallKeepFilePattern")]
        public string ReinstallKeepFilePattern { get; set; }
    }
}
