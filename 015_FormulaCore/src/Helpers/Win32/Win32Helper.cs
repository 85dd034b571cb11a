using Formula.Core.Helpers.Win32;
using Formula.Core.Models;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using static Formula.Core.Helpers.Win32.Win32NativeMethods;

namespace Formula.Core.Helpers.Win32
{
    public static class Win32Helper
    {
        private static readonly Dictionary<IntPtr, Icon> _windowIcons = new Dictionary<IntPtr, Icon>();

        private static void KeepIcon(IntPtr hwnd, Icon icon)
        {
            lock (_windowIcons)
            {
                if (_windowIcons.TryGetValue(hwnd, out Icon previous) && previous != icon)
                {
                    previous.Dispose();
                }
                _windowIcons[hwnd] = icon;
            }
        }

        /// <summary>
        /// Collects every top-level window for which the filter returns true, in the order
        /// EnumWindows reports them; the result is a fully built list, never a lazy sequence.
        /// </summary>
        public static IEnumerable<IntPtr> FindWindows(EnumWindowsProc filter)
        {
            List<IntPtr> windows = new List<IntPtr>();

            EnumWindows(delegate (IntPtr wnd, IntPtr param)
            {
                if (filter(wnd, param))
                {
                    windows.Add(wnd);
                }

                // Returning true keeps EnumWindows going, so all top-level windows are visited
                // even after a match.
                return true;
            }, IntPtr.Zero);

            return windows;
        }

        public static IEnumerable<IntPtr> FindWindowsWithText(string titleText)
        {
            return FindWindows(delegate (IntPtr wnd, IntPtr _)
            {
                // Substring match, case- and culture-sensitive; a window with no title yields an
                // empty string, which matches only an empty titleText.
                return GetWindowText(wnd).Contains(titleText);
            });
        }

        /// <summary>
        /// Always returns exactly one element; when FindWindow finds nothing that element is
        /// IntPtr.Zero rather than an empty sequence.
        /// </summary>
        public static IEnumerable<IntPtr> FindWindows(string lpClassName, string lpWindowName)
        {
            return new IntPtr[]
                {
                    FindWindow(lpClassName, lpWindowName)
                };
        }

        public static void MoveWindow(IntPtr hwnd, int x, int y, int width, int height)
        {
            Win32NativeMethods.MoveWindow(hwnd, x, y, width, height, true);
        }

        public static void CloseWindow(IntPtr windowHandle)
        {
            // SendMessage blocks until the target window has handled WM_CLOSE.
            Win32NativeMethods.SendMessage(windowHandle, WM_CLOSE, 0, IntPtr.Zero);
        }

        public static string GetWindowText(IntPtr hWnd)
        {
            int length = GetWindowTextLength(hWnd);

            // A zero or negative length covers both an empty title and a failed call, and both
            // come back as an empty string.
            if (length <= 0)
            {
                return string.Empty;
            }

            // One extra slot for the terminating null, so a title of length 5 needs capacity 6.
            StringBuilder windowName = new StringBuilder(length + 1);

            Win32NativeMethods.GetWindowText(hWnd, windowName, windowName.Capacity);

            return windowName.ToString();
        }

        /// <summary>
        /// Null handle, empty path or a missing file are silently ignored.
        /// </summary>
        public static void SetIcon(IntPtr hwnd, string iconPath)
        {
            if (hwnd == IntPtr.Zero || string.IsNullOrEmpty(iconPath))
            {
                return;
            }

            if (!File.Exists(iconPath))
            {
                return;
            }

            Icon icon = null;
            try
            {
                icon = new Icon(iconPath);
                // wParam 0 sets the small icon only.
                SendMessage(hwnd, Win32MessageCode.WM_SETICON, 0, icon.Handle);
                KeepIcon(hwnd, icon);
                icon = null;
            }
            finally
            {
                // Only an icon that was not handed to the window is disposed here; a sent icon is
                // kept alive until the window's icon is replaced.
                icon?.Dispose();
            }
        }

