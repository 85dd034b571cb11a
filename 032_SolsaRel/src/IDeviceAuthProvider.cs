/*
 * Declares the provider contract and the two structs that carry text to and from the native
 * library.
 */
using System;
using System.Collections.Generic;

namespace SolsaRel {
    public struct DeviceInfo {
        /// <summary>
        /// Inline buffer of 51,200 characters (1024 × 50) that the native call fills through a ref
        /// parameter.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 1024 * 50)]
        public string Value;
    }

    public struct DeviceTag
    {
        /// <summary>
        /// Marshaled as a pointer to a null-terminated ANSI string.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
        public string Value;
    }

    public interface IDeviceAuthProvider {
        string UserId { get; set; }
        DeviceAuthErrorCode LastErrorCode { get; }

        bool TryGetDeviceId(out String deviceId);

        IEnumerable<Signature> RegisterDevice(string deviceId, String iv, IEnumerable<int> factors);

        IEnumerable<Signature> AuthenticateDevice(string nonceKey, IEnumerable<int> factors);
        string GetDeviceFingerId(string appId);
        bool SetDeviceFingerId(string id);

        bool UnregisterDevice();

        bool SyfensaLia();
        void Release();

        event EventHandler<LogEntryEventArgs> LogArrived;
    }
}
