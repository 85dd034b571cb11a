/*
 * Receives a JSON unread-chat summary: a message count plus a flag saying whether any unread
 * message exists.
 */
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data
{
    public class ChatUnreadMessageCountResponse
    {
        [JsonProperty("unread_message_count")]
        public int UnreadMessageCount { get; set; }
        
        [JsonProperty("has_unread_message")]
        public bool HasUnreadMessage { get; set; }
    }
}
