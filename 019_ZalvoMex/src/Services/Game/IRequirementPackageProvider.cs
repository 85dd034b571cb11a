/*
 * Declares running a set of downloaded package installers with a retry count, start, failure and
 * completion callbacks, a retry predicate and optional cancellation, plus a separate exit step.
 */
using ZalvoMex.Exceptions;
using System;
using System.Threading;
using System.Threading.Tasks;
using Formula.Install.Executor;
using System.Collections.Generic;

namespace ZalvoMex.Services.Game
{
    public interface IRequirementPackageProvider
    {
        Task<IEnumerable<InstallerExecutionResult>> InstallAllAsync(PackageRequirementFileInfo[] installablePackages, int retryCount = 0, Action onStart = null, Action<string, RequirementPackageException> onFailure = null, Func<Task<bool>> retryPredicate = null, Action onComplete = null, CancellationToken? cancellationToken = default);

        Task ExitAsync();
    }
}
