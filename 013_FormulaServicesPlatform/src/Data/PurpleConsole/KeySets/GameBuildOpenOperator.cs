namespace Formula.Services.Platform.Data.PurpleConsole.KeySets
{
    using Newtonsoft.Json;

    /// <summary>
    /// Game 오픈 운영정보.
    /// </summary>
    public class GameBuildOpenOperator
    {
        /// <summary>
        /// Gets or sets a value indicating whether this instance is release beta. Operator->GameBuildOpenOperator->[DOWNLOAD] 항목 기준
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is release beta; otherwise, <c>false</c>.
        /// </value>
        [JsonProperty("isRelease")]
        public bool? IsRelease { get; set; }
    }
}
