/*
 * Backs a dialog window that hosts a popup web page. Initialize stores the view id and target,
 * fixes the minimum size, sets the address and asks the web contents controller to open the popup.
 * The closing command closes that popup and resets the address to a blank page. Every popup uses
 * the shared popup browser context name, and the view id is passed along to identify each one.
 */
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
    public class WebformViewModel : DialogViewModelBase
    {
        private const string AboutBlank = "about:blank";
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
        private readonly ReactiveCommand<CancelEventArgs, Unit> _closingCommand;

        public WebformViewModel(ChromiumWebBrowserManager chromiumWebBrowserManager, ILogHandler logHandler, IWebContentsController webContentsController)
        {
            _chromiumWebBrowserManager = chromiumWebBrowserManager;
            _logHandler = logHandler;
            _webContentsController = webContentsController;
            // The minimums start at 300 by 300, so they hold even before Initialize runs.
            _minWidth = DefaultMinWidth;
            _minHeight = DefaultMinHeight;
            // Closing the window leaves its browser on a blank page.
            _closingCommand = ReactiveCommand.Create<CancelEventArgs>(_ =>
            {
                // The popup is closed before the address changes. The CancelEventArgs is never
                // set, so the window always goes on closing.
                _webContentsController.ClosePopup(BrowserContextName.Popup, _viewId);
                Address = AboutBlank;
            });
        }

        public ReactiveCommand<CancelEventArgs, Unit> ClosingCommand => _closingCommand;

        public string Address
        {
            get => _address;
            set => this.RaiseAndSetIfChanged(ref _address, value);
        }

        public string ViewId => _viewId;

        public double MinWidth
        {
            get => _minWidth;
            set => this.RaiseAndSetIfChanged(ref _minWidth, value);
        }

        public double MinHeight
        {
            get => _minHeight;
            set => this.RaiseAndSetIfChanged(ref _minHeight, value);
        }

        /// <summary>
        /// The page opens in a popup browser of the view's id, at least the size given (300 by 300
        /// when none is).
        /// </summary>
        public void Initialize(string viewId, Uri targetUri, int minWidth = 0, int minHeight = 0)
        {
            _viewId = viewId;
            _targetUri = targetUri;
            // A minWidth of 0 or -5 gives 300, and a minWidth of 640 gives 640.
            MinWidth = minWidth > 0 ? minWidth : DefaultMinWidth;
            MinHeight = minHeight > 0 ? minHeight : DefaultMinHeight;
            // A null target gives about:blank, and this same address string is what the controller
            // receives.
            Address = targetUri?.ToString() ?? AboutBlank;
            // The cast to int is exact here, because the minimums were just set from ints.
            _webContentsController.OpenPopup(BrowserContextName.Popup, Address, viewId, (int)MinWidth, (int)MinHeight);
        }
    }
}
