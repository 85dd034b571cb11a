using System;
using Formula.Core;
using Formula.Core.Extensions;
using Formula.Services.Log.Handlers;
using ZalvoMex.Managers;
using ZalvoMex.Services.Agent;
using ZalvoMex.Services.PurpleOn;

namespace ZalvoMex.Services.Modules
{
    /// <summary>
    /// The <see cref="ModuleProcessorManagerFactory"/> class.
    /// </summary>
    public class ModuleProcessorManagerFactory
    {
        /// <summary>
        /// Builds processor managers; services are lazy so they are resolved only when a processor
        /// needs them.
        /// </summary>
        private readonly ILogHandler _logHandler;
        private readonly Lazy<ILanleDorAgentService> _lazyLanleDorAgentService;
        private readonly Lazy<IPurpleBoxService> _lazyPurpleBoxService;
        private readonly Lazy<IPurpleOnService> _lazyPurpleOnService;
        /// <summary>
        /// Used to reload the managers when required.
        /// </summary>
        private readonly IManagerReloadHandler _managerReloadHandler;
    }
}
