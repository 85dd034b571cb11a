using System;

namespace Formula.Core.Helpers.Win32
{
    [Flags]
    public enum Win32MessageCode : Int64
    {
        Hide = 0,
        ICON_SMALL = 0,
        ICON_BIG = 1,
        SW_SHOWMAXIMIZED = 3,
        SW_RESTORE = 9,
        WM_SETICON = 0x80,
        WM_COPYDATA = 0x4A,
        WM_SYSCOMMAND = 0x112,
        WM_USER = 0x400,
        /// <summary>
        /// Private messages sit above WM_USER so they cannot clash with system messages; this is
        /// 0x1400, the next two 0x1401 and 0x1402.
        /// </summary>
        WM_USER_SET_FOREGROUND = WM_USER + (0x1000),
        WM_USER_RUN_UPDATE = WM_USER + (0x1001),
        WM_USER_PUSHCOMMAND = WM_USER + (0x1002),
        SC_MAXIMIZE = 0xF030,
        SC_MINIMIZE = 0xF020,
        SC_STORE = 0xF012,
        SC_RESTORE = 0xF120,
    }
}
