using ZalvoMex.Cef;
using Formula.Services.Log.Handlers;
using CefSharp;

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
    }
}
