using System.Diagnostics;
using System.Drawing;
using Formula.Core.Extensions;
using Formula.Core.Helpers;
using Formula.Core.Types;

namespace Formula.Core.Browsers
{
    public class InternetExplorerBrowser : WebBrowserBase
    {
        private const string InternetExplorerRegistryPath = @"Software\Microsoft\Windows\CurrentVersion\App Paths\IEXPLORE.EXE";
        private const string PrivateModeParam = "-private";

        public override BrowserOpenInfo Open(string uri, Rectangle browserPosition, bool isMainWindow = false, bool isSecretMode = false)
        {
            var quotedUri = uri?.Replace("\"", "%22").AddDoubleQuotes();
            var arguments = $"{GetSecretModeArgument(isSecretMode)} {quotedUri}";

            var path = RegistryHelper.GetLocalMachineRegistryString(InternetExplorerRegistryPath, string.Empty, BinaryType.AnyCpu);
            if (!string.IsNullOrEmpty(path))
            {
                return new BrowserOpenInfo(Process.Start(path, arguments), ExternalBrowserKind.InternetExplorer);
            }

            return new BrowserOpenInfo(null, ExternalBrowserKind.InternetExplorer);
        }

        protected override string GetSecretModeArgument(bool isSecretMode)
        {
            return isSecretMode ? PrivateModeParam : string.Empty;
        }
    }
}
