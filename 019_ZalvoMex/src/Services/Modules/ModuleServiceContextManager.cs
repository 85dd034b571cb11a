using System.Collections.Generic;
using System.Linq;
using Formula.Data.Modules;
using ZalvoMex.Managers;

namespace ZalvoMex.Services.Modules
{
    public class ModuleServiceContextManager : Manager<IModuleServiceContext>, IModuleServiceContextManager
    {
        /// <summary>
        /// The modules of ModuleConfig.json, which name each pod's game id.
        /// </summary>
        private readonly IList<IModuleConfig> _moduleConfigs;

        public ModuleServiceContextManager(IList<IModuleConfig> moduleConfigs) : base(gameId => new ModuleServiceContext(gameId))
        {
            _moduleConfigs = moduleConfigs;
        }

        /// <summary>
        /// The context of the module configured for the pod; none when no module is.
        /// </summary>
        public IModuleServiceContext GetModuleServiceContext(ModulePods modulePod)
        {
            var module = _moduleConfigs.FirstOrDefault(m => m.ModulePod == modulePod);
            return module == null ? null : Get(module.GameId);
        }
    }
}
