/*
 * Wraps the recommended game codes read from the "games" property.
 */
namespace Formula.Services.Platform.Data.Contents
{
    using Newtonsoft.Json;

    public sealed class RecommendGamesContentInfo
    {
        [JsonProperty("games")]
        public RecommendGameCodeInfo Info { get; set; }
    }
}
