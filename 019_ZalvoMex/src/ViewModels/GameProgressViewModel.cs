/*
 * Backs one game's progress panel. Setting GameId rebinds the panel: it re-reads whether the game
 * is installed, takes the game's status context from the progress context manager, exposes its
 * progress context, and mirrors its service status and working state through a subscription that
 * is disposed on the next change. The commands hand the game's actions to other services: start
 * installs or runs the game, request updates it for the main user, stop cancels, and repair goes
 * through the update centre. Uninstall first searches every game's in-service or installed configs
 * for this game id marked not visible; such a game goes to the ended-game uninstall, any other to
 * the play manager.
 */
using System.Linq;
using Formula.View.Core;
using ZalvoMex.Services.Install;
using System;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using DynamicData;
using DynamicData.Binding;
using Formula.Core.Extensions;
using Formula.Data.Game;
using Formula.Data.GameServices;
using Formula.Storage;
using MvvmDialogs;
using ZalvoMex.Cef;
using ZalvoMex.Core;
using ZalvoMex.Core.Enums;
using ZalvoMex.Handlers;
using ZalvoMex.Managers;
using ZalvoMex.Models;
using ZalvoMex.Services;
using ZalvoMex.Services.Agent;
using ZalvoMex.Services.Dialog;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.Menu;
using ZalvoMex.Services.SelfUpdate;
using ZalvoMex.Services.UpdateCenter;
using ZalvoMex.Services.WebService;
using ZalvoMex.ViewModels.Bases;
using ReactiveUI;
using Splat;
using Formula.Updaters.Data;
using ZalvoMex.PolicyValidator;
using static System.Reactive.Disposables.Disposable;
using Formula.Data.Models;
using Formula.Domain;
using Formula.Services.Platform.Services;
using Formula.Services.Log.Handlers;
using Formula.Updaters.Exceptions;
using Formula.Services.Platform;
using Formula.Data.Menu;
using ZalvoMex.Services.SignIn;

namespace ZalvoMex.ViewModels
{
	/// <summary>
	/// 게임 진행 표시 뷰
	/// </summary>
    public class GameProgressViewModel : NGPViewModelBase
    {
        private const int ConnectingTimeoutSeconds = 3;
        private readonly ICloudFileSyncController _cloudFileSyncController;
        private readonly IDialogService _dialogService;
        private readonly IFileStorageService _fileStorageService;
        private readonly IGameChecker _gameChecker;
        private readonly IGameContentsController _gameContentsController;
		private readonly GameMaintenanceMonitor _gameMaintenanceMonitor;
        private readonly IGamePlayManager _gamePlayManager;
        private readonly IGameRequestService _gameRequestService;
        private readonly IGameServiceStatusProvider _gameServiceStatusProvider;
        private readonly IGameSettingStorageService _gameSettingStorageService;
        private readonly IGameUninstallController _gameUninstallController;
        private readonly IGameInstallService _gameInstallService;
        private readonly IGameUserContext _gameUserContext;
        private readonly IIdentificationService _identificationService;
        private readonly ILogDHandler _logDHandler;
        private readonly ILogHandler _logHandler;
        private readonly IMyGameService _myGameService;
        private readonly INavigationViewContext _navigationViewContext;
        private readonly IProgressContextManager _progressContextManager;
        private readonly IReservedInstallationService _reservedInstallationService;
        private readonly SelfUpdateContext _selfUpdateContext;
        private readonly IUpdateCenterTaskHandler _updateCenterTaskHandler;
        private readonly IWebContentsController _webContentsController;

