/*
 * Describes whom an action targeted: game code, server, account and character IDs, a nullable
 * chatting user ID, and two spare strings, each under a fixed JSON name. Only the LogId overload
 * of WriteLogAsync fills it.
 */
using Newtonsoft.Json;

namespace Formula.Infrastructure.LogD.Models
{
    public class TargetMessage
    {
        [JsonProperty("gameCode")]
        public string GameCode { get; set; }
        [JsonProperty("gameServer")]
        public string GameServer { get; set; }
        [JsonProperty("gameAccountId")]
        public string GameAccountId { get; set; }
        [JsonProperty("gameCharacterId")]
        public string GameCharacterId { get; set; }
        [JsonProperty("chattingUserId")]
        public long? ChattingUserId { get; set; }

        [JsonProperty("string1")]
        public string String1 { get; set; }

        [JsonProperty("string2")]
        public string String2 { get; set; }
    }
}
