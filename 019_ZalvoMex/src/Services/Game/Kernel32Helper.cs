/*
 * Declares kernel32 entry points for starting a process, resuming its thread, waiting on a handle
 * and closing handles, together with the STARTUPINFO and PROCESS_INFORMATION layouts that
 * CreateProcess takes and fills.
 */
using System.Runtime.InteropServices;

namespace ZalvoMex.Services.Game
{
    public static class Kernel32Helper
    {
        /// <summary>
        /// SetLastError lets a caller read the Win32 error through Marshal.GetLastWin32Error after
        /// a false return. CharSet.Unicode binds the wide CreateProcessW entry point.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool CreateProcess(
            nint lpApplicationName,
            string lpCommandLine,
            nint lpProcessAttributes,
            nint lpThreadAttributes,
            [MarshalAs(UnmanagedType.Bool)] bool bInheritHandles,
            uint dwCreationFlags,
            nint lpEnvironment,
            string lpCurrentDirectory,
            [In] ref StartUpInfo lpStartupInfo,
            out ProcessInformation lpProcessInformation);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool CloseHandle(nint hObject);

        /// <summary>
        /// ResumeThread returns the thread's previous suspend count, or 0xFFFFFFFF when it fails.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern uint ResumeThread(nint hThread);

        /// <summary>
        /// The timeout is in milliseconds; the Win32 INFINITE value waits without limit.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern uint WaitForSingleObject(nint hHandle, uint dwMilliseconds);
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct StartUpInfo
    {
        /// <summary>
        /// Win32 requires Cb to hold the structure's size, for example from Marshal.SizeOf, before
        /// CreateProcess reads it.
        /// </summary>
        public int Cb;
        public string LpReserved;
        public string LpDesktop;
        public string LpTitle;
        public int DwX;
        public int DwY;
        public int DwXSize;
        public int DwYSize;
        public int DwXCountChars;
        public int DwYCountChars;
        public int DwFillAttribute;
        public int DwFlags;
        public short WShowWindow;
        public short CbReserved2;
        public nint LpReserved2;
        public nint HStdInput;
        public nint HStdOutput;
        public nint HStdError;
    }

    /// <summary>
    /// CreateProcess fills this structure. Both handles then belong to the caller, who must release
    /// them with CloseHandle.
    /// </summary>
    public struct ProcessInformation
    {
        public nint HProcess;
        public nint HThread;
        public int DwProcessId;
        public int DwThreadId;
    }
}
