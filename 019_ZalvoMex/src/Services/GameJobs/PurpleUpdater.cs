using Formula.Services.Log.Extensions;
using Formula.Data.GameServices;
using Formula.Updaters.Data;
using ZalvoMex.Services.SelfUpdate;


namespace ZalvoMex.Services.GameJobs
{
    /// <summary>
    /// Launcher self-update job; _lastProgress suppresses repeated progress values.
    /// </summary>
    public class PurpleUpdater : GameProcessorBase<PurpleUpdateContext, GameStateProgress, GameStateResult>
    {
        private readonly SelfUpdateContext _selfUpdateContext;

        private bool _isUpdating = false;

        private double _lastProgress = 0.0;

        private ISelfUpdateTaskHandler _selfUpdateTaskHandler;

        protected override void ValidateUserContext(PurpleUpdateContext userContext)
        {
        }
    }
}
