/*
 * Declares installation reservations by game id: checking, adding, listing with an optional pod
 * filter that defaults to 0, and marking a reservation completed.
 */
using Formula.Data.Game;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZalvoMex.Services.Install
{
    public interface IReservedInstallationService
    {
        Task<bool> IsReservedOrInstalledAsync(string gameId);

        /// <summary>
        /// 오프라인 설치 예약을 추가
        /// </summary>
        /// <param name="gameId"></param>
        /// <returns></returns>
        Task<bool> ReserveAsync(string gameId);

        Task<IEnumerable<string>> GetReservedInstallationGameIdsAsync(GamePods gamePod = 0);

        Task SetReservedInstallationCompletedAsync(string gameId);
    }
}
