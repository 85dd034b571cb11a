/*
 * Pairs a current version string with a base path.
 */
namespace ZalvoMex.Models
{
    public class PurpleVersionPath
    {
        private readonly string _currentVersion;
        private readonly string _basePath;
    }
}
