/*
 * A CefSharp load handler that keeps a navigation start string.
 */
using CefSharp;

namespace ZalvoMex.Cef.CefHandlers
{
    public class LoadHandler : CefSharp.Handler.LoadHandler
    {
        private string _navigationStart;
    }
}