        private bool _canUninstall;
        private CloudSyncDisplayStatus _cloudSyncDisplayStatus;
        private IObservableCollection<SelectableItem<IGameBuildConfig>> _gameBuild;
		private IGameConfig _gameConfig;
        private string _gameId;
		private GameServiceStatus _gameServiceStatus;
        private IDisposable _gameServiceStatusDisposable;
        private GameSetting _gameSetting;
        private bool _isInstalled;
        private bool _isNewBenchmark;
		private bool _isOpenMultiPlay;
		private bool _isSelectedGameBuildChanging;
		private bool _isShowEventNewBadge;
		private bool _isSupportCloudSaving;
		private bool _isUpdating;
		private Models.GameUsers.GameUser _mainGameUser;
		private TimeSpan _maintenanceRemainingTime;
		private IDisposable _mainUserObserveDisposable;
		private int _multiplayAccountMaxCount;
		private PlayStatus _playStatus;
		private IProgressContext _progressContext;
		private bool _resetGameSubscription;
		private SelectableItem<IGameBuildConfig> _selectedGameBuild;
		private bool _showGameBuildList;
		private bool _showGameRatingTitle;
		private bool _showMaintenanceTime;
		private IUpdateStatusContext _updateStatusContext;

        private readonly ICommand _estimateTimeHelpCommand;
        private ICommand _gameBuildToggleCommand;
        private ICommand _changeDeleteButtonNameCommand;
        private readonly ICommand _eventHelpBubbleHandler;
        private readonly ICommand _eventMenuHandler;
		private readonly ICommand _fixGameHandler;
		private readonly ICommand _multiplayHandler;
		private readonly ICommand _requestHandler;
		private readonly ICommand _settingHandler;
		private readonly ICommand _showProgressHandler;
		private readonly ICommand _startHandler;
		private readonly ICommand _stopHandler;
		private readonly ICommand _uninstallHandler;
		private readonly ICommand _viewMenuHandler;
		private readonly ICommand _webSettingHandler;
		private Formula.Data.Game.GamePods _gamePod;

        /// <summary>
        /// The game's play, uninstall and repair commands go to the play manager, the uninstall
        /// controller and the update centre.
        /// </summary>
        public GameProgressViewModel(IGamePlayManager gamePlayManager, IGameUninstallController gameUninstallController, IUpdateCenterTaskHandler updateCenterTaskHandler,
            IGameUserContext gameUserContext, IGameChecker gameChecker, IMyGameService myGameService, ILogHandler logHandler, IProgressContextManager progressContextManager)
        {
            // GameId's setter uses this manager to find the game's status context.
            _progressContextManager = progressContextManager;
            _gamePlayManager = gamePlayManager;
            _gameUninstallController = gameUninstallController;
            _updateCenterTaskHandler = updateCenterTaskHandler;
            _gameUserContext = gameUserContext;
            _gameChecker = gameChecker;
            _myGameService = myGameService;
            _logHandler = logHandler;
            // A game not installed is installed (the play manager asks for the install options);
            // an installed one is played by its main user, the first of its game users.
            _startHandler = ReactiveCommand.CreateFromTask(() => _gameChecker.CheckInstallation(_gameId)
                ? _gamePlayManager.RunGameAsync(MainUserId, _gameId)
                : _gamePlayManager.StartInstallAsync(_gameId, UpdateRequestType.Normal));
            // The game is brought to its latest version; a job under way is stopped.
            _requestHandler = ReactiveCommand.CreateFromTask(() => _gamePlayManager.StartUpdateAsync(MainUserId, _gameId, UpdateRequestType.Normal));
            // Stops the game's current job through the play manager, with no confirmation step
            // here.
            _stopHandler = ReactiveCommand.CreateFromTask(() => _gamePlayManager.CancelAsync(_gameId));
            // A game whose service has ended is removed on its own screen.
            _uninstallHandler = ReactiveCommand.CreateFromTask(() =>
                _myGameService.GetOrderedAllGame().SelectMany(_myGameService.GetInServiceOrInstalledGameConfigs).Any(x => x.GameId == _gameId && !x.IsVisible)
                    ? _gameUninstallController.UninstallEosGameAsync(_gameId)
                    : _gamePlayManager.StartUninstallAsync(_gameId));
            // In UpdateCenterTaskHandler this becomes a queued request: it waits while another
            // request runs and is dropped while the handler is disabled.
            _fixGameHandler = ReactiveCommand.CreateFromTask(() => _updateCenterTaskHandler.ForceCheckFilesAsync(_gameId));
            // The game's settings page: the screen holding this panel (GameControlViewModel) hears
            // the command and opens it.
            _settingHandler = ReactiveCommand.Create(() => { });
            // The games are read again at the end of an install or uninstall: the screen's game follows.
            _myGameService.MyGamesChanged += (sender, args) => IsInstalled = _gameId != null && _gameChecker.CheckInstallation(_gameId);
        }

