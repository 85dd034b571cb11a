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
    }
}
