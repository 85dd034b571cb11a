/*
 * JSON model of one character record with numeric class, gender, level and alignment, nested clan
 * data, a deleted flag, and nullable creation, login and logout dates. Every numeric field and
 * flag is nullable, so missing keys stay null. ClassId builds one combined key from class and
 * gender.
 */
using Newtonsoft.Json;
using System;

namespace Formula.Services.Platform.Data.Character
{
    public class LineageMCharacterData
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

        [JsonProperty("alignment")]
        public int? Alignment { get; set; }

        [JsonProperty("create_date")]
        public DateTime? CreateDate { get; set; }

        [JsonProperty("last_login_date")]
        public DateTime? LastLoginDate { get; set; }

        [JsonProperty("last_logout_date")]
        public DateTime? LastLogoutDate { get; set; }

        [JsonProperty("clan")]
        public LineageMCharacterClanData Clan { get; set; }

        [JsonProperty("deleted")]
        public bool? Deleted { get; set; }


        /// <summary>
        /// Example: GameClass 2 and Gender 1 give "2_1". A null part formats as empty, so both
        /// parts null give "_".
        /// </summary>
        public string ClassId => $"{GameClass}_{Gender}";
    }
}
