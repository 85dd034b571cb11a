/*
 * Starts, exits and updates a game's module through the executor or updater that the processor
 * manager holds for it; a game with none gets false, or a start result marked not started.
 * StartUpdateAsync also bridges the updater's status event to the caller's callback for the length
 * of one update, then detaches.
 */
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

        /// <summary>
        /// The game's module updater starts; the handler hears its status changes until the update
        /// ends. A game without a module updater updates nothing.
        /// </summary>
        public async Task<ModuleUpdateStartResult> StartUpdateAsync(string gameId, UpdateMode updateMode, Action<ModuleUpdateEventArgs> eventHandler)
        {
            var moduleUpdater = _moduleProcessorManager.GetModuleUpdater(gameId);
            if (moduleUpdater == null)
                return new ModuleUpdateStartResult(gameId, false, false);

            // Assigned null first so the lambda below can name itself and unsubscribe.
            EventHandler<ModuleUpdateEventArgs> handler = null;
            handler = (s, e) =>
            {
                // Any status other than Updating ends the update, so the handler detaches before
                // passing that last event on; progress events keep it attached.
                if (e.Status != ModuleServiceStatus.Updating)
                    moduleUpdater.ModuleUpdateStatusChanged -= handler;
                eventHandler?.Invoke(e);
            };
            // Attached before the start call, so any status raised during the start, such as the
            // Updating that ModuleUpdater raises on success, is heard.
            moduleUpdater.ModuleUpdateStatusChanged += handler;
            var started = await moduleUpdater.StartUpdateAsync(updateMode);
            // A refused start raises no end status, so without this the handler would stay
            // attached and hear the next update's events.
            if (!started)
                moduleUpdater.ModuleUpdateStatusChanged -= handler;
            _logHandler.WriteLog($"[ModuleController] {gameId} update started: {started}");
            return new ModuleUpdateStartResult(gameId, started, false);
        }

        public async Task<bool> StopUpdateAsync(string gameId)
        {
            var moduleUpdater = _moduleProcessorManager.GetModuleUpdater(gameId);
            return moduleUpdater != null && await moduleUpdater.StopUpdateAsync();
        }
    }
}
