/*
 * Hosts a Windows Forms Chromium browser inside a WindowsFormsHost so WPF views can show it.
 * Configuration actions run on the control's thread. Until the control has a window handle, they
 * are chained into one pending delegate and run in order when HandleCreated fires. Disposal marks
 * the context, drops pending actions and disposes the host before the base disposes the browser.
 */
using CefSharp;
using log4net;
using ZalvoMex.Cef.CefHandlers;
using ZalvoMex.Helpers;
using System;
using System.Windows;
using System.Windows.Forms.Integration;
using WinformBrowser = CefSharp.WinForms.ChromiumWebBrowser;

namespace ZalvoMex.Cef
{
    public partial class WinformWebBrowserContext : WebBrowserContext
    {
        /// <summary>
        /// Multicast delegate of actions waiting for the handle. Null means no action is queued and
        /// no HandleCreated subscription exists.
        /// </summary>
        private Action<IWebBrowser> _configAction;
        private bool _disposed;
        private WindowsFormsHost _host;

        public WinformWebBrowserContext(WebBrowserKey key, WebBrowserSettings settings)
            : base(key, settings)
        {
        }

        protected override IWebBrowser CreateBrowser() => new WinformBrowser();

        /// <summary>
        /// The WindowsFormsHost holding the browser, made on first ask.
        /// </summary>
        protected override object GetBrowserHost()
            => _host ?? (_host = new WindowsFormsHost { Child = (WinformBrowser)Browser });

        /// <summary>
        /// Runs on the browser control's thread; before the control has its window (it is not
        /// shown yet) the actions wait in <see cref="_configAction"/> and run once it has.
        /// </summary>
        protected override void ConfigureCore(Action<IWebBrowser> configAction)
        {
            if (_disposed)
                return;
            var control = (WinformBrowser)Browser;
            if (!control.IsHandleCreated)
            {
                // Subscribes only when the queue is empty, so the handler is attached once no
                // matter how many actions wait.
                if (_configAction == null)
                    control.HandleCreated += OnBrowserHandleCreated;
                _configAction += configAction;
                return;
            }
            // Invoke marshals the call to the thread that created the control and waits for it;
            // the control is passed as the action's argument.
            if (control.InvokeRequired)
                control.Invoke(configAction, control);
            else
                configAction(control);
        }

        private void OnBrowserHandleCreated(object sender, EventArgs e)
        {
            var control = (WinformBrowser)sender;
            // Unsubscribing first stops a later handle re-creation from running the queue a second
            // time.
            control.HandleCreated -= OnBrowserHandleCreated;
            var pending = _configAction;
            _configAction = null;
            // No queued action runs once the context has been disposed.
            if (!_disposed)
                pending?.Invoke(control);
        }

        protected override void Dispose(bool disposing)
        {
            if (_disposed)
                return;
            _disposed = true;
            _configAction = null;
            if (disposing)
                _host?.Dispose();
            base.Dispose(disposing);
        }
    }
}
