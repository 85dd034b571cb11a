/*
 * Classifies Windows releases as bit flags, tagging each member with a family name, a display
 * description and the major.minor or build range it covers. Single releases each take their own
 * bit, so several can be ORed into one value. The Windows10 and Windows11 members are the union of
 * their release bits, so one mask test covers the whole family.
 */
using Formula.Core.Attributes;

using System;
using System.ComponentModel;

namespace Formula.Core.Types
{
    /// <summary>
    /// Every concrete release is a distinct power of two, so a combination such as Windows8 |
    /// Windows8_1 (4 | 8 = 12) keeps both members recoverable.
    /// </summary>
    [Flags]
    public enum WindowsVersion
    {
        /// <summary>
        /// Because this is zero, HasFlag(Unknown) returns true for every value, so compare with
        /// equality to detect it.
        /// </summary>
        [OperatingSystemName("Unknown")]
        [Description("Unknown")]
        Unknown = 0,

        /// <summary>
        /// The three pre-10 releases give only a major.minor string and no build bounds.
        /// </summary>
        [OperatingSystemName("Windows 7")]
        [Description("Windows 7")]
        [VersionRange("6.1")]
        Windows7 = 2,

        [OperatingSystemName("Windows 8")]
        [Description("Windows 8")]
        [VersionRange("6.2")]
        Windows8 = 4,

        [OperatingSystemName("Windows 8.1")]
        [Description("Windows 8.1")]
        [VersionRange("6.3")]
        Windows8_1 = 8,

        /// <summary>
        /// The combined value is 16 + 32 + … + 131072 = 262128, so (v &amp; Windows10) != 0 matches
        /// any Windows 10 release bit. Enum members may refer to members declared later, which is
        /// why this one can precede its parts.
        /// </summary>
        [OperatingSystemName("Windows 10")]
        [Description("Windows 10")]
        Windows10 = Windows10_1507 | Windows10_1511 | Windows10_1607 | Windows10_1703 | Windows10_1709 | Windows10_1803 | Windows10_1809 | Windows10_1903 | Windows10_1909 | Windows10_2004 | Windows10_20H2 | Windows10_21H1 | Windows10_21H2 | Windows10_22H2,

        /// <summary>
        /// Each two-string range ends one build below the next one's start, as 10.0.14392 and
        /// 10.0.14393 show, so the Windows 10 bands meet without overlap.
        /// </summary>
        [OperatingSystemName("Windows 10")]
        [Description("Windows 10 Version 1507")]
        [VersionRange("10.0", "10.0.10585")]
        Windows10_1507 = 16,

        [OperatingSystemName("Windows 10")]
        [Description("Windows 10 Version 1511")]
        [VersionRange("10.0.10586", "10.0.14392")]
        Windows10_1511 = 32,

        [OperatingSystemName("Windows 10")]
        [Description("Windows 10 Version 1607")]
        [VersionRange("10.0.14393", "10.0.15062")]
        Windows10_1607 = 64,

        [OperatingSystemName("Windows 10")]
        [Description("Windows 10 Version 1703")]
        [VersionRange("10.0.15063", "10.0.16298")]
        Windows10_1703 = 128,

        [OperatingSystemName("Windows 10")]
        [Description("Windows 10 Version 1709")]
        [VersionRange("10.0.16299", "10.0.17133")]
        Windows10_1709 = 256,

        [OperatingSystemName("Windows 10")]
        [Description("Windows 10 Version 1803")]
        [VersionRange("10.0.17134", "10.0.17762")]
        Windows10_1803 = 512,

        [OperatingSystemName("Windows 10")]
        [Description("Windows 10 Version 1809")]
        [VersionRange("10.0.17763", "10.0.18361")]
        Windows10_1809 = 1024,

        /// <summary>
        /// Both bounds are 10.0.18362, so this band holds a single build.
        /// </summary>
        [OperatingSystemName("Windows 10")]
        [Description("Windows 10 Version 1903")]
        [VersionRange("10.0.18362", "10.0.18362")]
        Windows10_1903 = 2048,

        [OperatingSystemName("Windows 10")]
        [Description("Windows 10 Version 1909")]
        [VersionRange("10.0.18363", "10.0.19040")]
        Windows10_1909 = 4096,

        /// <summary>
        /// From here through 21H2 each entry names one build, 10.0.19041 to 10.0.19044.
        /// </summary>
        [OperatingSystemName("Windows 10")]
        [Description("Windows 10 Version 2004")]
        [VersionRange("10.0.19041")]
        Windows10_2004 = 8192,

        [OperatingSystemName("Windows 10")]
        [Description("Windows 10 Version 20H2")]
        [VersionRange("10.0.19042")]
        Windows10_20H2 = 16384,

        [OperatingSystemName("Windows 10")]
        [Description("Windows 10 Version 21H1")]
        [VersionRange("10.0.19043")]
        Windows10_21H1 = 32768,

        [OperatingSystemName("Windows 10")]
        [Description("Windows 10 Version 21H2")]
        [VersionRange("10.0.19044")]
        Windows10_21H2 = 65536,

        [OperatingSystemName("Windows 10")]
        [Description("Windows 10 Version 22H2")]
        [VersionRange("10.0.19045", "10.0.21999")]
        Windows10_22H2 = 131072,

        /// <summary>
        /// The union of bits 262144 through 4194304 gives 8126464, which shares no bit with
        /// Windows10.
        /// </summary>
        [OperatingSystemName("Windows 11")]
        [Description("Windows 11")]
        Windows11 = Windows11_21H2 | Windows11_22H2 | Windows11_23H2 | Windows11_24H2 | Windows11_25H2,

        [OperatingSystemName("Windows 11")]
        [Description("Windows 11 Version 21H2")]
        [VersionRange("10.0.22000", "10.0.22620")]
        Windows11_21H2 = 262144,

        [OperatingSystemName("Windows 11")]
        [Description("Windows 11 Version 22H2")]
        [VersionRange("10.0.22621", "10.0.22630")]
        Windows11_22H2 = 524288,

        [OperatingSystemName("Windows 11")]
        [Description("Windows 11 Version 23H2")]
        [VersionRange("10.0.22631", "10.0.26099")]
        Windows11_23H2 = 1048576,

        [OperatingSystemName("Windows 11")]
        [Description("Windows 11 Version 24H2")]
        [VersionRange("10.0.26100", "10.0.26199")]
        Windows11_24H2 = 2097152,

        /// <summary>
        /// The upper bound 10.0.99999 closes the last band.
        /// </summary>
        [OperatingSystemName("Windows 11")]
        [Description("Windows 11 Version 25H2")]
        [VersionRange("10.0.26200", "10.0.99999")]
        Windows11_25H2 = 4194304,
    }
}
