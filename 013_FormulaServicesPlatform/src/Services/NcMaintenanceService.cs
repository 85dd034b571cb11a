using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using Formula.Data.Models;
using Formula.Security;
using Formula.Services.Core.Extensions;
using Formula.Services.Log.Enums;
using Formula.Services.Log.Handlers;
using Formula.Services.Log.Models;
using Formula.Services.Platform.Common;
using Formula.Services.Platform.Data;
using Formula.Services.Platform.Exceptions;
using Formula.Services.Platform.Helpers;
using Newtonsoft.Json;
using RestSharp;

namespace Formula.Services.Platform.Services
{
    /// <summary>
    /// NC Maintenance에 대한 기능을 제공하는 서비스
    /// </summary>
    public class NcMaintenanceService : WebApiServiceBase, INcMaintenanceService
    {
        /// <summary>
        /// Cache key is the app id and the config type, so one cached key serves every version and
        /// language of the same app and config type.
        /// </summary>
        private const string BucketFormat = "{0}-{1}";
        private const string LanguageCode = "ko_KR";
        private const MaintenancePlatformType PlatformType = MaintenancePlatformType.PC;

        /// <summary>
        /// Holds the key returned by GetNcMaintenanceAppKeyAsync after decryption, keyed by
        /// BucketFormat. A concurrent dictionary lets parallel calls read and add without a lock.
        /// Entries are never removed for the life of the service.
        /// </summary>
        private readonly ConcurrentDictionary<string, string> _exceptionBuckets = new ConcurrentDictionary<string, string>();

        /// <summary>
        /// NcMaintenanceService's 생성자.
        /// </summary>
        /// <param name="logHandler">로그핸들러</param>
        /// <param name="baseUri">API 요청 Base Uri</param>
        /// <param name="errorHandler">오류 처리기</param>
        public NcMaintenanceService(ILogHandler logHandler, string baseUri, IApiErrorHandler errorHandler)
            : base(baseUri, logHandler)
        {
            // The base class allows ErrorHandler to be null, but this service requires one at
            // construction. GetExceptionStringProps calls it without a null check.
            ErrorHandler = errorHandler ?? throw new ArgumentNullException(nameof(errorHandler));
        }

        /// <summary>
        /// Returns true if game version (AppVersion) is maintenance mode.
        /// </summary>
        /// <param name="appId">게임 아이디</param>
        /// <param name="appConfigType">앱 설정 타입</param>
        /// <param name="privateKey">비밀 키</param>
        /// <returns></returns>
        public virtual async Task<bool> GetIsNcMaintenanceAsync(string appId, MaintenanceAppConfigType appConfigType, string privateKey)
        {
            try
            {
                // Any failure is wrapped again here, so callers see an NcMaintenanceException
                // whose InnerException is the one raised by GetNcMaintenanceAsync.
                var ncMaintenanceResult = await GetNcMaintenanceAsync(appId, appConfigType, privateKey).ConfigureAwait(false);
                // A missing app id or an unavailable key counts as "not under maintenance" rather
                // than as an error.
                if (ncMaintenanceResult == null) return false;

                return ncMaintenanceResult.ServiceStatus == PolicyMaintenanceStatus.Maintenance;
            }
            catch (Exception exception)
            {
                throw new NcMaintenanceException(nameof(GetIsNcMaintenanceAsync), exception);
            }
        }

        /// <summary>
        /// 게임 버전 커스텀 필드를 조회한다.
        /// </summary>
        /// <typeparam name="TResult">커스텀 필드 결과 타입</typeparam>
        /// <param name="appId">게임 아이디</param>
        /// <param name="appConfigType">앱 설정 타입</param>
        /// <param name="appVersion">앱 버전</param>
        /// <param name="privateKey">비밀 키</param>
        public virtual async Task<TResult> GetAppConfigCustomFieldAsync<TResult>(string appId, MaintenanceAppConfigType appConfigType, string appVersion, string privateKey)
            where TResult : new()
        {
            try
            {
                var key = await GetNcMaintenanceAppKeyAsync(appId, appConfigType, privateKey).ConfigureAwait(false);
                // With no key there is nothing to decrypt with. The caller gets default(TResult),
                // which is null for reference types even though TResult has a parameterless
                // constructor.
                if (key == null) return default(TResult);

                return await GetAppVersionAsync<TResult>(appId, appConfigType, appVersion, key).ConfigureAwait(false);
            }
            catch (Exception exception)
            {
                throw new NcMaintenanceException(nameof(GetAppConfigCustomFieldAsync), exception);
            }
        }

