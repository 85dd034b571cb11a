/*
 * Uninstalls a Windows Installer product whose uninstall string starts with MsiExec.exe in any
 * letter case. It runs msiexec /X with the product code found between the braces, plus /quiet.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using Formula.Services.Log.Handlers;

namespace Formula.Install.Executor
{
    public class MsiUninstallerExecutor : UninstallerExecutor
    {
        private const string MsiExeName = "MsiExec.exe";

        public MsiUninstallerExecutor(string uninstallString, ILogHandler logHandler)
            : base(uninstallString, logHandler)
        {
        }

        public static bool IsSupport(string uninstallString)
        {
            return uninstallString?.StartsWith(MsiExeName, StringComparison.OrdinalIgnoreCase) ?? false;
        }

        protected override ProcessStartInfo GetProcessStartInfo(string arguments)
        {
            // For "MsiExec.exe /I{1234-AB}", the code is "1234-AB", and the final arguments are
            // "/X {1234-AB} /quiet".
            var productCode = UninstallString.Split('{')[1]?.Split('}').FirstOrDefault();
            WriteLog("GetProcessStartInfo productCode: " + productCode);
            // Only hex digits and hyphens survive this step, so the braces are added back in the
            // argument string.
            productCode = Regex.Replace(productCode ?? string.Empty, "[^0-9A-Fa-f-]", string.Empty);


            return new ProcessStartInfo()
            {
                FileName = MsiExeName,
                Arguments = $"/X {{{productCode}}} /quiet",
                UseShellExecute = false,
            };
        }
    }
}
