/*
 * Carries a single Result flag, which deserializes as false when the key is missing.
 */
namespace Formula.Services.Platform.Data.ChatBot
{
    public class ChatBotUnreadMessageResponse
    {
        public bool Result { get; set; }
    }
}
