using System;
using System.Threading.Tasks;
using Formula.Services.Core.Extensions;
using Formula.Services.Platform.Data;
using RestSharp;

namespace Formula.Services.Platform.Services
{
    /// <summary>
    /// API-Gate Oauth 2.0 인증 서비스
    /// </summary>
    public class OAuthService : ApiGateServiceBase
    {
        /// <summary>
        /// Shared token endpoint. Every request from this service is a POST.
        /// </summary>
        private const string OAuthUri = "/oauth2/v1.0/token";

        /// <summary>
        /// API-Gate Oauth 2.0 인증 서비스 생성자
        /// </summary>
        /// <param name="apiGate">API-Gate 서비스</param>
        public OAuthService(ApiGate apiGate) : base(apiGate)
        {
        }

        /// <summary>
        /// 토큰 기능 없이 임시로 사용하는 엑세스 토큰 (mock 데이터 사용)
        /// </summary>
        /// <returns>엑세스 토큰 관련</returns>
        public Task<OnetimeTokenResult> GetOnetimeTokenAsync()
        {
            // A client-credential grant for the configured app id. The empty token string is
            // passed to BuildAuthorizationHeader.
            var request = new OnetimeTokenRequest { AppId = ApiGate.AppId, Grant = GrantType.Credential };

            // The body is the token request, and failures come back as null (see PostAsync).
            return PostAsync<OnetimeTokenResult>(OAuthUri, string.Empty, request);
        }

        /// <summary>
        /// Get, Post 등 RestSharp Method를 데이터에 따라 Type을 적용하여 보냄.
        /// </summary>
        /// <typeparam name="TResponse">반환 결과 Type</typeparam>
        /// <param name="uri">Uri</param>
        /// <param name="token">Bearer 에 사용할 토큰</param>
        /// <param name="requestBody">서버에 전송되는 요청 본문</param>
        /// <returns>API-Gate 요청에 대한 응답</returns>
        public async Task<TResponse> PostAsync<TResponse>(string uri, string token, object requestBody = null)
            where TResponse : new()
        {
            // Every exception is swallowed. Callers must treat default(TResponse), which is null
            // for classes, as a failed call.
            try
            {
                var request = CreateRestRequestUsingOAuth(uri, token);

                return await ExecuteAsync<TResponse>(request, requestBody).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return default(TResponse);
            }
        }

        /// <summary>
        /// api-gate에 사용하는 RestRequest 형태로 반환
        /// </summary>
        /// <param name="resource">호출 리소스</param>
        /// <param name="token">Bearer 에 사용할 토큰</param>
        /// <returns></returns>
        private RestRequest CreateRestRequestUsingOAuth(string resource, string token = null)
        {
            var builder = JsonRequestBuilder.Post(resource);
            builder.Header("Accept-Encoding", "identify");
            // The Authorization value comes from ApiGate using the given token and the "app" scope
            // name, so the token may be null or empty here.
            builder.Header("Authorization", ApiGate.BuildAuthorizationHeader(token, "app"));
            return builder.Build();
        }
    }
}
