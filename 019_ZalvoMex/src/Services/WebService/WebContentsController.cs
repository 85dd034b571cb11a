/*
 * Implements IWebContentsController by handing each browser action to the web contents loader,
 * which gets or creates a browser context by name and loads it. Navigation, reloads, back and
 * forward, popups and refresh all return before the load is done: the loader's tasks are discarded
 * or, for Navigate, scheduled on the UI thread. A popup is simply a browser context named after
 * the popup, so opening and closing one only changes what that browser shows. The home state is a
 * behaviour subject exposed read-only. Several members throw NotSupportedException.
 */
using System;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Reactive.Linq;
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
using ReactiveUI;

namespace ZalvoMex.Services.WebService
{
	/// <summary>
	/// [20.11.10] IWebContentsController WPF 구현체.
	/// </summary>
	public sealed class WebContentsController : IDisposable, IWebContentsController
	{
        private const string UserAgentRegionElratro = "region_elratro";
		/// <summary>
		/// The page a closed popup's browser is left on.
		/// </summary>
		private const string AboutBlank = "about:blank";
		private const int WebBrowserTimeoutSeconds = 20;
        private readonly AppManager _appManager;
        private readonly ChromiumWebBrowserManager _chromiumWebBrowserManager;
        private readonly IDialogMessageService _dialogMessageService;
        private readonly IDimmingNativeService _dimmingNativeService;
        private readonly IFrontViewController _frontViewController;
        private readonly IGameChecker _gameChecker;
        /// <summary>
        /// A BehaviorSubject replays its latest value to each new subscriber.
        /// </summary>
        private readonly BehaviorSubject<WebContentState> _homeStateSubject;
		private readonly object _lock;
        private readonly ILogHandler _logHandler;
        private readonly INavigationViewContext _navigationViewContext;
        private readonly IMenuBadgeService _menuBadgeService;
        private readonly IPurpleBoxService _purpleBoxService;
        private readonly ISelfUpdateService _selfUpdateService;
        private readonly IWebContentsLoader _webContentsLoader;

        private WebContentState _currentHomeContentState;
		private CompositeDisposable _homeBrowserDisposable;

		/// <summary>
		/// Raised only through SetWebInterfaceLoaded.
		/// </summary>
		public event EventHandler WebInterfaceLoaded;

		/// <summary>
		/// The services that no member here uses yet may be missing from the container: they are
		/// then null.
		/// </summary>
		public WebContentsController(AppManager appManager, ChromiumWebBrowserManager chromiumWebBrowserManager, IFrontViewController frontViewController,
			IGameChecker gameChecker, ILogHandler logHandler, INavigationViewContext navigationViewContext, IWebContentsLoader webContentsLoader,
			IDialogMessageService dialogMessageService = null, IDimmingNativeService dimmingNativeService = null, IMenuBadgeService menuBadgeService = null,
			IPurpleBoxService purpleBoxService = null, ISelfUpdateService selfUpdateService = null)
		{
			_appManager = appManager;
			_chromiumWebBrowserManager = chromiumWebBrowserManager;
			_dialogMessageService = dialogMessageService;
			_dimmingNativeService = dimmingNativeService;
			_frontViewController = frontViewController;
			_gameChecker = gameChecker;
			_logHandler = logHandler;
			_navigationViewContext = navigationViewContext;
			_menuBadgeService = menuBadgeService;
			_purpleBoxService = purpleBoxService;
			_selfUpdateService = selfUpdateService;
			_webContentsLoader = webContentsLoader;
			_lock = new object();
			// _currentHomeContentState still holds its default here, so that is the first state
			// observers receive.
			_homeStateSubject = new BehaviorSubject<WebContentState>(_currentHomeContentState);
		}

		/// <summary>
		/// AsObservable hides the subject, so observers cannot push states into it.
		/// </summary>
		public IObservable<WebContentState> HomeStateObservable => _homeStateSubject.AsObservable();

		/// <summary>
		/// The page the named browser goes home to (and loads first, once it is made).
		/// </summary>
		public void SetDefaultHomeUri(string browserContextName, string homeUri)
			=> _chromiumWebBrowserManager.GetOrAddBrowserContext(browserContextName).Address = homeUri;

		public void Navigate(string browserContextName, string homeUri, bool useMainThreadScheduler = true)
		{
			// With the scheduler the load is queued onto the UI thread and Navigate returns at
			// once; without it the load starts on the caller's thread. In both cases the load's
			// task is not awaited.
			if (useMainThreadScheduler)
				RxApp.MainThreadScheduler.Schedule(() => _webContentsLoader.LoadAsync(browserContextName, homeUri));
			else
				_webContentsLoader.LoadAsync(browserContextName, homeUri);
		}

