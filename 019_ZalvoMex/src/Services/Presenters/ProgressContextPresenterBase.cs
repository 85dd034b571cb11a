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
    }
}
