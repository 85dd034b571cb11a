using System.Diagnostics;
using System.Drawing;
using Formula.Core.Extensions;
using Formula.Core.Helpers;
using Formula.Core.Types;

namespace Formula.Core.Browsers
{
    public class FirefoxBrowser : WebBrowserBase
    {
        private const string FirefoxRegistryPath = @"Software\Microsoft\Windows\CurrentVersion\App Paths\firefox.exe";
        private const string PrivateModeParam = "-private-window";
        private const string NewWindowParam = "-new-window";

        public override BrowserOpenInfo Open(string uri, Rectangle browserPosition, bool isMainWindow = false, bool isSecretMode = false)
        {
            var quotedUri = uri?.Replace("\"", "%22").AddDoubleQuotes();
            // Firefox takes the page right after its private or new-window switch.
            var arguments = isSecretMode
                ? $"{GetSecretModeArgument(true)} {quotedUri}"
                : isMainWindow ? quotedUri : $"{NewWindowParam} {quotedUri}";

            var path = RegistryHelper.GetLocalMachineRegistryString(FirefoxRegistryPath, string.Empty, BinaryType.AnyCpu);
            if (!string.IsNullOrEmpty(path))
            {
                return new BrowserOpenInfo(Process.Start(path, arguments), ExternalBrowserKind.Firefox);
            }

            return new BrowserOpenInfo(null, ExternalBrowserKind.Firefox);
        }

        protected override string GetSecretModeArgument(bool isSecretMode)
        {
            return isSecretMode ? PrivateModeParam : string.Empty;
        }
    }
}