        /// <summary>
        /// NCP 에서 마이그레이션된 서비스상테 정보를 가져온다.
        /// </summary>
        /// <param name="appId">매인트넌스 API 조회를 위한 APP ID</param>
        /// <param name="appConfigType">매인트넌스 API 조회를 위한 AppConfigType</param>
        /// <param name="privateKey">매인트넌스 API 조회를 위한 보안키</param>
        /// <param name="languageCode">반환하는 메시지 언어코드, 기본값 : ko_KR</param>
        /// <returns>NC 서비스 상태</returns>
        public virtual async Task<NcPolicyMaintenanceResult> GetNcMaintenanceAsync(string appId, MaintenanceAppConfigType appConfigType, string privateKey, string languageCode = LanguageCode)
        {
            try
            {
                if (string.IsNullOrEmpty(appId)) return null;
                // The API expects an underscore form such as "ko_KR", so "ko-KR" is rewritten. A
                // null or empty code is passed through unchanged.
                if (!string.IsNullOrEmpty(languageCode)) languageCode = languageCode.Replace("-", "_");

                var key = await GetNcMaintenanceAppKeyAsync(appId, appConfigType, privateKey).ConfigureAwait(false);
                if (key == null) return null;

                // Only this path asks the server for maintenance times. The request always uses
                // the PC platform.
                return await GetPolicyMaintenanceAsync<NcPolicyMaintenanceResult>(appId, appConfigType, PlatformType, languageCode, key, isMaintenanceTimeRequired: true).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                // The failure is logged here before wrapping. A failure raised inside
                // ExecuteCoreAsync was already logged there, so it can appear in the log twice.
                LogHandler.WriteException(new NcMaintenanceException(ex.Message, ex), ex.Message);
                throw new NcMaintenanceException(nameof(GetNcMaintenanceAsync), ex);
            }
        }

        /// <summary>
        /// Builds log properties from the error context of a failure. It looks at the inner
        /// exception first, because the public methods wrap the NcMaintenanceException that carries
        /// the context. Without a context it returns empty props.
        /// </summary>
        public StringProps GetExceptionStringProps(Exception exception)
        {
            // The inner exception is checked first because it is the one created in
            // ExecuteCoreAsync with the request details attached.
            var context = ((exception?.InnerException as NcMaintenanceException) ?? exception as NcMaintenanceException)?.ErrorResultContext;
            if (context != null)
            {
                return this.ErrorHandler.CreateCommonStringProps(context);
            }

            return new StringProps();
        }

        /// <summary>
        /// NC Maintenance API 에서 서비스 상태를 가져오는 메서드
        /// 해당 메서드는 내부에서 사용하는 메서드로 각각 NCP 사용 및 미사용에 따라 조회 메서드를 별도로 실행하여야함.
        /// </summary>
        /// <typeparam name="TResult">조회 타입</typeparam>
        /// <param name="appId">매인트넌스 API 조회를 위한 APP ID</param>
        /// <param name="appConfigType">매인트넌스 API 조회를 위한 AppConfigType</param>
        /// <param name="platformType">플랫폼 타입</param>
        /// <param name="languageCode">반환하는 메시지 언어코드</param>
        /// <param name="decryptKey">복호화키</param>
        /// <param name="checkValue">체크용 IP</param>
        /// <param name="isMaintenanceTimeRequired">유지보수 점검 시간 반환여부</param>
        /// <returns>점검상태 또는 점검 IP 정보</returns>
        private Task<TResult> GetPolicyMaintenanceAsync<TResult>(string appId, MaintenanceAppConfigType appConfigType, MaintenancePlatformType platformType, string languageCode, string decryptKey, string checkValue = "127.0.0.1", bool isMaintenanceTimeRequired = false)
        {
            // The API takes numeric enum values and a 0/1 flag instead of a boolean. checkValue
            // defaults to the loopback address when the caller gives none.
            var startRequest = new PolicyMaintenanceRequest
            {
                AppId = appId,
                AppConfigType = (int)appConfigType,
                PlatformType = (int)platformType,
                LanguageCode = languageCode,
                CheckValue = checkValue,
                IsMaintenanceTimeRequired = isMaintenanceTimeRequired ? 1 : 0
            };

            // The server wraps its payload in NcMaintenanceResult.Value, an encrypted string. It
            // is turned into TResult with the app key.
            return GetApiResultAsync<TResult>(() => PostAsync<NcMaintenanceResult>("/app/policy/maintenance", startRequest), decryptKey);
        }

