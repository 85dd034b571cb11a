/*
 * Declares the install contract: run with an argument string to get a result, or stop the running
 * installer. ExecutionStatus classifies the outcome.
 */
using System.Threading.Tasks;

namespace Formula.Install.Executor
{
    public enum ExecutionStatus
    {
        Error,
        Success,
        Cancel
    }

    public interface IInstallerExecutor
    {
        Task<InstallerExecutionResult> ExecuteAsync(string arguments);
        Task ExitAsync();
    }
}
