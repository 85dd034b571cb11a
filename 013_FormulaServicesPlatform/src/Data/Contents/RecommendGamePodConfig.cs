/*
 * Holds the recommended game pods; StringTitleToGamePodCollectionConverter turns their JSON into
 * LegacyGamePod values.
 */
using Formula.Services.Platform.Converters;
using Formula.Data.Game;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.Contents
{
    public class RecommendGamePodConfig
    {
        [JsonConverter(typeof(StringTitleToGamePodCollectionConverter))]
        public LegacyGamePod[] GamePods { get; set; }
    }
}
