using System;
using Formula.Data.Modules;
using ZalvoMex.Managers;

namespace ZalvoMex.Services.Modules
{
    /// <summary>
    /// One status context per module game, made on first use.
    /// </summary>
    public class ModuleServiceContextManager : Manager<IModuleServiceContext>, IModuleServiceContextManager
    {
        public ModuleServiceContextManager() : base(gameId => new ModuleServiceContext(gameId))
        {
        }

        // Nothing in the build looks a context up by pod, and no pod-to-game map is in the build: unsupported.
        public IModuleServiceContext GetModuleServiceContext(ModulePods modulePod) => throw new NotSupportedException();
    }
}
