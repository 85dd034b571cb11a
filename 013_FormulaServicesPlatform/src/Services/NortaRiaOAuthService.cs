/*
 * Gets, exchanges and refreshes OAuth tokens, all through the one token endpoint. Each public
 * method builds an x-www-form-urlencoded string, then calls the base PostAsync with requestBody
 * null and a callback that writes that string as the raw body. ExecuteAsync, which overrides the
 * base executor, throws NortaRiaOAuthException when there is no response, when the status is not
 * successful or when the JSON is invalid; it logs every failure and rethrows. The public methods
 * catch everything, so a failure shows up to callers only as null or an empty string.
 */
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using Formula.Services.Core.Extensions;
using Formula.Services.Log.Enums;
using Formula.Services.Log.Handlers;
using Formula.Services.Log.Models;
using Formula.Services.Platform.Data;
using Formula.Services.Platform.Exceptions;

namespace Formula.Services.Platform.Services
{
    /// <summary>
    /// 계정 OAuth 서비스.
    /// </summary>
    public sealed class NortaRiaOAuthService : WebApiServiceBase, INortaRiaOAuthService
    {
        #region Default Values

        /// <summary>
        /// API 호출 제한 시간 (초).
        /// </summary>
        private const int TimeoutSeconds = 30;

        #endregion

        #region API Endpoints

        /// <summary>
        /// OAuth 토큰 발급, 교환 및 갱신 (POST, x-www-form-urlencoded).
        /// </summary>
        private const string OAuthTokenEndpoint = "/oauth/v1.0/token";

        #endregion

        /// <summary>
        /// <see cref="NortaRiaOAuthService"/> 클래스의 새 인스턴스를 초기화합니다.
        /// </summary>
        /// <param name="baseUri">요청 기본 URI</param>
        /// <param name="logHandler">기록 유틸</param>
        public NortaRiaOAuthService(string baseUri, ILogHandler logHandler)
            : base(baseUri, logHandler, TimeoutSeconds)
        {

        }

