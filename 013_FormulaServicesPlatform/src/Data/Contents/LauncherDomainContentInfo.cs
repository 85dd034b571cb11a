namespace Formula.Services.Platform.Data.Contents
{
    using Formula.Data;
    using Newtonsoft.Json;

    /// <summary>
    /// Launcher domain content info.
    /// </summary>
    public class LauncherDomainContentInfo
    {
        /// <summary>
        /// Gets or sets the uri patterns.
        /// </summary>
        [JsonProperty("internalBrowsingUriPatterns")]
        public string[] InternalBrowsingUriPatterns { get; set; }
    }
}
