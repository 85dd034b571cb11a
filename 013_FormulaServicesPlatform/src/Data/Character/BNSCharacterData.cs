/*
 * JSON model of one character record with snake_case keys. Server ID, character ID and level are
 * nullable ints, and the playing flag and registration time are nullable too. Class comes both as
 * a code and as a display name. Absent fields stay null.
 */
using Newtonsoft.Json;
using System;

namespace Formula.Services.Platform.Data.Character
{
    public class BNSCharacterData
    {
        [JsonProperty("playing")]
        public bool? Playing { get; set; }

        [JsonProperty("registration_time")]
        public DateTime? RegistrationTime { get; set; }

        [JsonProperty("account_id")]
        public string AccountId { get; set; }

        [JsonProperty("server_id")]
        public int? ServerId { get; set; }

        [JsonProperty("server_name")]
        public string ServerName { get; set; }

        [JsonProperty("id")]
        public int? Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("class")]
        public string Class { get; set; }

        [JsonProperty("class_name")]
        public string ClassName { get; set; }

        [JsonProperty("level")]
        public int? Level { get; set; }

        [JsonProperty("state")]
        public string State { get; set; }
    }
}
