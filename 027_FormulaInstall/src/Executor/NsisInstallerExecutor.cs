/*
 * Runs an .exe installer directly and passes the caller's argument string unchanged, so the caller
 * chooses the setup program's switches.
 */
using System.Diagnostics;
using Formula.Services.Log.Handlers;

namespace Formula.Install.Executor
{
    public class NsisInstallerExecutor : InstallerExecutor
    {
        public NsisInstallerExecutor(string installerFilePath, ILogHandler logHandler)
            : base(installerFilePath, logHandler)
        {
        }

        protected override ProcessStartInfo GetProcessStartInfo(string arguments)
        {
            return new ProcessStartInfo(InstallerFilePath, arguments)
            {
                UseShellExecute = false,
            };
        }
    }
}
