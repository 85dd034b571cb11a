/*
 * Implements IRequirementPackageProvider with a log handler taken from the constructor.
 * InstallAllAsync and ExitAsync both throw NotSupportedException, whatever arguments they receive.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Formula.Core.Handlers;
using Formula.Install.Executor;
using Formula.Services.Log.Handlers;
using MvvmDialogs;
using ZalvoMex.Exceptions;
using ZalvoMex.Services.Install;
using ZalvoMex.Services.Dialog;

namespace ZalvoMex.Services.Game
{
    public class RequirementPackageProvider : IRequirementPackageProvider
    {
        private const int RequirePackageMaximumWaitSecond = 60;

        private readonly ILogHandler _logHandler;

        private IInstallerExecutor _installerExecutor;

        public RequirementPackageProvider(ILogHandler logHandler)
        {
            _logHandler = logHandler;
        }

        // Nothing in the build calls these yet: unsupported.
        public Task<IEnumerable<InstallerExecutionResult>> InstallAllAsync(PackageRequirementFileInfo[] installablePackages, int retryCount = 0, Action onStart = null,
            Action<string, RequirementPackageException> onFailure = null, Func<Task<bool>> retryPredicate = null, Action onComplete = null,
            CancellationToken? cancellationToken = default) => throw new NotSupportedException();

        public Task ExitAsync() => throw new NotSupportedException();
    }
}
