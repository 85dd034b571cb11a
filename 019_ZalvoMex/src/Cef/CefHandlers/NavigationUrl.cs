/*
 * Holds a redirect URI, a main-frame flag and a redirect flag that can change.
 */
namespace ZalvoMex.Cef.CefHandlers
{
    public class NavigationUrl
    {
        private readonly string _redirectUri;
        private readonly bool _isMainFrame;
        private bool _redirect;
    }
}