        /// <summary>
        /// The panel's game; setting it rebinds the panel to that game.
        /// </summary>
        public string GameId
        {
            get => _gameId;
            set
            {
                // The notification fires only on a real change, but the rest of the setter runs on
                // every set, so setting the same id again rebuilds the subscription.
                this.RaiseAndSetIfChanged(ref _gameId, value);
                // Read when the id changes and again on MyGamesChanged; nothing else updates it.
                IsInstalled = _gameChecker.CheckInstallation(value);
                // The screen shows the game's status and its jobs' progress (GameProgressContextPresenter
                // feeds the game's context); the previous game's are let go.
                _gameServiceStatusDisposable?.Dispose();
                // A null id leaves no context, so ProgressContext becomes null and no status
                // subscription is made.
                _updateStatusContext = value == null ? null : _progressContextManager.Get(value);
                // Read once here; a later change of the context's own ProgressContext is not
                // picked up until GameId is set again.
                ProgressContext = _updateStatusContext?.ProgressContext;
                // WhenAnyValue emits the current status at once, so GameServiceStatus and
                // IsUpdating are set before the setter returns, and later changes follow.
                _gameServiceStatusDisposable = _updateStatusContext?.WhenAnyValue(x => x.GameServiceStatus).Subscribe(status =>
                {
                    GameServiceStatus = status;
                    // GameStatusManager.IsWorking decides which statuses count as being at work.
                    IsUpdating = GameStatusManager.IsWorking(status);
                });
            }
        }

        /// <summary>
        /// Mirrors the bound context's status; it keeps the last value when GameId becomes null.
        /// </summary>
        public GameServiceStatus GameServiceStatus
        {
            get => _gameServiceStatus;
            private set => this.RaiseAndSetIfChanged(ref _gameServiceStatus, value);
        }

        /// <summary>
        /// The game is at work (installing, updating, paused...): its progress shows.
        /// </summary>
        public bool IsUpdating
        {
            // Set only from the status subscription in GameId's setter.
            get => _isUpdating;
            private set => this.RaiseAndSetIfChanged(ref _isUpdating, value);
        }

        /// <summary>
        /// The bound game's progress context; null when there is no game or no context.
        /// </summary>
        public IProgressContext ProgressContext
        {
            get => _progressContext;
            private set => this.RaiseAndSetIfChanged(ref _progressContext, value);
        }

        public bool IsInstalled
        {
            get => _isInstalled;
            private set => this.RaiseAndSetIfChanged(ref _isInstalled, value);
        }

        public ICommand StartHandler => _startHandler;

        public ICommand RequestHandler => _requestHandler;

        public ICommand StopHandler => _stopHandler;

        /// <summary>
        /// The first game user whose GameId matches; a missing user, info or id yields null, which
        /// then reaches the play manager unchanged.
        /// </summary>
        private string MainUserId => _gameUserContext.AllGameUsers.FirstOrDefault(x => x.GameId == _gameId)?.User?.Info?.UserId;

        public ICommand UninstallHandler => _uninstallHandler;

        public ICommand FixGameHandler => _fixGameHandler;

        public ICommand SettingHandler => _settingHandler;
	}
}
