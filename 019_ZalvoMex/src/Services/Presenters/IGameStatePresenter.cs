/*
 * A presenter that also hears a game's update state changes and run results.
 */
using ZalvoMex.Services.GameJobs;

namespace ZalvoMex.Services.Presenters
{
    public interface IGameStatePresenter : IPresenter
    {
        void OnUpdateStateChanged(GameJobState state);

        void OnRunGameStateChanged(GameJobResult result);
    }
}
