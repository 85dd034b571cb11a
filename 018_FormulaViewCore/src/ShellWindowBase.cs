/*
 * Base shell window that hooks into window creation, load, unload, resize and close. On load it
 * centers itself when set to start centered; if it loaded minimized, it re-centers on each size
 * change until it is no longer minimized. On source initialization it may switch to software
 * rendering and installs a message hook that forwards Win32 messages to Win32MessageHandler; the
 * hook is removed on close. Unloading clears the shell view model's navigation, and taskbar
 * windows get rounded corners when their handle is created.
 */
using Formula.Core.Helpers;
using Formula.Core.Helpers.Win32;
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;

namespace Formula.View.Core
{
    /// <summary>
    /// Shell 윈도우 기본 클래스
    /// </summary>
    public class ShellWindowBase<TViewModel> : ReactiveMetroWindow<TViewModel> where TViewModel : class
    {
        /// <summary>
        /// Set only when the window loaded minimized, and kept while it stays minimized.
        /// </summary>
        private bool _resetCenterWindowOnScreen;

        protected ShellWindowBase()
        {
            // Runs before any event handler is attached, resetting right-aligned menu drops for
            // the whole process.
            this.SetDefaultMenuDropAlignment();
            this.BindActivation<TViewModel>(OnActivationError);
            this.SourceInitialized += OnWindowInitialized;
            this.Loaded += OnLoaded;
            this.Unloaded += OnUnloaded;
        }

        public virtual IWin32MessageHandler Win32MessageHandler { get; protected set; }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            if (this.ViewModel is IShellViewModel shellViewModel)
            {
                // Clears the navigation stack only when the view model implements IShellViewModel.
                shellViewModel.Clear();
            }
        }

        protected virtual void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (this.WindowStartupLocation == WindowStartupLocation.CenterScreen)
            {
                // A minimized window still gets centered now, and the flag arranges another
                // centering on the next real size change.
                _resetCenterWindowOnScreen = this.WindowState == WindowState.Minimized;
                this.CenterWindowOnScreen();
            }
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);

            if (_resetCenterWindowOnScreen)
            {
                // Size changes where neither width nor height changed do not re-center.
                if (sizeInfo?.WidthChanged == true || sizeInfo?.HeightChanged == true)
                {
                    _resetCenterWindowOnScreen = this.WindowState == WindowState.Minimized;
                    this.CenterWindowOnScreen();
                }
            }
        }

        /// <summary>
        /// Activation에서 에러가 발생할 경우 처리하는 곳
        /// </summary>
        protected virtual void OnActivationError(ErrorEventArgs args)
        {
            
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);

            // The hook and render mode apply only when the window is backed by an HwndSource.
            if (PresentationSource.FromVisual(this) is HwndSource hwndSource)
            {
                if(DeviceInfoHelper.UseDisableAccelerationGpu())
                {
                    // Rendering falls back to software for this window only when the device helper
                    // asks for it.
                    hwndSource.CompositionTarget.RenderMode = RenderMode.SoftwareOnly;
                }                           

                // add hook precedure to HwndSource            
                hwndSource.AddHook(WndProc);
            }
        }

        /// <summary>
        /// The hook is removed before the base close runs.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            // remove hook procedure
            (PresentationSource.FromVisual(this) as HwndSource)?.RemoveHook(WndProc);

            base.OnClosed(e);
        }

        /// <summary>
        /// Win32 메시지를 받는 OS Window의 hook proc
        /// </summary>
        protected virtual IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // 메시지 핸들러가 초기화 되지 않은 경우 먹통이 되는 이슈
            // 최소 BaseWindow에서는 예외가 나지 않도록 처리 (Assert 이용 안할 것)
            Win32MessageHandler?.ReceiveMessage((Win32MessageCode)msg, wParam, lParam);

            // Returns zero and leaves handled untouched, so WPF still processes every message
            // after the handler sees it.
            return IntPtr.Zero;
        }

        /// <summary>
        /// Window 생성 후 창 모서리 둥글게 처리
        /// </summary>
        private void OnWindowInitialized(object sender, EventArgs e)
        {
            var window = GetWindow(this);

            // Windows not shown in the taskbar, or with no window found, keep square corners.
            if (window?.ShowInTaskbar != true) return;

            try
            {
                var helper = new WindowInteropHelper(window);

                // EnsureHandle creates the native handle if needed; any failure here is swallowed.
                Win32Helper.SetWindowCornerRadius(helper.EnsureHandle());
            }
            catch (Exception)
            {
                // ignore
            }
        }
    }
}
