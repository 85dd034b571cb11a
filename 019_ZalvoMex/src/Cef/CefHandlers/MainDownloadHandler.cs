/*
 * A CefSharp download handler that holds a check flag and a local file name.
 */
using CefSharp;
using CefSharp.Handler;

namespace ZalvoMex.Cef.CefHandlers
{
    public class MainDownloadHandler : CefSharp.Handler.DownloadHandler
    {
        private bool _checkBeforeDownload;
        private string _localFileName;
    }
}
