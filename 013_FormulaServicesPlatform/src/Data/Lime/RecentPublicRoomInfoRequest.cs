/*
 * Request body that sends AppGroupCode under the game_code key.
 */
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.Lime
{
    public sealed class RecentPublicRoomInfoRequest
    {
        [JsonProperty("game_code")]
        public string AppGroupCode { get; set; }
    }
}
