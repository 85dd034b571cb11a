/*
 * JSON model of one character record with numeric gender, race and class IDs, a class name string,
 * level, and nullable creation, login and logout dates. The IDs and level are nullable ints, so a
 * missing or null key leaves them null rather than zero. Account, character and server IDs stay
 * strings.
 */
using Newtonsoft.Json;
using System;

namespace Formula.Services.Platform.Data.Character
{
    public class Lineage2CharacterData
    {
        [JsonProperty("account_id")]
        public string AccountId { get; set; }

        [JsonProperty("character_id")]
        public string CharacterId { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("server_id")]
        public string ServerId { get; set; }

        [JsonProperty("server_name")]
        public string ServerName { get; set; }

        [JsonProperty("gender")]
        public int? Gender { get; set; }

        [JsonProperty(PropertyName = "race_id")]
        public int? RaceId { get; set; }

        [JsonProperty("class_id")]
        public int? ClassId { get; set; }

        [JsonProperty("class")]
        public string Class { get; set; }

        [JsonProperty("level")]
        public int? Level { get; set; }

        [JsonProperty("create_date")]
        public DateTime? CreateDate { get; set; }

        [JsonProperty("login_date")]
        public DateTime? LoginDate { get; set; }

        [JsonProperty("logout_date")]
        public DateTime? LogoutDate { get; set; }
    }
}
