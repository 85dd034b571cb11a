using System;
using Formula.Services.Log.Handlers;
using ZalvoMex.Services.Agent;

namespace ZalvoMex.Services.Modules
{
    /// <summary>
    /// Runs a module through the agent service for one game.
    /// </summary>
    public class ModuleExecutor : IModuleExecutor
    {
        /// <summary>
        /// Lazy so the agent service is only created when first needed.
        /// </summary>
        private readonly Lazy<ILanleDorAgentService> _lazyLanleDorAgentService;
        private readonly string _gameId;
        private readonly ILogHandler _logHandler;
    }
}
