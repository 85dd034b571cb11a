using ZalvoMex.Core.Enums;
using ZalvoMex.Events;
using ZalvoMex.Handlers;
using ZalvoMex.Models;
using ZalvoMex.Models.Database;
using ZalvoMex.Properties;
using ZalvoMex.Services;
using ZalvoMex.Services.Agent;
using ZalvoMex.ViewModels.Bases;
using ReactiveUI;
using Splat;
using System.Windows;
using CefSharp;
using Formula.Domain.Game;
using static System.Reactive.Disposables.Disposable;
using DynamicData.Binding;
using ZalvoMex.Services.Menu;
using Formula.Data.GameServices;
using Formula.Data.Web;
using System.Reactive.Linq;
using DynamicData;
using Newtonsoft.Json;
using ZalvoMex.Services.Download;
using ZalvoMex.Core.Extensions;
using ZalvoMex.Core;
using ZalvoMex.Managers;
using ZalvoMex.AppModule;
using ZalvoMex.Services.P2P;
using Formula.Updaters;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.Dialog;
using ZalvoMex.Services.WebService;
using System.Windows.Documents;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.PolicyValidator;
using ZalvoMex.Services.GamePod;
using ZalvoMex.Resource;
using Formula.Services.Log.Handlers;
using ZalvoMex.Services.GameBuildManagement;
using ZalvoMex.Validations;
using Formula.Domain;
using Formula.Services.Platform.Controllers;
using Formula.Services.Platform.Services;
using Formula.Storage.Exceptions;
using StorageKeys= ZalvoMex.Core.Constant.StorageKeys;
using Formula.Core.Extensions;
using ZalvoMex.Services.Game.EpicGames;
using MvvmDialogs;
using ZalvoMex.ViewModels.Game;
using Formula.Data.Menu;
using ZalvoMex.Cef;
using ZalvoMex.Cef.Browser.Extensions;
using ZalvoMex.Infrastructure;
using ZalvoMex.Resource.Language;
using ZalvoMex.Services.GameJobs;
using ZalvoMex.Services.GuideHelper;
using ZalvoMex.Services.SignIn;
using ZalvoMex.ViewModels.Game.Launchers;
using ZalvoMex.Services.SelfUpdate;
using ZalvoMex.Services.WebView;
using ZalvoMex.Services.UpdateSystem;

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
