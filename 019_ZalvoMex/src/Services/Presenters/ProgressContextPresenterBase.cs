using System;
using Formula.Core.Helpers;
using ZalvoMex.Services.GameJobs;

namespace ZalvoMex.Services.Presenters
{
    /// <summary>
    /// Progress is kept between 0 and 100 in steps of 0.1 and shown to 2 decimals.
    /// </summary>
    public abstract class ProgressContextPresenterBase : ProgressPresenterBase
    {
        protected const double MaxProgress = 100D;
        protected const double MinProgress = 0D;
        protected const int DownloadedSizeDecimals = 2;
        /// <summary>
        /// Minimum change before progress is reported again; e.g. 42.0 to 42.05 is skipped.
        /// </summary>
        protected const double ProgressInterval = 0.1;

        /// <summary>
        /// Shows the job's progress, kept within 0 to 100, when it moved at least one interval or reached the end,
        /// and an update's sizes downloaded and to download.
        /// </summary>
        protected static void SetProgress(IProgressContext progressContext, GameJobProgress gameJobProgress)
        {
            var progress = Math.Max(MinProgress, Math.Min(MaxProgress, gameJobProgress.TotalProgress));
            if (Math.Abs(progress - progressContext.Progress) >= ProgressInterval || progress == MaxProgress)
            {
                progressContext.Progress = progress;
            }

            var info = gameJobProgress.GameStateProgress.UpdateProgressInfo;
            if (info != null)
            {
                progressContext.DownloadedSizeText = ToSizeText(info.CurrentDownloadSize);
                progressContext.TotalDownloadSizeText = ToSizeText(info.TotalDownloadSize);
            }
        }

        /// <summary>
        /// A size in bytes, in megabytes to DownloadedSizeDecimals decimals (e.g. "1.50 MB").
        /// </summary>
        private static string ToSizeText(ulong size) => $"{((long)size).ByteTo(DataUnit.MB).ToString("F" + DownloadedSizeDecimals)} {DataUnit.MB}";
    }
}