        /// <summary>
        /// NC Maintenance API 에서 앱버전 커스텀 필드 조회 메서드
        /// 해당 메서드는 내부에서 사용하는 메서드로 각각 NCP 사용 및 미사용에 따라 조회 메서드를 별도로 실행하여야함.
        /// </summary>
        /// <typeparam name="TResult">조회 타입</typeparam>
        /// <param name="appId">매인트넌스 API 조회를 위한 APP ID</param>
        /// <param name="appConfigType">매인트넌스 API 조회를 위한 AppConfigType</param>
        /// <param name="appVersion">매인트넌스 API 조회를 위한 AppVersion</param>
        /// <param name="decryptKey">복호화키</param>
        /// <returns>커스텀 필드</returns>
        private Task<TResult> GetAppVersionAsync<TResult>(string appId, MaintenanceAppConfigType appConfigType, string appVersion, string decryptKey)
        {
            // The query parameters are added through the request callback, so they go in the query
            // string of the GET to "/app/policy/".
            return GetApiResultAsync<TResult>(() => GetAsync<NcMaintenanceResult>("/app/policy/", null, r =>
            {
                r.AddParameter("app_id", appId);
                r.AddParameter("app_config_type", (int)appConfigType);
                r.AddParameter("app_version", appVersion);
            }), decryptKey);
        }

        /// <summary>
        /// 매개변수에 일치하는 서비스 아이디와 보안키 등록 후 서비스 아이디와 보안키가 Key로 매핑된 Value 반환
        /// </summary>
        /// <param name="appId">서비스 아이디</param>
        /// <param name="appConfigType">앱 설정 타입</param>
        /// <param name="privateKey">비밀 키</param>
        /// <returns>매개변수에 일치하는 서비스 아이디와 보안키 등록 후 서비스 아이디와 보안키가 Key로 매핑된 Value</returns>
        private async Task<string> GetNcMaintenanceAppKeyAsync(string appId, MaintenanceAppConfigType appConfigType, string privateKey)
        {
            // The config type is formatted with its enum name, for example "myapp-Live", not its
            // number.
            var key = string.Format(BucketFormat, appId, appConfigType);
            // A cached key skips the network call and the decryption. A null result is never
            // cached, so a failed lookup is retried on the next call.
            if (this._exceptionBuckets.TryGetValue(key, out var result)) return result;

            var appKeyResult = await GetAsync<NcMaintenanceResult>("/app/key", null, r =>
            {
                r.AddParameter("app_id", appId);
                r.AddParameter("app_config_type", (int)appConfigType);
            }).ConfigureAwait(false);

            // An empty or missing value means no key is registered. Null is returned, and callers
            // treat that as "no data".
            if (string.IsNullOrEmpty(appKeyResult?.Value)) return null;

            // The key comes from the server encrypted and is decrypted with the caller's private
            // key. Different private keys for the same app id and config type still share whatever
            // was cached first.
            var decryptedValue = CryptoHelper.Crypt(appKeyResult.Value, privateKey, CryptType.AES128Decrypt, LogHandler);
            // TryAdd keeps the first value if two calls race, and both calls return their own
            // decrypted result.
            this._exceptionBuckets.TryAdd(key, decryptedValue);
            return decryptedValue;
        }

