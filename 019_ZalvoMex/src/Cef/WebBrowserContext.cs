using CefSharp;
using log4net;
using System;
using System.Windows;
using System.Windows.Controls;

namespace ZalvoMex.Cef
{
    public abstract partial class WebBrowserContext : IDisposable
    {
        private IWebBrowser _browser;
        private readonly WebBrowserKey _key;
        private bool _isBrowserInitialized;
        private string _userAgent;
        private string _address;
        private ContentControl _container;
        private readonly WebBrowserSettings _settings;
        private EventHandler _isBrowserInitializedChanged;

        protected WebBrowserContext(WebBrowserKey key, WebBrowserSettings settings)
        {
            _key = key;
            _settings = settings;
        }

        /// <summary>
        /// The page this browser shows, or goes to once it is made.
        /// </summary>
        public string Address
        {
            get => _address;
            set => _address = value;
        }

        /// <summary>
        /// The view's element the browser shows in: the browser's host becomes its content, and
        /// leaves the element that showed it before (a browser shows in one place at a time).
        /// </summary>
        public ContentControl Container
        {
            get => _container;
            set
            {
                if (ReferenceEquals(_container, value))
                    return;
                if (_container != null)
                    _container.Content = null;
                _container = value;
                if (_container != null)
                    _container.Content = GetBrowserHost();
            }
        }

        /// <summary>
        /// The browser control, made on first use.
        /// </summary>
        protected IWebBrowser Browser => _browser ?? (_browser = CreateBrowser());

        /// <summary>
        /// Goes to the address: the browser is made if it is not yet.
        /// </summary>
        public void Load(string address)
        {
            _address = address;
            ConfigureCore(browser => browser.Load(address));
        }

        /// <summary>
        /// Runs the action on the browser (made if it is not yet).
        /// </summary>
        public void Configure(Action<IWebBrowser> configAction) => ConfigureCore(browser =>
        {
            configAction(browser);
            // The action may have moved the browser (back, forward): its address is the page shown.
            _address = browser.Address ?? _address;
        });

        /// <summary>
        /// Each platform subclass builds its own browser control.
        /// </summary>
        protected abstract IWebBrowser CreateBrowser();

        /// <summary>
        /// Returns object because the host differs by platform, e.g. a WindowsFormsHost for
        /// WinForms.
        /// </summary>
        protected abstract object GetBrowserHost();

        /// <summary>
        /// Process on the main thread.
        /// </summary>
        /// <param name="configAction"></param>
        protected abstract void ConfigureCore(Action<IWebBrowser> configAction);

        /// <summary>
        /// Disposes the browser this context made.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
                return;

            _browser?.Dispose();
            _browser = null;
        }
    }
}
