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
using System.Threading.Tasks;
using Formula.Data.GameServices;
using ZalvoMex.Services.GameJobs;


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
            IUpdateCenterContextSupplier updateCenterContextSupplier)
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
        }

        public Task<bool> NeedsUpdateAsync(string gameId) => _gameChecker.NeedsUpdateAsync(gameId);

        /// <summary>
        /// Starts an update the status manager allows; its state, progress, completion and error go
        /// back to the status manager. False when the game may not be updated now.
        /// </summary>
        public async Task<bool> StartUpdateAsync(string userId, string gameId, UpdateRequestType updateRequestType, bool ignoreWorkingStatus = false, bool autoRun = false, bool reinstall = false)
        {
            // Running the game afterwards and reinstalling are not in the build: unsupported.
            if (autoRun || reinstall)
            {
                throw new NotSupportedException();
            }

            if (!_gameStatusManager.CanUpdateGame(gameId, updateRequestType, ignoreWorkingStatus))
            {
                return false;
            }

            var handler = new GameUpdateJobHandler(gameId, userId, _gameStatusManager.SetChangedStateAsync, _gameStatusManager.SetProgressAsync,
                result => _gameStatusManager.SetUpdateCompletedStateAsync(result), _gameStatusManager.SetErrorStateAsync, updateRequestType: updateRequestType);
            await _gamePlayController.UpdateAsync(handler).ConfigureAwait(false);
            return true;
        }

        // Nothing in the build calls the members below yet: unsupported.
        public Task StartCheckFilesAsync(string userId, string gameId, UpdateRequestType updateRequestType) => throw new NotSupportedException();

        public Task StartInstallAsync(string gameId, UpdateRequestType updateRequestType, GameInstallationOptions gameInstallationOptions = null) => throw new NotSupportedException();

        public Task StartReinstallAsync(string gameId) => throw new NotSupportedException();

        public Task StartUninstallAsync(string gameId) => throw new NotSupportedException();

        public Task CancelAsync(string gameId) => throw new NotSupportedException();

        public Task RunGameAsync(string userId, string gameId, bool isRemote = false, bool ignoreRunningProcess = false) => throw new NotSupportedException();

        public Task CancelAllAsync() => throw new NotSupportedException();

        public Task CancelAllPendingAsync() => throw new NotSupportedException();

        public Task UpdateGameServiceStatusAsync(string gameId, GameUser gameUser = null) => throw new NotSupportedException();

        public Task UpdateGameServiceStatusWithIgnoreWorkingAsync(string gameId, GameUser gameUser = null) => throw new NotSupportedException();

        public Task UpdateGameServiceStatusWithIgnorePlayingAsync(string gameId, GameUser gameUser = null) => throw new NotSupportedException();

        public Task UpdateGameUpdatableStatusAsync(string gameId) => throw new NotSupportedException();

        public Task<GameServiceStatus> GetOrUpdateGameCheckableStatusAsync(string gameId) => throw new NotSupportedException();

        public Task StartAsync() => throw new NotSupportedException();

        public Task StopAsync() => throw new NotSupportedException();

        public Task<bool> UninstallGameAsync(string gameId, bool reinstall = false) => throw new NotSupportedException();

        public Task OccurUpdateErrorAsync(string gameId) => throw new NotSupportedException();

        public Task PauseUpdateAsync(string gameId) => throw new NotSupportedException();

        public Task ResumeUpdateAsync(string gameId) => throw new NotSupportedException();
    }
}
