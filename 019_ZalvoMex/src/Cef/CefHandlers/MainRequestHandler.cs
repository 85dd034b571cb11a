/*
 * A CefSharp request handler that keeps a resource request handler, the current URL, a log handler
 * and a navigation-start event. Dispose clears that event once.
 */
using CefSharp;
using CefSharp.Handler;
using Formula.Infrastructure.Logging;
using Formula.Services.Log.Handlers;
using log4net;
using System;
using System.Collections.Concurrent;

namespace ZalvoMex.Cef.CefHandlers
{
    public partial class MainRequestHandler : RequestHandler, IDisposable
    {
        private readonly IResourceRequestHandler _resourceRequestHandler;
        private bool _disposed;
        private string _url;
        private ILogHandler _logHandler;
        private EventHandler<string> _urlNavigationStart;

        /// <summary>
        /// Lets go of the navigation listeners; a second call does nothing.
        /// </summary>
        public void Dispose()
        {
            // Dispose can be called more than once: after the first call, the flag stops any
            // further work.
            if (_disposed)
                return;

            // Clearing the delegate field removes every subscriber in one step.
            _urlNavigationStart = null;
            _disposed = true;
        }
    }
}
