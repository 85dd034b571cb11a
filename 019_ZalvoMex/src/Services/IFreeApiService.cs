/*
 * Platform calls for internet cafe info, an app's roles, an install entry in the map log, a roles
 * connection test with a timeout, the external IP address, and a user's compass features.
 */
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using Formula.Services.Platform.Data;

namespace ZalvoMex.Services
{
    public interface IFreeApiService
    {
        Task<InternetCafeResult> GetInternetCafeAsync();

        Task<GetRolesResult> GetRolesAsync(string appId);

        Task WriteInstallToMapLogAsync();

        Task<ApiGateConnectionTestResult> TryGetRolesAsync(System.TimeSpan timeout);

        Task<IPAddress> GetExternalIpAsync();

        Task<IEnumerable<CompassUserFeatureResponse>> GetCompassUserFeaturesAsync(string userId);
    }
}
