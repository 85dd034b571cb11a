/*
 * A manager of module service contexts that can also find one by module pod.
 */
using Formula.Data.Modules;
using ZalvoMex.Managers;

namespace ZalvoMex.Services.Modules
{
    public interface IModuleServiceContextManager : IManager<IModuleServiceContext>
    {
        IModuleServiceContext GetModuleServiceContext(ModulePods modulePod);
    }
}
