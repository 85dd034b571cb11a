/*
 * Fetches the chatbot's unread-message data by passing a fixed relative URI to the injected
 * ApiGate's typed GET.
 */
using Formula.Services.Platform.Data.ChatBot;
using System.Threading.Tasks;

namespace Formula.Services.Platform.Services
{
    public class ChatBotApiService : IChatBotApiService
    {
        private readonly ApiGate _apiGate;
        private const string UnreadMessageUri = "/chatbot/v1.0/message/unread";
        public ChatBotApiService(ApiGate apiGate)
        {
            _apiGate = apiGate ?? throw new System.ArgumentNullException(nameof(apiGate));
        }
        
        /// <summary>
        /// The response type is given as the generic argument, so ApiGate handles turning the reply
        /// into ChatBotUnreadMessageResponse.
        /// </summary>
        public Task<ChatBotUnreadMessageResponse> GetUnreadMessageAsync()
        {
            return _apiGate.GetAsync<ChatBotUnreadMessageResponse>(UnreadMessageUri);
        }
    
    }
}
