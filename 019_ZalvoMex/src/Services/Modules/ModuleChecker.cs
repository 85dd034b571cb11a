/*
 * Answers whether a game's module is updating or running, and whether module updates are skipped.
 * The first two questions find the game's updater or executor through the processor manager and
 * ask it; the last reads the role options. A game with no updater or executor registered answers
 * false instead of throwing.
 */
using System.Threading.Tasks;
using Formula.Services.Log.Handlers;
using ZalvoMex.Models;

namespace ZalvoMex.Services.Modules
{
    /// <summary>
    /// The <see cref="ModuleChecker"/> class.
    /// </summary>
    /// <seealso cref="IModuleChecker" />
    public class ModuleChecker : IModuleChecker
    {
        private readonly ILogHandler _logHandler;
        /// <summary>
        /// Source of the per-game updaters and executors that both game checks use.
        /// </summary>
        private readonly IModuleProcessorManager _moduleProcessorManager;
        private readonly IModuleServiceContextManager _moduleServiceContextManager;
        private readonly IRoleOptionProvider _roleOptionProvider;

        public ModuleChecker(ILogHandler logHandler, IModuleProcessorManager moduleProcessorManager, IModuleServiceContextManager moduleServiceContextManager, IRoleOptionProvider roleOptionProvider)
        {
            _logHandler = logHandler;
            _moduleProcessorManager = moduleProcessorManager;
            _moduleServiceContextManager = moduleServiceContextManager;
            _roleOptionProvider = roleOptionProvider;
        }

        /// <summary>
        /// A game without a module updater is not updating.
        /// </summary>
        public async Task<bool> CheckUpdatingAsync(string gameId)
        {
            var moduleUpdater = _moduleProcessorManager.GetModuleUpdater(gameId);
            // && short-circuits, so nothing is awaited when the manager gives null.
            return moduleUpdater != null && await moduleUpdater.CheckUpdatingAsync();
        }

        public async Task<bool> CheckRunAsync(string gameId)
        {
            var moduleExecutor = _moduleProcessorManager.GetModuleExecutor(gameId);
            // Same rule as for updating: no executor means the module is not running.
            return moduleExecutor != null && await moduleExecutor.CheckRunAsync();
        }

        /// <summary>
        /// Module updates are skipped for roles that turn them off.
        /// </summary>
        public bool CheckSkipUpdate()
        {
            return _roleOptionProvider.GetNoModuleUpdate();
        }
    }
}
