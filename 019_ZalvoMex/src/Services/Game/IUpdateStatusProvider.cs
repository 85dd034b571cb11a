/*
 * Declares per-game checks on whether a game may be uninstalled or updated, or is already
 * processing. It also reads the current service status for a game or a game user.
 */
using ZalvoMex.Models;
using ZalvoMex.Models.GameUsers;

namespace ZalvoMex.Services.Game
{
    public interface IUpdateStatusProvider
    {
        bool CanUninstallGame(string gameId);

        /// <summary>
        /// Both optional arguments have defaults, so a plain call asks about a normal update that
        /// respects the working status.
        /// </summary>
        bool CanUpdateGame(string gameId, UpdateRequestType updateRequestType = UpdateRequestType.Normal, bool ignoreWorkingStatus = false);

        bool IsGameProcessing(string gameId);

        bool IsPurpleMajorUpdating();

        GameServiceStatusInfo GetCurrentGameServiceStatusInfo(string gameId);

        GameServiceStatusInfo GetCurrentGameUserServiceStatusInfo(string gameId, GameUser gameUser = null);
    }
}
