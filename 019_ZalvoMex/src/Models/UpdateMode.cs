/*
 * Update run modes: plain update, file check, or silent download and install.
 */
namespace ZalvoMex.Models
{
    public enum UpdateMode
    {
        None,
        Update,
        CheckFiles,
        SilentDownloadInstall,
    }
}
