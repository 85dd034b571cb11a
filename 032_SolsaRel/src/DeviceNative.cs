/*
 * Declares the P/Invoke entry points and marshaled structs for the native library; every import
 * uses the Cdecl convention, and text goes across as ANSI strings. Callers allocate the Signature
 * arrays with one slot per factor, and the native side fills them in place.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace SolsaRel {
    /// <summary>
    /// Native code must invoke this callback with the StdCall convention.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void LogCallback(string message);

    public struct Signature {
        public UInt32 Id;

        /// <summary>
        /// Stored inline as a fixed buffer of 65 characters, including the terminator, so at most
        /// 64 characters come back.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 65)]
        public string Block;
    }

    /// <summary>
    /// Calls into the native device-auth component (DeviceAuth.dll; libDeviceAuth.so under Mono).
    /// </summary>
    internal static class DeviceNative {
        private const string LibraryName = "DeviceAuth";

        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern int GetRegisteredDeviceId(string userId, StringBuilder deviceId, int size);

        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetErrorLast();

        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern int RegisterDevice([In, Out] Signature[] signatures, string userId, string deviceId, string iv, int[] factors, uint count);

        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern int MakeOneTimeSignatures([In, Out] Signature[] signatures, string userId, string nonceKey, int[] factors, uint count);

        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern int GetDeviceInfo(ref DeviceInfo info, string appId);

        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern DeviceNativeResult SetRegistryDeviceTag(DeviceTag tag);

        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern bool DeleteDeviceAuthInfo(string userId);

        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern bool PrepareForNext(string userId);

        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Release();

        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void RegisterLogCallback(LogCallback callback);
    }
}
