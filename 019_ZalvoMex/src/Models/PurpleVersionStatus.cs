/*
 * Whether the app is at its latest version, updating, or has an update available.
 */
namespace ZalvoMex.Models
{
    public enum PurpleVersionStatus
    {
        LatestVersion,
        UpdatingVersion,
        LatestVersionAvailable,
    }
}
