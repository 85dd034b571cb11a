/*
 * Default executor for a game's module: running, exiting and the running check all go through the
 * agent service, which is resolved lazily on first use. ExecuteAsync starts nothing itself; it
 * reports whether the agent already runs the game. Subclasses override these virtual members for
 * modules that run another way.
 */
using System;
using System.Threading.Tasks;
using Formula.Services.Log.Handlers;
using ZalvoMex.Services.Agent;

namespace ZalvoMex.Services.Modules
{
    public class ModuleExecutor : IModuleExecutor
    {
        private readonly Lazy<ILanleDorAgentService> _lazyLanleDorAgentService;
        private readonly string _gameId;
        private readonly ILogHandler _logHandler;

        public ModuleExecutor(Lazy<ILanleDorAgentService> lazyLanleDorAgentService, string gameId, ILogHandler logHandler)
        {
            _lazyLanleDorAgentService = lazyLanleDorAgentService;
            _gameId = gameId;
            _logHandler = logHandler;
        }

        /// <summary>
        /// Reading this creates the agent service if needed; the constructor never does.
        /// </summary>
        protected ILanleDorAgentService LanleDorAgentService => _lazyLanleDorAgentService.Value;

        protected ILogHandler LogHandler => _logHandler;

        /// <summary>
        /// The agent starts the module with its game; the module has run when the agent runs it.
        /// </summary>
        public virtual Task<bool> ExecuteAsync(ModuleExecuteContext moduleExecuteContext) => CheckRunAsync();

        public virtual Task<bool> ExitAsync() => LanleDorAgentService.CloseOneGameAsync(_gameId, null);

        public virtual Task<bool> CheckRunAsync() => LanleDorAgentService.CheckRunGameAsync(_gameId);
    }
}
