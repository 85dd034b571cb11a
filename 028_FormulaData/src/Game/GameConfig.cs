/*
 * Holds one game's launcher settings as an object that Json.NET builds through the annotated
 * constructor. The constructor copies each JSON value into a property and normalizes a few values
 * on the way. Display rating ages are sorted or defaulted, and the build title and billing get
 * fallbacks. The integrated-languages flag is kept only when the language settings agree. Several
 * booleans and the account market type take a set value when their key is missing from the JSON,
 * and lookups by app id or app group code go to the two NpAppInfos collections.
 */
using Formula.Core.Extensions;
using Formula.Data.Models;
using Formula.Domain;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using GameRegion = Formula.Data.Models.GameRegion;

namespace Formula.Data.Game
{
    /// <summary>
    /// Serves as both IGameConfig and ISoltaLorSetting from one set of properties; GameConfigParser
    /// creates instances by deserializing one merged JSON object per game.
    /// </summary>
    public class GameConfig : IGameConfig, ISoltaLorSetting
    {
        /// <summary>
        /// Json.NET matches JSON keys to these parameter names; a parameter whose key is absent
        /// receives its type's default (null, zero or false) unless the matching property carries
        /// DefaultValue with Populate handling.
        /// </summary>
        [JsonConstructor]
        public GameConfig(MaintenanceAppConfigType appConfigType,
                          string appConfigVersion,
                          GamePods gamePod,
                          GameInstallerType gameInstallerType,
                          string downloadFolder,
                          GameRatingSystem gameRatingSystem,
                          int gameRatingAge,
                          int[] gameDisplayRatingAges,
                          string appUri,
                          NpAppInfos appGroupCodes,
                          string gamePodTitle,
                          string buildTitle,
                          string serverTitle,
                          bool supportsPurpleOn,
                          bool requireRegistryMigration,
                          DetailBinaryType gameBinaryType,
                          AppLanguage defaultTextLanguage,
                          AppLanguage defaultVoiceLanguage,
                          IEnumerable<AppLanguage> textLanguages,
                          IEnumerable<AppLanguage> voiceLanguages,
                          bool supportsIntegratedGameLanguages,
                          GameBuildType gameBuildType,
                          string gameId,
                          string updateServerAddress,
                          CompanyId updateServerCompanyId,
                          NpAppInfos appIds,
                          GameConfigUris gameConfigUris,
                          MyRoles[] testRoles,
                          Locale[] supportsLanguagePakCountries,
                          bool supportsLanguagePak,
                          PublisherType publisherType,
                          ManufacturerType manufacturerType,
                          bool showMultiplayButton,
                          int multiplayMaxCount,
                          int exitingDelay,
                          UpdateAgentType updateAgentType,
                          PackageRequirement[] packageRequirements,
                          GamePolicyType gamePolicyType,
                          bool updateLargeCapacity,
                          GameGlobalBuildScope gameGlobalBuildScope,
                          bool isVisible,
                          MyRoles[] maintenanceRoles,
                          MyRoles[] validFilesRoles,
                          MyRoles[] accessRoles,
                          IList<string> characterUris,
                          string programName,
                          bool disableMaintenanceTime,
                          bool useGameExecutionInfo,
                          bool supportsLastPresence,
                          AccountMarketType playableAccountMarketType,
                          AgeApplyMode ageValidationMode,
                          AgeApplyMode gamePassingArgumentAgeMode,
                          GameUninstallConfig gameUninstallConfig,
                          GameSettingConfig gameSettingConfig,
                          string licenseFileName,
                          IEnumerable<GameRegion> gameRegions,
                          long releaseDate,
                          Billing billing,
                          string lobbyUri,
                          bool useMaintenancePushSetting,
                          string playableUserCredentialCode,
                          EulaType eulaType,
                          SpecialFolderPath packageGameSaveFolderPath,
                          bool useController,
                          bool isDisplayableBackgroundImage,
                          bool showNewGameBuild,
                          string assetDirectory,
                          string imageFeature)
        {
            AppConfigType = appConfigType;
            AppConfigVersion = appConfigVersion;
            GamePod = gamePod;
            GameInstallerType = gameInstallerType;
            DownloadFolder = downloadFolder;
            GameRatingSystem = gameRatingSystem;
            GameRatingAge = gameRatingAge;
            // Null or empty input falls back to a sequence built from gameRatingAge alone;
            // otherwise the ages are copied in descending order, so [12, 18, 15] becomes [18, 15,
            // 12] and the highest age comes first.
            GameDisplayRatingAges = gameDisplayRatingAges != null && gameDisplayRatingAges.Length != 0 ?
                    gameDisplayRatingAges.OrderByDescending(x => x).ToArray() :
                    gameRatingAge.ToEnumerable().ToArray();
            AppUri = appUri;
            AppGroupCodes = appGroupCodes;
            GamePodTitle = gamePodTitle;
            // A null or empty build title falls back to the pod title, so BuildTitle ends up null
            // or empty only when gamePodTitle is as well.
            BuildTitle = !string.IsNullOrEmpty(buildTitle) ? buildTitle : gamePodTitle;
            ServerTitle = serverTitle;
            SupportsPurpleOn = supportsPurpleOn;
            RequireRegistryMigration = requireRegistryMigration;
            GameBinaryType = gameBinaryType;
            DefaultTextLanguage = defaultTextLanguage;
            DefaultVoiceLanguage = defaultVoiceLanguage;
            TextLanguages = textLanguages;
            VoiceLanguages = voiceLanguages;
            // This must stay after the four language assignments above, because
            // ValidateIntegratedGameLanguages reads those properties rather than the parameters;
            // called earlier, it would see default values and null lists and return false.
            SupportsIntegratedGameLanguages = ValidateIntegratedGameLanguages(supportsIntegratedGameLanguages);
            GameBuildType = gameBuildType;
            GameId = gameId;
            UpdateServerAddress = updateServerAddress;
            UpdateServerCompanyId = updateServerCompanyId;
            AppIds = appIds;
            GameConfigUris = gameConfigUris;
            TestRoles = testRoles;
            SupportsLanguagePakCountries = supportsLanguagePakCountries;
            SupportsLanguagePak = supportsLanguagePak;
            ShowMultiplayButton = showMultiplayButton;
            MultiplayMaxCount = multiplayMaxCount;
            ExitingDelay = exitingDelay;
            GamePolicyType = gamePolicyType;
            PublisherType = publisherType;
            ManufacturerType = manufacturerType;
            UpdateAgentType = updateAgentType;
            PackageRequirements = packageRequirements;
            UpdateLargeCapacity = updateLargeCapacity;
            GameGlobalBuildScope = gameGlobalBuildScope;
            IsVisible = isVisible;
            MaintenanceRoles = maintenanceRoles;
            ValidFilesRoles = validFilesRoles;
            AccessRoles = accessRoles;
            CharacterUris = characterUris;
            ProgramName = programName;
            DisableMaintenanceTime = disableMaintenanceTime;
            UseGameExecutionInfo = useGameExecutionInfo;
            SupportsLastPresence = supportsLastPresence;
            PlayableAccountMarketType = playableAccountMarketType;
            AgeValidationMode = ageValidationMode;
            GamePassingArgumentAgeMode = gamePassingArgumentAgeMode;
            GameUninstallConfig = gameUninstallConfig;
            GameSettingConfig = gameSettingConfig;
            LicenseFileName = licenseFileName;
            GameRegions = gameRegions;
            ReleaseDate = releaseDate;
            // A missing billing section becomes a Billing with purchase type NC and no internet
            // cafe charge, so Billing is never null once the constructor returns.
            Billing = billing ?? new Billing() { GamePurchaseType = GamePurchaseType.NC, SupportsInternetCafeCharge = false };
            LobbyUri = lobbyUri;
            UseMaintenancePushSetting = useMaintenancePushSetting;
            PlayableUserCredentialCode = playableUserCredentialCode;
            EulaType = eulaType;
            PackageGameSaveFolderPath = packageGameSaveFolderPath;
            UseController = useController;
            IsDisplayableBackgroundImage = isDisplayableBackgroundImage;
            ShowNewGameBuild = showNewGameBuild;
            AssetDirectory = assetDirectory;
            ImageFeature = imageFeature;
        }

