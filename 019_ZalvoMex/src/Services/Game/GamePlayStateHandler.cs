/*
 * Applies game state results to game users and to per-game progress contexts, then forwards them
 * to the presenter service provider. Run, update-state and completion results become GameJobResult
 * objects; progress reports become GameJobProgress with a fixed 100 and a Normal request type.
 * Per-game update mode and service status live in contexts that the progress context manager looks
 * up by game id. Every read or write of a context handles a game that has none.
 */
using System.Collections.Concurrent;
using System.Linq;
using System.Reactive.Disposables;

using Formula.Core;
using Formula.Services.Log.Handlers;

using Formula.Data.GameServices;
using ZalvoMex.Models;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.Services.GameJobs;
using ZalvoMex.Services.Presenters;

namespace ZalvoMex.Services.Game
{
    public class GamePlayStateHandler : IGamePlayStateHandler
    {
        private readonly IGameUserContext _gameUserContext;
        private readonly IPresenterServiceProvider _presenterServiceProvider;
        private readonly IProgressContextManager _progressContextManager;

        public GamePlayStateHandler(IGameUserContext gameUserContext, IPresenterServiceProvider presenterServiceProvider, IProgressContextManager progressContextManager)
        {
            _gameUserContext = gameUserContext;
            _presenterServiceProvider = presenterServiceProvider;
            _progressContextManager = progressContextManager;
        }

        /// <summary>
        /// The game's users take the run result's status as their play state, then the presenters hear it.
        /// </summary>
        public void RunGameStateChanged(GameUserStateResult result)
        {
            // Only users whose GameId matches are updated, and ToArray collects them before any
            // status is set. If no user matches, presenters are still notified.
            foreach (var gameUser in _gameUserContext.AllGameUsers.Where(u => u.GameId == result.GameId).ToArray())
            {
                SetGameUserPlayingStatus(gameUser, result.GameStateResult.GameServiceStatus);
            }

            _presenterServiceProvider.OnRunGameStateChanged(ToJobResult(result));
        }

        /// <summary>
        /// A user's change stays with that user; otherwise it is the game's status in its progress context.
        /// </summary>
        public void GameServiceStatusChanged(string gameId, GameServiceStatusInfo gameServiceStatusInfo, GameUser gameUser = null)
        {
            if (gameUser != null)
            {
                gameUser.SetServiceStatus(gameServiceStatusInfo.GameStatus);
                return;
            }

            _progressContextManager.SetGameServiceStatusInfo(gameId, gameServiceStatusInfo);
        }

        public void SetGameUserPlayingStatus(GameUser gameUser, GameServiceStatus gameServiceStatus)
        {
            gameUser.SetPlayingStatus(gameServiceStatus);
        }

        public void UpdateProgressChanged(GameStateProgress progress)
        {
            // The first argument is always 100. The update mode comes from the game's context, or
            // is None when the game has no context.
            _presenterServiceProvider.OnProgressChanged(new GameJobProgress(100, progress, GetUpdateMode(progress.GameId), UpdateRequestType.Normal));
        }

        public void UpdateProgressCompleted(GameUserStateResult result)
        {
            // The context's status is written first, so the context already holds the new status
            // when presenters are notified.
            SetStatus(result);
            _presenterServiceProvider.OnProgressCompleted(ToJobResult(result));
        }

        public void UpdateStateChanged(GameUserStateResult result)
        {
            SetStatus(result);
            _presenterServiceProvider.OnUpdateStateChanged(ToJobResult(result));
        }

        /// <summary>
        /// Kept in the game's progress context; a game without one has nothing to record it in.
        /// </summary>
        public void SetGameUpdateModeContext(string gameId, UpdateMode updateMode)
        {
            var context = _progressContextManager.Get(gameId);
            if (context != null)
            {
                context.UpdateMode = updateMode;
            }
        }

        private UpdateMode GetUpdateMode(string gameId) => _progressContextManager.Get(gameId)?.UpdateMode ?? UpdateMode.None;

        /// <summary>
        /// Only the context's status changes here; game users keep theirs, unlike in
        /// RunGameStateChanged.
        /// </summary>
        private void SetStatus(GameUserStateResult result)
        {
            var context = _progressContextManager.Get(result.GameId);
            if (context != null)
            {
                context.GameServiceStatus = result.GameStateResult.GameServiceStatus;
            }
        }

        /// <summary>
        /// Copies the state result, update mode and request type from the result; the second and
        /// third arguments are always 0 and null.
        /// </summary>
        private static GameJobResult ToJobResult(GameUserStateResult result) =>
            new GameJobResult(result.GameStateResult, 0, null, result.GameUpdateMode, result.UpdateRequestType);
    }
}
