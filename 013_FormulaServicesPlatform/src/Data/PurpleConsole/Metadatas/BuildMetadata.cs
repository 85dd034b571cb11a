/*
 * Deserializes the _metadata key set of a build: its name and localized name, channel, status and
 * source strings, the ids that tie the build to apps and games, a list of services, and an
 * optional registration date.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Formula.Services.Platform.Data.PurpleConsole.Metadatas
{
    public class BuildMetadata
    {
        [JsonProperty("name")]
        public string Name { get; set; }
        
        /// <summary>
        /// L10NName carries its own converter, so l10n_name is read into a default name plus a
        /// dictionary keyed by language code.
        /// </summary>
        [JsonProperty("l10n_name")]
        public L10NName L10NName { get; set; }
        
        [JsonProperty("channel_type")]
        public string ChannelType { get; set; }
        
        [JsonProperty("channel")]
        public string Channel { get; set; }
        
        [JsonProperty("status")]
        public string Status { get; set; }
        
        [JsonProperty("source")]
        public string Source { get; set; }
        
        [JsonProperty("update_game_id")]
        public string UpdateGameId { get; set; }
        
        [JsonProperty("app_group_code")]
        public string AppGroupCode { get; set; }
        
        [JsonProperty("app_id")]
        public string AppId { get; set; }
        
        [JsonProperty("store_game_id")]
        public string StoreGameId { get; set; }
        
        [JsonProperty("service_app_id")]
        public string ServiceAppId { get; set; }
        
        [JsonProperty("services")]
        public string[] Services { get; set; }
        
        /// <summary>
        /// IsoDateTimeConverter parses registered_date as an ISO 8601 string; the nullable type
        /// lets the property stay null when the field is absent or null.
        /// </summary>
        [JsonProperty("registered_date")]
        [JsonConverter(typeof(IsoDateTimeConverter))]
        public DateTime? RegisteredDate { get; set; }
    }
}
