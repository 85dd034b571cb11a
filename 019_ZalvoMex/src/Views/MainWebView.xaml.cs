using CefSharp;
using ZalvoMex.Core.Configurations;
using System.Windows;
using System.Windows.Controls;
using ZalvoMex.Core.Extensions;
using ZalvoMex.Core.Logging;
using ZalvoMex.Core.Services;
using ZalvoMex.Core.Threading;
using ZalvoMex.Core.Utilities;
using ZalvoMex.Managers;
using ZalvoMex.Models;
using ZalvoMex.Properties;
using ZalvoMex.Services.Menu;
using ZalvoMex.Views.Bases;
using System.Collections.Concurrent;
using ZalvoMex.Core.Exceptions;
using ZalvoMex.Services;
using Microsoft.WindowsAPICodePack.Dialogs;
using WinFormKeys = System.Windows.Forms.Keys;

namespace ZalvoMex.Views;

public partial class MainWebView : MainWebViewBase
{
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
