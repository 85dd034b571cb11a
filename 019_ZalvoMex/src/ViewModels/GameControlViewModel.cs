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

	}
}
