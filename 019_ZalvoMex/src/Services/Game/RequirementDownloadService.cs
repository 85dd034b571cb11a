/*
 * Implements IRequirementDownloadService. The constructor takes an update info checker, a data
 * manager, a download service, a WebView2 service and a log handler and keeps each in a read-only
 * field. Both interface members throw NotSupportedException whatever their arguments are.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Formula.Data.Game;
using Formula.Services.Log.Handlers;
using ZalvoMex.Exceptions;
using ZalvoMex.Helpers;
using ZalvoMex.Managers;
using ZalvoMex.Services.RequiredPackages;
using ZalvoMex.Services.UpdateSystem;

namespace ZalvoMex.Services.Game
{
    public class RequirementDownloadService : IRequirementDownloadService
    {
        private const int TimeoutSeconds = 30;

        private readonly IUpdateInfoChecker _updateInfoChecker;

        private readonly IPurpleDataManager _purpleDataManager;

        private readonly IDownloadService _downloadService;

        private readonly IWebView2Service _webView2Service;
      
        private readonly ILogHandler _logHandler;

        /// <summary>
        /// Assigns each dependency exactly as given; none is checked for null here.
        /// </summary>
        public RequirementDownloadService(IUpdateInfoChecker updateInfoChecker, IPurpleDataManager purpleDataManager, IDownloadService downloadService,
            IWebView2Service webView2Service, ILogHandler logHandler)
        {
            _updateInfoChecker = updateInfoChecker;
            _purpleDataManager = purpleDataManager;
            _downloadService = downloadService;
            _webView2Service = webView2Service;
            _logHandler = logHandler;
        }

        // Nothing in the build calls these yet: unsupported.
        public Task<PackageRequirementFileInfo[]> DownloadPackageInstallersAsync(string gameId, IEnumerable<PackageRequirement> instructionPackages = null,
            Action<string, RequirementPackageException> onFailure = null, CancellationToken? cancellationToken = default) => throw new NotSupportedException();

        public bool GetNeedInstallation(PackageRequirement packageRequirement) => throw new NotSupportedException();
    }
}
