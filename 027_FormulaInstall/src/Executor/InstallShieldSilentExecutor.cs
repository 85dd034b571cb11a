/*
 * Runs an InstallShield setup in silent mode, which takes its answers from a setup.iss file next
 * to the setup executable. The constructor writes the install directory into that file before
 * anything runs. The caller's argument string is not used.
 */
using System.Diagnostics;
using System.IO;
using Formula.Services.Log.Handlers;

namespace Formula.Install.Executor
{
    public class InstallShieldSilentExecutor : InstallerExecutor
    {
        public InstallShieldSilentExecutor(string installerFilePath, string installDirectory, ILogHandler logHandler)
            : base(installerFilePath, logHandler)
        {
            WriteInstallerDirectoryInIssFile(installerFilePath, installDirectory);
        }

        /// <summary>
        /// The factory also calls this, and treats an existing setup.iss beside the installer as
        /// the mark of a silent InstallShield setup.
        /// </summary>
        public static string GetIssFilePath(string installerFilePath)
        {
            var dir = Path.GetDirectoryName(installerFilePath);
            return Path.Combine(dir, "setup.iss");
        }

        protected override ProcessStartInfo GetProcessStartInfo(string arguments)
        {
            return new ProcessStartInfo(InstallerFilePath, "/s")
            {
                UseShellExecute = false,
            };
        }

        private void WriteInstallerDirectoryInIssFile(string installerFilePath, string installDirectory)
        {
            var issFilePath = GetIssFilePath(installerFilePath);
            var issFileContent = File.ReadAllText(issFilePath);
            // Replace swaps every occurrence of the placeholder, and the file is then overwritten
            // in place.
            issFileContent = issFileContent.Replace("[$PATH]", installDirectory);
            File.WriteAllText(issFilePath, issFileContent);
        }
    }
}
