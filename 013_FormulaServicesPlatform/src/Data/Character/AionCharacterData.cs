/*
 * Holds one game character's profile as read from JSON. Newtonsoft.Json binds each property to the
 * snake_case key named in its attribute, and the type does no work of its own.
 */
using System;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.Character
{
    public class AionCharacterData
    {
        [JsonProperty("level")]
        public int? Level { get; set; }
        [JsonProperty("guild_name")]
        public string GuildName { get; set; }
        [JsonProperty("guild_id")]
        public string GuildId { get; set; }
        [JsonProperty(PropertyName = "gender_name")]
        public string GenderName { get; set; }
        /// <summary>
        /// GenderId is the only plain int id here. A missing gender_id leaves 0 and a JSON null
        /// fails deserialization, while the nullable ids stay null.
        /// </summary>
        [JsonProperty(PropertyName = "gender_id")]
        public int GenderId { get; set; }
        [JsonProperty(PropertyName = "job_name")]
        public string JobName { get; set; }
        [JsonProperty(PropertyName = "job_id")]
        public int? JobId { get; set; }
        [JsonProperty(PropertyName = "race_name")]
        public string RaceName { get; set; }
        [JsonProperty(PropertyName = "race_id")]
        public int? RaceId { get; set; }
        [JsonProperty(PropertyName = "server_name")]
        public string ServerName { get; set; }
        /// <summary>
        /// Guild, server, character and account ids are strings, so they keep the exact text sent
        /// and are never parsed as numbers.
        /// </summary>
        [JsonProperty(PropertyName = "server_id")]
        public string ServerId { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty(PropertyName = "character_id")]
        public string CharacterId { get; set; }
        [JsonProperty(PropertyName = "account_id")]
        public string AccountId { get; set; }
        [JsonProperty(PropertyName = "abyss_rank_name")]
        public string AbyssRankName { get; set; }
        [JsonProperty(PropertyName = "abyss_rank_id")]
        public int? AbyssRankId { get; set; }
        /// <summary>
        /// The login and logout times stay null when their keys are absent or null.
        /// </summary>
        [JsonProperty("last_login_time")]
        public DateTime? LastLoginTime { get; set; }
        [JsonProperty("last_logout_time")]
        public DateTime? LastLogoutTime { get; set;}
    }
}
