/*
 * Runs the installer at InstallPath as a hidden child process and turns its exit code into the
 * task shared through ClientInstaller. Exit code 0 resolves the task to Install, and any other
 * code to InstallError.
 */
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Formula.Data.GameServices;

namespace Formula.Install
{
    /// <summary>
    /// AppPlayer client installer.
    /// </summary>
    public class AppPlayerInstaller : ClientInstaller
    {
        public AppPlayerInstaller(string installPath) : base(installPath) { }

        /// <inheritdoc cref="ClientInstaller"/>
        public override Task<GameServiceStatus> ExecuteAsync()
        {
            // Both -pf and -pd get the quoted folder that holds the installer, so for
            // D:\Games\setup.exe each becomes "D:\Games". UseShellExecute must be false for
            // CreateNoWindow to take effect.
            var processInfo = new ProcessStartInfo
            {
                FileName = InstallPath,
                UseShellExecute = false,
                CreateNoWindow = true,
                Arguments = $"-s -pf=\"{Path.GetDirectoryName(InstallPath)}\" -pd=\"{Path.GetDirectoryName(InstallPath)}\""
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
            process.Start();
            return TaskCompletionSource.Task;
        }
    }
}
