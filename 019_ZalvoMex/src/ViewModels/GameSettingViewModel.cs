/*
 * Backs a game's settings page. Initialize records the game id and loads that game's GameSetting
 * from the settings handler, and every command then acts on that loaded object or that id. Save
 * hands the current object back to the handler, while the cloud-save and reset commands change its
 * fields in place. File check, uninstall and open-folder go through the play manager or the data
 * manager with the stored id. Initialize must run before any command, because the commands read
 * _setting and _gameId directly.
 */
using System.Diagnostics;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Windows.Input;
using DynamicData;
using DynamicData.Binding;
using Formula.Core;
using Formula.Data.Game;
using Formula.Domain;
using Formula.Services.Log.Handlers;
using Formula.View.Core;
using Microsoft.Win32;
using ZalvoMex.Controls;
using ZalvoMex.Handlers;
using ZalvoMex.Managers;
using ZalvoMex.Models;
using ZalvoMex.Services;
using ZalvoMex.Services.Dialog;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.WebService;
using ReactiveUI;

namespace ZalvoMex.ViewModels
{
    public class GameSettingViewModel : NGPViewModelBase
    {
        private readonly IGameChecker _gameChecker;
        private readonly IGameContentsController _gameContentsController;
        private readonly IGamePlayManager _gamePlayManager;
        private readonly IProgressContextManager _progressContextManager;
        private readonly SelfUpdateContext _selfUpdateContext;
        private readonly IPurpleDataManager _purpleDataManager;
        private readonly IBenchmarkService _benchmarkService;
        private readonly IGameSettingStorageService _gameSettingStorageService;
        private IUpdateStatusContext _updateStatusContext;
        private bool _canChangeGamePlayModes;
        private bool _canChangeTextLanguage;
        private bool _canChangeVoiceLanguage;
        private bool _canEdit;
        private bool _canUninstall;
        private string _gameId;
        private string _gameLanguageTooltipMessage;
        private IObservableCollection<SelectableItem<GamePlayMode>> _gamePlayMode;
        private IObservableCollection<SelectableItem<AppLanguage>> _gameTextLanguages;
        private IObservableCollection<SelectableItem<AppLanguage>> _gameVoiceLanguages;
        private IGameConfig _config;
        private GameSetting _setting;
        private AlarmSetting _alarmSetting;
        private bool _isAutoUpdateEnable;
        private bool _canCloudSave;
        private bool _isInstalled;
        private bool _isShowInternetCafeToolTip;
        private bool _showNewsAlarmTooltip;
        private bool _isShowBenchmarkNewBadge;
        private ObservableAsPropertyHelper<BenchmarkServiceStatus> _benchmarkServiceStatus;
        private GameLanguageSupportType _gameLanguageSupportType;
        private bool _canCheckFiles;
        private bool _resetGameSubscription;
        private readonly ICommand _closeCommand;
        private readonly ICommand _saveCommand;
        private readonly ICommand _uninstallCommand;
        private readonly ICommand _checkFilesCommand;
        private readonly ICommand _openGameFolderCommand;
        private readonly ICommand _cloudSaveCommand;
        private readonly ICommand _benchmarkCommand;
        private readonly GameSettingHandler _gameSettingHandler;
        private readonly ICommand _addShortcutCommand;
        private readonly ICommand _resetSettingCommand;
        private readonly ICommand _openAlarmSettingCommand;

        /// <summary>
        /// The collaborators arrive by injection. Of them, only the play manager, the data manager
        /// and the settings handler are used by the commands built here.
        /// </summary>
        public GameSettingViewModel(IGameChecker gameChecker, IGameContentsController gameContentsController, IGamePlayManager gamePlayManager,
            IProgressContextManager progressContextManager, SelfUpdateContext selfUpdateContext, IPurpleDataManager purpleDataManager,
            IBenchmarkService benchmarkService, IGameSettingStorageService gameSettingStorageService, GameSettingHandler gameSettingHandler)
        {
            _gameChecker = gameChecker;
            _gameContentsController = gameContentsController;
            _gamePlayManager = gamePlayManager;
            _progressContextManager = progressContextManager;
            _selfUpdateContext = selfUpdateContext;
            _purpleDataManager = purpleDataManager;
            _benchmarkService = benchmarkService;
            _gameSettingStorageService = gameSettingStorageService;
            _gameSettingHandler = gameSettingHandler;
            // The page's opener (the game's screen) hears the command and closes the page.
            _closeCommand = ReactiveCommand.Create(() => { });
            // Saves whatever object Setting holds when the command runs. Changes made by the
            // toggle and reset commands are included only if they ran before this.
            _saveCommand = ReactiveCommand.Create(() => _gameSettingHandler.SaveGameSetting(_setting));
            // Cloud save is the game's switch: on, its saves follow the user to the cloud.
            _cloudSaveCommand = ReactiveCommand.Create(() => _setting.IsCloudSaveOn = !_setting.IsCloudSaveOn);
            // Back to a new setting's values.
            _resetSettingCommand = ReactiveCommand.Create(() =>
            {
                // Only these three flags go back to false. Every other field of the setting keeps
                // its value, and nothing is saved here.
                _setting.IsAutoUpdate = false;
                _setting.IsCloudSaveOn = false;
                _setting.IsNewsAlarm = false;
            });
            // The page's file check and uninstall go to the play manager, as the game screen's do.
            _checkFilesCommand = ReactiveCommand.CreateFromTask(() => _gamePlayManager.StartCheckFilesAsync(null, _gameId, UpdateRequestType.Normal));
            // Like the file check, this reads _gameId when it executes, so it follows the latest
            // Initialize call.
            _uninstallCommand = ReactiveCommand.CreateFromTask(() => _gamePlayManager.StartUninstallAsync(_gameId));
            // The folder its uninstall entry names.
            _openGameFolderCommand = ReactiveCommand.Create(() => { Process.Start(_purpleDataManager.GetGame(_gameId).InstallPath); });
        }

        public ICommand CloseCommand => _closeCommand;

        public ICommand SaveCommand => _saveCommand;

        public ICommand CloudSaveCommand => _cloudSaveCommand;

        public ICommand ResetSettingCommand => _resetSettingCommand;

        public ICommand CheckFilesCommand => _checkFilesCommand;

        public ICommand UninstallCommand => _uninstallCommand;

        public ICommand OpenGameFolderCommand => _openGameFolderCommand;

        /// <summary>
        /// The private setter raises PropertyChanged only when Initialize loads a different object.
        /// Initializing again with the same instance leaves bindings untouched.
        /// </summary>
        public GameSetting Setting
        {
            get => _setting;
            private set => this.RaiseAndSetIfChanged(ref _setting, value);
        }

        /// <summary>
        /// The page shows the game's setting.
        /// </summary>
        public void Initialize(string gameId)
        {
            _gameId = gameId;
            // The handler's result is used as given. The cloud-save and reset commands dereference
            // it, so they need a non-null setting.
            Setting = _gameSettingHandler.GetGameSetting(gameId);
        }
    }
}
