/*
 * Main window of the launcher, on MainShellWindowBase. Its constructor loads the XAML, then takes
 * the IWin32MessageHandler registered in Splat's locator; the cast throws if the resolved object
 * is not that interface, and the property gets null if none is registered.
 */
using Formula.Services.Log.Handlers;
using Formula.View.Core;
using ZalvoMex.Services;
using ZalvoMex.Views.Bases;
using System;
using System.Windows;

namespace ZalvoMex
{
    public partial class MainShellWindow : MainShellWindowBase
    {
        public MainShellWindow()
        {
            InitializeComponent();
            // Window messages (a second start's arguments among them) go to the launcher's handler.
            Win32MessageHandler = (IWin32MessageHandler) Splat.Locator.Current.GetService(typeof(IWin32MessageHandler));
        }

        public static readonly DependencyProperty IsLeftCommandsVisibleProperty;
        public static readonly DependencyProperty IsRightCommandsVisibleProperty;
        public static readonly DependencyProperty IsWindowCommandsVisibleProperty;
        private readonly AppSettingProcessor _appSettingProcessor;
        private readonly ILogHandler _logHandler;
        private readonly ISpecialTooltipService _specialTooltipService;
        private readonly INavigateService _navigateService;
        private readonly IWindowLayoutController _windowLayoutController;
        /// <summary>
        /// A Rect? so that no value (null) can be told apart from an empty rectangle.
        /// </summary>
        private System.Nullable<Rect> _restoreRect;
        private bool _applyWindowLayout;
    }
}
