/*
 * Queries the partners game store through ApiGate: a full game list, a single game with its
 * builds, and one build's info. Each query fills a URI template, then adds a timeout and an
 * Accept-Language header to the outgoing request through a request action. A failure is logged
 * with the calling method's name, the exception details and, for ApiGateException, its result as
 * JSON, and is then rethrown. GetIsValidBuildPermissionAsync wraps the build lookup: a non-null
 * response becomes true and any exception becomes false, after being logged once inside
 * GetBuildInfoAsync and once again by the wrapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Formula.Domain;
using Formula.Services.Log.Handlers;
using Formula.Services.Log.Models;
using Formula.Services.Platform.Data.Partners.Response;
using Formula.Services.Platform.Exceptions;
using RestSharp;

namespace Formula.Services.Platform.Services
{
    /// <summary>
    /// PurplePartners(ams) API 서비스
    /// </summary>
    public class PurplePartnersApiService : IPurplePartnersApiService
    {
        /// <summary>
        /// Slots are {0} country, {1} comma-joined key sets and {2} comma-joined include tokens,
        /// inserted as-is by string.Format.
        /// </summary>
        private const string AllGameListUri = "/purple/v1.0/game/store/games?country={0}&key_sets={1}&include={2}";
        /// <summary>
        /// Slots are {0} group id, {1} country, {2} comma-joined key sets and {3} comma-joined
        /// build key sets.
        /// </summary>
        private const string GameInfoUri = "/purple/v1.0/game/store/games/{0}/include_builds?country={1}&key_sets={2}&build_key_sets={3}";
        /// <summary>
        /// Slots are {0} build id, {1} country and {2} comma-joined key sets.
        /// </summary>
        private const string BuildInfoUri = "/purple/v1.0/game/build/games/{0}?country={1}&key_sets={2}";
        private const string AcceptLanguageHeader = "Accept-Language";

        /// <summary>
        /// Both fields are required, and the constructor throws ArgumentNullException when either
        /// is null.
        /// </summary>
        private readonly ApiGate _apiGate;
        private readonly ILogHandler _logHandler;

        /// <summary>
        /// PurplePartners(ams) API 서비스
        /// </summary>
        /// <param name="apiGate">API-Gate 서비스</param>
        /// <param name="logHandler">로그 핸들러</param>
        public PurplePartnersApiService(ApiGate apiGate, ILogHandler logHandler)
        {
            _apiGate = apiGate ?? throw new ArgumentNullException(nameof(apiGate));
            _logHandler = logHandler ?? throw new ArgumentNullException(nameof(logHandler));
        }

        /// <summary>
        /// 파트너스 게임 정보 리스트 조회
        /// </summary>
        /// <param name="country">국가</param>
        /// <param name="keySets">키 셋</param>
        /// <param name="appLanguage">앱 언어</param>
        /// <param name="includeUserAuthorizations">유저 인증 정보 사용 여부</param>
        /// <param name="includeBuild">빌드 정보 사용 여부</param>
        /// <param name="includePwResources">pw 조회 여부</param>
        /// <param name="timeoutSeconds">API 요청 제한 시간 (NULL 일 시 API-Gate 기본값 사용)</param>
        /// <returns></returns>
        public async Task<IEnumerable<GameResponse>> GetAllGameListAsync(string country, AppLanguage appLanguage, bool includeUserAuthorizations = false, bool includeBuild = false, bool includePwResources = false, int? timeoutSeconds = null, params string[] keySets)
        {
            // Each true flag adds one token. For example, includeUserAuthorizations and
            // includeBuild both true give include=_user_authorizations,_builds, while no flags
            // leave include= empty.
            var includeList = new List<string>();
            if (includeUserAuthorizations)
            {
                includeList.Add("_user_authorizations");
            }
            if (includeBuild)
            {
                includeList.Add("_builds");
            }
            if (includePwResources)
            {
                includeList.Add("_pw_resource");
            }

            var include = string.Join(",", includeList);
            try
            {
                // keySets is a params array, so it is empty rather than null when no keys are
                // passed, which gives key_sets= with no value. An explicit null array makes
                // string.Join throw, and the catch below logs and rethrows that exception.
                var uri = string.Format(AllGameListUri, country, string.Join(",", keySets), include);
                // The request action receives the RestRequest, because AddDefaultHeaders takes
                // one, so the timeout and language are applied to this call only.
                return await _apiGate.GetAsync<List<GameResponse>>(uri, requestAction: x =>
                            {
                                AddDefaultHeaders(x, appLanguage, timeoutSeconds);
                            }).ConfigureAwait(false);
            }
            catch (Exception exception)
            {
                // Logging happens before the bare throw, which keeps the original stack trace for
                // the caller.
                HandleException(exception);
                throw;
            }
        }

        /// <summary>
        /// 파트너스 게임 정보 조회
        /// </summary>
        /// <param name="groupId">GroupId 정보</param>
        /// <param name="country">국가</param>
        /// <param name="appLanguage">앱 언어</param>
        /// <param name="keySets">키셋</param>
        /// <param name="buildKeySets">빌드 키셋</param>
        /// <param name="timeoutSeconds">API 요청 제한 시간 (NULL 일 시 API-Gate 기본값 사용)</param>
        /// <returns></returns>
        public async Task<GameResponse> GetGameInfoAsync(string groupId, string country, AppLanguage appLanguage, string[] keySets, string[] buildKeySets, int? timeoutSeconds = null)
        {
            try
            {
                // Here both arrays are ordinary parameters rather than params. Passing null for
                // either makes string.Join throw inside the try, so the failure is logged and
                // rethrown.
                var uri = string.Format(GameInfoUri, groupId, country, string.Join(",", keySets), string.Join(",", buildKeySets));
                return await _apiGate.GetAsync<GameResponse>(uri, requestAction: x =>
                            {
                                AddDefaultHeaders(x, appLanguage, timeoutSeconds);
                            }).ConfigureAwait(false);
            }
            catch (Exception exception)
            {
                HandleException(exception);
                throw;
            }
        }

        /// <summary>
        /// 빌드 정보 조회
        /// </summary>
        /// <param name="buildId">빌드 아이디</param>
        /// <param name="country">국가</param>
        /// <param name="appLanguage">앱 언어</param>
        /// <param name="timeoutSeconds">API 요청 제한 시간 (NULL 일 시 API-Gate 기본값 사용)</param>
        /// <param name="keySets">키셋</param>
        /// <returns></returns>
        public async Task<BuildResponse> GetBuildInfoAsync(string buildId, string country, AppLanguage appLanguage, int? timeoutSeconds = null, params string[] keySets)
        {
            try
            {
                var uri = string.Format(BuildInfoUri, buildId, country, string.Join(",", keySets));
                return await _apiGate.GetAsync<BuildResponse>(uri, requestAction: x =>
                            {
                                AddDefaultHeaders(x, appLanguage, timeoutSeconds);
                            }).ConfigureAwait(false);
            }
            catch (Exception exception)
            {
                HandleException(exception);
                throw;
            }
        }

        /// <summary>
        /// 액세스 권한 조회
        /// </summary>
        /// <param name="buildId">빌드 아이디</param>
        /// <param name="country">국가</param>
        /// <param name="appLanguage">앱 언어</param>
        /// <returns></returns>
        public async Task<bool> GetIsValidBuildPermissionAsync(string buildId, string country, AppLanguage appLanguage)
        {
            try
            {
                // Called without a timeout or key sets, so key_sets= is sent empty and the timeout
                // is left null. Any non-null BuildResponse counts as permission.
                return await GetBuildInfoAsync(buildId, country, appLanguage).ConfigureAwait(false) != null;
            }
            catch (Exception exception)
            {
                // The exception was already logged by GetBuildInfoAsync. It is logged again here
                // and turned into false, so callers of this method never see it.
                HandleException(exception);
                return false;
            }
        }

        private void AddDefaultHeaders(RestRequest request, AppLanguage appLanguage, int? timeoutSeconds)
        {
            // A null timeoutSeconds sets Timeout to null instead of leaving the old value. For
            // example, 5 becomes a five-second TimeSpan.
            request.Timeout = timeoutSeconds.HasValue ? TimeSpan.FromSeconds(timeoutSeconds.GetValueOrDefault()) : (TimeSpan?)null;

            // AppLanguage.None sends no Accept-Language header. AddOrUpdateHeader replaces an
            // existing header of that name instead of adding a second one.
            if (appLanguage != AppLanguage.None)
            {
                request.AddOrUpdateHeader(AcceptLanguageHeader, appLanguage.GetCode());
            }
        }

        /// <summary>
        /// CallerMemberName fills in the public method that caught the exception, for example
        /// GetGameInfoAsync, and that name becomes the log message.
        /// </summary>
        private void HandleException(Exception exception, [CallerMemberName] string callerMemberName = null)
        {
            var stringProps = new StringProps()
                    .Add("Type", exception.GetType())
                    .Add("Message", exception.Message)
                    .Add("StackTrace", exception.StackTrace)
                    .Add("InnerException", exception.InnerException);

            // Only ApiGateException carries a Result, and it is added to the log properties as a
            // JSON string.
            if (exception is ApiGateException apiGateException)
            {
                stringProps.AddWithJsonString("Result", apiGateException.Result);
            }

            WriteException(exception, callerMemberName, stringProps);
        }

        /// <summary>
        /// Prefixes the message with the class name, producing for example
        /// [PurplePartnersApiService]GetBuildInfoAsync.
        /// </summary>
        private void WriteException(Exception exception, string message, StringProps stringProps = null)
        {
            _logHandler.WriteException(exception,
                $"[{nameof(PurplePartnersApiService)}]{message}",
                stringProps);
        }
    }
}
