using System;
using Formula.Services.Log.Handlers;
using ZalvoMex.Events;
using ZalvoMex.Handlers;
using ZalvoMex.Models;
using ZalvoMex.Services.Agent;

namespace ZalvoMex.Services.Modules
{
    /// <summary>
    /// The <see cref="ModuleUpdater"/> class.
    /// </summary>
    /// <seealso cref="IModuleUpdater" />
    public class ModuleUpdater : IModuleUpdater
    {
        /// <summary>
        /// Updates one module at its install path through the agent service.
        /// </summary>
        private readonly string _installPath;
        /// <summary>
        /// Guards _isBusy so only one update runs at a time.
        /// </summary>
        private readonly object _lock;
        private readonly Lazy<ILanleDorAgentService> _lazyLanleDorAgentService;
        /// <summary>
        /// Ensures an error is reported only once per update.
        /// </summary>
        private bool _errorHandled;
        private bool _isBusy;
        private UpdateMode _updateMode;
        private readonly string _gameId;
        private EventHandler<ModuleUpdateEventArgs> _moduleUpdateStatusChanged;
    }
}
