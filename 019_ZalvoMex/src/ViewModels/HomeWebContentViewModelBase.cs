using ReactiveUI;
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

        protected HomeWebContentViewModelBase(IWebContentsController webContentsController, ChromiumWebBrowserManager chromiumWebBrowserManager)
        {
            _webContentsController = webContentsController;
            _chromiumWebBrowserManager = chromiumWebBrowserManager;
        }

        public bool Clicked
        {
            get => _clicked;
            set => this.RaiseAndSetIfChanged(ref _clicked, value);
        }

        /// <summary>
        /// The page the browser goes home to: the last one set, else DefaultHomeUri.
        /// </summary>
        public string HomeUri => string.IsNullOrEmpty(_homeUri) ? DefaultHomeUri : _homeUri;

        /// <summary>
        /// The browser this page shows (made by the browser manager on first ask), which its view
        /// hosts.
        /// </summary>
        public WebBrowserContext BrowserContext => _chromiumWebBrowserManager.GetOrAddBrowserContext(BrowserName);

        public event EventHandler<EventArgs> HomeUriChanged
        {
            add => _homeUriChanged += value;
            remove => _homeUriChanged -= value;
        }

        /// <summary>
        /// Sets the home page of this view's browser, and goes there at once when navigate is true
        /// (the page a browser loads is its home).
        /// </summary>
        public void SetHomeUri(string homeUri, bool navigate)
        {
            if (_homeUri == homeUri && !navigate)
                return;

            _homeUri = homeUri;
            this.RaisePropertyChanged(nameof(HomeUri));
            _homeUriChanged?.Invoke(this, EventArgs.Empty);
            if (navigate)
                _webContentsController?.Navigate(BrowserName, HomeUri);
            else
                _webContentsController?.SetDefaultHomeUri(BrowserName, HomeUri);
        }
    }
}
