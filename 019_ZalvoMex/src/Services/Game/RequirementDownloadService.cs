using Formula.Data.Game;
using Formula.Services.Log.Handlers;
using ZalvoMex.Exceptions;
using ZalvoMex.Helpers;
using ZalvoMex.Managers;
using ZalvoMex.Services.RequiredPackages;
using ZalvoMex.Services.UpdateSystem;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// Fetches installers for required packages. Web requests give up after TimeoutSeconds.
    /// </summary>
    public class RequirementDownloadService : IRequirementDownloadService
    {
        private const int TimeoutSeconds = 30;

        private readonly IUpdateInfoChecker _updateInfoChecker;

        private readonly IPurpleDataManager _purpleDataManager;

        private readonly IDownloadService _downloadService;

        /// <summary>
        /// WebView2 runtime needs are checked apart from other packages.
        /// </summary>
        private readonly IWebView2Service _webView2Service;
      
        private readonly ILogHandler _logHandler;
    }
}
