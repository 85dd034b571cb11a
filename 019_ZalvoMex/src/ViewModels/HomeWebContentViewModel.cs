using ZalvoMex.Cef;
using ZalvoMex.Core.Enums;
using ZalvoMex.Services.WebService;

namespace ZalvoMex.ViewModels
{
    /// <summary>
    /// Web content page for the home view, with its own browser name, home address and simple-start
    /// flags.
    /// </summary>
    public class HomeWebContentViewModel : WebContentViewModelBase
    {
        /// <summary>
        /// Two separate flags: one named for the current simple-start state and one for whether
        /// simple start is used.
        /// </summary>
        private bool _isSimpleStart;
        private bool _useSimpleStart;
        private WebContentState _webContentState;
        private string _homeUri;
        private readonly IWebContentsController _webContentsController;
        private readonly ChromiumWebBrowserManager _chromiumWebBrowserManager;
        private string _browserName;

        public HomeWebContentViewModel(IWebContentsController webContentsController, ChromiumWebBrowserManager chromiumWebBrowserManager)
        {
            _webContentsController = webContentsController;
            _chromiumWebBrowserManager = chromiumWebBrowserManager;
        }

        public string HomeUri => _homeUri;

        /// <summary>
        /// Shows the named browser (the home one when none is named), which goes to the home
        /// address and keeps it as its home (the page a browser loads is its home).
        /// </summary>
        public void Initialize(string browserName, string homeUri)
        {
            _browserName = browserName;
            _homeUri = homeUri;
            _webContentsController.Navigate(BrowserName, homeUri);
        }

        /// <summary>
        /// The browser this view shows (made by the browser manager on first ask), which its view
        /// hosts.
        /// </summary>
        public WebBrowserContext BrowserContext => _chromiumWebBrowserManager.GetOrAddBrowserContext(BrowserName);

        /// <summary>
        /// The browser this view shows: the one named for it, else the home browser.
        /// </summary>
        public override string BrowserName => _browserName ?? BrowserContextName.Home;
    }
}
