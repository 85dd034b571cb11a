/*
 * A CefSharp life-span handler that extends the library's base class and keeps a log handler. It
 * aliases the app's own ChromiumWebBrowser and the WPF Application.
 */
using CefSharp;
using CefSharp.Handler;
using Formula.Services.Log.Handlers;
using log4net;
using System.Windows.Controls;
using System.Windows.Forms;
using Application = System.Windows.Application;
using ChromiumWebBrowser = ZalvoMex.Cef.ChromiumWebBrowser;

namespace ZalvoMex.Cef.CefHandlers
{
    public class LifeSpanHandler : CefSharp.Handler.LifeSpanHandler
    {
        private ILogHandler _logHandler;
    }
}
