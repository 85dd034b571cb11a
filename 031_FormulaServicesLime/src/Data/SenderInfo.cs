/*
 * Sender identity of a message or notification, read from the senderInfo property of those
 * payloads.
 */
namespace Formula.Services.Lime.Data
{
    public class SenderInfo
    {
        public string GroupUserId { get; set; }
        public string GameUserId { get; set; }
        public string CharacterName { get; set; }
        public string ProfileImageUrl { get; set; }
        public string GameCode { get; set; }
    }
}
