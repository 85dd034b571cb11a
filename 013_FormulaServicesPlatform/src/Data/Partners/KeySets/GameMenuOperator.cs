/*
 * Holds four small setting groups for a game, each bound from camelCase keys. They cover the
 * developer exit delay and manufacturer type, the operator image paths and EULA file, the
 * developer account rules and legacy pod, and a marketing popup switch. Nullable members stay null
 * when their keys are absent.
 */
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.Partners.KeySets
{
    public class GameCommonDeveloper
    {
        [JsonProperty("exitingDelay")]
        public int? ExitingDelay { get; set; }
        [JsonProperty("manufacturerType")]
        public string ManufacturerType { get; set; }
    }

    public class GameCommonOperator
    {
        /// <summary>
        /// AllGameImage is read through AddUriParameterConverter, which Newtonsoft.Json constructs
        /// with the string argument given in the attribute. The other image paths bind directly.
        /// </summary>
        [JsonProperty("allGameImage")]
        [JsonConverter(typeof(Converters.AddUriParameterConverter), "?format=webp")]
        public string AllGameImage { get; set; }
        [JsonProperty("eulaFile")]
        public string EulaFile { get; set; }
        [JsonProperty("gameCardImage")]
        public string GameCardImage { get; set; }
        [JsonProperty("gameMenuImage")]
        public string GameMenuImage { get; set; }
        [JsonProperty("icoGameImage")]
        public string IcoGameImage { get; set; }
        [JsonProperty("installGameImage")]
        public string InstallGameImage { get; set; }
        [JsonProperty("isDisplayableBackgroundImage")]
        public bool? IsDisplayableBackgroundImage { get; set; }
        [JsonProperty("multiGameImage")]
        public string MultiGameImage { get; set; }
        [JsonProperty("notiGameImage")]
        public string NotiGameImage { get; set; }
    }


    public class GameCustomDeveloper
    {
        [JsonProperty("availableAccountMarketType")]
        public string AvailableAccountMarketType { get; set; }
        [JsonProperty("disallowAccountTypes")]
        public string[] DisallowAccountTypes { get; set; }
        /// <summary>
        /// LegacyGamePod is a plain string here, unlike AdvertisementItemInfo.GamePod, which goes
        /// through a converter.
        /// </summary>
        [JsonProperty("legacyGamePod")]
        public string LegacyGamePod { get; set; }
    }

    public class GameMarketingOperator
    {
        [JsonProperty("usePurpleLiveAdPopup")]
        public bool? UsePurpleLiveAdPopup { get; set; }
    }
}
