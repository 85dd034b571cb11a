/*
 * How progress is displayed: a bar only, a capacity, a download size, or file and package counts.
 */
namespace ZalvoMex.Models
{
    public enum ProgressDisplayType
    {
        None,
        OnlyProgress,
        ProgressCapacity,
        DownloadCapacity,
        FileCount,
        RequirementPackageCount,
        LevelUpdateDownloadCapacity,
        LevelUpdateFileCount,
    }
}
