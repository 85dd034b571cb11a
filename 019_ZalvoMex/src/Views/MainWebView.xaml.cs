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
        // Shown again (its page chosen again), the view takes its browser back from the view that
        // showed it meanwhile.
        Loaded += (s, e) => HostBrowser();
    }

    public static readonly DependencyProperty AddressProperty;
    public static readonly DependencyProperty BrowserContextProperty = DependencyProperty.Register(nameof(BrowserContext), typeof(ZalvoMex.Cef.WebBrowserContext),
        typeof(MainWebView), new PropertyMetadata(null, (d, e) => ((MainWebView)d).HostBrowser()));

    /// <summary>
    /// The browser the view hosts: the named browser of the page's view model.
    /// </summary>
    public ZalvoMex.Cef.WebBrowserContext BrowserContext
    {
        get => (ZalvoMex.Cef.WebBrowserContext)GetValue(BrowserContextProperty);
        set => SetValue(BrowserContextProperty, value);
    }

    private void HostBrowser()
    {
        if (BrowserContext != null && IsLoaded)
            BrowserContext.Container = BrowserContainer;
    }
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
