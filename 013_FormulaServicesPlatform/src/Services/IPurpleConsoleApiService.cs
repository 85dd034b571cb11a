namespace Formula.Services.Platform.Services
{
    using System.Threading.Tasks;
    using Domain;
    using Formula.Services.Platform.Data.PurpleConsole.KeyTemplates;
    using Formula.Services.Platform.Data.PurpleConsole.KeySets;
    using System.Collections.Generic;
    using Formula.Services.Platform.Data.PurpleConsole.Response;

    /// <summary>
    /// Purple console api service
    /// </summary>
    /// <seealso cref="Formula.Services.Platform.Services.IBuildPermissionApiService" />
    public interface IPurpleConsoleApiService : IBuildPermissionApiService
    {
        /// <summary>
        /// Gets all game list asynchronous.
        /// </summary>
        /// <param name="country">The country.</param>
        /// <param name="appLanguage">The application language.</param>
        /// <param name="includeUserAuthorizations">if set to <c>true</c> [include user authorizations].</param>
        /// <param name="includeBuild">if set to <c>true</c> [include build].</param>
        /// <param name="includePwResources">if set to <c>true</c> [include pw resources].</param>
        /// <param name="timeoutSeconds">The timeout seconds.</param>
        /// <param name="keySets">The key sets.</param>
        /// <returns>
        /// The task object representing the asynchronous operation.
        /// </returns>
        Task<IEnumerable<GameResponse>> GetAllGameListAsync(
            string country,
            AppLanguage appLanguage,
            bool includeUserAuthorizations = false,
            bool includeBuild = false,
            bool includePwResources = false,
            int? timeoutSeconds = null,
            params string[] keySets);

        /// <summary>
        /// Gets the game information asynchronous.
        /// </summary>
        /// <param name="groupId">The group identifier.</param>
        /// <param name="country">The country.</param>
        /// <param name="appLanguage">The application language.</param>
        /// <param name="keySets">The key sets.</param>
        /// <param name="buildKeySets">The build key sets.</param>
        /// <param name="timeoutSeconds">The timeout seconds.</param>
        /// <returns>
        /// The task object representing the asynchronous operation.
        /// </returns>
        Task<GameResponse> GetGameInfoAsync(
            string groupId,
            string country,
            AppLanguage appLanguage,
            string[] keySets,
            string[] buildKeySets,
            int? timeoutSeconds = null);

        /// <summary>
        /// Gets the build information asynchronous.
        /// </summary>
        /// <param name="buildId">The build identifier.</param>
        /// <param name="country">The country.</param>
        /// <param name="appLanguage">The application language.</param>
        /// <param name="timeoutSeconds">The timeout seconds.</param>
        /// <param name="keySets">The key sets.</param>
        /// <returns>
        /// The task object representing the asynchronous operation.
        /// </returns>
        Task<BuildResponse> GetBuildInfoAsync(
            string buildId,
            string country,
            AppLanguage appLanguage,
            int? timeoutSeconds = null,
            params string[] keySets);
    }
}
