/*
 * Hands out a game's module updater and executor from two separate managers and clears both
 * together. What an unknown game id gives is up to those managers; ModuleChecker and
 * ModuleController treat a null as no module.
 */
using Formula.Services.Log.Handlers;
using ZalvoMex.Managers;

namespace ZalvoMex.Services.Modules
{
    public class ModuleProcessorManager : IModuleProcessorManager
    {
        private readonly ILogHandler _logHandler;
        private readonly IManager<IModuleExecutor> _moduleExecutorManager;
        private readonly IManager<IModuleUpdater> _moduleUpdaterManager;

        public ModuleProcessorManager(ILogHandler logHandler, IManager<IModuleExecutor> moduleExecutorManager, IManager<IModuleUpdater> moduleUpdaterManager)
        {
            _logHandler = logHandler;
            _moduleExecutorManager = moduleExecutorManager;
            _moduleUpdaterManager = moduleUpdaterManager;
        }

        public IModuleUpdater GetModuleUpdater(string gameId)
        {
            return _moduleUpdaterManager.Get(gameId);
        }

        public IModuleExecutor GetModuleExecutor(string gameId)
        {
            return _moduleExecutorManager.Get(gameId);
        }

        public void Clear()
        {
            _moduleExecutorManager.RemoveAll();
            _moduleUpdaterManager.RemoveAll();
        }
    }
}