        /// <summary>
        /// api-gate에 API를 요청하고 요청 결과를 반환합니다.
        /// </summary>
        /// <typeparam name="TResponse">응답 데이터의 형식</typeparam>
        /// <param name="request">전송할 request</param>
        /// <param name="requestBody">API 요청과 함께 전송할 데이터</param>
        /// <returns>요청 결과를 반환합니다.</returns>
        public override Task<TResponse> ExecuteAsync<TResponse>(RestRequest request, object requestBody)
        {
            // Checked here so a null request fails as ArgumentNullException, not wrapped as
            // NcMaintenanceException by ExecuteCoreAsync.
            if (request == null) throw new ArgumentNullException(nameof(request));
            return ExecuteCoreAsync<TResponse>(request, requestBody);
        }

        /// <summary>
        /// api-gate에 API를 요청하고 요청 결과를 반환합니다.
        /// </summary>
        /// <typeparam name="TResponse">응답 데이터의 형식</typeparam>
        /// <param name="request">전송할 request</param>
        /// <param name="requestBody">API 요청과 함께 전송할 데이터</param>
        /// <returns>요청 결과를 반환합니다.</returns>
        protected async Task<TResponse> ExecuteCoreAsync<TResponse>(RestRequest request, object requestBody, bool networkFallbackRetry = false)
            where TResponse : new()
        {
            IErrorResult errorResult = null;
            ErrorResultContext errorContext = null;

            try
            {
                // Returns the raw response. Every non-OK outcome below becomes an
                // NcMaintenanceException carrying an error context.
                var response = await base.ExecuteAsync(request, requestBody)
                    .ConfigureAwait(false);

                if (response == null)
                {
                    // Negative codes mark errors made on the client: -500 is no response, -501 is
                    // an empty body, -502 is status 0.
                    errorResult = new AppErrorResult
                    {
                        Error = -500,
                        Text = "NcMaintenance response is null",
                        NetworkFallbackRetry = networkFallbackRetry
                    };

                    errorContext = CreateErrorResultContext(request, null, errorResult);
                }
                else if (response.StatusCode == HttpStatusCode.OK)
                {
                    // ok
                }
                else if (response.StatusCode == 0)
                {
                    // The helper decides whether a network fallback should be tried and reports
                    // why. The same request is then sent once more.
                    if (NetworkHelper.HandleNetworkFallback(response, this.LogHandler, nameof(NcMaintenanceService), out var retryReason))
                    {
                        var method = request.Method;
                        var uri = request.Resource;
                        var owner = nameof(NcMaintenanceService);
                        var callParams = new StringProps().Add("RetryReason", retryReason)
                                                          .Add("Method", method)
                                                          .Add("URI", uri)
                                                          .Add("Owner", owner);
                        var logParams = new Log.Models.Logis.Params.ApiGateParams
                                        {
                                            RetryReason = retryReason,
                                            Method = method.ToString(),
                                            Uri = uri,
                                            Owner = owner
                                        };

                        try
                        {
                            // The retry is made with networkFallbackRetry set to true. If the
                            // helper allows a second fallback, the recursion can repeat, and that
                            // depends on the helper.
                            var fallbackResult = await ExecuteCoreAsync<TResponse>(request, requestBody, networkFallbackRetry: true).ConfigureAwait(false);

                            // The fallback result is logged twice, in the key/value form and in
                            // the ApiGate payload form, for both success and failure.
                            var result = true;
                            callParams.Add("RetryResult", result);
                            LogHandler.WriteLog("FallbackRetryResult", callParams);
                            logParams.RetryResult = result;
                            LogHandler.WriteLog(Log.Models.Logis.Payloads.ApiGatePayload.FallbackRetryResult(logParams));

                            return fallbackResult;
                        }
                        catch (Exception)
                        {
                            var result = false;
                            callParams.Add("RetryResult", result);
                            LogHandler.WriteLog("FallbackRetryResult", callParams);
                            logParams.RetryResult = result;
                            LogHandler.WriteLog(Log.Models.Logis.Payloads.ApiGatePayload.FallbackRetryResult(logParams));
                            // Rethrows the exception from the retry unchanged. It is already an
                            // NcMaintenanceException, logged by the inner call.
                            throw;
                        }
                    }

                    errorResult = new AppErrorResult
                    {
                        Error = -502,
                        Text = "NcMaintenance response status code is zero.",
                        ErrorException = response.ErrorException,
                        ErrorMessage = response.ErrorMessage,
                        NetworkFallbackRetry = networkFallbackRetry
                    };

                    errorContext = CreateErrorResultContext(request, response, errorResult);
                }
                else
                {
                    // Non-OK responses with a body are read as the server's error format. Without
                    // a body a client-side -501 is built instead.
                    if (string.IsNullOrEmpty(response.Content))
                    {
                        errorResult = new AppErrorResult
                        {
                            Error = -501,
                            Text = "NcMaintenance response content is null or empty.",
                            ErrorException = response.ErrorException,
                            ErrorMessage = response.ErrorMessage,
                            NetworkFallbackRetry = networkFallbackRetry
                        };

                        errorContext = CreateErrorResultContext(request, response, errorResult);
                    }
                    else
                    {
                        // The error body is deserialized as an NcMaintenanceErrorResult. If it
                        // comes back null, no exception is thrown below and the code falls through
                        // to deserializing TResponse.
                        errorResult = response.Deserialize<NcMaintenanceErrorResult>();
                        errorContext = CreateErrorResultContext(request, response, errorResult);
                    }
                }

                if (errorResult != null)
                {
                    // The error handler is notified before the throw, so it receives every API
                    // failure even when callers catch the exception.
                    WriteResponseLog<NcMaintenanceException>(errorContext);
                    throw new NcMaintenanceException(errorResult, errorContext);
                }

                return response.Deserialize<TResponse>();
            }
            catch (NcMaintenanceException ex)
            {
                // This catches the exceptions thrown just above and the ones from a nested
                // fallback call, logs them and rethrows them unchanged.
                LogHandler.WriteException(ex, $"[{nameof(NcMaintenanceException)}] Request: {request.Resource}, Error: {ex.Result?.Error}, Raw: {ex.ErrorResultContext}");
                throw;
            }
            catch (Exception exception)
            {
                // Any other failure, such as a transport or deserialization error, is wrapped with
                // the resource and the message.
                throw new NcMaintenanceException("[NcMaintenanceService][Exception] Request: " + request.Resource + ", Exception Message: " + exception.Message, exception);
            }
        }

