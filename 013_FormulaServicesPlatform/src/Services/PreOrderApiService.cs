using System;
using System.Threading.Tasks;
using Formula.Services.Platform.Data.PreOrder;
using RestSharp;

namespace Formula.Services.Platform.Services
{
    /// <summary>
    /// 선행접근(Preorder) API 서비스
    /// </summary>
    public class PreOrderApiService : IPreOrderApiService
    {
        /// <summary>
        /// Endpoint for pre-order multi-play account events. It differs from the one in
        /// PurpleOnApiService.
        /// </summary>
        private const string MultiPlayAccountUri = "/preorder/v1.0/purple/multi_play_account";

        private readonly ApiGate _apiGate;

        /// <summary>
        /// 선행접근(Preorder) API 서비스
        /// </summary>
        /// <param name="apiGate">API-Gate 서비스</param>
        public PreOrderApiService(ApiGate apiGate)
        {
            _apiGate = apiGate ?? throw new ArgumentNullException(nameof(apiGate));
        }

        /// <summary>
        /// 선행접근(PreOrder) 계정 이벤트 전송
        /// </summary>
        /// <param name="preOrderMultiPlayData">전송할 선행접근(PreOrder) 계정 정보</param>
        /// <returns>서버 응답에 대한 작업</returns>
        public Task SendMultiPlayAccountsAsync(PreOrderMultiPlayData preOrderMultiPlayData)
        {
            // The request body is built from the data by the request type. Any null check depends
            // on that constructor.
            var requestBody = new PreOrderMultiPlayAccountRequest(preOrderMultiPlayData);
            // The response is read as object and the caller only awaits completion. Failures
            // propagate as whatever ApiGate.PostAsync throws.
            return _apiGate.PostAsync<object>(MultiPlayAccountUri, requestBody);
        }
    }
}
