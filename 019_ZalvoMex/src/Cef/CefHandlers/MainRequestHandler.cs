using CefSharp;
using CefSharp.Enums;
using CefSharp.Handler;
using Formula.Infrastructure.Diagnostics;
using Formula.Infrastructure.Logging;
using Formula.Services.Log.Handlers;
using Formula.Services.Log.Loggers;
using log4net;
using ZalvoMex.Containers;
using ZalvoMex.Core.Resources;
using ZalvoMex.Services.Blocker;
using System;
using System.Collections.Concurrent;
using Log = Formula.Infrastructure.Logging.Log;
using Request = CefSharp.Request;

namespace ZalvoMex.Cef.CefHandlers
{
    public partial class MainRequestHandler : RequestHandler, IDisposable
    {
        /// <summary>
        /// Readonly, so one resource request handler instance serves for this handler's whole
        /// lifetime.
        /// </summary>
        private readonly IResourceRequestHandler _resourceRequestHandler;
        /// <summary>
        /// Tracks disposal for the IDisposable implementation.
        /// </summary>
        private bool _disposed;
        private string _url;
        private ILogHandler _logHandler;
        private EventHandler<string> _urlNavigationStart;
    }
}
