/*
 * Uninstalls an InstallShield product. It takes the product code out of the uninstall string and
 * runs wmic in a hidden cmd window to call uninstall on the product with that identifying number.
 */
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using Formula.Services.Log.Handlers;

namespace Formula.Install.Executor
{
    public class InstallShieldUninstallerExecutor : UninstallerExecutor
    {
        private const string InstallShieldDirectory = "InstallShield Installation Information";

        public InstallShieldUninstallerExecutor(string uninstallString, ILogHandler logHandler)
            : base(uninstallString, logHandler)
        {
        }

        public static bool IsSupport(string uninstallString)
        {
            // A null string gives false rather than throwing.
            return uninstallString?.Contains(InstallShieldDirectory) ?? false;
        }

        protected override ProcessStartInfo GetProcessStartInfo(string arguments)
        {
            // Takes the text between the first '{' and the next '}'; for example, "...{ABC-12}..."
            // gives "ABC-12".
            var productCode = UninstallString.Split('{')[1]?.Split('}').FirstOrDefault();
            WriteLog("GetProcessStartInfo productCode: " + productCode);
            // Removes every character that is not a hex digit or a hyphen before the code goes
            // into the command line, so "AB C;1" becomes "ABC1".
            productCode = Regex.Replace(productCode ?? string.Empty, "[^0-9A-Fa-f-]", string.Empty);


            return new ProcessStartInfo()
            {
                FileName = "cmd.exe",
                Arguments = $"/c wmic product where IdentifyingNumber=\"{{{productCode}}}\" call uninstall /nointeractive",
                CreateNoWindow = true,
                UseShellExecute = false,
            };
        }
    }
}
