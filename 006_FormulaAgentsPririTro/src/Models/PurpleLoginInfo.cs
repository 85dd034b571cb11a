/*
 * Login result struct with a fixed marshalled layout of three 4-byte unsigned fields followed by a
 * 1012-byte inline array, giving 12 + 1012 = 1024 bytes in all. Both enum fields are marshalled as
 * 4-byte unsigned values.
 */
using System;
using System.Runtime.InteropServices;

namespace Formula.Agents.PririTro.Models
{
    public struct PurpleLoginInfo
    {
        [MarshalAs(UnmanagedType.U4)]
        public PurpleRunStatus ResultCode;

        [MarshalAs(UnmanagedType.U4)]
        public UInt32 Tick;

        [MarshalAs(UnmanagedType.U4)]
        public PurpleRunType Type;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1012)]
        public Byte[] Reserved;
    }
}
