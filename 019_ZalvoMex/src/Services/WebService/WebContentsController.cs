using System;
using System.Reactive.Disposables;
using System.Reactive.Subjects;
using System.Runtime.CompilerServices;
using CefSharp;
using Formula.Data.GameServices;
using Formula.Services.Log.Handlers;
using ZalvoMex.Cef;
using ZalvoMex.Core.Enums;
using ZalvoMex.Models;
using ZalvoMex.Properties;
using ZalvoMex.Services.Agent;
using ZalvoMex.Services.Dialog;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.Menu;
using ZalvoMex.Services.SelfUpdate;
using AppManager = ZalvoMex.AppManager;
using ZalvoMex.Services.GameJobs;
using Formula.Services;

namespace ZalvoMex.Services.WebService
{
	/// <summary>
	/// [20.11.10] IWebContentsController WPF 구현체.
	/// </summary>
	public sealed class WebContentsController : IDisposable, IWebContentsController
	{
        private const string UserAgentRegionElratro = "region_elratro";
		/// <summary>
		/// Seconds to wait for a browser before treating it as failed.
		/// </summary>
		private const int WebBrowserTimeoutSeconds = 20;
        private readonly AppManager _appManager;
        private readonly ChromiumWebBrowserManager _chromiumWebBrowserManager;
        private readonly IDialogMessageService _dialogMessageService;
        private readonly IDimmingNativeService _dimmingNativeService;
        private readonly IFrontViewController _frontViewController;
        private readonly IGameChecker _gameChecker;
        /// <summary>
        /// Replays the latest home content state to each new subscriber.
        /// </summary>
        private readonly BehaviorSubject<WebContentState> _homeStateSubject;
		/// <summary>
		/// Guards home state changes made from browser and UI threads.
		/// </summary>
		private readonly object _lock;
        private readonly ILogHandler _logHandler;
        private readonly INavigationViewContext _navigationViewContext;
        private readonly IMenuBadgeService _menuBadgeService;
        private readonly IPurpleBoxService _purpleBoxService;
        private readonly ISelfUpdateService _selfUpdateService;
        private readonly IWebContentsLoader _webContentsLoader;

        private WebContentState _currentHomeContentState;
		/// <summary>
		/// Holds subscriptions to the home browser; dispose it before replacing the browser.
		/// </summary>
		private CompositeDisposable _homeBrowserDisposable;

		public event EventHandler WebInterfaceLoaded;
	}
}
