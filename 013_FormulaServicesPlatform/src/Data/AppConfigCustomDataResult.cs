/*
 * JSON shape of app configuration custom data: a play status and a release date read as an ISO
 * 8601 string.
 */
namespace Formula.Services.Platform.Data
{
    #region Using Directives
    using Converters;
    using Formula.Data.GameServices;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System;

    #endregion
    
    public class AppConfigCustomDataResult
    {
        #region Public Properties

        [JsonProperty("play_status")]
        public PlayStatus PlayStatus { get; set; }

        /// <summary>
        /// Nullable, so a missing or null release_date stays null.
        /// </summary>
        [JsonProperty("release_date")]
        [JsonConverter(typeof(IsoDateTimeConverter))]
        public DateTime? ReleaseDate { get; set; }
        #endregion
    }
}
