/*
 * Extends the typed window with shell behaviour: activation binding with an overridable error
 * callback, centring on screen, and forwarding of every raw Win32 message to an optional handler.
 * The message hook is added once the native window source exists and removed on close, and on
 * unload a shell view model is cleared. When a centre-screen window loads minimized, centring is
 * repeated on each size change until a size change happens while the window is not minimized.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using Formula.Core.Helpers;
using Formula.Core.Helpers.Win32;
using ReactiveUI;

namespace Formula.View.Core
{
    public class ShellWindow<TViewModel> : ReactiveWindowBase<TViewModel>
        where TViewModel : class
    {
        private bool _resetCenterWindowOnScreen;

        protected ShellWindow()
        {
            this.SetDefaultMenuDropAlignment();
            this.BindActivation<TViewModel>(OnActivationError);
            SourceInitialized += OnWindowInitialized;
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }

        public virtual IWin32MessageHandler Win32MessageHandler { get; protected set; }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            if (ViewModel is IShellViewModel model) model.Clear();
        }

        protected virtual void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (WindowStartupLocation == WindowStartupLocation.CenterScreen)
            {
                // Records that centring happened while minimized, so OnRenderSizeChanged centres
                // the window again once its size changes.
                _resetCenterWindowOnScreen = WindowState == WindowState.Minimized;
                this.CenterWindowOnScreen();
            }
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
            if (_resetCenterWindowOnScreen)
                if (sizeInfo?.WidthChanged == true || sizeInfo?.HeightChanged == true)
                {
                    _resetCenterWindowOnScreen = WindowState == WindowState.Minimized;
                    this.CenterWindowOnScreen();
                }
        }

        protected virtual void OnActivationError(ErrorEventArgs args)
        {
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            if (PresentationSource.FromVisual(this) is HwndSource source)
            {
                // Software-only rendering is set before the first frame when the helper asks for
                // GPU acceleration to be disabled.
                if (DeviceInfoHelper.UseDisableAccelerationGpu())
                    source.CompositionTarget.RenderMode = RenderMode.SoftwareOnly;
                source.AddHook(WndProc);
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            (PresentationSource.FromVisual(this) as HwndSource)?.RemoveHook(WndProc);
            base.OnClosed(e);
        }

        protected virtual IntPtr WndProc(
            IntPtr hwnd,
            int msg,
            IntPtr wParam,
            IntPtr lParam,
            ref bool handled)
        {
            Win32MessageHandler?.ReceiveMessage((Win32MessageCode)msg, wParam, lParam);
            // Returning zero without setting handled lets WPF and later hooks still process every
            // message, so the handler only observes them.
            return IntPtr.Zero;
        }

        private void OnWindowInitialized(object sender, EventArgs e)
        {
            var window = Window.GetWindow(this);
            // Corner rounding is applied only to windows that are shown in the taskbar.
            if (window == null || !window.ShowInTaskbar) return;

            try
            {
                var handle = new WindowInteropHelper(window).EnsureHandle();
                // Any exception here is swallowed, so corner rounding is best effort and never
                // stops the window from opening.
                Win32Helper.SetWindowCornerRadius(handle);
            }
            catch (Exception)
            {
            }
        }
    }
}
