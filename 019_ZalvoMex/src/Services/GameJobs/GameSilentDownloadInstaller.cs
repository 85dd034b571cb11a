/*
 * Extends GameDownloadInstallerBase and implements IDisposable. It holds the uninstall registry
 * and required-package services, a package provider, a cancellation source, a disposed flag and
 * two package counters.
 */
using Formula.Core.Handlers;
using Formula.Core.Types;
using Formula.Data.Game;
using Formula.Data.GameServices;
using Formula.Data.Models;
using Formula.Services.Log.Extensions;
using Formula.Services.Log.Handlers;
using Formula.Storage;
using MvvmDialogs;
using ZalvoMex.Exceptions;
using ZalvoMex.Handlers;
using ZalvoMex.Managers;
using ZalvoMex.Models;
using ZalvoMex.Services.Agent;
using ZalvoMex.Services.Dialog;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.Install;
using ZalvoMex.Services.Logging;
using ZalvoMex.Services.Modules;
using ZalvoMex.Services.Script;
using System;
using System.Threading;

namespace ZalvoMex.Services.GameJobs
{
    public class GameSilentDownloadInstaller
        : GameDownloadInstallerBase, IDisposable
    {
        private readonly IGameUninstallRegistryService _gameUninstallRegistryService;

        private readonly IRequirementDownloadService _requirementDownloadService;

        private readonly IRequirementPackageService _requirementPackageService;

        private IRequirementPackageProvider _requirementPackageProvider;

        private CancellationTokenSource _cts;

        private bool _disposed;

        private int _packageCount, _packageTotal;
    }
}
