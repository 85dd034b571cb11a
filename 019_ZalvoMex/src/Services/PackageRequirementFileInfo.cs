/*
 * Holds a package requirement together with a file path and a hash string.
 */
using Formula.Data.Game;

namespace ZalvoMex.Services
{
    public sealed class PackageRequirementFileInfo
    {
        private readonly string _pacFilePath;
        private readonly PackageRequirement _packageRequirement;
        private readonly string _hashData;
    }
}