        /// <summary>
        /// Store AccessToken 조회.
        /// </summary>
        /// <param name="npExchangeCode">PC Exchange Code</param>
        /// <param name="launcherClientId">런처 클라이언트 아이디</param>
        /// <param name="redirectUri">리다이렉트 URI</param>
        /// <param name="scope">수집 정보 범위</param>
        public async Task<NortaRiaOAuthAccessTokenInfo> GetStoreAccessTokenInfoAsync(
            string npExchangeCode,
            string launcherClientId,
            string redirectUri,
            string scope)
        {
            // Every failure in this block, whether it comes from building the body, from the HTTP
            // call or from parsing, becomes a null return.
            try
            {
                var body = CreateGetStoreAccessTokenRequestBody(
                    npExchangeCode,
                    launcherClientId,
                    redirectUri,
                    scope);

                // The body is passed through the callback, not through requestBody, so the
                // pre-encoded form string goes out as it is and is not serialized again.
                var response = await PostAsync<NortaRiaOAuthGetTokenResponse>(
                        OAuthTokenEndpoint,
                        requestBody: null,
                        request => { SetRequestBody(request, body); })
                    .ConfigureAwait(false);

                return new NortaRiaOAuthAccessTokenInfo(
                    response.AccessToken,
                    response.ExpiresIn,
                    response.RefreshToken);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Store ExchangeToken 조회.
        /// </summary>
        /// <param name="storeAccessToken">Store AccessToken</param>
        /// <param name="gameClientId">게임의 ClientID</param>
        public async Task<string> GetStoreExchangeTokenAsync(string storeAccessToken, string gameClientId)
        {
            try
            {
                // A null or empty token throws here and the catch below handles it at once. The
                // method returns string.Empty without making a network call.
                if (string.IsNullOrEmpty(storeAccessToken))
                    throw new ArgumentNullException(nameof(storeAccessToken));

                var body = CreateGetStoreExchangeTokenRequestBody(storeAccessToken, gameClientId);

                var response = await PostAsync<NortaRiaOAuthGetTokenResponse>(
                        OAuthTokenEndpoint,
                        requestBody: null,
                        request => { SetRequestBody(request, body); })
                    .ConfigureAwait(false);

                // The exchange token comes back in the AccessToken field of the same response
                // type.
                return response.AccessToken;
            }
            catch (Exception)
            {
                // An empty string is the only failure signal this method gives.
                return string.Empty;
            }
        }

        /// <summary>
        /// Store AccessToken 갱신.
        /// </summary>
        /// <param name="launcherClientId">런처 클라이언트 아이디</param>
        /// <param name="redirectUri">리다이렉트 URI</param>
        /// <param name="refreshToken">리프레쉬 토큰</param>
        public async Task<NortaRiaOAuthAccessTokenInfo> RefreshStoreAccessTokenInfoAsync(
            string launcherClientId,
            string redirectUri,
            string refreshToken)
        {
            try
            {
                // The refresh body is built by hand and does not go through
                // CreateOAuthRequestBody, because it has no subject_token fields.
                var body = CreateRefreshStoreExchangeTokenRequestBody(
                    launcherClientId,
                    redirectUri,
                    refreshToken);

                var response = await PostAsync<NortaRiaOAuthGetTokenResponse>(
                        OAuthTokenEndpoint,
                        requestBody: null,
                        request => { SetRequestBody(request, body); })
                    .ConfigureAwait(false);

                return new NortaRiaOAuthAccessTokenInfo(
                    response.AccessToken,
                    response.ExpiresIn,
                    response.RefreshToken);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// API를 호출합니다.
        /// </summary>
        /// <typeparam name="TResponse">Response 형식</typeparam>
        /// <param name="request">Request 객체</param>
        /// <param name="requestBody">요청 본문</param>
        /// <returns>호출 결과</returns>
        public override async Task<TResponse> ExecuteAsync<TResponse>(RestRequest request, object requestBody)
        {
            // Checked outside the try, so a null request is thrown without being logged.
            if (request == null)
                throw new ArgumentNullException(nameof(request));

            try
            {
                var response = await base.ExecuteAsync(request, requestBody)
                    .ConfigureAwait(false);

                // The body is decoded before the status checks so error text can go into the
                // exception. A null response or null RawBytes decodes to an empty string.
                var responseContent = System.Text.Encoding.UTF8.GetString(response?.RawBytes ?? Array.Empty<byte>());

                if (response == null)
                {
                    // There is no HTTP status in this case, so 500 is used as the status.
                    throw new NortaRiaOAuthException(500, "No response received from the server.");
                }

                if (!response.IsSuccessStatusCode)
                {
                    // Any status outside 2xx throws. For example, a 400 carries 400, the body text
                    // and any transport error.
                    throw new NortaRiaOAuthException((int)response.StatusCode, responseContent, response.ErrorException);
                }

                try
                {
                    return response.Deserialize<TResponse>();
                }
                catch (JsonReaderException exception)
                {
                    throw new NortaRiaOAuthException((int)response.StatusCode, responseContent, exception);
                }
            }
            catch (NortaRiaOAuthException exception)
            {
                // Wrapped errors are logged with the status and the Error and ErrorDescription
                // fields. The bare throw keeps the original stack trace.
                var message = $"[NortaRiaOAuthService][NortaRiaOAuthException] Request: {request.Resource}, " +
                              $"StatusCode: {exception.StatusCode}, " +
                              $"Error: {exception.Error}, ErrorDescription: {exception.ErrorDescription}";

                LogHandler.WriteException(exception, message);

                throw;
            }
            catch (Exception exception)
            {
                // Any other exception is logged with only the request resource, then rethrown
                // unchanged.
                var message = $"[NortaRiaOAuthService][NortaRiaOAuthException] Request: {request.Resource}";

                LogHandler.WriteException(exception, message);

                throw;
            }
        }

        private void SetRequestBody(RestRequest request, string body)
        {
            // AddOrUpdateHeader replaces any Content-Type already set, so the form encoding always
            // applies.
            request.AddOrUpdateHeader("Content-Type", "application/x-www-form-urlencoded");
            // The pre-encoded string is added as the raw request body. It is not sent as separate
            // name-value parameters.
            request.AddParameter(string.Empty, body, ParameterType.RequestBody);
        }

        private string CreateGetStoreAccessTokenRequestBody(string npExchangeCode, string launcherClientId, string redirectUri, string scope)
        {
            // Sends the launcher's exchange code as the subject token, together with the client
            // ID, redirect URI and scope. Any of these left null or empty is dropped by
            // CreateOAuthRequestBody.
            return CreateOAuthRequestBody(
                grantType: "urn:ietf:params:oauth:grant-type:np-exchange-code",
                subjectTokenType: "urn:ietf:params:oauth:token-type:np_exchange_code",
                subjectToken: npExchangeCode,
                clientId: launcherClientId,
                redirectUri: redirectUri,
                scope: scope);
        }

        private string CreateGetStoreExchangeTokenRequestBody(string storeAccessToken, string gameClientId)
        {
            // Trades the store access token for a token of the exchange_token type for the game's
            // client ID. No redirect URI or scope is sent.
            return CreateOAuthRequestBody(
                grantType: "urn:ietf:params:oauth:grant-type:token-exchange",
                subjectTokenType: "urn:ietf:params:oauth:token-type:access_token",
                subjectToken: storeAccessToken,
                requestedTokenType: "urn:nortaria:params:oauth:token-type:exchange_token",
                clientId: gameClientId);
        }

        private string CreateRefreshStoreExchangeTokenRequestBody(string launcherClientId, string redirectUri, string refreshToken)
        {
            // Unlike CreateOAuthRequestBody, null values are not skipped here.
            // HttpUtility.UrlEncode(null) returns null, so a null refreshToken goes out as
            // "refresh_token=".
            var bodyParameters = new Dictionary<string, string>
            {
                ["grant_type"] = "refresh_token",
                ["client_id"] = launcherClientId,
                ["redirect_uri"] = redirectUri,
                ["refresh_token"] = refreshToken,
            };

            return GetUrlEncodedBody(bodyParameters);
        }

        private string CreateOAuthRequestBody(
            string grantType,
            string subjectTokenType,
            string subjectToken,
            string requestedTokenType = null,
            string clientId = null,
            string redirectUri = null,
            string scope = null)
        {
            // These three keys are always sent, even when their values are empty.
            var parameters = new Dictionary<string, string>
            {
                ["grant_type"] = grantType,
                ["subject_token_type"] = subjectTokenType,
                ["subject_token"] = subjectToken,
            };

            // Each optional field is added only when it is non-empty. For example, clientId ""
            // leaves out client_id, while clientId "abc" adds "client_id=abc".
            if (!string.IsNullOrEmpty(requestedTokenType))
            {
                parameters["requested_token_type"] = requestedTokenType;
            }
            if (!string.IsNullOrEmpty(clientId))
            {
                parameters["client_id"] = clientId;
            }
            if (!string.IsNullOrEmpty(redirectUri))
            {
                parameters["redirect_uri"] = redirectUri;
            }
            if (!string.IsNullOrEmpty(scope))
            {
                parameters["scope"] = scope;
            }

            return GetUrlEncodedBody(parameters);
        }

        private string GetUrlEncodedBody(Dictionary<string, string> parameters)
        {
            // Only the values are URL-encoded, not the keys. HttpUtility.UrlEncode turns a space
            // into '+', so a scope of "a b" becomes "scope=a+b".
            return string.Join("&", parameters.Select(kv =>
                $"{kv.Key}={HttpUtility.UrlEncode(kv.Value)}"));
        }
    }
}
