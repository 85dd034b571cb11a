using System;
using System.Threading.Tasks;
using Formula.Services.Log.Handlers;
using ZalvoMex.Handlers;
using ZalvoMex.Models;

namespace ZalvoMex.Services.Modules
{
    /// <summary>
    /// The <see cref="ModuleService"/> class.
    /// </summary>
    public class ModuleService : IDisposable, IModuleService
    {
        /// <summary>
        /// Implements IModuleService and reacts to self-update status changes.
        /// </summary>
        private readonly ILogHandler _logHandler;
        private readonly IModuleChecker _moduleChecker;
        private readonly IModuleController _moduleController;
        private readonly IModuleServiceContextManager _moduleServiceContextManager;
        private readonly IModuleStateHandler _moduleStateHandler;
        private readonly SelfUpdateContext _selfUpdateContext;
        private readonly UpdateErrorHandlerFactory _updateErrorHandlerFactory;
        /// <summary>
        /// Guards Dispose against running twice.
        /// </summary>
        private bool _disposed;
        /// <summary>
        /// Subscription to self-update status, released on dispose.
        /// </summary>
        private IDisposable _selfUpdateStatusDisposable;

        public ModuleService(ILogHandler logHandler, IModuleChecker moduleChecker, IModuleController moduleController,
            IModuleServiceContextManager moduleServiceContextManager, IModuleStateHandler moduleStateHandler,
            SelfUpdateContext selfUpdateContext, UpdateErrorHandlerFactory updateErrorHandlerFactory)
        {
            _logHandler = logHandler;
            _moduleChecker = moduleChecker;
            _moduleController = moduleController;
            _moduleServiceContextManager = moduleServiceContextManager;
            _moduleStateHandler = moduleStateHandler;
            _selfUpdateContext = selfUpdateContext;
            _updateErrorHandlerFactory = updateErrorHandlerFactory;
        }

        /// <summary>
        /// A module still updating is not run; otherwise its context shows whether it ran.
        /// </summary>
        public async Task<bool> ExecuteAsync(string gameId, ModuleExecuteContext moduleExecuteContext)
        {
            if (await _moduleChecker.CheckUpdatingAsync(gameId))
            {
                return false;
            }
            var executed = await _moduleController.ExecuteAsync(gameId, moduleExecuteContext);
            _moduleStateHandler.ModuleServiceStatusChanged(gameId, executed ? ModuleServiceStatus.Executed : ModuleServiceStatus.FailedExecute);
            return executed;
        }

        public Task ExitAsync(string gameId) => _moduleController.ExitAsync(gameId);

        public IModuleServiceContext GetModuleServiceContext(string gameId) => _moduleServiceContextManager.Get(gameId);

        // Nothing in the build starts a module update, the module updaters are out of the build, and
        // the update results carry nothing to report; the self-update context exposes no status to
        // follow: unsupported.
        public Task StartUpdateAllAsync(Action<ModuleUpdateResult> completeHandler = null) => throw new NotSupportedException();

        public Task<ModuleUpdateStartResult> StartUpdateAsync(string gameId, UpdateMode updateMode,
            Action<ModuleUpdateResult> completeHandler = null, bool force = false) => throw new NotSupportedException();

        /// <summary>
        /// Module updates cannot run (the module updaters stand outside the build), so a module
        /// still updating is left alone and any other is run.
        /// </summary>
        public Task<bool> CheckUpdateAndExecuteAsync(string gameId, UpdateMode updateMode = UpdateMode.Update,
            ModuleExecuteContext moduleExecuteContext = null) => ExecuteAsync(gameId, moduleExecuteContext ?? new ModuleExecuteContext());

        /// <summary>
        /// A new sign-in starts with no module state of the one before.
        /// </summary>
        public void Initialize() => Clear();

        public Task StopUpdateAsync(string gameId) => _moduleController.StopUpdateAsync(gameId);

        public void Clear() => _moduleServiceContextManager.RemoveAll();

        public void Dispose()
        {
            if (_disposed)
            {
                return;
            }
            _disposed = true;
            _selfUpdateStatusDisposable?.Dispose();
        }
    }
}
