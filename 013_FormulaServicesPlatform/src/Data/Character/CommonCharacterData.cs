/*
 * JSON model of a basic character record: account, character ID and name, server ID and name, and
 * nullable login and logout times. Every key is snake_case, and every ID is kept as a string.
 */
using Newtonsoft.Json;
using System;

namespace Formula.Services.Platform.Data.Character
{
    public class CommonCharacterData
    {
        [JsonProperty("account_id")]
        public string AccountId { get; set; }

        [JsonProperty("character_id")]
        public string CharacterId { get; set; }

        [JsonProperty("character_name")]
        public string CharacterName { get; set; }

        [JsonProperty("login_time")]
        public DateTime? LoginTime { get; set; }

        [JsonProperty("logout_time")]
        public DateTime? LogoutTime { get; set; }

        [JsonProperty("server_id")]
        public string ServerId { get; set; }

        [JsonProperty("server_name")]
        public string ServerName { get; set; }
    }
}
