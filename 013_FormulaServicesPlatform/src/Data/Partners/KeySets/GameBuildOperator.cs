/*
 * Binds a game build's operator settings from camelCase JSON: launch arguments, ban codes, billing
 * and cloud info, languages, rating, package requirements and feature switches. Flags and counts
 * are nullable, so an absent key stays null and callers can tell it apart from an explicit false
 * or 0. Arrays and the nested KeyTemplates objects also stay null when absent.
 */
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.Partners.KeySets
{
    public class GameBuildOperator
    {
        [JsonProperty("arguments")]
        public string Arguments { get; set; }
        /// <summary>
        /// Ban codes are plain integers, and nothing here checks or maps them.
        /// </summary>
        [JsonProperty("banCodes")]
        public int[] BanCodes { get; set; }
        [JsonProperty("billing")]
        public KeyTemplates.BillingInfoTemplate BillingInfo { get; set; }
        [JsonProperty("cloudInfo")]
        public KeyTemplates.CloudInfoTemplate CloudInfo { get; set; }
        [JsonProperty("defaultTextLanguage")]
        public string DefaultTextLanguage { get; set; }
        [JsonProperty("defaultVoiceLanguage")]
        public string DefaultVoiceLanguage { get; set; }
        [JsonProperty("downloadFolder")]
        public string DownloadFolder { get; set; }
        [JsonProperty("gameBinaryType")]
        public string GameBinaryType { get; set; }
        /// <summary>
        /// Rating age and multiplay count are nullable ints, null when the key is absent or JSON
        /// null.
        /// </summary>
        [JsonProperty("gameRatingAge")]
        public int? GameRatingAge { get; set; }
        [JsonProperty("gameRatingSystem")]
        public string GameRatingSystem { get; set; }
        [JsonProperty("minimumRequiredWindowsVersion")]
        public string MinimumRequiredWindowsVersion { get; set; }
        [JsonProperty("multiplayMaxCount")]
        public int? MultiplayMaxCount { get; set; }
        /// <summary>
        /// Each requirement item is a PackageRequirementItemTemplate, kept in the order of the JSON
        /// array.
        /// </summary>
        [JsonProperty("packageRequirements")]
        public KeyTemplates.PackageRequirementItemTemplate[] PackageRequirements { get; set; }
        [JsonProperty("policyValidators")]
        public string[] PolicyValidators { get; set; }
        [JsonProperty("programName")]
        public string ProgramName { get; set; }
        /// <summary>
        /// Each bool? switch keeps three states: true, false, or null when the key is absent.
        /// </summary>
        [JsonProperty("showNewBenchmark")]
        public bool? ShowNewBenchmark { get; set; }
        [JsonProperty("showNewGameBuild")]
        public bool? ShowNewGameBuild { get; set; }
        [JsonProperty("supportInstallScript")]
        public bool? SupportInstallScript { get; set; }
        [JsonProperty("supportsIntegratedGameLanguages")]
        public bool? SupportsIntegratedGameLanguages { get; set; }
        [JsonProperty("supportsIntegratedTextLanguagePak")]
        public bool? SupportsIntegratedTextLanguagePak { get; set; }
        [JsonProperty("supportsLanguagePak")]
        public bool? SupportsLanguagePak { get; set; }
        [JsonProperty("supportsLanguagePakCountries")]
        public string[] SupportsLanguagePakCountries { get; set; }
        [JsonProperty("testRoles")]
        public string[] TestRoles { get; set; }
        [JsonProperty("textLanguages")]
        public string[] TextLanguages { get; set; }
        /// <summary>
        /// The update server address is an unparsed string, not a Uri.
        /// </summary>
        [JsonProperty("updateServerAddress")]
        public string UpdateServerAddress { get; set; }
        [JsonProperty("useBenchmark")]
        public bool? UseBenchmark { get; set; }
        [JsonProperty("voiceLanguages")]
        public string[] VoiceLanguages { get; set; }
        /// <summary>
        /// A single GameSpecialFolderTemplate, not an array, read from additionalUninstallPath.
        /// </summary>
        [JsonProperty("additionalUninstallPath")]
        public KeyTemplates.GameSpecialFolderTemplate AdditionalUninstallPath { get; set; }
    }
}