        protected override Task WriteSocketLogAsync(string output)
        {
            if (!string.IsNullOrEmpty(output))
            {
                // Empty output is skipped so the log has no header-only entries.
                LogHandler.WriteLog("[NcMaintenanceService][WriteSocketLogAsync]\r\n" + output);
            }

            return Task.CompletedTask;
        }

        #region Methods

        /// <summary>
        /// 복호화 처리 후 결과를 1차 Deserialize 하는 메서드
        /// </summary>
        /// <typeparam name="TModel">반환 Deserialize 타입</typeparam>
        /// <param name="requestTaskFunc">서버에 요청한 결과 메서드</param>
        /// <param name="decryptKey">복호화키</param>
        /// <returns>복호화가 적용된 1차 Deserialize 결과</returns>
        private async Task<TModel> GetApiResultAsync<TModel>(Func<Task<NcMaintenanceResult>> requestTaskFunc, string decryptKey)
        {
            // A null result or an empty Value gives default(TModel) rather than an error.
            var result = await requestTaskFunc().ConfigureAwait(false);
            if (string.IsNullOrEmpty(result?.Value)) return default(TModel);

            // The Value is passed through CryptoHelper with the given key, and the resulting
            // string is parsed as JSON into TModel.
            return JsonConvert.DeserializeObject<TModel>(CryptoHelper.Crypt(result.Value, decryptKey, CryptType.AES128Decrypt, LogHandler));
        }

        #endregion Methods
    }
}
