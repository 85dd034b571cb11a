/*
 * Edge launcher on the Chromium path, using the msedge.exe App Paths key and the --inprivate
 * switch instead of the base incognito flag. When no process could be started, it retries with
 * LegacyEdgeBrowser.
 */
using System.Drawing;

namespace Formula.Core.Browsers
{
    public class EdgeBrowser : ChromiumBrowserBase
    {
        #region Fields

        private const string EdgeRegistryPath = @"Software\Microsoft\Windows\CurrentVersion\App Paths\msedge.exe";

        private const string PrivateModeParam = "--inprivate";

        #endregion Fields

        #region Constructors

        public EdgeBrowser() : base(ExternalBrowserKind.Edge)
        {
        }

        #endregion Constructors

        #region Public Methods

        public override BrowserOpenInfo Open(string uri, Rectangle browserPosition, bool isMainWindow, bool isSecretMode)
        {
            var result = base.Open(uri, browserPosition, isMainWindow, isSecretMode);
            // The legacy launcher is tried only when the Chromium path found no executable; a
            // started process is returned as is.
            return result.IsOpen ? result : new LegacyEdgeBrowser().Open(uri, browserPosition, isMainWindow, isSecretMode);
        }

        #endregion Public Methods

        protected override string GetRegistryPath()
        {
            return EdgeRegistryPath;
        }

        protected override string GetSecretModeArgument(bool isSecretMode)
        {
            // Off gives an empty string, so the interpolated command line just ends with a space.
            return isSecretMode ? PrivateModeParam : string.Empty;
        }
    }
}
