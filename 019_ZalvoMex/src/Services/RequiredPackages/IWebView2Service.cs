/*
 * Reports whether the WebView2 runtime may be downloaded.
 */
namespace ZalvoMex.Services.RequiredPackages
{
    public interface IWebView2Service
    {
        bool IsDownloadable();
    }
}
