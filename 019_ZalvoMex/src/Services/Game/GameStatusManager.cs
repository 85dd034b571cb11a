using System;
using System.Threading.Tasks;
using Formula.Data;
using Formula.Data.Game;
using Formula.Data.GameServices;
using Formula.Data.Models;
using Formula.Services.Log.Handlers;
using ZalvoMex.Models;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.Services.GameJobs;
using ZalvoMex.Services.Presenters;
using ZalvoMex.Services.UpdateCenter;
using ZalvoMex.ViewModels;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 상태 관리자 클래스
    /// </summary>
    public class GameStatusManager : IGameStatusManager
    {
        /// <summary>
        /// 게임 서비스 상태 제공자
        /// </summary>
        private readonly IGameServiceStatusProvider _gameServiceStatusProvider;
        /// <summary>
        /// 게임 사용자 상태 핸들러
        /// </summary>
        private readonly IGameUserStateHandler _gameUserStateHandler;
        /// <summary>
        /// 진행 컨텍스트 관리자
        /// </summary>
        private readonly IProgressContextManager _progressContextManager;
        /// <summary>
        /// 자가 업데이트 컨텍스트
        /// </summary>
        private readonly SelfUpdateContext _selfUpdateContext;
        /// <summary>
        /// 프리젠터 서비스 제공자
        /// </summary>
        private readonly IPresenterServiceProvider _presenterServiceProvider;
        /// <summary>
        /// 게임 사용자 컨텍스트
        /// </summary>
        private readonly IGameUserContext _gameUserContext;
        /// <summary>
        /// 게임 상태 확인자
        /// </summary>
        private readonly IGameChecker _gameChecker;
        /// <summary>
        /// 로그 핸들러
        /// </summary>
        private readonly ILogHandler _logHandler;


        /// <summary>
        /// 게임 작업 매니저
        /// </summary>
        private readonly GameTaskManager _gameTaskManager;

        public GameStatusManager(IGameServiceStatusProvider gameServiceStatusProvider, IGameUserStateHandler gameUserStateHandler,
            IProgressContextManager progressContextManager, SelfUpdateContext selfUpdateContext, IPresenterServiceProvider presenterServiceProvider,
            IGameUserContext gameUserContext, IGameChecker gameChecker, ILogHandler logHandler)
        {
            _gameServiceStatusProvider = gameServiceStatusProvider;
            _gameUserStateHandler = gameUserStateHandler;
            _progressContextManager = progressContextManager;
            _selfUpdateContext = selfUpdateContext;
            _presenterServiceProvider = presenterServiceProvider;
            _gameUserContext = gameUserContext;
            _gameChecker = gameChecker;
            _logHandler = logHandler;
        }

        /// <summary>
        /// Not while the game runs (its client started by the launcher, or a game user of it
        /// playing) or is being uninstalled, nor, unless told to ignore it, while its pod is
        /// already at work.
        /// </summary>
        public bool CanUpdateGame(string gameId, UpdateRequestType updateRequestType = UpdateRequestType.Normal, bool ignoreWorkingStatus = false)
        {
            var status = _progressContextManager.Get(gameId)?.GameServiceStatus;
            var canUpdate = (ignoreWorkingStatus || status == null || !IsWorking(status.Value))
                && status != GameServiceStatus.Playing
                && _gameChecker.GetGamePlayingStatus(gameId) == GamePlayingStatus.None
                && !_gameChecker.CheckUninstalling(gameId);
            _logHandler.WriteLog($"[{nameof(CanUpdateGame)}] {gameId} {updateRequestType} {status} {canUpdate}");
            return canUpdate;
        }

        /// <summary>
        /// The game takes the state its job moves to (downloading, updating, paused...), so it reads
        /// busy while the job runs; then its presenters hear of it.
        /// </summary>
        public async Task<GameServiceStatusInfo> SetChangedStateAsync(GameJobState state)
        {
            var statusInfo = await SetGameServiceStatusAsync(state.GameId, state.GameServiceStatus).ConfigureAwait(false);
            _presenterServiceProvider.OnProgressStateChanged(state);
            return statusInfo;
        }

        public Task SetProgressAsync(GameJobProgress progress)
        {
            _presenterServiceProvider.OnProgressChanged(progress);
            return Task.CompletedTask;
        }

        /// <summary>
        /// A cancelled job leaves its game as it was: at its version when installed (updatable
        /// while behind the update server), else installable.
        /// </summary>
        public async Task<GameServiceStatusInfo> SetUpdateCompletedStateAsync(GameJobResult result, bool ignoreUninstall = false, bool setIsRunningProcess = false) =>
            await SetResultStateAsync(result, !result.GameStateResult.IsCanceled ? result.GameServiceStatus
                : (await GetStatusInfoAsync(result.GameStateResult.GameId, ignoreWorkingStatus: true).ConfigureAwait(false)).GameStatus).ConfigureAwait(false);

        /// <summary>
        /// A failed job leaves its game in error.
        /// </summary>
        public Task<GameServiceStatusInfo> SetErrorStateAsync(GameJobResult result)
        {
            _logHandler.WriteLog($"[{nameof(SetErrorStateAsync)}] {result.GameStateResult.GameId} {result.GameStateResult.Error}");
            return SetResultStateAsync(result, GameServiceStatus.Error);
        }

        /// <summary>
        /// The game, and its users (or the one given), take the status; the play status stays as it was.
        /// </summary>
        public Task<GameServiceStatusInfo> SetGameServiceStatusAsync(string gameId, GameServiceStatus gameServiceStatus, GameUser gameUser = null)
        {
            var statusInfo = new GameServiceStatusInfo(gameServiceStatus, _progressContextManager.Get(gameId)?.PlayStatus ?? PlayStatus.None);
            _progressContextManager.SetGameServiceStatusInfo(gameId, statusInfo);
            _gameUserStateHandler.SetGameServiceStatus(gameId, statusInfo, gameUser);
            return Task.FromResult(statusInfo);
        }

        /// <summary>
        /// A game at work (unless told to ignore it) or playing (likewise) keeps its status; any
        /// other reads what its installation and version give.
        /// </summary>
        public Task<GameServiceStatusInfo> GetStatusInfoAsync(string gameId, GameUser gameUser = null, bool ignoreWorkingStatus = false,
            bool ignorePlayingStatus = false, GameServiceStatus? ignoreCheckingStatus = null)
        {
            var context = _progressContextManager.Get(gameId);
            return !ignoreWorkingStatus && IsWorking(context.GameServiceStatus) || !ignorePlayingStatus && context.GameServiceStatus == GameServiceStatus.Playing
                ? Task.FromResult(new GameServiceStatusInfo(context.GameServiceStatus, context.PlayStatus))
                : _gameServiceStatusProvider.GetStatusInfoAsync(gameId, gameUser, ignoreWorkingStatus, ignorePlayingStatus, ignoreCheckingStatus);
        }

        public async Task UpdateStatusAsync(string gameId, GameUser gameUser = null, bool ignoreWorkingStatus = false,
            bool ignorePlayingStatus = false, GameServiceStatus? ignoreCheckingStatus = null)
        {
            var statusInfo = await GetStatusInfoAsync(gameId, gameUser, ignoreWorkingStatus, ignorePlayingStatus, ignoreCheckingStatus).ConfigureAwait(false);
            await SetGameServiceStatusAsync(gameId, statusInfo.GameStatus, gameUser).ConfigureAwait(false);
        }

        /// <summary>
        /// A run's result reaches its presenters only: its executor sets the game's status (playing
        /// once the client runs, playable once it exits), which a late result must not overwrite.
        /// </summary>
        public Task SetRunGameStateAsync(GameJobResult result)
        {
            _presenterServiceProvider.OnRunGameStateChanged(result);
            return Task.CompletedTask;
        }

        // Nothing in the build calls the members below yet: unsupported.
        public bool CanUninstallGame(string gameId) => throw new NotSupportedException();

        public Task<GameServiceStatusInfo> GetCurrentStatusInfoAsync(string gameId) => throw new NotSupportedException();

        public Task UpdateUpdatableStatusAsync(string gameId) => throw new NotSupportedException();

        public Task<GameServiceStatus> UpdateCheckableStatusAsync(string gameId) => throw new NotSupportedException();

        public Task<GameServiceStatusInfo> SetGameServiceStatusOnLevelUpdateAsync(string gameId, GameServiceStatus gameServiceStatus, GameUser gameUser) =>
            throw new NotSupportedException();

        public Task SetPlayingStatusAsync(GameUser gameUser, GameServiceStatus gameServiceStatus) => throw new NotSupportedException();

        public Task<GameServiceStatusInfo> SetInstallCompletedStateAsync(GameJobResult result) => throw new NotSupportedException();

        /// <summary>
        /// A finished job leaves its game, and the game's users, at the status it ends on, which its
        /// presenters hear before the end.
        /// </summary>
        private async Task<GameServiceStatusInfo> SetResultStateAsync(GameJobResult result, GameServiceStatus status)
        {
            var statusInfo = await SetChangedStateAsync(new GameJobState(result.GameStateResult.GameId, status, null, default, default)).ConfigureAwait(false);
            _presenterServiceProvider.OnProgressCompleted(result);
            return statusInfo;
        }

        /// <summary>
        /// Statuses under which the pod is busy with a job.
        /// </summary>
        internal static bool IsWorking(GameServiceStatus status)
        {
            switch (status)
            {
                case GameServiceStatus.Downloading:
                case GameServiceStatus.Installing:
                case GameServiceStatus.Updating:
                case GameServiceStatus.InstallPaused:
                case GameServiceStatus.UpdatePaused:
                case GameServiceStatus.CheckFiles:
                case GameServiceStatus.PreRequirementInstalling:
                case GameServiceStatus.Pausing:
                case GameServiceStatus.Canceling:
                case GameServiceStatus.Pending:
                case GameServiceStatus.Preparing:
                case GameServiceStatus.RecoveringFiles:
                case GameServiceStatus.Uninstalling:
                    return true;
                default:
                    return false;
            }
        }
    }
}
