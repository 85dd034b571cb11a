/*
 * The app's WPF Chromium browser, with 96 as its default DPI.
 */
using ZalvoMex.Core;
using System.Windows;

namespace ZalvoMex.Cef
{
    public class ChromiumWebBrowser : CefSharp.Wpf.ChromiumWebBrowser
    {
        private const int DefaultDpi = 96;
    }
}
