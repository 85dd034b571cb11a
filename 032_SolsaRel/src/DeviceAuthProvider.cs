/*
 * Wraps the native device-auth library for one user: each call passes UserId to a native function
 * and turns its raw result into a bool, a string or a signature list. One static callback wrapper
 * is shared by all instances, and each instance registers with it so native log lines reach
 * LogArrived. UserId must be set first, because every user-based call reads it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SolsaRel {
    public class DeviceAuthProvider : IDeviceAuthProvider, IDeviceLogCallback {
        /// <summary>
        /// Created once per application domain in the static constructor, so the native log
        /// callback is registered only once however many providers exist.
        /// </summary>
        private static readonly DeviceCallbackWrapper Callback;
        private string _userId;

        public event EventHandler<LogEntryEventArgs> LogArrived;

        static DeviceAuthProvider() {
            Callback = new DeviceCallbackWrapper();
        }

        public DeviceAuthProvider() {
            // Every provider is added to the shared wrapper, so each one receives every native log
            // message.
            Callback.AddRef(this);
        }

        public string UserId {
            get { return _userId; }
            set {
                // Empty strings are rejected too, with the same ArgumentNullException.
                if (string.IsNullOrEmpty(value))
                    throw new ArgumentNullException("value");

                _userId = value;
            }
        }

        public bool TryGetDeviceId(out string deviceId) {
            try {
                // Room for 65 characters, matching the size the native call is told; success is
                // judged by a non-empty result, not by the native return value.
                var sb = new StringBuilder(65);
                DeviceNative.GetRegisteredDeviceId(UserId, sb, 65);
                deviceId = sb.ToString();

                return !string.IsNullOrEmpty(deviceId);
            }
            catch (Exception) {
                deviceId = string.Empty;
                return false;
            }
        }

        public DeviceAuthErrorCode LastErrorCode {
            get {
                try {
                    var errorCode = DeviceNative.GetErrorLast();
                    // A native code with no matching member still casts and keeps its raw number;
                    // FENSALIA_ERR_UNKNOWN is returned only when the native call throws.
                    return (DeviceAuthErrorCode)Enum.ToObject(typeof(DeviceAuthErrorCode), errorCode);
                }
                catch (Exception) {
                    return DeviceAuthErrorCode.FENSALIA_ERR_UNKNOWN;
                }
            }
        }

        public IEnumerable<Signature> RegisterDevice(string deviceId, string iv, IEnumerable<int> factors) {
            if (deviceId == null)
                throw new ArgumentNullException("deviceId");
            if (iv == null)
                throw new ArgumentNullException("iv");
            if (factors == null)
                throw new ArgumentNullException("factors");

            var factors1 = factors.ToArray();
            // One slot per factor; the native call reports how many it filled, and anything short
            // of all, for example 2 of 3, gives an empty sequence.
            var signatures = new Signature[factors1.Length];
            if (DeviceNative.RegisterDevice(signatures, UserId, deviceId, iv, factors1, (uint)factors1.Length) ==
                signatures.Length) {
                return signatures;
            }

            return Enumerable.Empty<Signature>();
        }

        public IEnumerable<Signature> AuthenticateDevice(string nonceKey, IEnumerable<int> factors) {
            if (nonceKey == null)
                throw new ArgumentNullException("nonceKey");

            if (factors != null && !factors.Any())
                throw new ArgumentNullException("factors");

            int[] factors1 = factors.ToArray();
            var signatures = new Signature[factors1.Length];

            if (DeviceNative.MakeOneTimeSignatures(signatures, UserId, nonceKey, factors1, (uint)factors1.Length) ==
                signatures.Length) {
                return signatures;
            }

            return Enumerable.Empty<Signature>();
        }

        public string GetDeviceFingerId(string appId) {
            var info = new DeviceInfo();
            DeviceNative.GetDeviceInfo(ref info, appId);

            return info.Value;
        }

        public bool SetDeviceFingerId(string id) {
            // Only DEVICEID_ERROR_SUCCESS counts as success; every other result gives false.
            return DeviceNative.SetRegistryDeviceTag(new DeviceTag { Value = id }) ==
                DeviceNativeResult.DEVICEID_ERROR_SUCCESS;
        }

        public bool UnregisterDevice() {
            return DeviceNative.DeleteDeviceAuthInfo(UserId);
        }

        public bool SyfensaLia() {
            return DeviceNative.PrepareForNext(UserId);
        }

        public void Release() {
            DeviceNative.Release();
        }

        protected virtual void OnLogArrived(LogEntryEventArgs e) {
            // With no subscribers the message is dropped.
            LogArrived?.Invoke(this, e);
        }

        public void RaiseLogMessage(string message) {
            OnLogArrived(new LogEntryEventArgs(message));
        }
    }
}