		public void SetWebInterfaceLoaded() => WebInterfaceLoaded?.Invoke(this, EventArgs.Empty);

		/// <summary>
		/// Readies the browser again on the host address given, else its own.
		/// </summary>
		public void Reload(string browserContextName, string hostUri = null, bool needRefresh = true, bool needErrorAction = true, [CallerMemberName] string methodName = null)
		{
			// methodName comes from CallerMemberName, so the log names whichever member asked for
			// the reload.
			_logHandler?.WriteLog($"[{nameof(Reload)}] {browserContextName} {hostUri} ({methodName})");
			// Not awaited: Reload returns before the loader finishes. With needRefresh false and
			// no hostUri, the loader loads only a browser that has no address yet.
			_ = _webContentsLoader.InitializeAsync(browserContextName, needRefresh, hostUri);
		}

		public System.Threading.Tasks.Task LoadAsync(string browserContextName, string uri) => _webContentsLoader.LoadAsync(browserContextName, uri);

		/// <summary>
		/// The home and popup browsers, each on its page.
		/// </summary>
		public void InitializeAllBrowser()
		{
			// With needRefresh false and no uri, the loader loads only a browser that has no
			// address yet, taking its page from the provider: the notification page for the popup,
			// the main page for home. A second call therefore leaves both browsers as they are.
			foreach (var browserContextName in new[] { BrowserContextName.Home, BrowserContextName.Popup })
				_ = _webContentsLoader.InitializeAsync(browserContextName, false);
		}

		public void RegisterJavascriptObjectRepositories(string browserContextName) => throw new NotSupportedException();

		/// <summary>
		/// A menu named opens as the current menu; else the browser goes to the address.
		/// </summary>
		public void NavigateToMenuOrDefault(string browserContextName, string uri, string menuId)
		{
			// A null or empty menu id falls through to plain navigation on the UI thread.
			if (!string.IsNullOrEmpty(menuId))
				_navigationViewContext.SetCurrentMenu(menuId);
			else
				Navigate(browserContextName, uri);
		}

		/// <summary>
		/// Only logs; a null key logs an empty tag.
		/// </summary>
		public void OnAddressChanged(WebBrowserKey webBrowserKey, string uri) => _logHandler?.WriteLog($"[{nameof(OnAddressChanged)}] {webBrowserKey?.Tag}: {uri}");

		public bool GetIsBrowserInitialized(string browserContextName) => throw new NotSupportedException();

		/// <summary>
		/// Loads the browser's own address again.
		/// </summary>
		public void Refresh(string browserContextName, bool needErrorAction = false) => _ = _webContentsLoader.LoadAsync(browserContextName);

		/// <summary>
		/// The loader runs browser.Back() first. With no uri and no refresh it then loads nothing
		/// unless the browser had no address, so the move itself is the navigation. Forward works
		/// the same way.
		/// </summary>
		public void Back(string browserContextName) => _ = _webContentsLoader.InitializeAsync(browserContextName, false, null, browser => browser.Back());

		public void Forward(string browserContextName) => _ = _webContentsLoader.InitializeAsync(browserContextName, false, null, browser => browser.Forward());

		/// <summary>
		/// A popup is a browser of its own name, on the address given until it is closed (then on
		/// a blank page).
		/// </summary>
		public void ClosePopup(string browserContextName, string popupName) => _ = _webContentsLoader.LoadAsync(popupName, AboutBlank);

		public void OpenPopup(string browserContextName, string url, string popupName, int width, int height)
		{
			_logHandler?.WriteLog($"[{nameof(OpenPopup)}] {browserContextName} {popupName} {width}x{height}");
			// needRefresh is true, so the popup's browser loads the url even when it already shows
			// it; the browser is created on first use.
			_ = _webContentsLoader.InitializeAsync(popupName, true, url);
		}

		public bool IsHomeContentError() => throw new NotSupportedException();

		public bool IsHomeContentValid() => throw new NotSupportedException();

		public void SettingBrowserHidden(string browserContextName, bool hidden) => throw new NotSupportedException();

		public void Clear() => throw new NotSupportedException();

		public void Dispose()
		{
			// The subject is disposed last; subscribing to HomeStateObservable after this throws
			// ObjectDisposedException.
			_homeBrowserDisposable?.Dispose();
			_homeStateSubject.Dispose();
		}
	}
}
