using System.Drawing;

namespace Formula.Core.Browsers
{
    public abstract class WebBrowserBase : IWebBrowser
    {
        public abstract BrowserOpenInfo Open(string uri, Rectangle browserPosition, bool isMainWindow = false, bool isSecretMode = false);

        protected abstract string GetSecretModeArgument(bool isSecretMode);
    }
}
