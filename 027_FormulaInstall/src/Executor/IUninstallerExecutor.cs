/*
 * Declares the uninstall contract: one run with an optional argument string, returning a result.
 */
using System.Threading.Tasks;

namespace Formula.Install.Executor
{
    public interface IUninstallerExecutor
    {
        Task<InstallerExecutionResult> ExecuteAsync(string argument = null);
    }
}
