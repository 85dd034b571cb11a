/*
 * Base for uninstallers: it keeps the uninstall string that subclasses parse for a product code,
 * and it reuses the shared run, log and kill logic.
 */
using Formula.Services.Log.Handlers;

namespace Formula.Install.Executor
{
    public abstract class UninstallerExecutor : InstallerExecutorBase, IUninstallerExecutor
    {
        protected string UninstallString { get; }

        protected UninstallerExecutor(string uninstallString, ILogHandler logHandler)
            : base(logHandler)
        {
            UninstallString = uninstallString;
        }
    }
}
