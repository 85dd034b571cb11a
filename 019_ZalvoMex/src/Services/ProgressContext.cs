using ZalvoMex.Models;

using ReactiveUI;

namespace ZalvoMex.Services
{
    /// <summary>
    /// Bindable download and update progress for the progress view.
    /// </summary>
    public class ProgressContext : ReactiveObject, IProgressContext
    {
        private string _downloadedSizeText;
        private long _fileCount;
        private double _progress;
        /// <summary>
        /// None means no progress bar is shown.
        /// </summary>
        private ProgressDisplayType _progressDisplayType = ProgressDisplayType.None;
        private string _totalDownloadSizeText;
        private long _totalFileCount;
        /// <summary>
        /// Packages done so far against the total, e.g. 2 of 5.
        /// </summary>
        private int _requirementPackageCount;
        private int _totalRequirementPackageCount;

        /// <summary>
        /// Separate download figures so download and install progress can be shown apart.
        /// </summary>
        private double _downloadProgress;
        private bool _isDownloadCompleted;
        /// <summary>
        /// Counts for the level update, kept apart from the main update counts.
        /// </summary>
        private string _levelUpdateDownloadedSizeText;
        private string _levelUpdateTotalDownloadSizeText;
        private long _levelUpdateFileCount;
        private long _levelUpdateTotalFileCount;

        private ProgressDisplayType _downloadProgressDisplayType = ProgressDisplayType.None;
        /// <summary>
        /// None means no update is running.
        /// </summary>
        private UpdateType _updateType = UpdateType.None;
    }
}