        public PublisherType PublisherType { get; }
        public ManufacturerType ManufacturerType { get; }

        /// <summary>
        /// With Populate handling, Json.NET supplies true when the JSON has no updateLargeCapacity
        /// key instead of the bool default false; the same pair of attributes on the properties
        /// below gives each its own default.
        /// </summary>
        [DefaultValue(true)]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
        public bool UpdateLargeCapacity { get; }
        public string DownloadFolder { get; }

        [DefaultValue(true)]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
        public bool ShowMultiplayButton { get; }
        public int MultiplayMaxCount { get; }
        public int ExitingDelay { get; }
        public GamePolicyType GamePolicyType { get; }
        public MaintenanceAppConfigType AppConfigType { get; }
        public string AppConfigVersion { get; }
        public bool SupportsPurpleOn { get; }
        public bool RequireRegistryMigration { get; }
        public GamePods GamePod { get; }
        public GameInstallerType GameInstallerType { get; }
        public GameRatingSystem GameRatingSystem { get; }
        public int GameRatingAge { get; }
        public int[] GameDisplayRatingAges { get; }
        public string AppUri { get; }
        public string GamePodTitle { get; }
        public string BuildTitle { get; }
        public string ServerTitle { get; }
        public DetailBinaryType GameBinaryType { get; }
        public AppLanguage DefaultTextLanguage { get; }
        public AppLanguage DefaultVoiceLanguage { get; }
        public IEnumerable<AppLanguage> TextLanguages { get; }
        public IEnumerable<AppLanguage> VoiceLanguages { get; }
        /// <summary>
        /// True only when ValidateIntegratedGameLanguages accepted the language settings, not
        /// merely because the JSON asked for it.
        /// </summary>
        public bool SupportsIntegratedGameLanguages { get; }
        public GameBuildType GameBuildType { get; }
        public GameConfigUris GameConfigUris { get; }
        public bool SupportsLanguagePak { get; }
        public string GameId { get; }
        public string UpdateServerAddress { get; }
        public CompanyId UpdateServerCompanyId { get; }
        public MyRoles[] TestRoles { get; }
        public Locale[] SupportsLanguagePakCountries { get; }
        public UpdateAgentType UpdateAgentType { get; }
        public PackageRequirement[] PackageRequirements { get; }
        public GameGlobalBuildScope GameGlobalBuildScope { get; }

