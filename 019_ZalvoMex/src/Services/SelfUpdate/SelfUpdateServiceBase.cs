using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Formula.Data.Launcher;
using Formula.Data.Models;
using Formula.Services.Log.Handlers;
using ZalvoMex.Events;
using ZalvoMex.Managers;
using ZalvoMex.Properties;
using ZalvoMex.Services.UpdateSystem;

namespace ZalvoMex.Services.SelfUpdate
{
    /// <summary>
    /// 셀프 업데이트 서비스 추상 Base
    /// </summary>
    public abstract class SelfUpdateServiceBase
    {
        private readonly SelfUpdateContext _selfUpdateContext;
        private readonly ILogHandler _logHandler;
        private readonly IPurpleDataManager _purpleDataManager;
        private readonly IRoleOptionProvider _roleOptionProvider;
        private readonly IUpdateInfoChecker _updateInfoChecker;
        /// <summary>
        /// Update service that is currently active; it is replaced when the self update type
        /// changes.
        /// </summary>
        private IPurpleUpdateService _purpleUpdateService;
        private Formula.Data.Models.Game _game;
        /// <summary>
        /// Subscription to update notifications; dispose it before making a new one so that events
        /// do not arrive twice.
        /// </summary>
        private IDisposable _subscription;
        /// <summary>
        /// The launcher's own game id (its config's GameId); the update runs for this game.
        /// </summary>
        private readonly string _gameId;

        protected SelfUpdateServiceBase(SelfUpdateContext selfUpdateContext, ILogHandler logHandler, IPurpleDataManager purpleDataManager,
            IRoleOptionProvider roleOptionProvider, IUpdateInfoChecker updateInfoChecker, IPurpleUpdateService purpleUpdateService, LauncherAppConfig launcherAppConfig)
        {
            _selfUpdateContext = selfUpdateContext;
            _logHandler = logHandler;
            _purpleDataManager = purpleDataManager;
            _roleOptionProvider = roleOptionProvider;
            _updateInfoChecker = updateInfoChecker;
            _purpleUpdateService = purpleUpdateService;
            _gameId = launcherAppConfig.GameId;
        }

        protected string GameId => _gameId;

        protected IPurpleUpdateService PurpleUpdateService => _purpleUpdateService;

        protected IRoleOptionProvider RoleOptionProvider => _roleOptionProvider;

        /// <summary>
        /// Whether the updater finds a newer build of the launcher.
        /// </summary>
        protected Task<bool> CheckNeedsUpdateAsync() => _updateInfoChecker.NeedsUpdateAsync(_game ?? (_game = _purpleDataManager.GetGame(_gameId)));

        /// <summary>
        /// Runs the update service on the launcher's game, showing its status in the self update
        /// context; true when it ends finished or skipped as the latest.
        /// </summary>
        protected async Task<bool> RunPurpleUpdateAsync()
        {
            var status = SelfUpdateStatus.None;
            _subscription?.Dispose();
            _subscription = Observable.FromEventPattern<SelfUpdateEventArgs>(h => _purpleUpdateService.CurrentStatusChanged += h, h => _purpleUpdateService.CurrentStatusChanged -= h)
                                      .Subscribe(e => _selfUpdateContext.MinorSelfUpdateStatus = status = e.EventArgs.Status);
            _purpleUpdateService.Init(_gameId);
            await _purpleUpdateService.StartAsync().ConfigureAwait(false);
            _logHandler.WriteLog($"[{GetType().Name}] {_gameId} self update: {status}");
            return status == SelfUpdateStatus.Finished || status == SelfUpdateStatus.Skip;
        }

        protected void DisposeSubscription() => _subscription?.Dispose();
    }
}
