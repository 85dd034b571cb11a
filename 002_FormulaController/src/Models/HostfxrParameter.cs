/*
 * Parameter block passed by reference to hostfxr initialization; its private fields are never
 * assigned, so it is sent as default.
 */
using System.Runtime.InteropServices;

namespace Formula.Controller.Models
{
    public struct HostfxrParameter
    { 
        private ulong Size;
        [MarshalAs(UnmanagedType.LPTStr)] private string HostPath;
        [MarshalAs(UnmanagedType.LPTStr)] private string DotnetRoot;
    }
}
