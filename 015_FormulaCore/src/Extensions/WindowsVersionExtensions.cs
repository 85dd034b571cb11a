/*
 * Turns an optional WindowsVersion into a display name. It uses the OperatingSystemNameAttribute
 * text when present, otherwise the enum member name, and "Unknown" when the value is null.
 */
using Formula.Core.Attributes;
using Formula.Core.Types;

namespace Formula.Core.Extensions
{
    public static class WindowsVersionExtensions
    {
        #region Public Methods

        public static string GetOperatingSystemName(this WindowsVersion? windowsVersion)
        {
            var operatingSystemNameAttribute = windowsVersion.HasValue ? EnumExtension.GetAttribute<OperatingSystemNameAttribute>(windowsVersion.Value) : null;

            return operatingSystemNameAttribute == null ? (windowsVersion?.ToString()) ?? "Unknown" : operatingSystemNameAttribute.OperatingSystemName;
        }

        #endregion Public Methods
    }
}
