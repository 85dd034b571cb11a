/*
 * Holds the Purple Works resource attached to a game: an id, a game name, a store auth token mode
 * and a list of OAuth entries.
 */
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.PurpleConsole.Resources
{
    /// <summary>
    /// Purple Works 에서 제공한 정보를 저장합니다.
    /// </summary>
    public class PurpleWorksResource
    {
        /// <summary>
        /// GroupId is filled from the JSON gameId field, not from a field named groupId.
        /// </summary>
        [JsonProperty("gameId")]
        public string GroupId { get; set; }
        
        [JsonProperty("gameName")]
        public string GameName { get; set; }
        
        [JsonProperty("storeAuthTokenMode")]
        public string StoreAuthTokenMode { get; set; }
        
        [JsonProperty("ncOauthV2")]
        public NcOAuthV2[] NcOAuth { get; set; }
    }
}
