/*
 * Launches a Chromium-family browser. It builds a command line from the URI, optional window
 * geometry and a private-mode switch. It then reads the executable path from the HKLM registry key
 * that the subclass supplies, and starts that executable. When the key yields no path, the result
 * holds no process, so IsOpen is false and callers such as EdgeBrowser can fall back.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using Formula.Core.Extensions;
using Formula.Core.Helpers;
using Formula.Core.Types;

namespace Formula.Core.Browsers
{
    public abstract class ChromiumBrowserBase : WebBrowserBase
    {
        #region Fields

        private const string PrivateModeParam = "--incognito";
        private readonly ExternalBrowserKind _externalBrowserKind;

        #endregion Fields

        #region Methods

        protected abstract string GetRegistryPath();

        #endregion Methods
        #region Constructors

        protected ChromiumBrowserBase(ExternalBrowserKind externalBrowserKind)
        {
            _externalBrowserKind = externalBrowserKind;
        }

        public override BrowserOpenInfo Open(string uri, Rectangle browserPosition, bool isMainWindow, bool isSecretMode)
        {
            var secretModeArgument = GetSecretModeArgument(isSecretMode);
            // Embedded double quotes become %22 before the URI is wrapped in quotes, so it stays a
            // single argument; a"b becomes "a%22b". A null uri stays null and interpolates as
            // nothing.
            var quotedUri = uri?.Replace("\"", "%22").AddDoubleQuotes();
            // A main window gets only the URI and the switch. Any other window gets the new-window
            // geometry arguments first.
            var arguments = isMainWindow
                ? $"{quotedUri} {secretModeArgument}"
                : $"{GetNewWindowArguments(browserPosition)} {quotedUri} {secretModeArgument}";

            // Reads the key's default value, whose name is the empty string.
            var path = RegistryHelper.GetLocalMachineRegistryString(GetRegistryPath(), string.Empty, BinaryType.AnyCpu);
            if (!string.IsNullOrEmpty(path))
            {
                return new BrowserOpenInfo(Process.Start(path, arguments), _externalBrowserKind);
            }

            return new BrowserOpenInfo(null, _externalBrowserKind);
        }

        #endregion Constructors

        #region Protected Methods

        protected override string GetSecretModeArgument(bool isSecretMode)
        {
            if (!isSecretMode)
            {
                return string.Empty;
            }

            return PrivateModeParam;
        }

        protected virtual string GetNewWindowArguments(Rectangle browserPosition)
        {
            // For a Rectangle at (10, 20) sized 800 x 600, this yields --window-position=10,20
            // --window-size=800,600.
            return $"/new-window --window-position={browserPosition.Left},{browserPosition.Top} --window-size={browserPosition.Width},{browserPosition.Height}";
        }

        #endregion Protected Methods
    }
}
