/*
 * Opens a URI in the user's default HTTPS handler. It reads the ProgId from the HKCU UserChoice
 * key and maps it to a known browser kind through BrowserHelper. It then delegates to that
 * browser's Open, so window geometry and private mode still apply. An unknown ProgId falls back to
 * a shell open that ignores position and private mode. A missing ProgId returns a result with no
 * process.
 */
using System.Diagnostics;
using System.Drawing;
using Formula.Core.Helpers;
using Microsoft.Win32;

namespace Formula.Core.Browsers
{
    public class DefaultBrowser : WebBrowserBase
    {
        #region Fields
        
        private const string HttpsUserChoicePath = @"Software\Microsoft\Windows\Shell\Associations\UrlAssociations\https\UserChoice";

        #endregion Fields

        #region Public Methods

        public override BrowserOpenInfo Open(string uri, Rectangle browserPosition, bool isMainWindow, bool isSecretMode)
        {
            using (var userChoiceKey = Registry.CurrentUser.OpenSubKey(HttpsUserChoicePath))
            {
                var progId = userChoiceKey?.GetValue("ProgId")?.ToString();
                if (string.IsNullOrEmpty(progId))
                {
                    return new BrowserOpenInfo(null, ExternalBrowserKind.Default);
                }

                var browserKind = BrowserHelper.FindBrowserKindBy(progId);
                if (browserKind == null)
                {
                    // Passing only the URI lets the shell choose the handler, so the window
                    // position and the private mode flag are dropped here.
                    return new BrowserOpenInfo(Process.Start(new ProcessStartInfo(uri)), ExternalBrowserKind.Default);
                }

                return BrowserHelper.CreateBrowserBy(browserKind).Open(uri, browserPosition, isMainWindow, isSecretMode);
            }
        }

        #endregion Public Methods

        #region Protected Methods

        protected override string GetSecretModeArgument(bool isSecretMode)
        {
            // This class builds no command line itself; Open never asks for a switch.
            return null;
        }

        #endregion Protected Methods
    }
}
