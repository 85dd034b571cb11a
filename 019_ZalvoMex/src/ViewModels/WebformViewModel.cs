using System;
using System.ComponentModel;
using System.Reactive;
using Formula.Services.Log.Handlers;
using ZalvoMex.Cef;
using ZalvoMex.Core.Enums;
using ZalvoMex.Services.Dialog;
using ZalvoMex.Services.WebService;
using ZalvoMex.ViewModels.Bases;
using ReactiveUI;
using Splat;

namespace ZalvoMex.ViewModels
{
    /// <summary>
    /// Dialog that hosts a web page in its own browser.
    /// </summary>
    public class WebformViewModel : DialogViewModelBase
    {
        /// <summary>
        /// Address used for a blank browser page.
        /// </summary>
        private const string AboutBlank = "about:blank";
        /// <summary>
        /// Minimum width and height fall back to 300 each when no size is given.
        /// </summary>
        private const int DefaultMinWidth = 300;
        private const int DefaultMinHeight = 300;
        private readonly ChromiumWebBrowserManager _chromiumWebBrowserManager;
        private readonly ILogHandler _logHandler;
        private readonly IWebContentsController _webContentsController;
        private string _address;
        private bool _isLobbyWebPopup;
        private double _minHeight;
        private double _minWidth;
        private bool _showDevTools;
        private Uri _targetUri;
        private string _viewId;
        private WebBrowserContext _browserContext;
        /// <summary>
        /// Takes the window's CancelEventArgs, so closing can be cancelled.
        /// </summary>
        private readonly ReactiveCommand<CancelEventArgs, Unit> _closingCommand;
    }
}
