/*
 * JSON model of one character record with nullable numeric gender, class ID and level, a class
 * name, experience kept as a string, and nullable creation and "leave_date" times. It has no login
 * or logout time, so LeaveDate is the only time after creation.
 */
using Newtonsoft.Json;
using System;

namespace Formula.Services.Platform.Data.Character
{
    public class LineageCharacterData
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

        [JsonProperty("class_id")]
        public int? ClassId { get; set; }

        [JsonProperty("class")]
        public string Class { get; set; }

        [JsonProperty("create_date")]
        public DateTime? CreateDate { get; set; }

        [JsonProperty("level")]
        public int? Level { get; set; }

        [JsonProperty("exp")]
        public string Exp { get; set; }

        [JsonProperty("leave_date")]
        public DateTime? LeaveDate { get; set; }
    }
}
