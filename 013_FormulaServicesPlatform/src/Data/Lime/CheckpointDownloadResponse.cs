/*
 * Holds a Count and an array of downloadable checkpoint files with their creation times.
 */
namespace Formula.Services.Platform.Data.Lime
{
    public sealed class CheckpointDownloadResponse
    {
        public int Count { get; set; }
        public CloudFileInfo[] DownloadInfoList { get; set; }
    }
}
