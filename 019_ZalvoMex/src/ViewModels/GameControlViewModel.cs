using Formula.View.Core;
using ZalvoMex.Core.Enums;
using ZalvoMex.Handlers;
using ZalvoMex.Models;
using ZalvoMex.Properties;
using ZalvoMex.Services;
using ZalvoMex.Services.Agent;
using ZalvoMex.ViewModels.Bases;
using ReactiveUI;
using Splat;
using System.Windows;
using CefSharp;
using static System.Reactive.Disposables.Disposable;
using DynamicData.Binding;
using ZalvoMex.Services.Menu;
using Formula.Data.GameServices;
using System;
using System.Reactive;
using System.Reactive.Linq;
using DynamicData;
using Newtonsoft.Json;
using ZalvoMex.Core;
using ZalvoMex.Managers;
using Formula.Updaters;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.Dialog;
using ZalvoMex.Services.WebService;
using System.Windows.Documents;
using ZalvoMex.PolicyValidator;
using Formula.Services.Log.Handlers;
using Formula.Domain;
using Formula.Services.Platform.Services;
using Formula.Core.Extensions;
using MvvmDialogs;
using Formula.Data.Menu;
using ZalvoMex.Cef;
using ZalvoMex.Infrastructure;
using ZalvoMex.Services.GameJobs;
using ZalvoMex.Services.SignIn;
using ZalvoMex.Services.SelfUpdate;

namespace ZalvoMex.ViewModels
{
	/// <summary>
	/// [19.5.10] 게임 제어, GNB - SNB, 팝업 스택 등이 포함된 Resource Table <see cref="GameControlView.xaml"/>
	/// </summary>
	public class GameControlViewModel : NGPViewModelBase
	{
		private readonly IGameContext _gameContext;
		private readonly ILogHandler _logHandler;
		private readonly IGameSettingStorageService _gameSettingStorageService;
		private string _gameId;
		private bool _showGameProgress;
		private bool _isOpenGameSettingView;
		private bool _isOpenGameBuildList;
        /// <summary>
        /// Pod of the shown game; changes with the selected game id.
        /// </summary>
        private Formula.Data.Game.GamePods _gamePods;
        /// <summary>
        /// The game's screen: its progress (install, play, update, repair, uninstall) and its
        /// multi-play panel.
        /// </summary>
        private readonly GameProgressViewModel _gameProgress;
        private readonly MultiPlayViewModel _multiPlay;
        /// <summary>
        /// The game's settings page, opened on the screen.
        /// </summary>
        private readonly GameSettingViewModel _gameSetting;

        public GameControlViewModel(IGameContext gameContext, ILogHandler logHandler, IGameSettingStorageService gameSettingStorageService,
            GameProgressViewModel gameProgress, MultiPlayViewModel multiPlay, GameSettingViewModel gameSetting)
        {
            _gameContext = gameContext;
            _logHandler = logHandler;
            _gameSettingStorageService = gameSettingStorageService;
            _gameProgress = gameProgress;
            _multiPlay = multiPlay;
            _gameSetting = gameSetting;
            // The panel's setting button opens the settings page; the page's close closes it.
            ((IObservable<Unit>)gameProgress.SettingHandler).Subscribe(_ => IsOpenGameSettingView = true);
            ((IObservable<Unit>)gameSetting.CloseCommand).Subscribe(_ => IsOpenGameSettingView = false);
        }

        /// <summary>
        /// The game the screen acts on (a game menu's id); its progress and multi-play panel follow.
        /// </summary>
        public string GameId
        {
            get => _gameId;
            set
            {
                this.RaiseAndSetIfChanged(ref _gameId, value);
                _gameProgress.GameId = value;
                _multiPlay.GameId = value;
                ShowGameProgress = value != null;
            }
        }

        public GameProgressViewModel GameProgress => _gameProgress;

        public MultiPlayViewModel MultiPlay => _multiPlay;

        public GameSettingViewModel GameSetting => _gameSetting;

        /// <summary>
        /// The settings page shows on the screen (GameProgressView); it opens on the game's setting
        /// as it is then.
        /// </summary>
        public bool IsOpenGameSettingView
        {
            get => _isOpenGameSettingView;
            set
            {
                if (value && !_isOpenGameSettingView)
                    _gameSetting.Initialize(_gameId);
                this.RaiseAndSetIfChanged(ref _isOpenGameSettingView, value);
            }
        }

        public bool ShowGameProgress
        {
            get => _showGameProgress;
            private set => this.RaiseAndSetIfChanged(ref _showGameProgress, value);
        }
	}
}
