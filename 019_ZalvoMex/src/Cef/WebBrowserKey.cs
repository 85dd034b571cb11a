using System;

namespace ZalvoMex.Cef
{
    public partial class WebBrowserKey : IEquatable<WebBrowserKey>
    {
        /// <summary>
        /// Readonly, so a key stays stable while it is held in the browser dictionary.
        /// </summary>
        private readonly string _tag;
        private readonly bool _isMainWindowOwner;
        private readonly BrowserPlatform _platform;
    }
}
