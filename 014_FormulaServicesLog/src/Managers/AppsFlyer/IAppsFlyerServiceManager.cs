/*
 * Contract for a set of AppsFlyer services keyed by game id: adding them asynchronously, stopping
 * one or all, fetching one by id, and listing the ids of running services.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Formula.AppsFlyer;
using Formula.Services.Log.Models;

namespace Formula.Services.Log.Managers.AppsFlyer
{
    public interface IAppsFlyerServiceManager
    {
        Task AddAppsFlyerServiceAsync(IEnumerable<AppsFlyerServiceInfo> appsFlyerServiceInfos);

        void StopServices();

        void StopService(string gameId);

        IAppsFlyerService GetAppsFlyerService(string gameId);

        /// <summary>
        /// Game ids of the services that are running.
        /// </summary>
        IEnumerable<string> GetServiceKeys();
    }
}
