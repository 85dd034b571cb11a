/*
 * Detects Visual C++ runtime redistributables in two ways. One way reads installer dependency
 * entries under HKLM; the other scans runtime DLLs in a system folder and groups them by the enum
 * value whose VersionRange contains each file's product version. IsInstalled and IsValidFiles turn
 * those results into a yes or no for one redistributable. They treat CRTv12 and CRTv14 as exact
 * matches and let the Universal CRT values be met by any value declared at or after the request.
 * Exceptions in these checks become false or an empty result.
 */
using Formula.Core.Attributes;
using Formula.Core.Helpers;
using Formula.Core.Helpers.Win32;
using Formula.Core.Types;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Formula.Core.Extensions
{
    public static class VisualCppRedistributableExtensions
    {
        private const string InstallerPath = @"SOFTWARE\Classes\Installer\Dependencies";
        private const string VcRuntimePrefix = "Microsoft.VS.VC_RuntimeAdditionalVSU";
        private const string VersionKey = "Version";
        /// <summary>
        /// The ? matches one character, so msvcp120.dll and vcruntime140.dll both pass. The exact
        /// name set is checked afterwards.
        /// </summary>
        private const string RedistFileSearchPatten = "*1?0*.dll";

        #region Properties

        public static VersionRange GetVersionRange(this VisualCppRedistributable redistributable)
        {
            // Null when the member carries no VersionRangeAttribute.
            return EnumExtension.GetAttribute<VersionRangeAttribute>(redistributable)?.Range;
        }

        #endregion Properties

        #region Public Methods

        public static bool IsInstalled(this VisualCppRedistributable redistributable, BinaryType binaryType)
        {
            try
            {
                // ToArray forces the lazy registry scan to run inside the try, so registry or
                // parse failures are caught here.
                var installedRedistributables = GetLatestInstalledVersions(binaryType).ToArray();
                switch (redistributable)
                {
                    case VisualCppRedistributable.CRTv12:
                    case VisualCppRedistributable.CRTv14:
                        return installedRedistributables.Any(r => r == redistributable);
                    case VisualCppRedistributable.UniversalCRTv6:
                    case VisualCppRedistributable.UniversalCRTv7:
                    case VisualCppRedistributable.UniversalCRTv8:
                    case VisualCppRedistributable.UniversalCRTv8_1:
                    case VisualCppRedistributable.UniversalCRTv10:
                    case VisualCppRedistributable.UniversalCRTv11:
                    case VisualCppRedistributable.UniversalCRTv14:
                        // This compares underlying enum values, so any installed value declared at
                        // or after the requested one counts.
                        return installedRedistributables.Any(r => r >= redistributable);
                }

                // Values not listed above, such as NotApplicable, are never reported as installed.
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool IsValidFiles(this VisualCppRedistributable redistributable, BinaryType binaryType)
        {
            // X64 and Arm64 read the System folder; every other binary type reads SystemX86.
            var directoryPath = binaryType == BinaryType.X64 || binaryType == BinaryType.Arm64
                ? Environment.GetFolderPath(Environment.SpecialFolder.System)
                : Environment.GetFolderPath(Environment.SpecialFolder.SystemX86);
            try
            {
                var fileInfos = FindPackageGroups(directoryPath, binaryType, VisualCppCategory.CRT);

                switch (redistributable)
                {
                    case VisualCppRedistributable.CRTv12:
                    case VisualCppRedistributable.CRTv14:
                        return fileInfos.TryGetValue(redistributable, out var redistInfo) && redistInfo.IsValid;
                    case VisualCppRedistributable.UniversalCRTv6:
                    case VisualCppRedistributable.UniversalCRTv7:
                    case VisualCppRedistributable.UniversalCRTv8:
                    case VisualCppRedistributable.UniversalCRTv8_1:
                    case VisualCppRedistributable.UniversalCRTv10:
                    case VisualCppRedistributable.UniversalCRTv11:
                    case VisualCppRedistributable.UniversalCRTv14:
                        // The first entry whose version is at or above the request decides
                        // validity. When there is no such entry, the result is false.
                        return fileInfos.Values?.FirstOrDefault(r => r.Version >= redistributable)?.IsValid ?? false;
                }

                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static IEnumerable<VisualCppRedistributable> GetLatestInstalledVersions(this BinaryType binaryType)
        {
            // Only enum values greater than NotApplicable are candidates for a match.
            var redistVersions = Enum.GetValues(typeof(VisualCppRedistributable)).OfType<VisualCppRedistributable>().Where(r => r > VisualCppRedistributable.NotApplicable).ToArray();
            // The lower-cased Description of the binary type must appear in the key name. A binary
            // type without a DescriptionAttribute throws here once enumeration starts.
            var binaryTypeKey = EnumExtension.GetAttribute<DescriptionAttribute>(binaryType).Description.ToLower();
            var registryNames = RegistryHelper.GetRegistrySubKeyNames(InstallerPath, BinaryType.AnyCpu)
                .Where(n => n.StartsWith(VcRuntimePrefix, StringComparison.OrdinalIgnoreCase) && n.ToLower().Contains(binaryTypeKey));

            foreach (var registryName in registryNames)
            {
                var versionString = RegistryHelper.GetLocalMachineRegistryString(Path.Combine(InstallerPath, registryName), VersionKey, BinaryType.AnyCpu);
                // Version.Parse throws on a missing or malformed value. When no range contains the
                // version, the enum default is yielded.
                var version = Version.Parse(versionString);
                yield return redistVersions.FirstOrDefault(v => v.GetVersionRange().Contains(version));
            }
        }

        /// <summary>
        /// Turns off WOW64 file redirection so that a 32-bit process sees the real System32. It is
        /// turned back on when enumeration ends, throws or is disposed early.
        /// </summary>
        public static IEnumerable<VisualCppFileInfo> FindPackageFile(string directoryPath, BinaryType binaryType)
        {
            Win32NativeMethods.Wow64EnableWow64FsRedirection(false);
            try
            {
                var directoryInfo = new DirectoryInfo(directoryPath);
                // The wildcard pattern only narrows the listing; a file is kept only if its exact
                // name is in the known set.
                var fileInfos = directoryInfo
                    .EnumerateFiles(RedistFileSearchPatten)
                    .Where(d => VisualCppGlobalConfig.AllFileNameSet.Contains(d.Name));

                foreach (var fileInfo in fileInfos)
                {
                    var category = VisualCppGlobalConfig.GetCategory(fileInfo.Name);
                    if (category == VisualCppCategory.NotApplicable)
                    {
                        continue;
                    }
                    // The product version must parse as a Version. Otherwise the exception leaves
                    // the iterator, and the finally block restores redirection.
                    var redistVersion = GetRedistVersion(Version.Parse(FileVersionInfo.GetVersionInfo(fileInfo.FullName).ProductVersion));
                    yield return new VisualCppFileInfo(category, redistVersion, binaryType, fileInfo.FullName);
                }
            }
            finally
            {
                Win32NativeMethods.Wow64EnableWow64FsRedirection(true);
            }
        }

        private static VisualCppRedistributable GetRedistVersion(Version version)
        {
            // Only values from CRTv12 upward are considered. The first one whose range contains
            // the version is chosen; otherwise the enum default is returned.
            var group = Enum.GetValues(typeof(VisualCppRedistributable))
                .OfType<VisualCppRedistributable>()
                .Where(v => v >= VisualCppRedistributable.CRTv12)
                .FirstOrDefault(v => v.GetVersionRange().Contains(version));
            return group != VisualCppRedistributable.NotApplicable ? group : VisualCppRedistributable.NotApplicable;
        }

        #endregion Public Methods

        public static VisualCppSearchResult FindPackageGroups(this string path, BinaryType binaryType, VisualCppCategory category = VisualCppCategory.CRT)
        {
            try
            {
                // HasFlag lets category combine several flags. The file scan is lazy, so its
                // exceptions surface inside this try and produce Empty.
                var fileInfo = FindPackageFile(path, binaryType).Where(r => category.HasFlag(r.Category));
                // Groups are visited in ascending enum order. Each is checked against the expected
                // file set by IsValidFrom before it is stored under its key.
                var groupedFileInfos = fileInfo.GroupBy(r => r.Redistributable).OrderBy(g => g.Key);
                var result = new Dictionary<VisualCppRedistributable, VisualCppSearchResultItem>();
                foreach (var group in groupedFileInfos)
                {
                    var isValid = VisualCppGlobalConfig.IsValidFrom(group.Key, binaryType, category, group.Select(f => f.FileName));
                    result[group.Key] = new VisualCppSearchResultItem(group.Key, binaryType, group, category, isValid);
                }

                return new VisualCppSearchResult(result);
            }
            catch (Exception)
            {
                return VisualCppSearchResult.Empty;
            }
        }
    }
}
