using Formula.Infrastructure.LogD;
using ZalvoMex.Cef;
using ZalvoMex.Services.WebService;
using System;

namespace ZalvoMex.ViewModels
{
    /// <summary>
    /// Base for home pages that show embedded web content from a home URI.
    /// </summary>
    public abstract class HomeWebContentViewModelBase : WebContentViewModelBase, IHomeWebContentViewModel
    {
        private readonly IWebContentsController _webContentsController;
        private readonly ChromiumWebBrowserManager _chromiumWebBrowserManager;
        /// <summary>
        /// Backs the HomeUriChanged event.
        /// </summary>
        private EventHandler<EventArgs> _homeUriChanged;
        private bool _clicked;
        private string _homeUri;

        /// <summary>
        /// Home URI used by each derived page when no other is set.
        /// </summary>
        public abstract string DefaultHomeUri { get; }
    }
}
