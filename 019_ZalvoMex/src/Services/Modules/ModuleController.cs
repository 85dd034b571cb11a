using System;
using System.Threading.Tasks;
using Formula.Services.Log.Handlers;
using ZalvoMex.Events;
using ZalvoMex.Handlers;
using ZalvoMex.Models;

namespace ZalvoMex.Services.Modules
{
    /// <summary>
    /// The <see cref="ModuleController"/> class.
    /// </summary>
    /// <seealso cref="IModuleController" />
    public class ModuleController : IModuleController
    {
        /// <summary>
        /// Forwards execute, exit and update calls to the per-game updater and executor.
        /// </summary>
        private readonly ILogHandler _logHandler;
        private readonly IModuleProcessorManager _moduleProcessorManager;

        public ModuleController(ILogHandler logHandler, IModuleProcessorManager moduleProcessorManager)
        {
            _logHandler = logHandler;
            _moduleProcessorManager = moduleProcessorManager;
        }

        /// <summary>
        /// A game without a module executor runs no module.
        /// </summary>
        public async Task<bool> ExecuteAsync(string gameId, ModuleExecuteContext moduleExecuteContext)
        {
            var moduleExecutor = _moduleProcessorManager.GetModuleExecutor(gameId);
            return moduleExecutor != null && await moduleExecutor.ExecuteAsync(moduleExecuteContext);
        }

        public async Task<bool> ExitAsync(string gameId)
        {
            var moduleExecutor = _moduleProcessorManager.GetModuleExecutor(gameId);
            return moduleExecutor != null && await moduleExecutor.ExitAsync();
        }

        // Nothing in the build starts a module update, and neither the start result nor the update
        // event carries anything to report: unsupported.
        public Task<ModuleUpdateStartResult> StartUpdateAsync(string gameId, UpdateMode updateMode, Action<ModuleUpdateEventArgs> eventHandler) =>
            throw new NotSupportedException();

        public async Task<bool> StopUpdateAsync(string gameId)
        {
            var moduleUpdater = _moduleProcessorManager.GetModuleUpdater(gameId);
            return moduleUpdater != null && await moduleUpdater.StopUpdateAsync();
        }
    }
}
