/*
 * Hears each stage of one game's job: pending, preparing, start, progress updates, pause, state
 * changes and the final result.
 */
using ZalvoMex.Services.GameJobs;

namespace ZalvoMex.Services.Presenters
{
    public interface IProgressPresenter : IPresenter
    {
        void OnPending();

        void OnPrepare();

        void OnStart(GameJobProgress gameJobProgress);

        void OnUpdate(GameJobProgress gameJobProgress);

        void OnPaused(GameJobProgress gameJobProgress);

        void OnStateChanged(GameJobState gameJobState);

        void OnCompleted(GameJobResult gameJobResult);
    }
}
