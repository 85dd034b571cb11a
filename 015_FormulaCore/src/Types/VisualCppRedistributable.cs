using Formula.Core.Attributes;

namespace Formula.Core.Types
{
    /// <summary>
    /// Visual C++ redistributables in ascending order, each with the product versions its files
    /// and registry entries carry. CRTv12 (VS 2013) and CRTv14 (VS 2015 RTM) stand alone; the
    /// Universal CRT members follow the Windows release the runtime shipped for, and v14 covers
    /// the VS 2017 and later runtimes (14.1 and up), which replace every earlier one.
    /// </summary>
    public enum VisualCppRedistributable
    {
        NotApplicable,

        [VersionRange("12.0", "12.0.65535.65535")]
        CRTv12,

        [VersionRange("14.0", "14.0.65535.65535")]
        CRTv14,

        [VersionRange("6.0", "6.0.65535.65535")]
        UniversalCRTv6,

        [VersionRange("6.1", "6.1.65535.65535")]
        UniversalCRTv7,

        [VersionRange("6.2", "6.2.65535.65535")]
        UniversalCRTv8,

        [VersionRange("6.3", "6.3.65535.65535")]
        UniversalCRTv8_1,

        [VersionRange("10.0", "10.0.21999.65535")]
        UniversalCRTv10,

        [VersionRange("10.0.22000", "10.0.65535.65535")]
        UniversalCRTv11,

        [VersionRange("14.1", "14.65535.65535.65535")]
        UniversalCRTv14,
    }
}
