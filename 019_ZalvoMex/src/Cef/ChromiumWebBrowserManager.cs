using System.Collections.Concurrent;

namespace ZalvoMex.Cef
{
    public class ChromiumWebBrowserManager
    {
        private readonly ConcurrentDictionary<WebBrowserKey, WebBrowserContext> _webBrowserContexts;
        /// <summary>
        /// Chromium preference name that holds the Accept-Language list.
        /// </summary>
        private const string WebLanguagesKey = "intl.accept_languages";

        public ChromiumWebBrowserManager()
        {
            _webBrowserContexts = new ConcurrentDictionary<WebBrowserKey, WebBrowserContext>();
        }

        /// <summary>
        /// The main window's WPF browser context of the name, made (without its browser yet) on
        /// first ask.
        /// </summary>
        public WebBrowserContext GetOrAddBrowserContext(string browserContextName)
            => _webBrowserContexts.GetOrAdd(new WebBrowserKey(browserContextName, true, BrowserPlatform.Wpf),
                                            key => new WpfWebBrowserContext(key, new WebBrowserSettings(key)));
    }
}
