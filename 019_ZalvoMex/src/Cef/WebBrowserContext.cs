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
