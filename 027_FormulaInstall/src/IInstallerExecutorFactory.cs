/*
 * Chooses an executor either from an installer file and a target directory or from an uninstall
 * string.
 */
using Formula.Install.Executor;

namespace Formula.Install
{
    public interface IInstallerExecutorFactory
    {
        IInstallerExecutor Create(string installerFilePath, string installDirectory);
        IUninstallerExecutor Create(string uninstallString);
    }
}
