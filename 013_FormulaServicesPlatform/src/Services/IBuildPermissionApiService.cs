namespace Formula.Services.Platform.Services
{
    using System.Threading.Tasks;
    using Formula.Core;
    using Formula.Services.Log;
    using Formula.Services.Platform.Data;
    using Formula.Services.Core;
    using Formula.Core.Extensions;
    using Formula.Domain;
    using RestSharp;
    using Newtonsoft.Json;

    /// <summary>
    /// 빌드 권한 interface.
    /// </summary>
    public interface IBuildPermissionApiService
    {
        /// <summary>
        /// 해당하는 빌드 권한을 가지고 있는지 조회.
        /// </summary>
        /// <param name="buildId">build id.</param>
        /// <param name="country">국가 코드</param>
        /// <param name="appLanguage">App language.</param>
        /// <returns>
        /// The task object representing the asynchronous operation.
        /// </returns>
        Task<bool> GetIsValidBuildPermissionAsync(string buildId, string country, AppLanguage appLanguage);
    }
}
