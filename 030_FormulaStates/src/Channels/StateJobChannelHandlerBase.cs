/*
 * Default channel handler for derived handlers to override selectively: it accepts every job, does
 * nothing on pending, updating, pause or collection events, and on error marks the context's job
 * as failed.
 */
using System;
using System.Threading.Tasks;
using Formula.States.Data;

namespace Formula.States.Channels
{
    public class StateJobChannelHandlerBase : IStateJobChannelHandler
    {
        /// <summary>
        /// The base handler takes every job.
        /// </summary>
        public virtual bool IsSupported(StateJobActionContext context)
        {
            return true;
        }

        public virtual Task OnPendingAsync(StateJobActionContext context)
        {
            return Task.CompletedTask;
        }

        public virtual Task OnUpdatingAsync(StateJobActionContext context)
        {
            return Task.CompletedTask;
        }

        public virtual Task OnErrorAsync(StateJobActionContext context)
        {
            // A null context throws instead of failing nothing; otherwise SetFailed on the
            // context's StateJob is the only effect, and the returned task is already complete.
            if (context == null) throw new ArgumentNullException(nameof(context));
            context.StateJob.SetFailed();
            return Task.CompletedTask;
        }

        public virtual Task OnPauseAsync(StateJobActionContext context)
        {
            return Task.CompletedTask;
        }

        public virtual void OnCollectionChanged(StateJobCollectionEventArgs e)
        {
        }

        public virtual void OnCollectionChanging(StateJobCollectionEventArgs e)
        { }
    }
}
