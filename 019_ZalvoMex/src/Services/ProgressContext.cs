/*
 * Observable progress state that views bind to during a download or update. It covers overall and
 * download progress, size texts, file counts, requirement package counts, a level update's own
 * counts and size texts, two display types and the update type. Each property raises a change
 * notification only when its value actually changes, through RaiseAndSetIfChanged. No property
 * checks its input, so callers keep counts and totals consistent. PurpleMajorUpdateContext derives
 * from it.
 */
using ZalvoMex.Models;

using ReactiveUI;

namespace ZalvoMex.Services
{
    public class ProgressContext : ReactiveObject, IProgressContext
    {
        private string _downloadedSizeText;
        private long _fileCount;
        private double _progress;
        /// <summary>
        /// Both display types and the update type start at None, so a fresh context shows nothing
        /// until a caller sets them.
        /// </summary>
        private ProgressDisplayType _progressDisplayType = ProgressDisplayType.None;
        private string _totalDownloadSizeText;
        private long _totalFileCount;
        private int _requirementPackageCount;
        private int _totalRequirementPackageCount;

        private double _downloadProgress;
        private bool _isDownloadCompleted;
        private string _levelUpdateDownloadedSizeText;
        private string _levelUpdateTotalDownloadSizeText;
        private long _levelUpdateFileCount;
        private long _levelUpdateTotalFileCount;

        private ProgressDisplayType _downloadProgressDisplayType = ProgressDisplayType.None;
        private UpdateType _updateType = UpdateType.None;

        /// <summary>
        /// No range is enforced; the value is stored as given, so its scale is whatever the caller
        /// uses.
        /// </summary>
        public double Progress
        {
            get => _progress;
            set => this.RaiseAndSetIfChanged(ref _progress, value);
        }

        /// <summary>
        /// Independent of Progress; setting one never changes the other.
        /// </summary>
        public double DownloadProgress
        {
            get => _downloadProgress;
            set => this.RaiseAndSetIfChanged(ref _downloadProgress, value);
        }

        /// <summary>
        /// Sizes are held as ready-made text; nothing here formats or parses numbers.
        /// </summary>
        public string DownloadedSizeText
        {
            get => _downloadedSizeText;
            set => this.RaiseAndSetIfChanged(ref _downloadedSizeText, value);
        }

        public string TotalDownloadSizeText
        {
            get => _totalDownloadSizeText;
            set => this.RaiseAndSetIfChanged(ref _totalDownloadSizeText, value);
        }

        /// <summary>
        /// The LevelUpdate pair mirrors DownloadedSizeText and TotalDownloadSizeText for the level
        /// update; each text is set on its own.
        /// </summary>
        public string LevelUpdateDownloadedSizeText
        {
            get => _levelUpdateDownloadedSizeText;
            set => this.RaiseAndSetIfChanged(ref _levelUpdateDownloadedSizeText, value);
        }

        public string LevelUpdateTotalDownloadSizeText
        {
            get => _levelUpdateTotalDownloadSizeText;
            set => this.RaiseAndSetIfChanged(ref _levelUpdateTotalDownloadSizeText, value);
        }

        /// <summary>
        /// A flag only; setting it changes no count or progress value.
        /// </summary>
        public bool IsDownloadCompleted
        {
            get => _isDownloadCompleted;
            set => this.RaiseAndSetIfChanged(ref _isDownloadCompleted, value);
        }

        /// <summary>
        /// Counts are not checked against their totals, here or in the level update and requirement
        /// package pairs; a count above its total is stored as is.
        /// </summary>
        public long FileCount
        {
            get => _fileCount;
            set => this.RaiseAndSetIfChanged(ref _fileCount, value);
        }

        public long TotalFileCount
        {
            get => _totalFileCount;
            set => this.RaiseAndSetIfChanged(ref _totalFileCount, value);
        }

        public long LevelUpdateFileCount
        {
            get => _levelUpdateFileCount;
            set => this.RaiseAndSetIfChanged(ref _levelUpdateFileCount, value);
        }

        public long LevelUpdateTotalFileCount
        {
            get => _levelUpdateTotalFileCount;
            set => this.RaiseAndSetIfChanged(ref _levelUpdateTotalFileCount, value);
        }

        public int RequirementPackageCount
        {
            get => _requirementPackageCount;
            set => this.RaiseAndSetIfChanged(ref _requirementPackageCount, value);
        }

        public int TotalRequirementPackageCount
        {
            get => _totalRequirementPackageCount;
            set => this.RaiseAndSetIfChanged(ref _totalRequirementPackageCount, value);
        }

        public ProgressDisplayType ProgressDisplayType
        {
            get => _progressDisplayType;
            set => this.RaiseAndSetIfChanged(ref _progressDisplayType, value);
        }

        public ProgressDisplayType DownloadProgressDisplayType
        {
            get => _downloadProgressDisplayType;
            set => this.RaiseAndSetIfChanged(ref _downloadProgressDisplayType, value);
        }

        /// <summary>
        /// Changing UpdateType resets no other property.
        /// </summary>
        public UpdateType UpdateType
        {
            get => _updateType;
            set => this.RaiseAndSetIfChanged(ref _updateType, value);
        }
    }
}
