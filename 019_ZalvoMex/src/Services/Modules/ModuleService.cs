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
        /// The modules of ModuleConfig.json, read at the start.
        /// </summary>
        private readonly System.Collections.Generic.IList<Formula.Data.Modules.IModuleConfig> _moduleConfigs;
        /// <summary>
        /// The general page's remote-play auto run, which runs the remote-play module by itself.
        /// </summary>
        private readonly AppSetting _appSetting;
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
            SelfUpdateContext selfUpdateContext, UpdateErrorHandlerFactory updateErrorHandlerFactory,
            System.Collections.Generic.IList<Formula.Data.Modules.IModuleConfig> moduleConfigs, AppSetting appSetting)
        {
            _appSetting = appSetting;
            _moduleConfigs = moduleConfigs;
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

        /// <summary>
        /// After sign-in every module of ModuleConfig.json is brought up to date through the agent,
        /// one after another (none for a role that skips module updates); a module set to run by
        /// itself runs once its update ends, and so does the remote-play module, when it does not
        /// run yet, while the general page's auto run is on.
        /// </summary>
        public async Task StartUpdateAllAsync(Action<ModuleUpdateResult> completeHandler = null)
        {
            if (_moduleChecker.CheckSkipUpdate())
                return;
            foreach (var module in _moduleConfigs)
            {
                _moduleStateHandler.AutoUpdateStarted(module.GameId, module.AutoRun);
                var done = new TaskCompletionSource<ModuleUpdateResult>();
                var start = await StartUpdateAsync(module.GameId, UpdateMode.Update, result => done.TrySetResult(result)).ConfigureAwait(false);
                var result = start.IsSuccess ? await done.Task.ConfigureAwait(false) : new ModuleUpdateResult(module.GameId, false, false, ModuleServiceStatus.FailedUpdate);
                _moduleStateHandler.AutoUpdateCompleted(module.GameId);
                completeHandler?.Invoke(result);
                var autoRun = module.AutoRun || module.ModulePod == Formula.Data.Modules.ModulePods.PurpleOn && _appSetting.GeneralSetting.RunPurpleOn
                              && !await _moduleChecker.CheckRunAsync(module.GameId).ConfigureAwait(false);
                if (autoRun && result.IsSuccess)
                    await ExecuteAsync(module.GameId, new ModuleExecuteContext()).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// The module's update starts; its status shows in the module's context, and the handler
        /// hears its end.
        /// </summary>
        public Task<ModuleUpdateStartResult> StartUpdateAsync(string gameId, UpdateMode updateMode,
            Action<ModuleUpdateResult> completeHandler = null, bool force = false) =>
            _moduleController.StartUpdateAsync(gameId, updateMode, e =>
            {
                _moduleStateHandler.ModuleServiceStatusChanged(gameId, e.Status);
                if (e.Status != ModuleServiceStatus.Updating)
                    completeHandler?.Invoke(new ModuleUpdateResult(gameId, e.Status == ModuleServiceStatus.CompletedUpdate,
                        e.Status == ModuleServiceStatus.CompletedUpdate, e.Status));
            });

        /// <summary>
        /// A module with an updater is updated first (unless the role skips module updates), then
        /// run; one whose update fails is not run.
        /// </summary>
        public async Task<bool> CheckUpdateAndExecuteAsync(string gameId, UpdateMode updateMode = UpdateMode.Update,
            ModuleExecuteContext moduleExecuteContext = null)
        {
            if (!_moduleChecker.CheckSkipUpdate())
            {
                var done = new TaskCompletionSource<bool>();
                var start = await StartUpdateAsync(gameId, updateMode, result => done.TrySetResult(result.IsSuccess)).ConfigureAwait(false);
                if (start.IsSuccess && !await done.Task.ConfigureAwait(false))
                    return false;
            }

            return await ExecuteAsync(gameId, moduleExecuteContext ?? new ModuleExecuteContext()).ConfigureAwait(false);
        }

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
