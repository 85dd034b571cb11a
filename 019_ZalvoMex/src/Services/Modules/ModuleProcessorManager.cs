using Formula.Services.Log.Handlers;
using ZalvoMex.Managers;

namespace ZalvoMex.Services.Modules
{
    /// <summary>
    /// Keeps separate managers for executors and updaters.
    /// </summary>
    public class ModuleProcessorManager : IModuleProcessorManager
    {
        private readonly ILogHandler _logHandler;
        private readonly IManager<IModuleExecutor> _moduleExecutorManager;
        private readonly IManager<IModuleUpdater> _moduleUpdaterManager;
    }
}
