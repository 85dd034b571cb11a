/*
 * An abstract base over CefSharp's display handler that keeps a web contents controller and the
 * browser settings.
 */
using CefSharp;
using CefSharp.Handler;
using ZalvoMex.Services.WebService;
using System.Windows.Controls;

namespace ZalvoMex.Cef.CefHandlers
{
    public abstract class DisplayHandler : CefSharp.Handler.DisplayHandler
    {
        private IWebContentsController _webContentsController;
        private readonly WebBrowserSettings _setings;
    }
}
