/*
 * Installs an .msi package through msiexec with /i, the quoted package path and then the caller's
 * arguments. For example, a.msi with /qn gives: /i "a.msi" /qn.
 */
using System.Diagnostics;
using Formula.Services.Log.Handlers;

namespace Formula.Install.Executor
{
    public class MsiInstallerExecutor : InstallerExecutor
    {
        public MsiInstallerExecutor(string installerFilePath, ILogHandler logHandler)
            : base(installerFilePath, logHandler)
        {
        }

        protected override ProcessStartInfo GetProcessStartInfo(string arguments)
        {
            var fileArguments = $"/i \"{InstallerFilePath}\" {arguments}";
            return new ProcessStartInfo("msiexec.exe", fileArguments)
            {
                UseShellExecute = false,
            };
        }
    }
}
