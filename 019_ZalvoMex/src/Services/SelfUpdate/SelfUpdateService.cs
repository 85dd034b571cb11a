using System;
using System.Reactive;
using System.Threading.Tasks;
using Formula.Data.Launcher;
using Formula.Data.Models;
using Formula.Services.Log.Handlers;
using ZalvoMex.Infrastructure;
using ZalvoMex.Managers;
using ZalvoMex.Models;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.Services.Presenters;
using ZalvoMex.Services.UpdateSystem;

namespace ZalvoMex.Services.SelfUpdate
{
    /// <summary>
    /// 셀프 업데이트 서비스
    /// </summary>
    public sealed class SelfUpdateService : SelfUpdateServiceBase, IDisposable, ISelfUpdateService
    {
        /// <summary>
        /// Checked before an update so that it does not start while a game is being played.
        /// </summary>
        private readonly IGamePlayMonitor _gamePlayMonitor;
        private readonly IProgressContextManager _progressContextManager;
        /// <summary>
        /// Used to schedule update checks and restarts.
        /// </summary>
        private readonly ISchedulingService _schedulingService;

        /// <summary>
        /// Only the minor update (through the updater) can run: the major one rests on the
        /// launcher's major version, which the updater does not give.
        /// </summary>
        public SelfUpdateService(SelfUpdateContext selfUpdateContext, ILogHandler logHandler, IPurpleDataManager purpleDataManager,
            IRoleOptionProvider roleOptionProvider, IUpdateInfoChecker updateInfoChecker, PurpleMinorUpdateService purpleMinorUpdateService,
            LauncherAppConfig launcherAppConfig, IGamePlayMonitor gamePlayMonitor, ISchedulingService schedulingService)
            : base(selfUpdateContext, logHandler, purpleDataManager, roleOptionProvider, updateInfoChecker, purpleMinorUpdateService, launcherAppConfig)
        {
            _gamePlayMonitor = gamePlayMonitor;
            _schedulingService = schedulingService;
            _schedulingService.OccurredSelfUpdateTimer += (s, e) => _ = RunAsync();
        }

        /// <summary>
        /// Runs the launcher's update; from then on the scheduler's timer runs it again, until the
        /// update stops.
        /// </summary>
        public Task<IPurpleUpdateService> StartAsync()
        {
            _schedulingService.StartTimer();
            return RunAsync();
        }

        /// <summary>
        /// Runs the launcher's update unless its role turns self update off or a game is being
        /// played; gives the update service that ran, or null.
        /// </summary>
        private async Task<IPurpleUpdateService> RunAsync()
        {
            if (RoleOptionProvider.GetNoSelfUpdate() || _gamePlayMonitor.IsAnyPlayingGame)
                return null;
            await RunPurpleUpdateAsync().ConfigureAwait(false);
            return PurpleUpdateService;
        }

        public Task StopAsync()
        {
            _schedulingService.StopTimer();
            return PurpleUpdateService.StopAsync();
        }

        // The major version comes from UpdateInfoChecker.GetPurpleMajorVersionAsync: unsupported.
        public Task<bool> HasMajorUpdateAsync() => throw new NotSupportedException();

        public Task<bool> NeedsUpdateAsync() => CheckNeedsUpdateAsync();

        public void Dispose() => DisposeSubscription();
    }
}
