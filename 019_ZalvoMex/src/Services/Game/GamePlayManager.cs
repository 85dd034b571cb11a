using Formula.Data.Game;
using Formula.Data.Models;
using Formula.Services.Log.Handlers;
using Formula.View.Core;
using ZalvoMex.Handlers;
using ZalvoMex.Managers;
using ZalvoMex.Models;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.Services.Dialog;
using ZalvoMex.Services.Logging;
using ZalvoMex.Services.Notifications;
using ZalvoMex.Services.Script;
using ZalvoMex.Services.UpdateCenter;
using System;
using System.Linq;
using System.Threading.Tasks;
using Formula.Data.GameServices;
using ZalvoMex.Services.GameJobs;
using Formula.States.Data;
using Formula.Infrastructure.LogD.Enums;
using Formula.Services.Log.Enums;
using Formula.Services.Log.Keys;


namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 플레이 매니저
    /// </summary>
    public sealed class GamePlayManager : IGamePlayManager
    {
        /// <summary>
        /// 앱 설정 프로세서
        /// </summary>
        private readonly AppSettingProcessor _appSettingProcessor;

        /// <summary>
        /// 클라우드 파일 동기화 컨트롤러
        /// </summary>
        private readonly ICloudFileSyncController _cloudFileSyncController;

        /// <summary>
        /// 다이얼로그 메시지 서비스
        /// </summary>
        private readonly IDialogMessageService _dialogMessage;

        /// <summary>
        /// 게임 상태 확인자
        /// </summary>
        private readonly IGameChecker _gameChecker;

        /// <summary>
        /// 게임 로거
        /// </summary>
        private readonly IGameLogger _gameLogger;

        /// <summary>
        /// 게임 플레이 컨트롤러
        /// </summary>
        private readonly IGamePlayController _gamePlayController;

        /// <summary>
        /// 게임 실행 준비 서비스
        /// </summary>
        private readonly IGamePlayPreparationService _gamePlayPreparationService;

        /// <summary>
        /// 게임 서비스 상태 제공자
        /// </summary>
        private readonly IGameServiceStatusProvider _gameServiceStatusProvider;

        /// <summary>
        /// 게임 설정 핸들러
        /// </summary>
        private readonly GameSettingHandler _gameSettingHandler;

        /// <summary>
        /// 게임 상태 관리자
        /// </summary>
        private readonly IGameStatusManager _gameStatusManager;

        /// <summary>
        /// 게임 사용자 컨텍스트
        /// </summary>
        private readonly IGameUserContext _gameUserContext;

        /// <summary>
        /// 점검 핸들러
        /// </summary>
        private readonly IMaintenanceHandler _maintenanceHandler;
        /// <summary>
        /// PurpleBox 게임 정보 서비스
        /// </summary>
        private readonly IMyGameService _myGameService;

        /// <summary>
        /// 뷰 이동 서비스
        /// </summary>
        private readonly INavigateService _navigateService;

        /// <summary>
        /// Purple 데이터 매니저
        /// </summary>
        private readonly IPurpleDataManager _purpleDataManager;

        /// <summary>
        /// 스크립트 서비스
        /// </summary>
        private readonly IPurpleScriptService _purpleScriptService;

        /// <summary>
        /// 요구사항 패키지 서비스
        /// </summary>
        private readonly IRequirementPackageService _requirementPackageService;

        /// <summary>
        /// 시스템 푸시 메시지 서비스
        /// </summary>
        private readonly ISystemPushMessageService _systemPushMessageService;

        /// <summary>
        /// 업데이트 센터 컨텍스트 반환자
        /// </summary>
        private readonly IUpdateCenterContextSupplier _updateCenterContextSupplier;

        public GamePlayManager(AppSettingProcessor appSettingProcessor, ICloudFileSyncController cloudFileSyncController, IDialogMessageService dialogMessage,
            IGameChecker gameChecker, IGameLogger gameLogger, IGamePlayController gamePlayController, IGamePlayPreparationService gamePlayPreparationService,
            IGameServiceStatusProvider gameServiceStatusProvider, IGameStatusManager gameStatusManager, IGameUserContext gameUserContext,
            IMaintenanceHandler maintenanceHandler, IMyGameService myGameService, INavigateService navigateService, IPurpleDataManager purpleDataManager,
            IPurpleScriptService purpleScriptService, IRequirementPackageService requirementPackageService, ISystemPushMessageService systemPushMessageService,
            IUpdateCenterContextSupplier updateCenterContextSupplier, GameSettingHandler gameSettingHandler)
        {
            _appSettingProcessor = appSettingProcessor;
            _cloudFileSyncController = cloudFileSyncController;
            _dialogMessage = dialogMessage;
            _gameChecker = gameChecker;
            _gameLogger = gameLogger;
            _gamePlayController = gamePlayController;
            _gamePlayPreparationService = gamePlayPreparationService;
            _gameServiceStatusProvider = gameServiceStatusProvider;
            _gameStatusManager = gameStatusManager;
            _gameUserContext = gameUserContext;
            _maintenanceHandler = maintenanceHandler;
            _myGameService = myGameService;
            _navigateService = navigateService;
            _purpleDataManager = purpleDataManager;
            _purpleScriptService = purpleScriptService;
            _requirementPackageService = requirementPackageService;
            _systemPushMessageService = systemPushMessageService;
            _updateCenterContextSupplier = updateCenterContextSupplier;
            _gameSettingHandler = gameSettingHandler;
        }

        public Task<bool> NeedsUpdateAsync(string gameId) => _gameChecker.NeedsUpdateAsync(gameId);

        /// <summary>
        /// Starts an update the status manager allows; its state, progress, completion and error go
        /// back to the status manager. False when the game may not be updated now.
        /// </summary>
        public async Task<bool> StartUpdateAsync(string userId, string gameId, UpdateRequestType updateRequestType, bool ignoreWorkingStatus = false, bool autoRun = false, bool reinstall = false)
        {
            // Reinstalling is not in the build: unsupported.
            if (reinstall)
            {
                throw new NotSupportedException();
            }

            GetGame(gameId);
            if (!_gameStatusManager.CanUpdateGame(gameId, updateRequestType, ignoreWorkingStatus))
            {
                return false;
            }

            // The game reads pending until its job moves it on (updating, paused...), so a second
            // update asked meanwhile is refused.
            await _gameStatusManager.SetChangedStateAsync(new GameJobState(gameId, GameServiceStatus.Pending, userId, UpdateMode.None, updateRequestType)).ConfigureAwait(false);
            // An update that ends is told as a notification, and one asked to run the game
            // afterwards (a link's start) runs it; a failed one is told too.
            var handler = new GameUpdateJobHandler(gameId, userId, _gameStatusManager.SetChangedStateAsync, _gameStatusManager.SetProgressAsync,
                async result =>
                {
                    await _gameStatusManager.SetUpdateCompletedStateAsync(result).ConfigureAwait(false);
                    if (result.GameStateResult.JobStatus != JobStatus.Succeed)
                        return;
                    _systemPushMessageService.NotifyGameUpdateCompleted(gameId);
                    if (autoRun)
                        _ = Task.Run(() => RunGameAsync(userId, gameId))
                            .ContinueWith(t => _gameLogger.WriteLog(t.Exception, nameof(RunGameAsync), gameId), TaskContinuationOptions.OnlyOnFaulted);
                },
                async result =>
                {
                    await _gameStatusManager.SetErrorStateAsync(result).ConfigureAwait(false);
                    _systemPushMessageService.NotifyGameUpdateError(gameId);
                }, updateRequestType: updateRequestType);
            await _gamePlayController.UpdateAsync(handler).ConfigureAwait(false);
            return true;
        }

        /// <summary>
        /// Checks every file of the game and fetches the damaged ones again, when the game may be
        /// updated now; a force-update request fetches every file.
        /// </summary>
        public async Task StartCheckFilesAsync(string userId, string gameId, UpdateRequestType updateRequestType)
        {
            GetGame(gameId);
            if (!_gameStatusManager.CanUpdateGame(gameId, updateRequestType, updateRequestType == UpdateRequestType.ForceUpdate))
            {
                return;
            }

            var handler = new GameCheckFilesJobHandler(gameId, userId, _gameStatusManager.SetChangedStateAsync, _gameStatusManager.SetProgressAsync,
                result => _gameStatusManager.SetUpdateCompletedStateAsync(result),
                async result =>
                {
                    await _gameStatusManager.SetErrorStateAsync(result).ConfigureAwait(false);
                    _systemPushMessageService.NotifyGameFileCheckError(gameId);
                },
                updateMode: UpdateMode.CheckFiles, updateRequestType: updateRequestType);
            await _gamePlayController.CheckFilesAsync(handler).ConfigureAwait(false);
        }

        /// <summary>
        /// Without options the user first chooses them on the installation options screen, whose
        /// confirmation starts the install. The game's installer type comes from its config; once
        /// installed, the game data is read again so the game is found installed.
        /// </summary>
        public async Task StartInstallAsync(string gameId, UpdateRequestType updateRequestType, GameInstallationOptions gameInstallationOptions = null)
        {
            GetGame(gameId);
            var config = _myGameService.GetOrderedAllGame().SelectMany(_myGameService.GetInServiceOrInstalledGameConfigs).First(x => x.GameId == gameId);
            if (gameInstallationOptions == null)
            {
                _ = ViewModels.AdornerContentHostViewModel.ShowAsync<ViewModels.GameInstallationOptionsViewModel>(
                    viewModel => viewModel.Initialize(config, options => _ = StartInstallAsync(gameId, updateRequestType, options)));
                return;
            }

            _gameLogger.WriteLog(EntityButtonType.InstallGame, gameId);
            var handler = new GameInstallJobHandler(gameId, null, config.GameInstallerType, gameInstallationOptions,
                _gameStatusManager.SetChangedStateAsync, _gameStatusManager.SetProgressAsync,
                async result =>
                {
                    await _myGameService.UpdateMyGamesAsync().ConfigureAwait(false);
                    await _gameStatusManager.SetUpdateCompletedStateAsync(result).ConfigureAwait(false);
                    _gameLogger.WriteAllLog(LogKeys.InstallGameCompleted, null, gameId, MapCategory.Game, MapCustomName.Added, null);
                },
                async result =>
                {
                    await _gameStatusManager.SetErrorStateAsync(result).ConfigureAwait(false);
                    _systemPushMessageService.NotifyGameDownloadError(gameId);
                });
            await _gamePlayController.InstallAsync(handler).ConfigureAwait(false);
        }

        // Reinstalling is not in the build: unsupported.
        public Task StartReinstallAsync(string gameId) => throw new NotSupportedException();

        public Task StartUninstallAsync(string gameId) => UninstallAsync(gameId, false);

        public Task CancelAsync(string gameId) => _gamePlayController.CancelUpdateAsync(gameId, false);

        /// <summary>
        /// Starts the game's client for the user, with the arguments built for them, once the
        /// preparation's checks pass (its game user and files; a refused run starts nothing, the
        /// preparation tells the user why); the internet cafe's charge is asked and the modules
        /// are brought up to date first.
        /// </summary>
        public async Task RunGameAsync(string userId, string gameId, bool isRemote = false, bool ignoreRunningProcess = false)
        {
            var game = GetGame(gameId);
            var gameUser = _gameUserContext.AllGameUsers.FirstOrDefault(x => x.GameId == gameId && x.User?.Info?.UserId == userId) ?? new GameUser(null, gameId);
            _gameLogger.WriteLog(EntityButtonType.LobbyRunGame, gameId);
            if (!await _gamePlayPreparationService.VerifyGameUserAsync(gameUser).ConfigureAwait(false)
                || !await _gamePlayPreparationService.ValidateFilesAsync(gameUser).ConfigureAwait(false))
            {
                _gameLogger.WriteLog($"[{nameof(RunGameAsync)}] {gameId} refused");
                return;
            }
            await _gamePlayPreparationService.CheckInternetCafeChargeAsync(gameUser).ConfigureAwait(false);
            _gamePlayPreparationService.ProcessModuleUpdate();
            var gameExeFileInfo = await _gamePlayPreparationService.VerifyGameExeFileAsync(gameUser, game).ConfigureAwait(false);
            // A game whose terms need the user's consent runs once the user accepts its EULA.
            if (gameUser.User != null && !await AcceptTermsAsync(gameUser.User, gameId).ConfigureAwait(false))
                return;
            // With the game's cloud save on, the newer save (the cloud's or this machine's) is in
            // place before the game runs.
            if (gameUser.User != null && _gameSettingHandler.GetGameSetting(gameId).IsCloudSaveOn)
                await _cloudFileSyncController.SyncAsync(gameUser.User.CloudUserService, GetCloudGameInfo(gameId)).ConfigureAwait(false);
            // The start-game behaviour applies once the client has started; a client that does not
            // start leaves the window as it is, showing the game's error.
            var handler = new GameExecuteJobHandler(gameId, userId, _gameStatusManager.SetChangedStateAsync, _gameStatusManager.SetProgressAsync,
                async result =>
                {
                    await _gameStatusManager.SetRunGameStateAsync(result).ConfigureAwait(false);
                    _appSettingProcessor.ProcessStartGameAppBehavior();
                }, _gameStatusManager.SetErrorStateAsync);
            await _gamePlayController.RunAsync(gameUser, game, gameExeFileInfo, handler, null).ConfigureAwait(false);
            _gameLogger.LogRunGameStarted(gameId, gameUser.User?.Info);
        }

        /// <summary>
        /// The game reads what its installation and version give (unless at work or playing), and
        /// the update centre lists anew the games behind the update server.
        /// </summary>
        public async Task UpdateGameServiceStatusAsync(string gameId, GameUser gameUser = null)
        {
            await _gameStatusManager.UpdateStatusAsync(gameId, gameUser).ConfigureAwait(false);
            _updateCenterContextSupplier.ResetUpdateRequiredContextList();
        }

        // Nothing in the build calls the members below yet: unsupported.
        public Task CancelAllAsync() => throw new NotSupportedException();

        public Task CancelAllPendingAsync() => throw new NotSupportedException();


        public Task UpdateGameServiceStatusWithIgnoreWorkingAsync(string gameId, GameUser gameUser = null) => throw new NotSupportedException();

        public Task UpdateGameServiceStatusWithIgnorePlayingAsync(string gameId, GameUser gameUser = null) => throw new NotSupportedException();

        public Task UpdateGameUpdatableStatusAsync(string gameId) => throw new NotSupportedException();

        public Task<GameServiceStatus> GetOrUpdateGameCheckableStatusAsync(string gameId) => throw new NotSupportedException();

        public Task StartAsync() => throw new NotSupportedException();

        public Task StopAsync() => throw new NotSupportedException();

        /// <summary>
        /// Uninstalls the game and waits for the end: true when its files and entry are gone.
        /// </summary>
        public async Task<bool> UninstallGameAsync(string gameId, bool reinstall = false)
        {
            var done = new TaskCompletionSource<bool>();
            await UninstallAsync(gameId, reinstall, done).ConfigureAwait(false);
            return await done.Task.ConfigureAwait(false);
        }

        public Task OccurUpdateErrorAsync(string gameId) => throw new NotSupportedException();

        public Task PauseUpdateAsync(string gameId) => _gamePlayController.PauseUpdateAsync(gameId);

        public Task ResumeUpdateAsync(string gameId) => _gamePlayController.ResumeUpdateAsync(gameId);

        /// <summary>
        /// A game id the configs do not give is refused.
        /// </summary>
        private Formula.Data.Models.Game GetGame(string gameId) =>
            _purpleDataManager.GetGame(gameId) ?? throw new ArgumentException($"Unknown game {gameId}", nameof(gameId));

        /// <summary>
        /// True when the game's app group asks no consent of the user, or once the user accepts its
        /// EULA (shown over the window); false when the user closes it.
        /// </summary>
        private async Task<bool> AcceptTermsAsync(Services.SignIn.IPurpleUser user, string gameId)
        {
            var appGroupCode = GetCloudGameInfo(gameId).AppGroupCode;
            if (string.IsNullOrEmpty(appGroupCode))
                return true;
            var accepted = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            await user.TermsConsentService.ShowTermsIfNeedAsync(user, Formula.Domain.TermsType.Eula, appGroupCode,
                () => accepted.TrySetResult(true), () => accepted.TrySetResult(false), () => accepted.TrySetResult(true)).ConfigureAwait(false);
            return await accepted.Task.ConfigureAwait(false);
        }

        /// <summary>
        /// The game as the cloud service takes it: its app group code and save folder from its config.
        /// </summary>
        private GameInfo GetCloudGameInfo(string gameId)
        {
            var config = _myGameService.GetOrderedAllGame().SelectMany(_myGameService.GetInServiceOrInstalledGameConfigs).First(x => x.GameId == gameId);
            var group = new GameGroupInfo(config.GamePod.ToString(), GameGroupType.Live);
            var gameInfo = new GameInfo(group, new BuildId(group.GroupId, gameId),
                new GameCommonInfo(gameId) { AppGroupCode = config.AppGroupCodes?.GetAppInfoOrDefault((Formula.Domain.AppInfoType?)null) });
            gameInfo.CloudInfo.PackageGameSaveFolderPath = config.PackageGameSaveFolderPath;
            return gameInfo;
        }

        /// <summary>
        /// The uninstall job; at its end the game data is read again, so the game is no longer
        /// found installed.
        /// </summary>
        private Task UninstallAsync(string gameId, bool reinstall, TaskCompletionSource<bool> done = null)
        {
            GetGame(gameId);
            _gameLogger.WriteLog(EntityButtonType.Uninstall, gameId);
            var handler = new GameUninstallJobHandler(gameId, null, false, reinstall, null, _gameStatusManager.SetChangedStateAsync, _gameStatusManager.SetProgressAsync,
                async result =>
                {
                    await _myGameService.UpdateMyGamesAsync().ConfigureAwait(false);
                    await _gameStatusManager.SetUpdateCompletedStateAsync(result).ConfigureAwait(false);
                    done?.TrySetResult(true);
                },
                async result =>
                {
                    await _gameStatusManager.SetErrorStateAsync(result).ConfigureAwait(false);
                    done?.TrySetResult(false);
                });
            return _gamePlayController.UninstallAsync(handler);
        }
    }
}
