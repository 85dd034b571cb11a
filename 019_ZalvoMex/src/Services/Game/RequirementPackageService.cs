/*
 * Implements IRequirementPackageService over a dialog message service, file storage, the
 * requirement download service and a log handler, each kept from the constructor. Every interface
 * member throws NotSupportedException, whatever the game id or callbacks.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Formula.Data.Game;
using Formula.Services.Log.Handlers;
using Formula.Storage;
using ZalvoMex.Exceptions;
using ZalvoMex.Helpers;
using ZalvoMex.Services.Dialog;

namespace ZalvoMex.Services.Game
{
    public class RequirementPackageService : IRequirementPackageService
    {
        private const int RequirePackageRetryCount = 1;

        private readonly IDialogMessageService _dialogMessageService;

        private readonly IFileStorageService _fileStorageService;

        private readonly IRequirementDownloadService _requirementDownloadService;

        private readonly ILogHandler _logHandler;

        /// <summary>
        /// Each dependency is stored as given, with no null checks.
        /// </summary>
        public RequirementPackageService(IDialogMessageService dialogMessageService, IFileStorageService fileStorageService,
            IRequirementDownloadService requirementDownloadService, ILogHandler logHandler)
        {
            _dialogMessageService = dialogMessageService;
            _fileStorageService = fileStorageService;
            _requirementDownloadService = requirementDownloadService;
            _logHandler = logHandler;
        }

        // Nothing in the build calls these yet: unsupported.
        public Task<bool> InstallAsync(string gameId, Func<Task> startCallback = null, Action completeCallback = null) => throw new NotSupportedException();

        public bool GetNeedsInstalled(string gameId) => throw new NotSupportedException();

        public Task DeleteStorageObjectAsync(string gameId) => throw new NotSupportedException();

        public void SetInstalledHistory(string gameId, IEnumerable<PackageRequirementFileInfo> installedPackages) => throw new NotSupportedException();
    }
}
