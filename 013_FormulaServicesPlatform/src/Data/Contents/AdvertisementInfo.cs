/*
 * Describes an advertisement popup: one location and rolling time shared by an array of items,
 * each with its own image, text, link and game pod.
 */
using Formula.Data.Game;
using Formula.Data.Menu;
using Formula.View.Core;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.Contents
{
    public class AdvertisementInfo
    {
        public string          LogDKey              { get; set; }
        /// <summary>
        /// These properties have no JsonProperty names, so their JSON keys follow the serializer
        /// settings in use.
        /// </summary>
        public int             RollingTime          { get; set; }
        public PopupWindowLocation Location         { get; set; }
        public AdvertisementItemInfo[] AdvertisementItems { get; set; }
    }

    public class AdvertisementItemInfo
    {
        public bool IsICafeOnly { get; set; }
        /// <summary>
        /// GamePod is read through StringTitleToGamePodConverter rather than bound directly.
        /// </summary>
        [JsonConverter(typeof(Converters.StringTitleToGamePodConverter))]
        public LegacyGamePod GamePod    { get; set; }
        public string        LogDKey    { get; set; }
        public string        ImageUri   { get; set; }
        public string        Text       { get; set; }
        public string        OpenUri    { get; set; }
        public LinkType      LinkType   { get; set; }
        public bool          IsSetSSO   { get; set; }
    }
}
