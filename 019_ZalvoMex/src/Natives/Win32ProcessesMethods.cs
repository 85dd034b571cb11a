/*
 * Declares the Windows Restart Manager calls in rstrtmgr.dll, with their structures, for finding
 * which processes hold given files. The calls go in order. RmStartSession opens a session,
 * RmRegisterResources adds the file paths, and RmGetList fills an RM_PROCESS_INFO array.
 * RmEndSession must then close the session, even after a failure.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace ZalvoMex.Natives
{
    public static class Win32ProcessesMethods
    {
        internal const int RmRebootReasonNone = 0;
        private const int CCH_RM_MAX_APP_NAME = 255;
        private const int CCH_RM_MAX_SVC_NAME = 63;

        [DllImport("rstrtmgr.dll", CharSet = CharSet.Unicode)]
        internal static extern int RmStartSession(out uint pSessionHandle, int dwSessionFlags, string strSessionKey);

        [DllImport("rstrtmgr.dll")]
        internal static extern int RmEndSession(uint pSessionHandle);

        [DllImport("rstrtmgr.dll", CharSet = CharSet.Unicode)]
        internal static extern int RmRegisterResources(uint pSessionHandle, uint nFiles, string[] rgsFilenames, uint nApplications, [In] RM_UNIQUE_PROCESS[] rgApplications, uint nServices, string[] rgsServiceNames);

        /// <summary>
        /// The usual pattern calls this twice: first with a zero count to learn pnProcInfoNeeded,
        /// then with an array of that size. An array that is too small returns ERROR_MORE_DATA.
        /// </summary>
        [DllImport("rstrtmgr.dll")]
        internal static extern int RmGetList(uint dwSessionHandle, out uint pnProcInfoNeeded, ref uint pnProcInfo, [In, Out] RM_PROCESS_INFO[] rgAffectedApps, ref uint lpdwRebootReasons);

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct RM_PROCESS_INFO
        {
            public RM_UNIQUE_PROCESS Process;
            /// <summary>
            /// The fixed buffers of 256 and 64 characters equal CCH_RM_MAX_APP_NAME + 1 and
            /// CCH_RM_MAX_SVC_NAME + 1, so the managed layout matches the native struct.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string strAppName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string strServiceShortName;
            public RM_APP_TYPE ApplicationType;
            public uint AppStatus;
            public uint TSSessionId;
            [MarshalAs(UnmanagedType.Bool)]
            public bool bRestartable;
        }

        internal enum RM_APP_TYPE
        {
            RmUnknownApp = 0,
            RmMainWindow = 1,
            RmOtherWindow = 2,
            RmService = 3,
            RmExplorer = 4,
            RmConsole = 5,
            RmCritical = 1000
        }

        internal struct RM_UNIQUE_PROCESS
        {
            public int dwProcessId;
            [Obsolete]
            public FILETIME ProcessStartTime;
        }
    }
}
