/*
 * JSON model of one player record keyed by "player_id", with portrait and frame IDs and nullable
 * login and logout times. ServerId is a non-nullable int, so a missing server_id leaves 0, and a
 * JSON null makes deserialization fail. Level and CreateTime are kept as raw strings.
 */
using Newtonsoft.Json;
using System;

namespace Formula.Services.Platform.Data.Character
{
    public class JourneyCharacterData
    {
        [JsonProperty("account_id")]
        public string AccountId { get; set; }

        [JsonProperty("player_id")]
        public string PlayerId { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("server_id")]
        public int ServerId { get; set; }

        [JsonProperty("server_name")]
        public string ServerName { get; set; }

        [JsonProperty("level")]
        public string Level { get; set; }

        [JsonProperty("portrait_id")]
        public string PortraitId { get; set; }

        [JsonProperty("frame_id")]
        public string FrameId { get; set; }

        [JsonProperty("create_time")]
        public string CreateTime { get; set; }

        [JsonProperty("last_login_time")]
        public DateTime? LastLoginTime { get; set; }

        [JsonProperty("last_logout_time")]
        public DateTime? LastLogoutTime { get; set; }
    }
}
