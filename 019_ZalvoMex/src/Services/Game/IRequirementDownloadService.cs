/*
 * Declares the download side of a game's required packages. It fetches their installers for a game
 * id as PackageRequirementFileInfo entries, and it answers whether one PackageRequirement needs
 * installing.
 */
using Formula.Data.Game;
using ZalvoMex.Exceptions;
using ZalvoMex.Helpers;
using ZalvoMex.Managers;
using ZalvoMex.Services.RequiredPackages;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ZalvoMex.Services.Game
{
    public interface IRequirementDownloadService
    {
        /// <summary>
        /// instructionPackages, the failure callback and the cancellation token are all optional.
        /// The failure callback receives a string together with a RequirementPackageException.
        /// </summary>
        Task<PackageRequirementFileInfo[]> DownloadPackageInstallersAsync(string gameId, IEnumerable<PackageRequirement> instructionPackages = null, Action<string, RequirementPackageException> onFailure = null, CancellationToken? cancellationToken = default);

        bool GetNeedInstallation(PackageRequirement packageRequirement);
    }
}
