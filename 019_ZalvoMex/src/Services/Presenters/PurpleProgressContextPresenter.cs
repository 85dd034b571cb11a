/*
 * A progress context presenter that holds the self-update context.
 */
using ZalvoMex.Services.GameJobs;
using ZalvoMex.Services.SelfUpdate;

namespace ZalvoMex.Services.Presenters
{
    /// <summary>
    /// The <see cref="PurpleProgressContextPresenter"/> class.
    /// </summary>
    public class PurpleProgressContextPresenter : ProgressContextPresenterBase
    {
        private readonly SelfUpdateContext _selfUpdateContext;
    }
}
