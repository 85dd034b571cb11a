/*
 * JSON model of one character record: account from "game_account_id", character ID and name,
 * server ID and name, level, and nullable last login, last logout and join dates. Level and all
 * the times are nullable, so absent keys stay null.
 */
using Newtonsoft.Json;
using System;

namespace Formula.Services.Platform.Data.Character
{
    public class TLCharacter
    {
        [JsonProperty("game_account_id")]
        public string AccountId { get; set; }

        [JsonProperty("character_id")]
        public string CharacterId { get; set; }

        [JsonProperty("character_name")]
        public string CharacterName { get; set; }

        [JsonProperty("server_id")]
        public string ServerId { get; set; }

        [JsonProperty("server_name")]
        public string ServerName { get; set; }

        [JsonProperty("level")]
        public int? Level { get; set; }

        [JsonProperty("last_login")]
        public DateTime? LastLogin { get; set; }

        [JsonProperty("last_logout")]
        public DateTime? LastLogout { get; set; }

        [JsonProperty("join_date")]
        public DateTime? JoinDate { get; set; }
    }
}