        [DefaultValue(true)]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
        public bool IsVisible { get; }
        public MyRoles[] MaintenanceRoles { get; }
        public MyRoles[] ValidFilesRoles { get; }
        public MyRoles[] AccessRoles { get; }
        public IList<string> CharacterUris { get; }
        public string ProgramName { get; }
        public bool DisableMaintenanceTime { get; }
        public bool UseGameExecutionInfo { get; }

        [DefaultValue(true)]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
        public bool SupportsLastPresence { get; }

        /// <summary>
        /// A missing playableAccountMarketType key is filled with International through the same
        /// Populate handling.
        /// </summary>
        [DefaultValue(AccountMarketType.International)]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
        public AccountMarketType PlayableAccountMarketType { get; }
        public string PlayableUserCredentialCode { get; }
        public AgeApplyMode AgeValidationMode { get; }
        public AgeApplyMode GamePassingArgumentAgeMode { get; }
        public string LicenseFileName { get; }
        public IEnumerable<GameRegion> GameRegions { get; }
        public GameUninstallConfig GameUninstallConfig { get; }
        public GameSettingConfig GameSettingConfig { get; }
        public long ReleaseDate { get; }
        public Billing Billing { get; }
        public string LobbyUri { get; }
        public EulaType EulaType { get; }
        public NpAppInfos AppIds { get; }
        public NpAppInfos AppGroupCodes { get; }

        [DefaultValue(true)]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
        public bool UseMaintenancePushSetting { get; }
        public SpecialFolderPath PackageGameSaveFolderPath { get; }
        public bool UseController { get; }

        [DefaultValue(true)]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
        public bool IsDisplayableBackgroundImage { get; }
        
        /// <summary>
        /// Unlike the other properties, these three have public setters, so their values can be
        /// changed after deserialization.
        /// </summary>
        public bool ShowNewGameBuild { get; set; }
        public string AssetDirectory { get; set; }
        public string ImageFeature { get; set; }

        /// <summary>
        /// Null and empty ids are both rejected with ArgumentNullException before the lookup;
        /// otherwise the answer comes from AppIds.HasAppInfo.
        /// </summary>
        public bool HasAppId(string appId)
        {
            if (string.IsNullOrEmpty(appId))
                throw new ArgumentNullException(nameof(appId));

            return AppIds.HasAppInfo(appId);
        }

        /// <summary>
        /// Same guard as HasAppId, but the lookup runs against AppGroupCodes, a separate NpAppInfos
        /// set filled from the appGroupCodes key.
        /// </summary>
        public bool HasAppGroupCode(string appGroupCode)
        {
            if (string.IsNullOrEmpty(appGroupCode))
                throw new ArgumentNullException(nameof(appGroupCode));

            return AppGroupCodes.HasAppInfo(appGroupCode);
        }

        /// <summary>
        /// Keeps the requested flag only when integration is consistent: both default languages
        /// must be equal, and the text and voice lists must hold the same languages, compared as
        /// sets so order and duplicates do not matter.
        /// </summary>
        private bool ValidateIntegratedGameLanguages(bool supportsIntegratedGameLanguages)
        {
            // Any single failing condition yields false; for example text {A, B} with voice {B, A}
            // passes, but voice {A} fails because B remains in
            // TextLanguages.Except(VoiceLanguages). The null checks come first because Except
            // throws on a null sequence.
            if (!supportsIntegratedGameLanguages
                || DefaultTextLanguage != DefaultVoiceLanguage
                || TextLanguages == null
                || VoiceLanguages == null
                || TextLanguages.Except(VoiceLanguages).Any()
                || VoiceLanguages.Except(TextLanguages).Any())
            {
                return false;
            }

            return true;
        }
    }
}
