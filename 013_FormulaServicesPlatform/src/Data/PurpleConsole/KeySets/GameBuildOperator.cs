namespace Formula.Services.Platform.Data.PurpleConsole.KeySets
{
    using Formula.Services.Platform.Data.PurpleConsole.KeyTemplates;
    using Newtonsoft.Json;

    /// <summary>
    /// Game Build Operator
    /// </summary>
    /// <seealso cref="Formula.Services.Platform.Data.PurpleConsole.KeySets.L10NItem" />
    public class GameBuildOperator
    {
        /// <summary>
        /// Gets or sets the arguments.
        /// </summary>
        /// <value>
        /// The arguments.
        /// </value>
        [JsonProperty("arguments")]
        public string Arguments { get; set; }

        /// <summary>
        /// Gets or sets the ban codes.
        /// </summary>
        /// <value>
        /// The ban codes.
        /// </value>
        [JsonProperty("banCodes")]
        public int[] BanCodes { get; set; }

        /// <summary>
        /// Gets or sets the billing.
        /// </summary>
        /// <value>
        /// The billing.
        /// </value>
        [JsonProperty("billing")]
        public BillingInfoTemplate BillingInfo { get; set; }

        /// <summary>
        /// Gets or sets the cloud information.
        /// </summary>
        /// <value>
        /// The cloud information. 
        /// </value>
        [JsonProperty("cloudInfo")]
        public CloudInfoTemplate CloudInfo { get; set; }
        /// <summary>
        /// Gets or sets the download folder.
        /// </summary>
        /// <value>
        /// The download folder.
        /// </value>
        [JsonProperty("downloadFolder")]
        public string DownloadFolder { get; set; }

        /// <summary>
        /// Gets or sets the type of the game binary.
        /// </summary>
        /// <value>
        /// The type of the game binary.
        /// </value>
        [JsonProperty("gameBinaryType")]
        public string GameBinaryType { get; set; }

        /// <summary>
        /// Gets or sets the game rating age.
        /// </summary>
        /// <value>
        /// The game rating number.
        /// </value>
        [JsonProperty("gameRatingAge")]
        public int? GameRatingAge { get; set; }

        /// <summary>
        /// Gets or sets the minimum required windows version.
        /// </summary>
        /// <value>
        /// The minimum required windows version.
        /// </value>
        [JsonProperty("minimumRequiredWindowsVersion")]
        public string MinimumRequiredWindowsVersion { get; set; }

        /// <summary>
        /// Gets or sets the maximum multiplay count.
        /// </summary>
        /// <value>
        /// The maximum multiplay count.
        /// </value>
        [JsonProperty("multiplayMaxCount")]
        public int? MultiplayMaxCount { get; set; }

        /// <summary>
        /// 게임 실행을 위해 필요한 플러그인 정보
        /// </summary>
        [JsonProperty("packageRequirements")]
        public PackageRequirementItemTemplate[] PackageRequirements { get; set; }

        /// <summary>
        /// Gets or sets the policy validators.
        /// </summary>
        /// <value>
        /// The policy validators.
        /// </value>
        [JsonProperty("policyValidators")]
        public string[] PolicyValidators { get; set; }

        /// <summary>
        /// Gets or sets the name of the program.
        /// </summary>
        /// <value>
        /// The name of the program.
        /// </value>
        [JsonProperty("programName")]
        public string ProgramName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [show new game build].
        /// </summary>
        /// <value>
        /// <c>null</c> if [show new game build] contains no value, <c>true</c> if [show new game build]; otherwise, <c>false</c>.
        /// </value>
        [JsonProperty("showNewGameBuild")]
        public bool? ShowNewGameBuild { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [support install script]. 
        /// </summary>
        /// <value>
        /// <c>null</c> if [support install script] contains no value, <c>true</c> if [support install script]; otherwise, <c>false</c>.
        /// </value>
        /// <remarks>
        /// Obsolete
        /// </remarks>
        [JsonProperty("supportInstallScript")]
        public bool? SupportInstallScript { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [supports integrated game languages].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [supports integrated game languages]; otherwise, <c>false</c>.
        /// </value>
        /// <remarks>
        /// 보이스 언어팩 통합형 빌드 동작방식이 Legacy 처럼 언어팩을 받는 방식이 아닌 조건이 충족되면 게임 실행시키는 방식이면 true.
        /// 통합 vs 분리.
        /// true : 통합.
        /// false : 분리(Legacy).
        /// null/미설정 : 분리(Legacy).
        /// </remarks>
        [JsonProperty("supportsIntegratedGameLanguages")]
        public bool? SupportsIntegratedGameLanguages { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [supports integrated text language pak].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [supports integrated text language pak]; otherwise, <c>false</c>.
        /// </value>
        [JsonProperty("supportsIntegratedTextLanguagePak")]
        public bool? SupportsIntegratedTextLanguagePak { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [supports language pak].
        /// </summary>
        /// <value>
        /// <c>null</c> if [supports language pak] contains no value, <c>true</c> if [supports language pak]; otherwise, <c>false</c>.
        /// </value>
        /// <remarks>
        /// Obsolete
        /// </remarks>
        [JsonProperty("supportsLanguagePak")]
        public bool? SupportsLanguagePak { get; set; }

        /// <summary>
        /// Gets or sets the supports language pak countries.
        /// </summary>
        /// <value>
        /// The supports language pak countries.
        /// </value>
        /// <remarks>
        /// Obsolete
        /// </remarks>
        [JsonProperty("supportsLanguagePakCountries")]
        public string[] SupportsLanguagePakCountries { get; set; }

        /// <summary>
        /// Gets or sets the test roles.
        /// </summary>
        /// <value>
        /// The test roles.
        /// </value>
        [JsonProperty("testRoles")]
        public string[] TestRoles { get; set; }

        /// <summary>
        /// 지원 텍스트 언어 목록
        /// </summary>
        [JsonProperty("textLanguages")]
        public string[] TextLanguages { get; set; }

        /// <summary>
        /// Gets or sets the update server address.
        /// </summary>
        /// <value>
        /// The update server address.
        /// </value>
        [JsonProperty("updateServerAddress")]
        public string UpdateServerAddress { get; set; }

        /// <summary>
        /// 보이스 지원언어 목록 배열
        /// </summary>
        [JsonProperty("voiceLanguages")]
        public string[] VoiceLanguages { get; set; }

        /// <summary>
        ///  설치를 위해 폴더 삭제가 필요할 시 추가경로 삭제기능
        /// </summary>
        /// <value>
        /// 추가 삭제 경로
        /// </value>
        [JsonProperty("additionalUninstallPath")]
        public GameSpecialFolderTemplate AdditionalUninstallPath { get; set; }
    }
}
