/*
 * Determines the running Windows version from values under HKLM\SOFTWARE\Microsoft\Windows
 * NT\CurrentVersion and compares it with a required minimum. TryGetOSVersionFromRegistry builds a
 * Version of major.minor.build.UBR; GetCurrentWindowsVersion converts that to WindowsVersion and
 * caches it, while TryGetCurrentOSVersion caches the raw Version in a separate field. Each cache
 * is filled only by its own first successful read, and failed reads are not cached, so they are
 * retried on the next call.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using Formula.Core.Extensions;
using Formula.Core.Types;

namespace Formula.Core.Helpers
{
    public static class WindowsInfoHelper
    {
        /// <summary>
        /// 운영체제의 정보를 읽기 위한 레지스트리 경로
        /// </summary>
        private const string CurrentVersionPath = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion";

        /// <summary>
        /// 운영체제 버전을 얻기 위한 레지스트리 키 문자열
        /// </summary>
        private const string CurrentVersion = "CurrentVersion";

        private const string CurrentBuild = "CurrentBuild";
        private const string CurrentMajorVersionNumber = "CurrentMajorVersionNumber";
        private const string CurrentMinorVersionNumber = "CurrentMinorVersionNumber";

        private const string UBR = "UBR";

        /// <summary>
        /// A CurrentVersion of 6.3 or higher sends the reader to the CurrentMajorVersionNumber and
        /// CurrentMinorVersionNumber values instead of the dotted string.
        /// </summary>
        private const double Windows10RegistryVersion = 6.3;

        /// <summary>
        /// 캐시해둔 OS 버전
        /// </summary>
        private static Version _cachedVersion;

        /// <summary>
        /// 캐시된 값이 있는 경우 해당 값을 나타냅니다.
        /// </summary>
        private static WindowsVersion? _cachedWindowsVersion;

        /// <summary>
        /// ThisCom작업이 허용한 버전 이상이되는지 체크한다.
        /// </summary>
        /// <param name="minimumVersion">최소 지원할 버전</param>
        /// <param name="threatErrorToFail">가져오지 못하는 에러일때 실패 처리</param>
        /// <returns>결과</returns>
        public static bool CheckThisComputerVersionOverThan(WindowsVersion? minimumVersion, bool threatErrorToFail = false)
        {
            // A null result means the registry read failed; it is not cached, so every call in
            // that state reads the registry again.
            WindowsVersion? thisComputerVersion = GetCurrentWindowsVersion();

            // With either value missing no comparison is possible: the result is true by default
            // and false only when threatErrorToFail is set. Otherwise it is true when every flag
            // bit of the current version is contained in the minimum or when the current version
            // compares greater than or equal.
            if (minimumVersion == null || thisComputerVersion == null)
            {
                return !threatErrorToFail;
            }

            // Or 이니까 사실 LargeThan 혹은 Equals로 체크
            return minimumVersion.Value.HasFlag(thisComputerVersion.Value) ||
                   thisComputerVersion >= minimumVersion;
        }

        /// <summary>
        /// 쉬운 사용성을 위해 윈도우 버전을 반환
        /// </summary>
        /// <returns>윈도우 버전</returns>
        public static WindowsVersion? GetCurrentWindowsVersion()
        {
            // Only a successful read is cached, so once set this value is returned for the rest of
            // the process.
            if (_cachedWindowsVersion.HasValue)
            {
                return _cachedWindowsVersion.Value;
            }

            if (TryGetOSVersionFromRegistry(out Version version))
            {
                // The assignment both stores and returns the converted value.
                return _cachedWindowsVersion = version.ConvertToWindowsVersion();
            }

            return null;
        }

        public static bool TryGetCurrentOSVersion(out Version osVersion)
        {
            // A cached Version returns at once without checking the platform again.
            osVersion = _cachedVersion;
            if (osVersion != null)
            {
                return true;
            }

            // Off Windows osVersion is still null here, because the cache was empty, and false is
            // returned.
            if (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                return false;
            }

            if (_cachedVersion == null)
            {
                // On failure the helper leaves osVersion null and nothing is cached.
                if (TryGetOSVersionFromRegistry(out osVersion))
                {
                    _cachedVersion = osVersion;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 레지스트리에서 OS 버전을 가져오려고 시도합니다.
        /// </summary>
        /// <param name="version">획득한 OS 버전</param>
        private static bool TryGetOSVersionFromRegistry(out Version version)
        {
            version = null;

            try
            {
                // A missing key yields null, and the ?. reads below then produce nulls, so the
                // validation check returns false.
                using (var versionRegistry = RegistryHelper.GetLocalMachineRegistryKey(CurrentVersionPath))
                {
                    var currentVersion = versionRegistry?.GetValue(CurrentVersion) as string;
                    var currentBuild = versionRegistry?.GetValue(CurrentBuild) as string;
                    // UBR is unboxed as an int and counts as 0 when absent; a value of another
                    // type throws InvalidCastException, which the outer catch turns into false.
                    var ubr = (int)(versionRegistry?.GetValue(UBR) ?? 0);
                    // CurrentVersion must have exactly two dot-separated parts and parse as a
                    // number, and CurrentBuild must parse as an integer, or false is returned;
                    // "6.1" with "7601" passes, "10.0.1" fails.
                    var versionParts = currentVersion?.Split('.') ?? Array.Empty<string>();

                    // 유효하지 않은 버전 정보를 포함한 경우?
                    if (currentVersion == null || versionParts.Length != 2 || !double.TryParse(currentVersion, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out double currentVersionV) || !int.TryParse(currentBuild, out int buildVersion))
                    {
                        return false;
                    }

                    // The two parts give the fallback major and minor, e.g. "6.1" gives 6 and 1.
                    int.TryParse(versionParts.First(), out int major);
                    int.TryParse(versionParts.Last(), out int minor);

                    // Below 6.3 the dotted string is used as is: 6.1, build 7601, UBR 0 give
                    // 6.1.7601.0.
                    if (currentVersionV < Windows10RegistryVersion)
                    {
                        version = new Version(major, minor, buildVersion, ubr);
                        return true;
                    }

                    // At 6.3 or above these numbers take precedence; if either is absent the
                    // dotted parts are used, giving e.g. 6.3.9600.0.
                    var currentMajorVersionNumber = versionRegistry.GetValue(CurrentMajorVersionNumber);
                    var currentMinorVersionNumber = versionRegistry.GetValue(CurrentMinorVersionNumber);

                    if (currentMajorVersionNumber == null || currentMinorVersionNumber == null)
                    {
                        version = new Version(major, minor, buildVersion, ubr);
                        return true;
                    }

                    // Example: CurrentVersion "6.3", major 10, minor 0, CurrentBuild "19045" and
                    // UBR 3570 give 10.0.19045.3570; a value that is not a boxed int throws here
                    // and ends in false.
                    major = (int)currentMajorVersionNumber;
                    minor = (int)currentMinorVersionNumber;

                    version = new Version(major, minor, buildVersion, ubr);
                    return true;
                }
            }
            catch (Exception)
            {
                // Any exception, such as a denied read or a failed unboxing, leaves version null
                // and returns false.
                return false;
            }
        }
    }
}
