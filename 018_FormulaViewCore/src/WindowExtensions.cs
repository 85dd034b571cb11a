/*
 * Window helpers for bringing windows forward, waiting for a minimized window to be restored,
 * showing windows based on another window's state, sending windows to the bottom of the z-order,
 * and placing popups. Popup placement picks the monitor that holds the owner window's center,
 * converts that monitor's working area through an optional DPI callback, then places the target in
 * a corner or centers it on the owner or on the working area. Failures in the menu-alignment and
 * z-order helpers are swallowed or logged.
 */
using Formula.Core.Helpers.Win32;
using Formula.Services.Log;
using ZalvoMex.Services;
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interop;

namespace Formula.View.Core
{
    public static class WindowExtensions
    {
        /// <summary>
        /// 메뉴 드롭 정렬이 오른쪽이면 기본값(왼쪽)으로 되돌린다.
        /// </summary>
        /// <param name="window"></param>
        public static void SetDefaultMenuDropAlignment(this Window window)
        {
            // Works by reflection on a private static field; if the field is absent, the
            // null-conditional call skips it, and any exception is swallowed.
            try
            {
                if (SystemParameters.MenuDropAlignment)
                {
                    typeof(SystemParameters)
                        .GetField("_menuDropAlignment", BindingFlags.Static | BindingFlags.NonPublic)
                        ?.SetValue(null, false);
                }
            }
            catch (Exception)
            {
                // ignore
            }
        }

        /// <summary>
        /// 창을 맨 앞으로 당겨준다.
        /// </summary>
        /// <param name="window"></param>
        public static void ActivateForeground(this Window window)
        {
            if (window == null)
                throw new ArgumentNullException(nameof(window));

            // A minimized window is restored to Normal before it is activated.
            if (window.WindowState == WindowState.Minimized)
                window.WindowState = WindowState.Normal;

            window.Activate();
            // Turning Topmost on and straight back off raises the window to the top without
            // leaving it always on top.
            window.Topmost = true;
            window.Topmost = false;
            window.Focus();
        }

        public static async Task WaitForWindowStateNormalAsync(this Window window)
        {
            if (window == null)
                throw new ArgumentNullException(nameof(window));

            // 창이 최소화 상태이면 복귀 될때까지 대기한다.
            if (window.WindowState == WindowState.Minimized)
            {
                // Not minimized means the method returns at once; otherwise the task stays pending
                // until the window leaves the minimized state.
                var tcs = new TaskCompletionSource<bool>();

                void CompleteTask(object s, EventArgs e)
                {
                    // Both StateChanged and Activated can complete the wait, and both handlers are
                    // removed on the first one that sees a non-minimized state.
                    if (window.WindowState != WindowState.Minimized)
                    {
                        tcs.TrySetResult(true);
                        window.StateChanged -= CompleteTask;
                        window.Activated -= CompleteTask;
                    }
                }

                window.StateChanged += CompleteTask;
                window.Activated += CompleteTask;

                await tcs.Task.ConfigureAwait(false);
            }
        }

        public static void ShowAndActiveByWindowState(this Window window, bool showBackground)
        {
            if (window == null)
                throw new ArgumentNullException(nameof(window));

            // 최소화상태가 아닐 때만 보여준다.
            if (window.WindowState != WindowState.Minimized)
            {
                // A minimized window is not shown at all.
                window.Show();

                // 백그라운드 보여주기가 아니고 현재 액티브가 아니면 액티브 시킨다.
                if (!showBackground && !window.IsActive)
                {
                    window.Activate();
                }
            }
        }

        public static void ShowAndActiveByPrevWindowState(this Window window, Window prevWindow, bool showBackground)
        {
            if (window == null)
                throw new ArgumentNullException(nameof(window));

            // Order matters: a hidden previous window only sets this one to minimized without
            // showing it; a minimized one shows it minimized; a null previous window falls through
            // to the showBackground check.
            if (prevWindow != null && !prevWindow.IsVisible)
            {
                window.WindowState = WindowState.Minimized;
            }

            // 이전 윈도우 상태가 최소화이면
            else if (prevWindow?.WindowState == WindowState.Minimized)
            {
                window.WindowState = WindowState.Minimized;
                window.Show();
            }

            // 백그라운드로 보여준다면
            else if (showBackground)
            {
                window.Show();
            }

            // 맨 앞으로 가져와서 보여준다.
            else
            {
                window.Show();
                window.ActivateForeground();
            }
        }

        public static void SetBackground(this Window window)
        {
            try
            {
                var helper = new WindowInteropHelper(window);
                // HWND_BOTTOM places the window below all others; errors are logged, not thrown.
                Win32Helper.SetWindowPos(helper.EnsureHandle(),
                   (int)Win32NativeMethods.HWND_BOTTOM, 0, 0, 0, 0,
                   19); // SWP_NOSIZE | SWP_NOMOVE | SWP_NOACTIVATE
            }
            catch (Exception e)
            {
                LogHelper.WriteException(e, "[WindowExtensions][SetBackground]");
            }
        }

