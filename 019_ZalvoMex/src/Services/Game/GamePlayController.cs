/*
 * Turns the job handlers that GamePlayManager builds into jobs on the game job pipeline. Each
 * start method reads the game data for the handler's GameId and wraps it in a context of the job's
 * kind. It then asks the builder factory for a job from that context and handler and starts the
 * job on the pipeline under the game id. Cancel, pause and resume look up the game's current job
 * on the pipeline instead; when the game has none they finish at once without doing anything.
 */
using Formula.Data.Game;
using Formula.Services.Log.Handlers;
using Formula.Services.Platform;
using Formula.Services.Platform.Data;
using ZalvoMex.Managers;
using ZalvoMex.Models;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.Services.Dialog;
using ZalvoMex.Services.GameJobs;
using ZalvoMex.Services.Logging;
using System;
using System.Threading.Tasks;


namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 플레이 컨트롤러 클래스
    /// </summary>
    public class GamePlayController : IGamePlayController
    {
        /// <summary>
        /// 다이얼로그 메시지 서비스
        /// </summary>
        private readonly IDialogMessageService _dialogMessageService;

        /// <summary>
        /// 게임 인자 팩토리
        /// </summary>
        private readonly IGameArgumentsFactory _gameArgumentsFactory;
        /// <summary>
        /// 게임 작업 빌더 팩토리
        /// </summary>
        private readonly IGameJobBuilderFactory _gameJobBuilderFactory;

        /// <summary>
        /// 게임 작업 파이프라인
        /// </summary>
        private readonly IGameJobPipeline _gameJobPipeline;

        /// <summary>
        /// 게임 로거
        /// </summary>
        private readonly IGameLogger _gameLogger;

        /// <summary>
        /// Game 서비스 상태 제공자
        /// </summary>
        private readonly IGameServiceStatusProvider _gameServiceStatusProvider;

        /// <summary>
        /// 동기화 객체
        /// </summary>
        private readonly object _lock;

        /// <summary>
        /// Purple 데이터 매니저
        /// </summary>
        private readonly IPurpleDataManager _purpleDataManager;

        /// <summary>
        /// 시작 여부
        /// </summary>
        private bool _isStarted;

        public GamePlayController(IDialogMessageService dialogMessageService, IGameArgumentsFactory gameArgumentsFactory, IGameJobBuilderFactory gameJobBuilderFactory,
            IGameJobPipeline gameJobPipeline, IGameLogger gameLogger, IGameServiceStatusProvider gameServiceStatusProvider, IPurpleDataManager purpleDataManager)
        {
            _dialogMessageService = dialogMessageService;
            _gameArgumentsFactory = gameArgumentsFactory;
            _gameJobBuilderFactory = gameJobBuilderFactory;
            _gameJobPipeline = gameJobPipeline;
            _gameLogger = gameLogger;
            _gameServiceStatusProvider = gameServiceStatusProvider;
            _purpleDataManager = purpleDataManager;
            _lock = new object();
        }

        /// <summary>
        /// Starts an update job for the handler's game on the pipeline.
        /// </summary>
        public Task UpdateAsync(GameUpdateJobHandler handler)
        {
            // Force is true only for ForceUpdate: a Normal or AutoUpdate request builds a plain
            // update context, and the update mode is the handler's own.
            var context = new GameUpdateContext(_purpleDataManager.GetGame(handler.GameId), handler.UpdateMode, handler.UpdateRequestType == UpdateRequestType.ForceUpdate);
            // The pipeline is keyed by game id, which is how StopJobAsync and the pause and resume
            // calls find this job later.
            return _gameJobPipeline.StartAsync(handler.GameId, _gameJobBuilderFactory.Get(context, handler));
        }

        public Task InstallAsync(GameInstallJobHandler handler)
        {
            // The install options chosen on the options screen travel in the handler.
            var context = new GameInstallContext(_purpleDataManager.GetGame(handler.GameId), handler.GameInstallationOptions);
            return _gameJobPipeline.StartAsync(handler.GameId, _gameJobBuilderFactory.Get(context, handler));
        }

        public Task UninstallAsync(GameUninstallJobHandler handler)
        {
            // The handler's Forcedly flag goes in; the third context value is always null from
            // here.
            var context = new GameUninstallContext(_purpleDataManager.GetGame(handler.GameId), handler.Forcedly, null);
            return _gameJobPipeline.StartAsync(handler.GameId, _gameJobBuilderFactory.Get(context, handler));
        }

        /// <summary>
        /// A file check on the update channel; a force-update request fetches every file again.
        /// </summary>
        public Task CheckFilesAsync(GameCheckFilesJobHandler handler)
        {
            // The mode is fixed to CheckFiles whatever the handler holds, with the same
            // ForceUpdate rule as UpdateAsync.
            var context = new GameUpdateContext(_purpleDataManager.GetGame(handler.GameId), UpdateMode.CheckFiles, handler.UpdateRequestType == UpdateRequestType.ForceUpdate);
            return _gameJobPipeline.StartAsync(handler.GameId, _gameJobBuilderFactory.Get(context, handler));
        }

        /// <summary>
        /// Cancelling an update, a file check or an install all stop whatever job the game has on
        /// the pipeline, not a job of the named kind.
        /// </summary>
        public Task CancelUpdateAsync(string gameId, bool clearAll) => StopJobAsync(gameId, clearAll);

        public Task CancelCheckFilesAsync(string gameId, bool clearAll) => StopJobAsync(gameId, clearAll);

        public Task CancelInstallAsync(string gameId, bool clearAll) => StopJobAsync(gameId, clearAll);

        /// <summary>
        /// When the lookup gives null, ?? turns it into a completed task, so pausing an idle game
        /// does nothing.
        /// </summary>
        public Task PauseUpdateAsync(string gameId) => _gameJobPipeline.GetStateJob(gameId)?.PauseAsync() ?? Task.CompletedTask;

        public Task ResumeUpdateAsync(string gameId) => _gameJobPipeline.GetStateJob(gameId)?.ResumeAsync() ?? Task.CompletedTask;

        /// <summary>
        /// Starts the game's process on the execute channel, with the arguments built for the user.
        /// </summary>
        public async Task RunAsync(GameUser gameUser, Formula.Data.Models.Game game, GameExeFileInfo gameExeFileInfo, GameExecuteJobHandler handler, AppConfigPurpleDataResult purpleResult)
        {
            // The arguments are built for this game user; the last two factory inputs are always
            // null and 0 from here.
            var arguments = await _gameArgumentsFactory.CreateAsync(gameUser, game, null, 0).ConfigureAwait(false);
            // purpleResult goes into the context as given; GamePlayManager.RunGameAsync passes
            // null.
            var context = new GameExecuteContext(game, arguments, gameExeFileInfo, purpleResult);
            // Unlike the other start methods, this one awaits the pipeline start instead of
            // returning its task, because argument building comes first.
            await _gameJobPipeline.StartAsync(handler.GameId, _gameJobBuilderFactory.Get(context, handler)).ConfigureAwait(false);
        }

        /// <summary>
        /// clearAll is handed to the job's stop unchanged.
        /// </summary>
        private Task StopJobAsync(string gameId, bool clearAll) => _gameJobPipeline.GetStateJob(gameId)?.StopAsync(clearAll) ?? Task.CompletedTask;

        // Nothing in the build calls the members below yet: unsupported.
        public Task<string[]> CancelAllAsync() => throw new NotSupportedException();

        public Task<string[]> CancelAllPendingAsync() => throw new NotSupportedException();

        public Task StartAsync() => throw new NotSupportedException();

        public Task StopAsync() => throw new NotSupportedException();
    }
}
