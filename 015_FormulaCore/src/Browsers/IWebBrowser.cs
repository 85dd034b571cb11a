using System.Drawing;

namespace Formula.Core.Browsers
{
    public interface IWebBrowser
    {
        BrowserOpenInfo Open(string uri, Rectangle browserPosition, bool isMainWindow = false, bool isSecretMode = false);
    }
}
