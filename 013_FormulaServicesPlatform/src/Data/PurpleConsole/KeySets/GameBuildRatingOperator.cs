namespace Formula.Services.Platform.Data.PurpleConsole.KeySets
{
    using Newtonsoft.Json;

    /// <summary>
    /// Game Rating Operator
    /// </summary>
    public class GameBuildRatingOperator
    {
        /// <summary>
        /// 등급값만 나타내주는 separator
        /// </summary>
        public const char RatingSeparator = '#';

        /// <summary>
        /// rating age 값 parsing 용 separator
        /// </summary>
        public const char AgeSeparator = ',';

        /// <summary>
        /// rating system 노출 여부 판단
        /// </summary>
        [JsonProperty("gameRatingSystem")]
        public string GameRatingSystem { get; set; }
    }
}
