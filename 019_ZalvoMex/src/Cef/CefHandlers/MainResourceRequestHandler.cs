/*
 * A CefSharp resource request handler for one named browser. It holds a regular expression for
 * MIME types plus the core property handler, log handler and web contents controller it works
 * with.
 */
using CefSharp;
using CefSharp.Handler;
using Formula.Core.Handlers;
using Formula.Infrastructure.Logging;
using Formula.Services.Log.Handlers;
using log4net;
using ZalvoMex.Core;
using ZalvoMex.Services.WebService;
using System.Text.RegularExpressions;

namespace ZalvoMex.Cef.CefHandlers
{
    public class MainResourceRequestHandler : ResourceRequestHandler
    {
        private readonly string _browserName;
        private readonly Regex _mimeTypeRegex;
        private ICorePropertyHandler _corePropertyHandler;
        private ILogHandler _logHandler;
        private IWebContentsController _webContentsController;
    }
}
