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
            var context = new GameUpdateContext(_purpleDataManager.GetGame(handler.GameId), handler.UpdateMode);
            return _gameJobPipeline.StartAsync(handler.GameId, _gameJobBuilderFactory.Get(context, handler));
        }

        // Nothing in the build calls the members below yet: unsupported.
        public Task InstallAsync(GameInstallJobHandler handler) => throw new NotSupportedException();

        public Task UninstallAsync(GameUninstallJobHandler handler) => throw new NotSupportedException();

        public Task CheckFilesAsync(GameCheckFilesJobHandler handler) => throw new NotSupportedException();

        public Task CancelUpdateAsync(string gameId, bool clearAll) => throw new NotSupportedException();

        public Task CancelCheckFilesAsync(string gameId, bool clearAll) => throw new NotSupportedException();

        public Task PauseUpdateAsync(string gameId) => throw new NotSupportedException();

        public Task ResumeUpdateAsync(string gameId) => throw new NotSupportedException();

        public Task CancelInstallAsync(string gameId, bool clearAll) => throw new NotSupportedException();

        public Task RunAsync(GameUser gameUser, Formula.Data.Models.Game game, GameExeFileInfo gameExeFileInfo, GameExecuteJobHandler handler, AppConfigPurpleDataResult purpleResult) =>
            throw new NotSupportedException();

        public Task<string[]> CancelAllAsync() => throw new NotSupportedException();

        public Task<string[]> CancelAllPendingAsync() => throw new NotSupportedException();

        public Task StartAsync() => throw new NotSupportedException();

        public Task StopAsync() => throw new NotSupportedException();
    }
}
