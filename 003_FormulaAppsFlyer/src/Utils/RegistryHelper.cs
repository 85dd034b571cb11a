/*
 * Persists a per-app device UUID and launch counter as string values under a configurable
 * HKEY_LOCAL_MACHINE subkey. Each value name appends the app ID to a prefix, as in
 * AF_counter_<appId>, so several apps can share one root path. Reads create missing values on the
 * spot: a new GUID for the UUID and "0" for the counter.
 */
using Microsoft.Win32;
using System;

namespace Formula.AppsFlyer.Utils
{
    internal class RegistryHelper
    {
        private static readonly string _registryDefaultRootPath = @"Software\Microsoft\Windows\CurrentVersion\Run";
        private static readonly string _deviceKeyName = "AF_uuid";
        private static readonly string _counterKeyName = "AF_counter";

        /// <summary>
        /// Static and set by each service constructor; a null or empty input falls back to the
        /// default path.
        /// </summary>
        private static string _registryRootPath;

        public static void SetRegistryRootPath(string registryRootPath)
        {
            if (string.IsNullOrEmpty(registryRootPath))
            {
                registryRootPath = _registryDefaultRootPath;
            }

            _registryRootPath = registryRootPath;
        }

        public static string GetAppsFlyerUuid(string appId)
        {
            var keyName = $"{_deviceKeyName}_{appId}";
            var uuid = GetValue<string>(keyName);

            if (string.IsNullOrEmpty(uuid))
            {
                uuid = Guid.NewGuid().ToString("D");
                SetValue(keyName, uuid);
            }

            return uuid;
        }

        public static int GetAppsFlyerCounter(string appId)
        {
            var keyName = $"{_counterKeyName}_{appId}";
            var counter = GetValue<string>(keyName);

            if (string.IsNullOrEmpty(counter))
            {
                counter = "0";
                SetValue(keyName, counter);
            }

            // A stored value that is not an integer string makes int.Parse throw, and the
            // exception reaches the caller's catch.
            return int.Parse(counter);
        }

        public static int SetIncreaseCounter(string appId)
        {
            var keyName = $"{_counterKeyName}_{appId}";
            // Reads the stored count again instead of taking it from the caller: a stored "1"
            // leads to writing "2" and returning 2.
            var newCount = GetAppsFlyerCounter(appId) + 1;
            SetValue(keyName, newCount.ToString());

            return newCount;
        }

        private static void SetValue(string name, string value)
        {
            using (var key = Registry.LocalMachine.CreateSubKey(_registryRootPath, true))
            {
                // Write errors are not caught here and propagate to the caller.
                key?.SetValue(name, value);
            }
        }

        private static T GetValue<T>(string keyName)
        {
            try
            {
                using (var key = Registry.LocalMachine.CreateSubKey(_registryRootPath))
                {
                    var value = key?.GetValue(keyName);
                    if (value != null)
                    {
                        // A value that is not of type T, such as a DWORD read as a string, throws
                        // on the cast and yields the default; callers treat that as missing and
                        // overwrite it.
                        return (T)value;
                    }
                }
            }
            catch
            {
                return default(T);
            }

            return default(T);
        }
    }
}