        public static void CenterWindowOnScreen(this Window window)
        {
            if (window == null)
                throw new ArgumentNullException(nameof(window));

            // Example: a 1920 by 1080 primary screen and an 800 by 600 window give Left 560 and
            // Top 240; the primary screen is used whatever monitor the window is on.
            window.Left = (SystemParameters.PrimaryScreenWidth - window.ActualWidth) / 2;
            window.Top = (SystemParameters.PrimaryScreenHeight - window.ActualHeight) / 2;
        }

        public static void AdjustPopupPosition(
            this Window target, WindowLayout ownerWindowLayout, PopupWindowLocation location,
            Func<int, int> restoreDpiValueAction = null)
        {
            if (ownerWindowLayout == null)
                throw new ArgumentNullException(nameof(ownerWindowLayout));

            if (target is null)
                throw new ArgumentNullException(nameof(target));

            // Uses the window's current rectangle, then changes only Left and Top, keeping its
            // size.
            var adjustPopupPosition = GetAdjustPopupPosition(GetWindowPosition(target), ownerWindowLayout, location,
                restoreDpiValueAction);
            target.Left = adjustPopupPosition.Left;
            target.Top = adjustPopupPosition.Top;
        }

        public static Rect GetAdjustPopupPosition(
            this Rect target, WindowLayout ownerWindowLayout, PopupWindowLocation location,
            Func<int, int> restoreDpiValueAction = null, bool ignoreValidateOwnerLayout = false)
        {
            // A null owner layout or an empty target yields Rect.Empty.
            if (ownerWindowLayout == null || target == Rect.Empty)
                return Rect.Empty;

            // Without a callback, values pass through unchanged.
            restoreDpiValueAction ??= x => x;
            var applicationLeft = ownerWindowLayout.Layout.Left;
            var applicationTop = ownerWindowLayout.Layout.Top;
            var applicationWidth = ownerWindowLayout.Layout.Width;
            var applicationHeight = ownerWindowLayout.Layout.Height;

            // The owner's center chooses the monitor; for example, an owner at 1920,0 sized 1280
            // by 720 has its center at 2560,360, and a center on no monitor falls back to the
            // primary screen.
            var appCenterX = applicationLeft + applicationWidth / 2;
            var appCenterY = applicationTop + applicationHeight / 2;

            var screen = Array.Find(System.Windows.Forms.Screen.AllScreens,
                             x => x.Bounds.Contains((int)appCenterX, (int)appCenterY)) ??
                         System.Windows.Forms.Screen.PrimaryScreen;

            // Uses the working area, which excludes the taskbar, after the DPI callback.
            var screenLeft = restoreDpiValueAction(screen.WorkingArea.Left);
            var screenTop = restoreDpiValueAction(screen.WorkingArea.Top);
            var screenWidth = restoreDpiValueAction(screen.WorkingArea.Width);
            var screenHeight = restoreDpiValueAction(screen.WorkingArea.Height);
            
            var workingArea = new Rect(screenLeft, screenTop, screenWidth, screenHeight);

            // Example: working area 0,0,1920,1040 and a 400 by 300 target give RightBottom at
            // 1520,740; CenterLauncher centers on the owner only when it is not maximized and its
            // layout is valid or validation is ignored, otherwise on the working area, as does any
            // other value.
            var (left, top) = location switch
            {
                PopupWindowLocation.LeftUp => ((double)screenLeft, (double)screenTop),
                PopupWindowLocation.LeftBottom => ((double)screenLeft, (double)screenTop + screenHeight - target.Height),
                PopupWindowLocation.RightUp => ((double)screenLeft + screenWidth - target.Width, screenTop),
                PopupWindowLocation.RightBottom => ((double)screenLeft + screenWidth - target.Width, (double)screenTop + screenHeight - target.Height),
                PopupWindowLocation.CenterLauncher =>

                    // 클라이언트 오너가 최대화가 아닌 경우
                    ownerWindowLayout?.WindowState != WindowState.Maximized &&

                    // 오너가 validate 한 레이아웃이거나 무시하는 경우
                    (ignoreValidateOwnerLayout || GetIsValidateLayout(workingArea, ownerWindowLayout.Layout,
                        applicationLeft, applicationTop))
                        ? (applicationLeft + (applicationWidth - target.Width) / 2,
                            applicationTop + (applicationHeight - target.Height) / 2)
                        : (screenLeft + (screenWidth - target.Width) / 2,
                            screenTop + (screenHeight - target.Height) / 2),
                _ => (screenLeft + (screenWidth - target.Width) / 2,
                    screenTop + (screenHeight - target.Height) / 2)
            };

            // The target's size is preserved; only the position changes.
            return new Rect(new System.Windows.Point(left, top), new System.Windows.Size(target.Width, target.Height));
        }

        public static Rect GetWindowPosition(this Window window)
        {
            if (window == null) throw new ArgumentNullException(nameof(window));

            // Uses ActualWidth and ActualHeight, so a window not yet laid out reports zero size.
            return new Rect(new Point(window.Left, window.Top), new Size(window.ActualWidth, window.ActualHeight));
        }

        private static bool GetIsValidateLayout(Rect workingArea, Rect ownerLayout, double applicationLeft,
            double applicationTop)
        {
            // Valid only when the owner layout lies wholly inside the working area and neither
            // left nor top is NaN.
            return workingArea.Contains(ownerLayout) &&
                   !(double.IsNaN(applicationLeft) || double.IsNaN(applicationTop));
        }
    }
}
