/*
 * Declares the hostfxr hosting exports and kernel32's SetDllDirectory, which together start a
 * hosted runtime and load the bridge. The hostfxr imports give only the file name hostfxr.dll, so
 * it is located through the DLL search path on the first call, which is why SetDllDirectory has to
 * run beforehand.
 */
using System;
using System.Runtime.InteropServices;
using Formula.Controller.Enums;
using Formula.Controller.Models;

namespace Formula.Controller.Hostfxr
{
    public static class HostfxrNativeMethods
    {
        #region Functions

        /// <summary>
        /// argv is marshalled as an array of platform strings, and the new context handle comes
        /// back through the out parameter.
        /// </summary>
        [DllImport("hostfxr.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int hostfxr_initialize_for_dotnet_command_line(int argc, 
                                                                            [MarshalAs(
                                                                                 UnmanagedType.LPArray,
                                                                                 ArraySubType = UnmanagedType.LPTStr)]
                                                                            string[] argv,
                                                                            ref HostfxrParameter parameters,
                                                                            out IntPtr hostContextHandle);

        /// <summary>
        /// The enum is passed as its integer value; 5 requests the
        /// load-assembly-and-get-function-pointer delegate.
        /// </summary>
        [DllImport("hostfxr.dll", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false)]
        public static extern int hostfxr_get_runtime_delegate(IntPtr hostContextHandle, HostfxrDelegateType type,
                                                              out IntPtr                                     delegatePointer);
        [DllImport("hostfxr.dll", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false)]
        public static extern int hostfxr_close(IntPtr hostContextHandle);
        
        /// <summary>
        /// Returns false on failure, and because SetLastError is on, the error code can be read
        /// through Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern bool SetDllDirectory(string pathName);
        #endregion
    }
}
