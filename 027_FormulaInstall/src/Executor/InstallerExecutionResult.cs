/*
 * Immutable record of one run. A run stopped by an exception has a null command line and an exit
 * code of 0.
 */
namespace Formula.Install.Executor
{
    public class InstallerExecutionResult
    {
        public InstallerExecutionResult(string executorPath,
            ExecutionStatus executionStatus,
            int exitCode)
        {
            ExecutorPath = executorPath;
            ExecutionStatus = executionStatus;
            ExitCode = exitCode;
        }

        public string ExecutorPath { get; }
        public ExecutionStatus ExecutionStatus { get; }
        public int ExitCode { get; }
    }
}
