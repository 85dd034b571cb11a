/*
 * An abstract base for update jobs on GameProcessorBase, typed by update context, progress and
 * result. Subclasses must implement OnUpdateCompleted.
 */
using ReactiveUI;
using Formula.Data;
using System.Reactive.Linq;

namespace ZalvoMex.Services.GameJobs
{
    public abstract class GameUpdaterBase<TResult> : GameProcessorBase<GameUpdateContext, GameStateProgress, TResult> where TResult : GameStateResult, new()
    {
        private bool _abortRequested;

        private bool _isDalsaNexUpdatingRequested;

        protected abstract void OnUpdateCompleted();
    }
}
