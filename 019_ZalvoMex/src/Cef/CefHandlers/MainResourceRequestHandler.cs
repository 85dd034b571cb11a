using CefSharp;
using CefSharp.Handler;
using Formula.Core.Handlers;
using Formula.Infrastructure.Diagnostics;
using Formula.Infrastructure.Logging;
using Formula.Services.Log.Handlers;
using Formula.Services.Log.Loggers;
using log4net;
using ZalvoMex.Core;
using ZalvoMex.Services.Blocker;
using ZalvoMex.Services.WebService;
using System.Text.RegularExpressions;
using Log = Formula.Infrastructure.Logging.Log;
using Request = CefSharp.Request;

namespace ZalvoMex.Cef.CefHandlers
{
    public class MainResourceRequestHandler : ResourceRequestHandler
    {
        private readonly string _browserName;
        /// <summary>
        /// Built once per handler rather than once per request.
        /// </summary>
        private readonly Regex _mimeTypeRegex;
        private ICorePropertyHandler _corePropertyHandler;
        private ILogHandler _logHandler;
        private IWebContentsController _webContentsController;
    }
}
