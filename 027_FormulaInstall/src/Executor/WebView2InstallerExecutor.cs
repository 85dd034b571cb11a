/*
 * Runs a WebView2 installer silently with fixed install switches and ignores the caller's
 * arguments.
 */
using System.Diagnostics;
using Formula.Core.Types;
using Formula.Services.Log.Handlers;

namespace Formula.Install.Executor
{
    public class WebView2InstallerExecutor : InstallerExecutor
    {
        private const string Arguments = "/silent /install";

        public WebView2InstallerExecutor(string installerFilePath, ILogHandler logHandler)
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
            // Undefined codes fail at once. Of the WebView2ExitCode values, only Success and
            // AlreadyInstalled pass, so an existing install is not reported as an error.
            if (!System.Enum.IsDefined(typeof(WebView2ExitCode), exitCode))
                return false;

            var msiExitCode = (WebView2ExitCode)exitCode;
            return msiExitCode switch
            {
                WebView2ExitCode.Success => true,
                WebView2ExitCode.AlreadyInstalled => true,
                _ => false
            };
        }
    }
}
