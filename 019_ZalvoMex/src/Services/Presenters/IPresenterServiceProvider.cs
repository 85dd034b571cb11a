/*
 * Fans game job events out to a game's presenters: progress, state and completion go to progress
 * presenters, optionally of one presenter type, and update state and run results go to game-state
 * presenters.
 */
using ZalvoMex.Services.GameJobs;

namespace ZalvoMex.Services.Presenters
{
    /// <summary>
    /// The <see cref="IPresenterServiceProvider"/> interface.
    /// </summary>
    public interface IPresenterServiceProvider
    {
        void OnProgressChanged(GameJobProgress gameJobProgress, PresenterType? presenterType = null);

        void OnProgressStateChanged(GameJobState gameJobState, PresenterType? presenterType = null);

        void OnProgressCompleted(GameJobResult gameJobResult, PresenterType? presenterType = null);

        void OnUpdateStateChanged(GameJobState gameJobState);

        void OnRunGameStateChanged(GameJobResult gameJobResult);
    }
}
