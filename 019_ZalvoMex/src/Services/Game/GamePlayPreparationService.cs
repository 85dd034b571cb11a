using System.Threading.Tasks;
using Formula.Agents.PririTro;
using Formula.Agents.PririTro.Models;
using Formula.Data.Game;
using ZalvoMex.Handlers;
using Formula.Data.Models;
using Formula.Services.Log.Handlers;
using ZalvoMex.Models;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.PolicyValidator;
using ZalvoMex.Services.Dialog;
using ZalvoMex.Services.Logging;
using ZalvoMex.Services.Modules;
using ZalvoMex.Services.UpdateSystem;
using System;


namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 실행 준비 서비스
    /// </summary>
    public class GamePlayPreparationService : IGamePlayPreparationService
    {
        /// <summary>
        /// 앱 서비스 컨테이너
        /// </summary>
        private readonly IAppServiceContainer _appServiceContainer;

        /// <summary>
        /// 업데이트 정보 확인자
        /// </summary>
        private readonly IUpdateInfoChecker _updateInfoChecker;

        /// <summary>
        /// 다이얼로그 메시지 서비스
        /// </summary>
        private readonly IDialogMessageService _dialogMessageService;

        /// <summary>
        /// 게임 정보 서비스
        /// </summary>
        private readonly IGameInfoService _gameInfoService;

        /// <summary>
        /// 게임 로거
        /// </summary>
        private readonly IGameLogger _gameLogger;

        /// <summary>
        /// 게임 플레이 검증자
        /// </summary>
        private readonly IGamePlayValidator _gamePlayValidator;

        /// <summary>
        /// 인터넷 카폐 서비스 핸들러
        /// </summary>
        private readonly IInternetCafeServiceHandler _internetCafeServiceHandler;

        /// <summary>
        /// 지연된 게임 플레이 매니저
        /// </summary>
        private readonly Lazy<IGamePlayManager> _lazyGamePlayManager;

        /// <summary>
        /// 모듈 서비스
        /// </summary>
        private readonly IModuleService _moduleService;

        public GamePlayPreparationService(IAppServiceContainer appServiceContainer, IUpdateInfoChecker updateInfoChecker, IDialogMessageService dialogMessageService,
            IGameInfoService gameInfoService, IGameLogger gameLogger, IGamePlayValidator gamePlayValidator, IInternetCafeServiceHandler internetCafeServiceHandler,
            Lazy<IGamePlayManager> lazyGamePlayManager, IModuleService moduleService)
        {
            _appServiceContainer = appServiceContainer;
            _updateInfoChecker = updateInfoChecker;
            _dialogMessageService = dialogMessageService;
            _gameInfoService = gameInfoService;
            _gameLogger = gameLogger;
            _gamePlayValidator = gamePlayValidator;
            _internetCafeServiceHandler = internetCafeServiceHandler;
            _lazyGamePlayManager = lazyGamePlayManager;
            _moduleService = moduleService;
        }

        // Nothing in the build calls these yet: unsupported.
        public bool IsInternetCafeChargeable(string gameId) => throw new NotSupportedException();

        public Task<bool> CheckInternetCafeChargeAsync(GameUser gameUser, Action<PurpleOnResponseCode> beforeDecisionAction = null) => throw new NotSupportedException();

        public void ProcessModuleUpdate() => throw new NotSupportedException();

        /// <summary>
        /// The client the update server's execution info names for this system's bitness, else
        /// the default client; it must be in the game's folder.
        /// </summary>
        public async Task<GameExeFileInfo> VerifyGameExeFileAsync(GameUser gameUser, Formula.Data.Models.Game game)
        {
            string exeFileName = null;
            if (game.UseGameExecutionInfo)
            {
                var info = await _updateInfoChecker.GetGameExecutionInfoAsync(game).ConfigureAwait(false);
                exeFileName = Environment.Is64BitOperatingSystem && info?.Game64BitExecution?.IsUse == true ? info.Game64BitExecution.Path
                    : info?.Game32BitExecution?.IsUse == true ? info.Game32BitExecution.Path : null;
            }

            var path = _gameInfoService.GetGameClientPath(game, exeFileName);
            return System.IO.File.Exists(path) ? new GameExeFileInfo(path) : throw new System.IO.FileNotFoundException($"No client for {game.GameId}", path);
        }

        public Task<bool> VerifyGameUserAsync(GameUser gameUser) => throw new NotSupportedException();

        public Task<bool> ValidateFilesAsync(GameUser gameUser) => throw new NotSupportedException();
    }
}
