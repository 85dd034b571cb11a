/*
 * Runs, exits and checks the running of one game's module, each reporting success as a bool.
 */
using System.Threading.Tasks;

namespace ZalvoMex.Services.Modules
{
    public interface IModuleExecutor
    {
        Task<bool> ExecuteAsync(ModuleExecuteContext moduleExecuteContext);

        Task<bool> ExitAsync();

        Task<bool> CheckRunAsync();
    }

}
