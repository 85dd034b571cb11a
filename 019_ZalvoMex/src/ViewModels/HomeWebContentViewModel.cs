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

        /// <summary>
        /// The browser this view shows: the one named for it, else the home browser.
        /// </summary>
        public override string BrowserName => _browserName ?? BrowserContextName.Home;
    }
}
