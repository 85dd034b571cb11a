/*
 * Maps a Version to a WindowsVersion using ranges declared by VersionRangeAttribute on the enum
 * members. The lookup table is built once in a static field, and members without the attribute are
 * left out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Formula.Core.Attributes;
using Formula.Core.Types;

namespace Formula.Core.Extensions
{
    public static class VersionExtensions
    {
        public static WindowsVersion? ConvertToWindowsVersion(this Version version)
        {
            try
            {
                // First throws InvalidOperationException when no range contains the version; the
                // catch turns that into null. If ranges overlap, the first matching entry in
                // enumeration order wins.
                var result = _cachedWindowsVersionDictionary.First(x => x.Value.Contains(version));
                return result.Key;
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        private static readonly IReadOnlyDictionary<WindowsVersion, VersionRange> _cachedWindowsVersionDictionary = GetWindowsVersions().ToDictionary(x => x.versionKind, x => x.range).AsReadOnly();

        private static IEnumerable<(WindowsVersion versionKind, VersionRange range)> GetWindowsVersions()
        {
            foreach (var windowsVersion in Enum.GetValues(typeof(WindowsVersion)).OfType<WindowsVersion>())
            {
                // Members without the attribute are skipped, so they can never be returned by the
                // conversion.
                var versionInfo = EnumExtension.GetAttribute<VersionRangeAttribute>(windowsVersion);
                if (versionInfo != null)
                {
                    yield return (windowsVersion, versionInfo.Range);
                }
            }
        }
    }
}
