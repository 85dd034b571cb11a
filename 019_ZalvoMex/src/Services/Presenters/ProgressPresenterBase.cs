using ZalvoMex.Services.GameJobs;

namespace ZalvoMex.Services.Presenters
{
    /// <summary>
    /// Base of the progress presenters: each step does nothing unless a presenter overrides it.
    /// </summary>
    public abstract class ProgressPresenterBase : PresenterBase, IProgressPresenter
    {
        public virtual void OnPending()
        {
        }

        public virtual void OnPrepare()
        {
        }

        public virtual void OnStart(GameJobProgress gameJobProgress)
        {
        }

        public virtual void OnUpdate(GameJobProgress gameJobProgress)
        {
        }

        public virtual void OnPaused(GameJobProgress gameJobProgress)
        {
        }

        public virtual void OnStateChanged(GameJobState gameJobState)
        {
        }

        public virtual void OnCompleted(GameJobResult gameJobResult)
        {
        }
    }
}
