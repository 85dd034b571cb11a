/*
 * Hosts the app's WPF Chromium browser directly as a view's content. A lock serializes
 * configuration actions against disposal, so no action starts on a disposed context and disposal
 * waits for a running action to finish. Disposal also releases the collected subscriptions before
 * the base disposes the browser.
 */
using CefSharp;
using log4net;
using ZalvoMex.Cef.CefHandlers;
using ZalvoMex.Services;
using ZalvoMex.Services.WebService;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Windows;
using System.Windows.Controls;
using Splat;

namespace ZalvoMex.Cef
{
    public partial class WpfWebBrowserContext : WebBrowserContext
    {
        private const int Dpi = 96;
        private readonly object _lock = new object();
        private bool _disposed;
        private CompositeDisposable _subscribes;

        public WpfWebBrowserContext(WebBrowserKey key, WebBrowserSettings settings)
            : base(key, settings)
        {
            _subscribes = new CompositeDisposable();
        }

        protected override IWebBrowser CreateBrowser() => new ChromiumWebBrowser();

        /// <summary>
        /// The WPF browser is itself the element a view hosts.
        /// </summary>
        protected override object GetBrowserHost() => Browser;

        protected override void ConfigureCore(System.Action<IWebBrowser> configAction)
        {
            lock (_lock)
            {
                if (_disposed)
                    return;
                // Browser is created on first use here, inside the lock, so concurrent calls
                // through this path make only one browser.
                configAction(Browser);
            }
        }

        protected override void Dispose(bool disposing)
        {
            lock (_lock)
            {
                if (_disposed)
                    return;
                _disposed = true;
                _subscribes.Dispose();
            }
            // Runs outside the lock after the flag is set, so configuration calls made from then
            // on return early.
            base.Dispose(disposing);
        }
    }
}
