/*
 * Declares the callbacks that report a game's play and update state. Callers pass run and update
 * results, per-game service status, update progress, a user's playing status and the update mode
 * for each game.
 */
using ZalvoMex.Models.GameUsers;
using ZalvoMex.Services.GameJobs;
using Formula.Data.GameServices;
using ZalvoMex.Models;

namespace ZalvoMex.Services.Game
{
    public interface IGamePlayStateHandler
    {
        void RunGameStateChanged(GameUserStateResult result);

        /// <summary>
        /// gameUser defaults to null, so callers can report a status without naming a user.
        /// </summary>
        void GameServiceStatusChanged(string gameId, GameServiceStatusInfo gameServiceStatusInfo, GameUser gameUser = null);

        void SetGameUserPlayingStatus(GameUser gameUser, GameServiceStatus gameServiceStatus);

        void UpdateProgressChanged(GameStateProgress progress);

        void UpdateProgressCompleted(GameUserStateResult result);

        void UpdateStateChanged(GameUserStateResult result);

        void SetGameUpdateModeContext(string gameId, UpdateMode updateMode);
    }
}
