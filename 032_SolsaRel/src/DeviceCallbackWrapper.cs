/*
 * Fans native log messages out to registered providers: the constructor hands one delegate to the
 * native side, and each incoming message goes to each provider in the order they were added.
 */
using System;
using System.Collections.Generic;

namespace SolsaRel {
    internal class DeviceCallbackWrapper
    {
        private readonly LogCallback _callback;
        private readonly IList<IDeviceLogCallback> _callbackList;

        public DeviceCallbackWrapper()
        {
            _callbackList = new List<IDeviceLogCallback>();
            // Kept in a field so the delegate stays reachable while native code holds its function
            // pointer.
            _callback = OnLogReceived;
            DeviceNative.RegisterLogCallback(_callback);
        }

        private void OnLogReceived(string message)
        {
            foreach (var deviceCallback in _callbackList)
            {
                deviceCallback.RaiseLogMessage(message);
            }
        }

        internal void AddRef(IDeviceLogCallback deviceAuthProvider)
        {
            if (deviceAuthProvider == null)
                throw new ArgumentNullException(nameof(deviceAuthProvider));

            _callbackList.Add(deviceAuthProvider);
        }
    }
}
