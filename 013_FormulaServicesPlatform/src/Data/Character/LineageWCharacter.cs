/*
 * JSON model of one character record with numeric class, gender, level and alignment, experience
 * as a nullable percentage, and nullable creation, login and logout times. ClassId combines class
 * and gender in the same form as LineageMCharacterData.
 */
using Newtonsoft.Json;
using System;

namespace Formula.Services.Platform.Data.Character
{
    public class LineageWCharacter
    {
        [JsonProperty("account_id")]
        public string AccountId { get; set; }

        [JsonProperty("character_id")]
        public string CharacterId { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("game_class")]
        public int? GameClass { get; set; }

        [JsonProperty("gender")]
        public int? Gender { get; set; }

        [JsonProperty("server_id")]
        public string ServerId { get; set; }

        [JsonProperty("server_name")]
        public string ServerName { get; set; }

        [JsonProperty("level")]
        public int? Level { get; set; }

        [JsonProperty("experience_percentage")]
        public double? ExperiencePercentage { get; set; }

        [JsonProperty("alignment")]
        public int? Alignment { get; set; }

        [JsonProperty("create_time")]
        public DateTime? CreateTime { get; set; }

        /// <summary>
        /// These JSON keys end in _date while the properties end in Time, and both hold full
        /// DateTime values.
        /// </summary>
        [JsonProperty("last_login_date")]
        public DateTime? LastLoginTime { get; set; }

        [JsonProperty("last_logout_date")]
        public DateTime? LastLogoutTime { get; set; }

        /// <summary>
        /// Example: GameClass 5 with a null Gender gives "5_".
        /// </summary>
        public string ClassId => $"{GameClass}_{Gender}";
    }
}
