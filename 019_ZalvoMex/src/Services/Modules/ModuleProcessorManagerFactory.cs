using System;
using System.Collections.Generic;
using System.Linq;
using Formula.Data.Modules;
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
        /// <summary>
        /// The modules of ModuleConfig.json, read at the start.
        /// </summary>
        private readonly IList<IModuleConfig> _moduleConfigs;

        public ModuleProcessorManagerFactory(ILogHandler logHandler, Lazy<ILanleDorAgentService> lazyLanleDorAgentService,
            Lazy<IPurpleBoxService> lazyPurpleBoxService, Lazy<IPurpleOnService> lazyPurpleOnService, IList<IModuleConfig> moduleConfigs)
        {
            _logHandler = logHandler;
            _lazyLanleDorAgentService = lazyLanleDorAgentService;
            _lazyPurpleBoxService = lazyPurpleBoxService;
            _lazyPurpleOnService = lazyPurpleOnService;
            _moduleConfigs = moduleConfigs;
        }

        /// <summary>
        /// The executor of the module configured under a game id, by its kind; none for a game no
        /// module is configured for.
        /// </summary>
        public IModuleExecutor CreateModuleExecutor(string gameId)
        {
            var module = _moduleConfigs.FirstOrDefault(m => m.GameId == gameId);
            switch (module?.ModulePod)
            {
                case null:
                    return null;
                case ModulePods.PurpleOn:
                    return new PurpleOnExecutor(_lazyLanleDorAgentService, gameId, _logHandler, _lazyPurpleOnService);
                case ModulePods.PurpleBox:
                    return new PurpleBoxExecutor(_lazyLanleDorAgentService, gameId, _logHandler, _lazyPurpleBoxService);
                default:
                    return new ModuleExecutor(_lazyLanleDorAgentService, gameId, _logHandler);
            }
        }

        /// <summary>
        /// The updater of the module configured under a game id, in its install folder beside the
        /// launcher; none for a game no module is configured for.
        /// </summary>
        public IModuleUpdater CreateModuleUpdater(string gameId)
        {
            var module = _moduleConfigs.FirstOrDefault(m => m.GameId == gameId);
            return module == null ? null
                : new ModuleUpdater(_lazyLanleDorAgentService, gameId, System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, module.InstallFolder ?? string.Empty),
                    module.UpdateServerAddress);
        }
    }
}
