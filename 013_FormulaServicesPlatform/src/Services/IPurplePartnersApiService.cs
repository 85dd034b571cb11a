using System.Collections.Generic;
using System.Threading.Tasks;

using Formula.Domain;
using Formula.Services.Platform.Data.Partners.Response;

namespace Formula.Services.Platform.Services
{
    /// <summary>
    /// Game and build info from the partners service. These calls return a default value instead of
    /// the response when they fail.
    /// </summary>
    public interface IPurplePartnersApiService
    {
        /// <summary>
        /// 게임 정보를 응답한다.
        /// </summary>
        /// <param name="groupId">그룹 아이디</param>
        /// <param name="country">요청 국가값</param>
        /// <param name="appLanguage">요청 언어값</param>
        /// <param name="keySets">요청 글로벌리제이션 키셋</param>
        /// <param name="buildKeySets">빌드 글로벌리제이션 키셋</param>
        /// <param name="timeoutSeconds">요청 타임아웃 시간(초)</param>
        /// <returns>파트너스 게임 정보 응답 또는 기본값</returns>
        Task<GameResponse> GetGameInfoAsync(
            string groupId,
            string country,
            AppLanguage appLanguage,
            string[] keySets,
            string[] buildKeySets,
            int? timeoutSeconds = null);

        /// <summary>
        /// 게임 정보를 응답한다.
        /// </summary>
        /// <param name="country">요청 국가값</param>
        /// <param name="appLanguage">요청 언어값</param>
        /// <param name="includeUserAuthorizations">유저 인가/허가 여부</param>
        /// <param name="includeBuild">빌드 포함 여부</param>
        /// <param name="includePwResources">PW 리소스 포함 여부</param>
        /// <param name="timeoutSeconds">요청 타임아웃 시간(초)</param>
        /// <param name="keySets">요청 글로벌리제이션 키셋</param>
        /// <returns>파트너스 게임 정보 응답 또는 기본값</returns>
        Task<IEnumerable<GameResponse>> GetAllGameListAsync(
            string country,
            AppLanguage appLanguage,
            bool includeUserAuthorizations = false,
            bool includeBuild = false,
            bool includePwResources = false,
            int? timeoutSeconds = null,
            params string[] keySets);

        /// <summary>
        /// 빌드 정보를 응답한다.
        /// </summary>
        /// <param name="buildId">빌드 아이디</param>
        /// <param name="country">요청 국가값</param>
        /// <param name="appLanguage">요청 언어값</param>
        /// <param name="timeoutSeconds">요청 타임아웃 시간(초)</param>
        /// <param name="keySets">요청 글로벌리제이션 키셋</param>
        /// <returns>파트너스 빌드 정보 응답 또는 기본값</returns>
        Task<BuildResponse> GetBuildInfoAsync(
            string buildId,
            string country,
            AppLanguage appLanguage,
            int? timeoutSeconds = null,
            params string[] keySets);

        /// <summary>
        /// 해당 국가와 언어에 대한 Full, Preview 버전이 있는지 확인한다.
        /// </summary>
        /// <param name="buildId">빌드 아이디</param>
        /// <param name="country">요청 국가값</param>
        /// <param name="appLanguage">요청 언어값</param>
        /// <returns>해당 국가와 언어에 대한 Full, Preview 버전이 있는지</returns>
        Task<bool> GetIsValidBuildPermissionAsync(string buildId, string country, AppLanguage appLanguage);
    }
}
