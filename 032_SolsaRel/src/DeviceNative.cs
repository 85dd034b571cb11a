using System;
using System.Runtime.InteropServices;

namespace SolsaRel {
    /// <summary>
    /// StdCall must match the convention the native component uses when calling back.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void LogCallback(string message);

    public struct Signature {
        public UInt32 Id;

        /// <summary>
        /// A fixed inline buffer of 65 characters, the same size used for device ids.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 65)]
        public string Block;
    }
}
