/*
 * One notification about a game and user, mapped field by field from snake_case JSON. AccountType
 * is not kept as text: the user_credential_code value passes through
 * UserCredentialCodeToAccountTypeConverter, which turns it into an AccountType. Time and ErrorCode
 * stay raw strings and are never parsed here.
 */
using Formula.Domain;
using Formula.Services.Platform.Converters;
using Newtonsoft.Json;

namespace Formula.Agents.PririTro.Models
{
    public class NotifyMessage
    {
        [JsonProperty("game_id")]
        public string GameId { get; set; }

        [JsonProperty("user_id")]
        public string UserId { get; set; }

        [JsonProperty("user_name")]
        public string UserName { get; set; }

        [JsonProperty("user_credential_code")]
        [JsonConverter(typeof(UserCredentialCodeToAccountTypeConverter))]
        public AccountType AccountType { get; set; }

        [JsonProperty("device_alias")]
        public string DeviceAlias { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("error_code")]
        public string ErrorCode { get; set; }

        [JsonProperty("msg")]
        public string Message { get; set; }

        [JsonProperty("time")]
        public string Time { get; set; }
    }
}
