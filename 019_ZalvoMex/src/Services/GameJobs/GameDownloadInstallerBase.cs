/*
 * Base for install jobs that download and run a game's installer. A subclass supplies
 * StartInstallAsync and CancelInstallAsync, reports through ReportProgress, and calls OnInstalled
 * once the game is in place. StartCoreAsync returns true at once and runs the install on the
 * thread pool. The job therefore ends only through OnCompleted, either from OnInstalled or from a
 * failure. Initialize must run first so that InstallPath and the installation options are known.
 */
using Formula.Data.Game;
using Formula.Data.GameServices;
using Formula.Services.Platform;
using MvvmDialogs;
using ZalvoMex.Helpers;
using ZalvoMex.Managers;
using ZalvoMex.Models;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.Install;
using System;
using System.Threading.Tasks;
using Formula.Core.Helpers;
using Formula.Services.Log.Extensions;
using Formula.Services.Log.Handlers;
using Formula.States.Data;
using ZalvoMex.Services.Game.Keys;

namespace ZalvoMex.Services.GameJobs
{
    public abstract class GameDownloadInstallerBase
        : GameProcessorBase<GameInstallContext, GameStateProgress, GameInstallResult>
    {
        private readonly IGameChecker _gameChecker;

        private readonly GameRegistryHandler _gameRegistryHandler;

        private readonly IReservedInstallationService _reservedInstallationService;
        
        private readonly IPromotionService _promotionService;

        /// <summary>
        /// Guards _currentInstallStatus, which ReportProgress may write from the install's
        /// background thread.
        /// </summary>
        private readonly object _lock = new object();

        private GameServiceStatus _currentInstallStatus = GameServiceStatus.None;
        
        private GameInstallationOptions _installationOption;

        protected GameDownloadInstallerBase(ILogHandler logHandler = null) : base(logHandler)
        {
        }

        /// <summary>
        /// The folder the user chose, else the game's.
        /// </summary>
        protected string InstallPath => _installationOption?.GameInstallationPath ?? Game.InstallPath;

        protected override void Initialize(GameInstallContext context)
        {
            base.Initialize(context);
            // The null-conditional means a context without options leaves InstallPath on the
            // game's own folder.
            _installationOption = context?.GameInstallationOption;
        }

        /// <summary>
        /// The install runs in the background; its end or failure ends the job. A cancelled install
        /// is no failure: the cancel's own result ends the job.
        /// </summary>
        protected override Task<bool> StartCoreAsync()
        {
            // Not awaited: the returned task only tells the pipeline that the job has started.
            Task.Run(async () =>
            {
                try
                {
                    await StartInstallAsync().ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                }
                catch (Exception e)
                {
                    LogHandler?.WriteException(e, $"[{nameof(StartCoreAsync)}] {GameId}");
                    // An install that throws ends the job with the exception's message as its
                    // error, logged first with the game id.
                    OnCompleted(new GameInstallResult(GameId, new StateJobError(e.Message, exception: e)));
                }
            });
            return Task.FromResult(true);
        }

        protected override async Task<bool> CancelCoreAsync(bool force)
        {
            // force is passed on as CancelInstallAsync's clearAll argument. After it finishes, the
            // cancel always reports success to the pipeline.
            await CancelInstallAsync(force).ConfigureAwait(false);
            return true;
        }

        protected void ReportProgress(double progress, GameServiceStatus status)
        {
            // Only the status write is under the lock. The progress event is raised outside it, so
            // a handler never runs while the lock is held.
            lock (_lock)
            {
                _currentInstallStatus = status;
            }

            OnProgressChanged(new GameStateProgress(GameId, progress, status));
        }

        /// <summary>
        /// The game's uninstall entry names its folder, so the game is found installed; it is playable.
        /// </summary>
        protected void OnInstalled()
        {
            // One subkey per game id under the uninstall registry path, so installing the same
            // game again overwrites its values.
            var entry = $"{GameUninstallRegistryService.UninstallRegistryPath}\\{GameId}";
            RegistryHelper.SetLocalMachineRegistry(entry, RegistryKeys.DisplayName, GameId);
            RegistryHelper.SetLocalMachineRegistry(entry, RegistryKeys.InstalledPath, InstallPath);
            // The result carries the installation options, so the completion handler sees the
            // chosen install folder and settings.
            OnCompleted(new GameInstallResult(GameId, GameServiceStatus.Playable, _installationOption));
        }

        protected abstract Task StartInstallAsync();

        protected abstract Task CancelInstallAsync(bool clearAll);
    }
}
