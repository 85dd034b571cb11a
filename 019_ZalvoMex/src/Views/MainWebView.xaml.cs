using CefSharp;
using System.Windows;
using System.Windows.Controls;
using ZalvoMex.Managers;
using ZalvoMex.Models;
using ZalvoMex.Properties;
using ZalvoMex.Services.Menu;
using ZalvoMex.Views.Bases;
using System.Collections.Concurrent;
using ZalvoMex.Services;
using WinFormKeys = System.Windows.Forms.Keys;

namespace ZalvoMex.Views;

public partial class MainWebView : MainWebViewBase
{
    public MainWebView()
    {
        InitializeComponent();
    }

    public static readonly DependencyProperty AddressProperty;
    public static readonly DependencyProperty BrowserContextProperty;
    /// <summary>
    /// Routed event raised once the embedded browser has loaded, letting parent elements react
    /// without a direct reference.
    /// </summary>
    public static readonly RoutedEvent BrowserLoadedEvent;
    /// <summary>
    /// Developer tools are toggled through binding, not opened in code.
    /// </summary>
    public static readonly DependencyProperty ShowDevToolsProperty;
    public static readonly DependencyProperty BrowserSettingsProperty;
}
