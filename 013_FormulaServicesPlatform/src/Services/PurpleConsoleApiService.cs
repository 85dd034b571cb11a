/*
 * Queries the Purple Console store and build APIs through ApiGate for a game list, one game with
 * its builds, or one build, and answers build permission checks from the build lookup. Each query
 * fills a URI template, lets AddDefaultHeaders set the timeout and Accept-Language header on the
 * request, and logs any failure through HandleException before rethrowing it.
 * GetIsValidBuildPermissionAsync alone swallows failures, turning them into false.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Formula.Domain;
using Formula.Services.Log.Enums;
using Formula.Services.Log.Handlers;
using Formula.Services.Log.Models;
using Formula.Services.Platform.Data.PurpleConsole.Parameters;
using Formula.Services.Platform.Data.PurpleConsole.Response;
using Formula.Services.Platform.Exceptions;
using RestSharp;

namespace Formula.Services.Platform.Services
{
    public class PurpleConsoleApiService : IPurpleConsoleApiService, IBuildPermissionApiService
    {
        /// <summary>
        /// Placeholders are filled by position through string.Format; key sets and include names
        /// are each joined with commas into one query value.
        /// </summary>
        private const string AllGameListUri = "/purple/v1.0/game/store/games?country={0}&key_sets={1}&include={2}";
        private const string GameInfoUri = "/purple/v1.0/game/store/games/{0}/include_builds?country={1}&key_sets={2}&build_key_sets={3}";
        private const string BuildInfoUri = "/purple/v1.0/game/build/games/{0}?country={1}&key_sets={2}";

        private const string AcceptLanguageHeader = "Accept-Language";

        private readonly ApiGate _apiGate;
        private readonly ILogHandler _logHandler;

        public PurpleConsoleApiService(ApiGate apiGate, ILogHandler logHandler)
        {
            _apiGate = apiGate ?? throw new ArgumentNullException(nameof(apiGate));
            _logHandler = logHandler ?? throw new ArgumentNullException(nameof(logHandler));
        }

        public async Task<IEnumerable<GameResponse>> GetAllGameListAsync(
            string country,
            AppLanguage appLanguage,
            bool includeUserAuthorizations = false,
            bool includeBuild = false,
            bool includePwResources = false,
            int? timeoutSeconds = null,
            params string[] keySets)
        {
            var includeList = new List<string>();
            
            if (includeUserAuthorizations)
            {
                includeList.Add(PurpleConsoleGameIncludeNames.UserAuthorizations);
            }
            
            if (includeBuild)
            {
                includeList.Add(PurpleConsoleGameIncludeNames.Builds);
            }

            if (includePwResources)
            {
                includeList.Add(PurpleConsoleGameIncludeNames.PurpleWorkResource);
            }
            
            // With all three flags true include becomes
            // "_user_authorizations,_builds,_pw_resource"; with none it is empty, so the URI ends
            // in include=.
            var include = string.Join(",", includeList);

            try
            {
                var uri = string.Format(AllGameListUri, country, string.Join(",", keySets), include);
                // The lambda hands each RestRequest to AddDefaultHeaders, so the timeout and
                // language apply to this call only.
                var responses = await _apiGate.GetAsync<List<GameResponse>>(uri, null, x => AddDefaultHeaders(x, appLanguage, timeoutSeconds)).ConfigureAwait(false);
                return responses;
            }
            catch (Exception exception)
            {
                HandleException(exception);
                // A bare throw rethrows the original exception with its stack trace after logging,
                // so callers still see the failure.
                throw;
            }
        }

        public async Task<GameResponse> GetGameInfoAsync(
            string groupId,
            string country,
            AppLanguage appLanguage,
            string[] keySets,
            string[] buildKeySets,
            int? timeoutSeconds = null)
        {
            try
            {
                // A null keySets or buildKeySets makes string.Join throw ArgumentNullException
                // inside the try, so it is logged and rethrown like any API failure.
                var uri = string.Format(GameInfoUri, groupId, country, string.Join(",", keySets), string.Join(",", buildKeySets));
                var response = await _apiGate.GetAsync<GameResponse>(uri, null, x => AddDefaultHeaders(x, appLanguage, timeoutSeconds)).ConfigureAwait(false);
                return response;
            }
            catch (Exception exception)
            {
                HandleException(exception);
                throw;
            }
        }

        public async Task<BuildResponse> GetBuildInfoAsync(
            string buildId,
            string country,
            AppLanguage appLanguage,
            int? timeoutSeconds = null,
            params string[] keySets)
        {
            try
            {
                var uri = string.Format(BuildInfoUri, buildId, country, string.Join(",", keySets));
                var response = await _apiGate.GetAsync<BuildResponse>(uri, null, x => AddDefaultHeaders(x, appLanguage, timeoutSeconds)).ConfigureAwait(false);
                return response;
            }
            catch (Exception exception)
            {
                HandleException(exception);
                throw;
            }
        }

        public async Task<bool> GetIsValidBuildPermissionAsync(
            string buildId,
            string country,
            AppLanguage appLanguage)
        {
            try
            {
                // Here null binds to timeoutSeconds and keySets is empty, so the request asks for
                // no key sets; only whether a non-null build comes back decides the answer.
                var buildInfo = await GetBuildInfoAsync(buildId, country, appLanguage, null).ConfigureAwait(false);
                return buildInfo != null;
            }
            catch (Exception exception)
            {
                HandleException(exception);
                // A failure from GetBuildInfoAsync has already been logged under that method's
                // name; it is logged again under this one and reported as no permission.
                return false;
            }
        }
        
        private void AddDefaultHeaders(RestRequest request, AppLanguage appLanguage, int? timeoutSeconds)
        {
            // A value of 30 becomes a 30-second TimeSpan; a null timeoutSeconds sets Timeout to
            // null.
            request.Timeout = timeoutSeconds.HasValue ? (TimeSpan?)TimeSpan.FromSeconds(timeoutSeconds.Value) : null;
            // Unknown sends no Accept-Language header; any other value sends its GetCode result,
            // and AddOrUpdateHeader replaces a header that is already set instead of adding a
            // second one.
            if (appLanguage != AppLanguage.Unknown)
            {
                request.AddOrUpdateHeader(AcceptLanguageHeader, appLanguage.GetCode());
            }
        }

        /// <summary>
        /// CallerMemberName fills in the calling method's name, such as GetGameInfoAsync, which
        /// follows [PurpleConsoleApiService] in the log message.
        /// </summary>
        private void HandleException(Exception exception, [CallerMemberName] string callerMemberName = null)
        {
            var stringProps = new StringProps().Add("Type", exception.GetType()).Add("Message", exception.Message).Add("StackTrace", exception.StackTrace).Add("InnerException", exception.InnerException);

            if (exception is ApiGateException apiGateException)
            {
                // An ApiGateException also carries the API result, which is added to the log as a
                // JSON string.
                stringProps.AddWithJsonString("Result", apiGateException.Result);
            }

            WriteException(exception, callerMemberName, stringProps);
        }

        private void WriteException(Exception exception, string message, StringProps stringProps = null)
        {
            _logHandler.WriteException(exception, $"[PurpleConsoleApiService]{message}", stringProps, LogType.Error, "Partners");
        }
    }
}
