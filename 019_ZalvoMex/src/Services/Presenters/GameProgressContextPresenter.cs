/*
 * Shows a game's job progress on the progress context that the progress context manager holds for
 * that game.
 */
using ZalvoMex.Services.GameJobs;

namespace ZalvoMex.Services.Presenters
{
    /// <summary>
    /// The <see cref="GameProgressContextPresenter"/> class.
    /// </summary>
    public class GameProgressContextPresenter : ProgressContextPresenterBase
    {
        private readonly IProgressContextManager _progressContextManager;

        public GameProgressContextPresenter(IProgressContextManager progressContextManager)
        {
            _progressContextManager = progressContextManager;
        }

        public override void OnUpdate(GameJobProgress gameJobProgress)
        {
            // GameId comes from Initialize; with no entry or no context for it, the update is
            // dropped, not thrown.
            var progressContext = _progressContextManager.Get(GameId)?.ProgressContext;
            if (progressContext != null)
            {
                SetProgress(progressContext, gameJobProgress);
            }
        }
    }
}
