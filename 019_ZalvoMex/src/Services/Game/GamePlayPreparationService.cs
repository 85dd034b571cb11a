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
        /// Keys of the texts that tell the user why a run is refused.
        /// </summary>
        private const string SignInAgainKey = "PleaseSignInAgain";
        private const string CheckFilesKey = "PleaseProceedAfterGameCheckFiles";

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

        /// <summary>
        /// The internet cafe's last charge answer for each game.
        /// </summary>
        private readonly System.Collections.Concurrent.ConcurrentDictionary<string, bool> _internetCafeCharges =
            new System.Collections.Concurrent.ConcurrentDictionary<string, bool>();

        /// <summary>
        /// Whether the internet cafe paid for the game when last asked; not asked is not paid.
        /// </summary>
        public bool IsInternetCafeChargeable(string gameId) => _internetCafeCharges.TryGetValue(gameId, out var charged) && charged;

        /// <summary>
        /// Asks the platform whether an internet cafe pays for the user's game (the game data
        /// holds no app id: the game's id stands for it); an answer that cannot be had is "not
        /// paid". The run goes on either way.
        /// </summary>
        public async Task<bool> CheckInternetCafeChargeAsync(GameUser gameUser, Action<PurpleOnResponseCode> beforeDecisionAction = null)
        {
            var userId = (gameUser.User ?? UserContext.MainUser)?.Info?.UserId;
            var result = await _appServiceContainer.InternetCafeService.GetInternetCafeChargeAsync(gameUser.GameId, userId).ConfigureAwait(false);
            var charged = bool.TryParse(result?.IsChargeable, out var chargeable) ? chargeable : result?.IsChargeable == "Y";
            _internetCafeCharges[gameUser.GameId] = charged;
            _gameLogger.WriteLog($"[{nameof(CheckInternetCafeChargeAsync)}] {gameUser.GameId} charged: {charged}");
            return charged;
        }

        /// <summary>
        /// The modules are brought up to date beside the game's run.
        /// </summary>
        public void ProcessModuleUpdate() => _ = _moduleService.StartUpdateAllAsync()
            .ContinueWith(t => _gameLogger.WriteLog(t.Exception, nameof(ProcessModuleUpdate)), TaskContinuationOptions.OnlyOnFaulted);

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

        /// <summary>
        /// The game's user (the main user for a game user of none) must still be signed in: a
        /// session the platform ended (a kick, a sign-out) is refused, and the user is told.
        /// </summary>
        public Task<bool> VerifyGameUserAsync(GameUser gameUser)
        {
            var isLogged = (gameUser.User ?? UserContext.MainUser)?.IsLogged == true;
            if (!isLogged)
                Refuse($"[{nameof(VerifyGameUserAsync)}] {gameUser.GameId}: the user is not signed in", SignInAgainKey);
            return Task.FromResult(isLogged);
        }

        /// <summary>
        /// The game's files must match the update server's; else the user is told to check them.
        /// </summary>
        public async Task<bool> ValidateFilesAsync(GameUser gameUser)
        {
            var isValid = await _gamePlayValidator.GetIsValidFilesAsync(gameUser.GameId).ConfigureAwait(false);
            if (!isValid)
                Refuse($"[{nameof(ValidateFilesAsync)}] {gameUser.GameId}: its files do not match", CheckFilesKey);
            return isValid;
        }

        private void Refuse(string log, string messageKey)
        {
            _gameLogger.WriteLog(log);
            _dialogMessageService.ShowAlertMessage(ZalvoMex.Common.LocalizationEx.GetUiString(messageKey, System.Globalization.CultureInfo.CurrentUICulture));
        }
    }
}
