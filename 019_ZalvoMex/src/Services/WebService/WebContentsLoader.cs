using ZalvoMex.Cef;
using Formula.Services.Log.Handlers;
using CefSharp;
using System;
using System.Threading.Tasks;

namespace ZalvoMex.Services.WebService
{
    /// <summary>
    /// Loads web contents into browsers kept by the browser manager.
    /// </summary>
    public class WebContentsLoader : IWebContentsLoader
    {
        private readonly ChromiumWebBrowserManager _chromiumWebBrowserManager;
        private readonly ILogHandler _logHandler;
        private readonly WebContentsProvider _webContentsProvider;

        public WebContentsLoader(ChromiumWebBrowserManager chromiumWebBrowserManager, ILogHandler logHandler, WebContentsProvider webContentsProvider)
        {
            _chromiumWebBrowserManager = chromiumWebBrowserManager;
            _logHandler = logHandler;
            _webContentsProvider = webContentsProvider;
        }

        /// <summary>
        /// Readies the named browser on the address given, else its own, else its content from
        /// the web host (the notification page for the popup browser, the main page for the
        /// others); it loads when a refresh is asked or the address is new.
        /// </summary>
        public Task<bool> InitializeAsync(string browserContextName, bool needRefresh = true, string uri = null, Action<IWebBrowser> configureBeforeLoad = null)
        {
            var context = _chromiumWebBrowserManager.GetOrAddBrowserContext(browserContextName);
            // Configured first: an action that moves the browser (back, forward) moves its address.
            if (configureBeforeLoad != null)
                context.Configure(configureBeforeLoad);
            var address = uri ?? context.Address
                          ?? _webContentsProvider.GetUri(browserContextName == ZalvoMex.Core.Enums.BrowserContextName.Popup ? WebContentsProvider.Notification : WebContentsProvider.Main);
            if (needRefresh || address != context.Address)
            {
                _logHandler?.WriteLog($"[{nameof(WebContentsLoader)}] {browserContextName}: {address}");
                context.Load(address);
            }
            return Task.FromResult(true);
        }

        /// <summary>
        /// Loads the address into the named browser; without one, the browser's own (its home).
        /// </summary>
        public Task LoadAsync(string browserContextName, string uri = null)
        {
            var context = _chromiumWebBrowserManager.GetOrAddBrowserContext(browserContextName);
            var address = uri ?? context.Address;
            _logHandler?.WriteLog($"[{nameof(WebContentsLoader)}] {browserContextName}: {address}");
            context.Load(address);
            return Task.CompletedTask;
        }
    }
}
