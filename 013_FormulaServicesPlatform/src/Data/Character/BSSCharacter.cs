/*
 * JSON model of one house-based character record: current server, house ID and name, account from
 * "game_account_id", level, latest server, and nullable login and logout times. The latest_server
 * keys map to LastServerId and LastServerName, so the C# names differ from the JSON keys.
 */
using Newtonsoft.Json;
using System;

namespace Formula.Services.Platform.Data.Character
{
    public class BSSCharacter
    {
        [JsonProperty("server_id")]
        public string ServerId { get; set; }

        [JsonProperty("server_name")]
        public string ServerName { get; set; }

        [JsonProperty("house_id")]
        public string HouseId { get; set; }

        [JsonProperty("game_account_id")]
        public string AccountId { get; set; }

        [JsonProperty("house_name")]
        public string HouseName { get; set; }

        [JsonProperty("level")]
        public int? Level { get; set; }

        [JsonProperty("latest_server_id")]
        public string LastServerId { get; set; }

        [JsonProperty("latest_server_name")]
        public string LastServerName { get; set; }

        [JsonProperty("login_time")]
        public DateTime? LoginTime { get; set; }

        [JsonProperty("logout_time")]
        public DateTime? LogoutTime { get; set; }
    }
}
