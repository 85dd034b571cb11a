using System;
using System.Threading.Tasks;
using Formula.Services.Platform.Data.PurpleOn;
using RestSharp;

namespace Formula.Services.Platform.Services
{
    /// <summary>
    /// Purple-On API 서비스
    /// </summary>
    public class PurpleOnApiService : IPurpleOnApiService
    {
        /// <summary>
        /// Endpoint for signaling multi-play accounts.
        /// </summary>
        private const string MultiPlayAccountUri = "/yeti/v1.0/signaling/multi_play_accounts";

        private readonly ApiGate _apiGate;

        /// <summary>
        /// Purple-On API 서비스
        /// </summary>
        /// <param name="apiGate">API-Gate 서비스</param>
        public PurpleOnApiService(ApiGate apiGate)
        {
            _apiGate = apiGate ?? throw new ArgumentNullException(nameof(apiGate));
        }

        /// <summary>
        /// Purple-On 계정 이벤트 전송
        /// </summary>
        /// <param name="accounts">전송할 Purple-On 계정 정보</param>
        /// <returns>서버 응답에 대한 작업</returns>
        public Task SendMultiAccountsAsync(MultiPlayAccount accounts)
        {
            // The accounts object is sent as the request body as is.
            return _apiGate.PostAsync<object>(MultiPlayAccountUri, accounts);
        }
    }
}
