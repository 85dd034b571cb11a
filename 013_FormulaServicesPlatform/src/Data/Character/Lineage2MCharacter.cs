/*
 * JSON model of one character record whose class comes from a class card with an ID, a name and an
 * awake grade. It also holds level, clan ID, and nullable creation, login and logout times.
 * ClassId exposes the card ID, so this model offers the same ClassId property as the other
 * character models.
 */
using Newtonsoft.Json;
using System;

namespace Formula.Services.Platform.Data.Character
{
    public class Lineage2MCharacter
    {
        [JsonProperty("server_id")]
        public string ServerId { get; set; }

        [JsonProperty("server_name")]
        public string ServerName { get; set; }

        [JsonProperty("character_id")]
        public string CharacterId { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "class_card_id")]
        public string ClassCardId { get; set; }

        [JsonProperty(PropertyName = "class_card_name")]
        public string ClassCardName { get; set; }

        [JsonProperty(PropertyName = "class_card_awake_grade")]
        public int? ClassCardAwakeGrade { get; set; }

        [JsonProperty("login_time")]
        public DateTime? LoginTime { get; set; }

        [JsonProperty("logout_time")]
        public DateTime? LogoutTime { get; set; }

        [JsonProperty("level")]
        public int? Level { get; set; }

        [JsonProperty("create_time")]
        public DateTime? CreateTime { get; set; }

        [JsonProperty("clan_id")]
        public string ClanId { get; set; }


        /// <summary>
        /// Returns ClassCardId unchanged, including null.
        /// </summary>
        public string ClassId => ClassCardId;
    }
}
