/*
 * Settings tied to one browser key: a cache path, whether a popup page takes a parent window, the
 * parent window itself, and the life-span, keyboard and display handlers.
 */
using CefSharp;
using ZalvoMex.Cef.CefHandlers;
using System.Windows;

namespace ZalvoMex.Cef
{
    public class WebBrowserSettings
    {
        private readonly WebBrowserKey _key;
        private string _cachePath;
        private bool _isPopupPageSetParentWindow;
        private Window _parentWindow;
        private ILifeSpanHandler _lifeSpanHandler;
        private IKeyboardHandler _keyboardHandler;
        private IDisplayHandler _displayHandler;

        public WebBrowserSettings(WebBrowserKey key)
        {
            _key = key;
        }
    }
}
