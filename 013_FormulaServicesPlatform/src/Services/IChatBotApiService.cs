/*
 * Declares the chat bot API contract, which has one route: an asynchronous fetch of the unread
 * message sync state, returned as a ChatBotUnreadMessageResponse.
 */
using System.Threading.Tasks;
using Formula.Services.Platform.Data;
using Newtonsoft.Json;
using Formula.Services.Platform.Data.ChatBot;

namespace Formula.Services.Platform.Services
{
    public interface IChatBotApiService
    {
        #region Routes

        #region GetUnreadChatbotMessage

        /// <summary>
        /// 챗봇 메시지 un_read 싱크 확인
        /// </summary>
        Task<ChatBotUnreadMessageResponse> GetUnreadMessageAsync();

        #endregion

        #endregion
    }
}
