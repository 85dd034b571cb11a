using System.Diagnostics;
using System.Drawing;

namespace Formula.Core.Browsers
{
    /// <summary>
    /// The pre-Chromium Edge is opened through its protocol; it takes no window or private-mode
    /// arguments.
    /// </summary>
    public class LegacyEdgeBrowser : WebBrowserBase
    {
        private const string LegacyEdgeProtocol = "microsoft-edge:";

        public override BrowserOpenInfo Open(string uri, Rectangle browserPosition, bool isMainWindow = false, bool isSecretMode = false)
        {
            return new BrowserOpenInfo(Process.Start(new ProcessStartInfo(LegacyEdgeProtocol + uri) { UseShellExecute = true }), ExternalBrowserKind.LegacyEdge);
        }

        protected override string GetSecretModeArgument(bool isSecretMode)
        {
            return null;
        }
    }
}
