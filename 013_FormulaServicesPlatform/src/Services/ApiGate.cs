using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Formula.Data.Launcher;
using Formula.Services.Core.Extensions;
using Formula.Services.Log.Handlers;
using Formula.Services.Platform.Common;
using Formula.Services.Platform.Data;
using Formula.Services.Platform.Exceptions;
using RestSharp;

namespace Formula.Services.Platform.Services
{
    /// <summary>
    /// Client of the platform API gateway (host from LauncherAppConfig.ApiGate). Typed calls throw
    /// an ApiGateException carrying the server's error result; the untyped calls hand back the raw
    /// response.
    /// </summary>
    public class ApiGate : WebApiServiceBase
    {
        private const string GameAccountsUri = "/game_account/v1.0/me/app_groups/{0}/game_accounts";
        private const string PackageGamePlayableUri = "/icafe/v1.0/me/package_games/{0}";

        public ApiGate(ILogHandler logHandler, NcGatewayInfo gatewayInfo, string appId, IApiErrorHandler errorHandler = null, int timeoutSeconds = -1)
            : base(gatewayInfo?.HostWithProtocol, logHandler, timeoutSeconds)
        {
            AppId = appId;
            ErrorHandler = errorHandler;
        }

        public string AppId { get; }

        public string UserId { get; set; }

        /// <summary>
        /// Session of the signed-in user; sent as the Authorization header when set.
        /// </summary>
        public string Session { get; set; }

        public IErrorResult LastErrorResult { get; private set; }

        public string BuildAuthorizationHeader(string token, string scope)
        {
            // Without a token the app itself is named, under the given scope.
            return string.IsNullOrEmpty(token) ? $"{scope} {AppId}" : $"Bearer {token}";
        }

        public async Task<string> GetMyGameAccountIdAsync(string appGroupCode)
        {
            var accounts = await GetAsync<List<GameAccountResult>>(string.Format(GameAccountsUri, appGroupCode)).ConfigureAwait(false);
            return accounts?.FirstOrDefault()?.GameAccountId;
        }

        public async Task<bool> IsPlayableForPackageGameAsync(string appGroupCode)
        {
            var result = await GetAsync<InternetCafeResult>(string.Format(PackageGamePlayableUri, appGroupCode)).ConfigureAwait(false);
            return result != null && result.IsICafe;
        }

        public new Task<TResponse> GetAsync<TResponse>(string uri, object body = null, Action<RestRequest> requestAction = null) where TResponse : new()
            => ExecuteAsync<TResponse>(CreateRestRequest(Method.Get, uri, requestAction), body);

        public new Task<RestResponse> GetAsync(string uri, object body = null, Action<RestRequest> requestAction = null)
            => ExecuteAsync(CreateRestRequest(Method.Get, uri, requestAction), body);

        public new Task<TResponse> PostAsync<TResponse>(string uri, object body = null, Action<RestRequest> requestAction = null) where TResponse : new()
            => ExecuteAsync<TResponse>(CreateRestRequest(Method.Post, uri, requestAction), body);

        public new Task<RestResponse> PostAsync(string uri, object body = null, Action<RestRequest> requestAction = null)
            => ExecuteAsync(CreateRestRequest(Method.Post, uri, requestAction), body);

        public new Task<TResponse> PutAsync<TResponse>(string uri, object body = null, Action<RestRequest> requestAction = null) where TResponse : new()
            => ExecuteAsync<TResponse>(CreateRestRequest(Method.Put, uri, requestAction), body);

        public new Task<TResponse> DeleteAsync<TResponse>(string uri, object body = null, Action<RestRequest> requestAction = null) where TResponse : new()
            => ExecuteAsync<TResponse>(CreateRestRequest(Method.Delete, uri, requestAction), body);

        public override async Task<TResponse> ExecuteAsync<TResponse>(RestRequest request, object requestBody)
        {
            if (request == null) throw new ArgumentNullException(nameof(request));

            RestResponse response;
            try
            {
                response = await ExecuteAsync(request, requestBody).ConfigureAwait(false);
            }
            catch (TaskCanceledException e)
            {
                // The call's timeout passed with no answer: a response of status zero, as when the
                // gateway cannot be reached.
                response = new RestResponse(request) { ErrorException = e, ErrorMessage = e.Message };
            }

            IErrorResult errorResult = null;
            ApiExceptionBase exception = null;
            if (response == null)
            {
                errorResult = new AppErrorResult { Error = -500, Text = "ApiGate response is null" };
                exception = new ApiGateResponseNullException(errorResult);
            }
            else if (response.StatusCode == 0)
            {
                errorResult = new AppErrorResult { Error = -502, Text = "ApiGate response status code is zero.", ErrorException = response.ErrorException, ErrorMessage = response.ErrorMessage };
                exception = new ApiGateNetworkErrorException(errorResult);
            }
            else if (!response.IsSuccessful)
            {
                // The body carries the gateway's error; without one a client-side -501 is used.
                errorResult = string.IsNullOrEmpty(response.Content)
                    ? new AppErrorResult { Error = -501, Text = "ApiGate response content is null or empty." }
                    : (IErrorResult)response.Deserialize<ApiGateErrorResult>();
                errorResult.Content = response.Content;
                errorResult.StatusCode = response.StatusCode;
            }

            if (errorResult != null)
            {
                LastErrorResult = errorResult;
                var errorContext = CreateErrorResultContext(request, response, errorResult);
                exception = exception ?? new ApiGateException(errorResult, errorContext);
                exception.ErrorResultContext = errorContext;
                WriteResponseLog<ApiGateException>(errorContext);
                throw exception;
            }

            return response.Deserialize<TResponse>();
        }

        protected override RestRequest CreateRequestInstance(Method method)
        {
            return new ApiGateRequest("/", method);
        }

        protected override RestRequest CreateRestRequest(Method method, string resource, Action<RestRequest> requestConfig = null)
        {
            var session = Session;
            return base.CreateRestRequest(method, resource, request =>
            {
                if (!string.IsNullOrEmpty(session))
                {
                    request.AddHeader("Authorization", BuildAuthorizationHeader(session, "user"));
                    ((ApiGateRequest)request).UsedSession = session;
                }

                requestConfig?.Invoke(request);
            });
        }
    }
}
