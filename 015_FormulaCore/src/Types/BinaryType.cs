using System.ComponentModel;

namespace Formula.Core.Types
{
    /// <summary>
    /// Processor architecture of a binary or of the OS. The Description is the architecture tag
    /// used in installer registry names (e.g. "Microsoft.VS.VC_RuntimeAdditionalVSU_amd64,v14").
    /// </summary>
    public enum BinaryType
    {
        [Description("anycpu")]
        AnyCpu,

        [Description("x86")]
        X86,

        [Description("amd64")]
        X64,

        [Description("arm")]
        Arm86,

        [Description("arm64")]
        Arm64,

        [Description("32bit")]
        Os32,

        [Description("64bit")]
        Os64,

        [Description("all")]
        All,
    }
}
