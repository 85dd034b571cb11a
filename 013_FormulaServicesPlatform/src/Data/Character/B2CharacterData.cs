/*
 * JSON model of one character record with snake_case keys, covering server, account, race, gender,
 * level, guild and login times. Most fields stay strings as received, level included. The two
 * times are nullable, so absent values stay null. ClassId joins race and gender into one key.
 */
using Newtonsoft.Json;
using System;

namespace Formula.Services.Platform.Data.Character
{
    public class B2CharacterData
    {
        [JsonProperty(PropertyName = "server_id")]
        public string ServerId { get; set; }

        [JsonProperty(PropertyName = "server_name")]
        public string ServerName { get; set; }

        [JsonProperty(PropertyName = "character_id")]
        public string CharacterId { get; set; }

        [JsonProperty(PropertyName = "character_name")]
        public string CharacterName { get; set; }

        [JsonProperty(PropertyName = "account_id")]
        public string AccountId { get; set; }

        [JsonProperty(PropertyName = "race")]
        public string Race { get; set; }

        [JsonProperty(PropertyName = "race_name")]
        public string RaceName { get; set; }

        [JsonProperty(PropertyName = "gender")]
        public string Gender { get; set; }

        [JsonProperty(PropertyName = "gender_name")]
        public string GenderName { get; set; }

        [JsonProperty(PropertyName = "level")]
        public string Level { get; set; }

        [JsonProperty(PropertyName = "guild_id")]
        public string GuildId { get; set; }

        [JsonProperty(PropertyName = "guild_name")]
        public string GuildName { get; set; }

        [JsonProperty(PropertyName = "last_login")]
        public DateTime? LastLogin { get; set; }

        [JsonProperty(PropertyName = "last_logout")]
        public DateTime? LastLogout { get; set; }


        /// <summary>
        /// Example: Race "3" and Gender "1" give "3_1". A null part concatenates as empty, so both
        /// parts null give "_".
        /// </summary>
        public string ClassId => Race + "_" + Gender;
    }
}
