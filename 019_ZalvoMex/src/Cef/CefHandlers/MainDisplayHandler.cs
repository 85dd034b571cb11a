/*
 * A display handler for one browser context that keeps a WPF window field named for fullscreen and
 * a parent content control.
 */
using CefSharp;
using ZalvoMex.Core;
using System.Windows;
using System.Windows.Controls;
using Screen = System.Windows.Forms.Screen;

namespace ZalvoMex.Cef.CefHandlers
{
    public class MainDisplayHandler : DisplayHandler
    {
        private readonly WebBrowserContext _browserContext;
        private Window _wpfFullScreenForm;
        private ContentControl _parent;
    }
}
