/*
 * Declares per-game handling of required packages: installing them with optional start and
 * completion callbacks, asking whether a game needs them, and recording or deleting its stored
 * install history.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZalvoMex.Services.Game
{
    public interface IRequirementPackageService
    {
        Task<bool> InstallAsync(string gameId, Func<Task> startCallback = null, Action completeCallback = null);

        bool GetNeedsInstalled(string gameId);

        Task DeleteStorageObjectAsync(string gameId);

        void SetInstalledHistory(string gameId, IEnumerable<PackageRequirementFileInfo> installedPackages);
    }
}
