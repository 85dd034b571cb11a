/*
 * Runs the installer at InstallPath hidden with the /s argument and completes the base class's
 * task from the process exit code. Exit code 0 gives Install, and any other code gives
 * InstallError.
 */
using System.Diagnostics;
using System.Threading.Tasks;
using Formula.Data.GameServices;

namespace Formula.Install
{
    /// <summary>
    /// PCGame Client Installer
    /// </summary>
    public class PCGameInstaller : ClientInstaller
    {
        public PCGameInstaller(string installPath) : base(installPath) { }

        /// <inheritdoc cref="ClientInstaller"/>
        public override Task<GameServiceStatus> ExecuteAsync()
        {
            var processInfo = new ProcessStartInfo
            {
                FileName = InstallPath,
                UseShellExecute = false,
                CreateNoWindow = true,
                Arguments = "/s"
            };

            // EnableRaisingEvents must be true, or Exited never fires and the returned task never
            // completes.
            var process = new Process
            {
                StartInfo = processInfo,
                EnableRaisingEvents = true
            };
            process.Exited += (s, e) =>
            {
                TaskCompletionSource.SetResult(process.ExitCode == 0
                    ? GameServiceStatus.Install
                    : GameServiceStatus.InstallError);
            };
            process.ErrorDataReceived +=
                (s, e) => { TaskCompletionSource.SetResult(GameServiceStatus.InstallError); };
            // If Start throws, for example when no file exists at InstallPath, the exception
            // leaves ExecuteAsync directly instead of faulting the task.
            process.Start();
            return TaskCompletionSource.Task;
        }
    }
}
