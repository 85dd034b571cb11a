using Microsoft.Win32;

namespace Formula.Core.Extensions
{
    public static class RegistryExtension
    {
        /// <summary>
        /// A null value is skipped because SetValue rejects null; a null key object does nothing.
        /// </summary>
        public static void SetValueExpandString(this RegistryKey registryKey, string key, string value)
        {
            if (value != null)
            {
                registryKey?.SetValue(key, value, RegistryValueKind.ExpandString);
            }
        }

        public static string GetValueToString(this RegistryKey registryKey, string key)
        {
            // A missing key or value gives an empty string instead of null.
            return registryKey?.GetValue(key)?.ToString() ?? string.Empty;
        }
    }
}
