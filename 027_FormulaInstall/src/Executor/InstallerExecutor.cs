/*
 * Adds the installer file path to the shared base, so install subclasses only need to build their
 * start info from it.
 */
using Formula.Services.Log.Handlers;

namespace Formula.Install.Executor
{
    public abstract class InstallerExecutor : InstallerExecutorBase
    {
        protected InstallerExecutor(string installerFilePath, ILogHandler logHandler)
            : base(logHandler)
        {
            InstallerFilePath = installerFilePath;
        }

        protected string InstallerFilePath { get; }
    }
}