        /// <summary>
        /// The stream is not disposed here; the caller keeps ownership of it.
        /// </summary>
        public static void SetIcon(IntPtr hwnd, Stream iconsStream)
        {
            if (hwnd == IntPtr.Zero || iconsStream == null)
            {
                return;
            }

            Icon icon = null;
            try
            {
                icon = new Icon(iconsStream);
                SendMessage(hwnd, Win32MessageCode.WM_SETICON, 0, icon.Handle);
                KeepIcon(hwnd, icon);
                icon = null;
            }
            finally
            {
                icon?.Dispose();
            }
        }

        public static bool ShowWindow(System.Diagnostics.Process process, Win32MessageCode code)
        {
            if (process == null)
            {
                throw new ArgumentNullException(nameof(process));
            }

            // Both calls always run, and true means either one succeeded.
            bool show = Win32NativeMethods.ShowWindow(process.MainWindowHandle, (int)code);
            bool activate = SetForegroundWindow(process.MainWindowHandle);

            return show || activate;
        }

        public static uint GetWindowThreadProcessId(IntPtr hWnd)
        {
            Win32NativeMethods.GetWindowThreadProcessId(hWnd, out uint processId);
            return processId;
        }

        public static int SendMessage(IntPtr hwnd, Win32MessageCode message, int wParam, IntPtr lParam)
        {
            return Win32NativeMethods.SendMessage(hwnd, (int)message, wParam, lParam);
        }

        public static bool GetRect(IntPtr hwnd, out RECT rect)
        {
            return GetWindowRect(hwnd, out rect);
        }

        public static bool GetWindowInfo(IntPtr hWnd, out WINDOWINFO pwi)
        {
            return Win32NativeMethods.GetWindowInfo(hWnd, out pwi);
        }

        public static int SetWindowPos(IntPtr hWnd, int hwndInsertAfter, int x, int y, int cx, int cy, int wFlags)
        {
            return Win32NativeMethods.SetWindowPos(hWnd, hwndInsertAfter, x, y, cx, cy, wFlags);
        }

        public static IntPtr SendMessage(IntPtr hwnd, Win32MessageCode message, int wParam, string data)
        {
            // The byte count uses the system ANSI code page; the +1 below adds room for the
            // terminating null.
            byte[] sarr = Encoding.Default.GetBytes(data);
            CopyDataStruct cds = new CopyDataStruct
            {
                dwData = (IntPtr)0,
                cbData = sarr.Length + 1,
                lpData = data
            };

            IntPtr userToken = Win32NativeMethods.SendMessage(hwnd, (uint)message, wParam, ref cds);
            return userToken;
        }

        /// <summary>
        /// The default flag 2 selects the nearest monitor when the point lies on none.
        /// </summary>
        public static IntPtr MonitorFromPoint(Point pt, uint dwFlags = 2u)
        {
            return Win32NativeMethods.MonitorFromPoint(pt, dwFlags);
        }

        public static uint GetDpiForMonitor(IntPtr hmonitor, int dpiType = 0)
        {
            // Only the horizontal DPI is returned; the vertical value is discarded.
            Win32NativeMethods.GetDpiForMonitor(hmonitor, dpiType, out uint dpiX, out uint _);
            return dpiX;
        }

