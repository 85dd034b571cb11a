/*
 * Settable progress state: overall and download progress, size texts, file and requirement package
 * counts, a completion flag, display types and update type.
 */
using ZalvoMex.Models;

namespace ZalvoMex.Services
{
    public interface IProgressContext
    {
        double Progress { get; set; }

        double DownloadProgress { get; set; }

        string DownloadedSizeText { get; set; }

        string TotalDownloadSizeText { get; set; }

        /// <summary>
        /// Level update sizes and file counts are kept apart from the main download's.
        /// </summary>
        string LevelUpdateDownloadedSizeText { get; set; }

        string LevelUpdateTotalDownloadSizeText { get; set; }

        bool IsDownloadCompleted { get; set; }

        long FileCount { get; set; }

        long TotalFileCount { get; set; }

        long LevelUpdateFileCount { get; set; }

        long LevelUpdateTotalFileCount { get; set; }

        int RequirementPackageCount { get; set; }

        int TotalRequirementPackageCount { get; set; }

        ProgressDisplayType ProgressDisplayType { get; set; }

        ProgressDisplayType DownloadProgressDisplayType { get; set; }

        UpdateType UpdateType { get; set; }
    }
}
