/*
 * Runs a DirectX-style installer with a fixed quiet switch and ignores the caller's arguments.
 * While it runs, the executor polls for the installer's child processes and hides their windows.
 * Any exit code counts as success.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Formula.Core.Helpers;
using Formula.Core.Helpers.Win32;
using Formula.Services.Log.Handlers;

namespace Formula.Install.Executor
{
    public class DirectXInstallerExecutor : InstallerExecutor
    {
        private const string Arguments = "/Q";

        public DirectXInstallerExecutor(string installerFilePath, ILogHandler logHandler)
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

        protected override void OnStartProcess(Process process)
        {
            // Started without being awaited, so ExecuteAsync goes on to wait for the exit while
            // this loop runs in the background.
            Task.Run(async () =>
            {
                var handled = false;
                // 50 tries with a 100 ms delay each limit the polling to about 5 seconds. The loop
                // also ends when the installer exits or once any child window has been hidden.
                var retry = 50;

                while (!process.HasExited && !handled && retry-- > 0)
                {
                    await Task.Delay(TimeSpan.FromMilliseconds(100)).ConfigureAwait(false);
                    foreach (var childProcess in ProcessHelper.GetChildProcesses(process.Id))
                    {
                        if (Win32Helper.ShowWindow(childProcess, Win32MessageCode.Hide))
                        {
                            WriteLog($"[{nameof(OnStartProcess)}] Hide Process Id: {childProcess.Id}");
                            handled = true;
                        }
                    }
                }
            });
        }

        protected override bool IsSucceed(int exitCode)
        {
            return true;
        }
    }
}
