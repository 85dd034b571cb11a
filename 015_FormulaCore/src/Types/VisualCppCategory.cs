using System;

namespace Formula.Core.Types
{
    /// <summary>
    /// Groups of Visual C++ runtime files, one bit each so a search can ask for several at once.
    /// </summary>
    [Flags]
    public enum VisualCppCategory
    {
        NotApplicable = 0,
        Unknown = 1,
        ATL = 2,
        CRT = 4,
        CXXAMP = 8,
        OpenMP = 16,
        MFC = 32,
        MFCLOC = 64,
    }
}
