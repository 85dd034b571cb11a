/*
 * Runs a Visual C++ runtime installer in repair mode, quietly and without a restart, ignoring the
 * caller's arguments. The exit code is judged against MsiExitCode.
 */
using System.Diagnostics;
using Formula.Core.Types;
using Formula.Services.Log.Handlers;

namespace Formula.Install.Executor
{
    public class VisualCppInstallerExecutor : InstallerExecutor
    {
        private const string Arguments = "/repair /quiet /norestart";

        public VisualCppInstallerExecutor(string installerFilePath, ILogHandler logHandler)
            : base(installerFilePath, logHandler)
        {
        }

        protected override ProcessStartInfo GetProcessStartInfo(string arguments)
        {
            return new ProcessStartInfo(InstallerFilePath)
            {
                Arguments = Arguments,
                UseShellExecute = false
            };
        }

        protected override bool IsSucceed(int exitCode)
        {
            // A code not defined in MsiExitCode fails here. Among the defined codes, only the
            // three success values pass the switch.
            if (!System.Enum.IsDefined(typeof(MsiExitCode), exitCode))
                return false;

            var msiExitCode = (MsiExitCode)exitCode;
            return msiExitCode switch
            {
                MsiExitCode.Success => true,
                MsiExitCode.SuccessOrRestartedByOtherProcess => true,
                MsiExitCode.SuccessOrRestartIsRequired => true,
                _ => false,
            };
        }
    }
}