        /// <summary>
        /// Returns false on null or blank input and on any exception, so a failed dump never
        /// throws.
        /// </summary>
        public static bool CreateMiniDump(System.Diagnostics.Process process, string filePath, MiniDumpType dumpType)
        {
            if (process == null || string.IsNullOrWhiteSpace(filePath))
            {
                return false;
            }

            try
            {
                // OpenWrite does not truncate, so an existing longer file keeps its old bytes past
                // the end of the new dump.
                using (var fs = File.OpenWrite(filePath))
                {
                    if (fs.SafeFileHandle == null)
                    {
                        return false;
                    }

                    return MiniDumpWriteDump(process.SafeHandle.DangerousGetHandle(), process.Id, fs.SafeFileHandle.DangerousGetHandle(), dumpType, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
                }
            }
            catch (Exception)
            {
                
            }

            return false;
        }

        /// <summary>
        /// Any exception is swallowed, so the caller may receive an unfilled structure.
        /// </summary>
        public static MemoryStatusEx GetMemoryStatus()
        {
            MemoryStatusEx memoryStatus = new MemoryStatusEx();
            try
            {
                GlobalMemoryStatusEx(memoryStatus);
            }
            catch (Exception)
            {
 
            }
            return memoryStatus;
        }

        /// <summary>
        /// Zero means the query failed or threw.
        /// </summary>
        public static ulong GetTotalPhysMemory()
        {
            try
            {
                MemoryStatusEx memoryStatus = new MemoryStatusEx();
                if (GlobalMemoryStatusEx(memoryStatus))
                {
                    return memoryStatus.ullTotalPhys;
                }
            }
            catch (Exception)
            {
                
            }

            return 0;
        }

        /// <summary>
        /// Reads counters for the current process only; a default, all-zero value signals failure.
        /// </summary>
        public static IoCounters GetProcessIoCounters()
        {
            try
            {
                System.Diagnostics.Process currentProcess = System.Diagnostics.Process.GetCurrentProcess();
                Win32NativeMethods.GetProcessIoCounters(currentProcess.Handle, out IoCounters counters);
                return counters;
            }
            catch (Exception)
            {

            }

            return default(IoCounters);
        }

        /// <summary>
        /// Asks DWM for rounded corners; an exception here is ignored, so the call is best effort.
        /// </summary>
        public static void SetWindowCornerRadius(IntPtr windowHandle)
        {
            try
            {
                DwmWindowCornerPreference preference = DwmWindowCornerPreference.Round;
                DwmSetWindowAttribute(windowHandle,
                    DwmWindowAttribute.WindowCornerPreference,
                    ref preference,
                    sizeof(uint));
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Meant for WM_GETMINMAXINFO handling: lParam points to the MINMAXINFO that is read,
        /// changed and written back.
        /// </summary>
        public static void ConstrainMaximizeToWorkArea(IntPtr hwnd, IntPtr lParam, double minWidthDip, double minHeightDip, double dpiScaleX, double dpiScaleY)
        {
            IntPtr monitor = MonitorFromWindow(hwnd, MonitorDefaultToNearest);
            if (monitor == IntPtr.Zero)
            {
                return;
            }

            MONITORINFO monitorInfo = new MONITORINFO { cbSize = Marshal.SizeOf(typeof(MONITORINFO)) };
            if (!GetMonitorInfo(monitor, ref monitorInfo))
            {
                return;
            }
            // 최대화되었을 때, 모니터에서 위치하게 되어 질 화면 위치
            MINMAXINFO mmi = (MINMAXINFO)Marshal.PtrToStructure(lParam, typeof(MINMAXINFO));
            // Posicion
            mmi.ptMaxPosition.X = Math.Abs(monitorInfo.WorkLeft - monitorInfo.MonitorLeft);
            // The maximized position is relative to the monitor, so it is the work-area offset; a
            // taskbar 40px tall at the top gives Y = 40.
            mmi.ptMaxPosition.Y = Math.Abs(monitorInfo.WorkTop - monitorInfo.MonitorTop);
            // Tamaño
            mmi.ptMaxSize.X = Math.Abs(monitorInfo.WorkRight - monitorInfo.WorkLeft);
            // The maximized size is the work area, so a maximized window does not cover the
            // taskbar.
            mmi.ptMaxSize.Y = Math.Abs(monitorInfo.WorkBottom - monitorInfo.WorkTop);

            // Zero, negative or infinite minimums leave the system's minimum track size in place.
            if (minWidthDip > 0 && !double.IsInfinity(minWidthDip))
            {
                // Converts DIPs to pixels and rounds up; 300.5 DIP at scale 1.5 gives 451 px.
                mmi.ptMinTrackSize.X = (int)Math.Ceiling(minWidthDip * dpiScaleX);
            }
            if (minHeightDip > 0 && !double.IsInfinity(minHeightDip))
            {
                mmi.ptMinTrackSize.Y = (int)Math.Ceiling(minHeightDip * dpiScaleY);
            }


            // fDeleteOld is true; this is safe only while MINMAXINFO holds no reference fields.
            Marshal.StructureToPtr(mmi, lParam, true);
        }
    }
}
