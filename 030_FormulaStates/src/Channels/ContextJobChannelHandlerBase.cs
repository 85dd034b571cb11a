/*
 * Routes four channel callbacks (pending, updating, error, pause) to overloads that also receive
 * the processor's StateContext. Each public override checks its argument, reads the context from
 * the job's processor, and calls the base handler directly when that context is null. Otherwise it
 * calls the protected two-argument overload, which by default also ends in the base handler.
 * Subclasses override only the overloads they need and get a non-null StateContext there.
 */
using System;
using System.Threading.Tasks;
using Formula.States.Configuration;
using Formula.States.Data;
using Formula.States.Events;
using Formula.States.Jobs;

namespace Formula.States.Channels
{
    public abstract class ContextJobChannelHandlerBase : StateJobChannelHandlerBase
    {
        public override Task OnPendingAsync(StateJobActionContext context)
        {
            if (context == null) throw new ArgumentNullException(nameof(context));
            // This is the context bound to the processor, for example through a builder's
            // WithUserContext; a processor that was never given one yields null here.
            var userContext = context.WorkableJob.Processor.Context;
            return userContext == null ? base.OnPendingAsync(context) : this.OnPendingAsync(context, userContext);
        }
        public override Task OnUpdatingAsync(StateJobActionContext context)
        {
            if (context == null) throw new ArgumentNullException(nameof(context));
            var userContext = context.WorkableJob.Processor.Context;
            return userContext == null ? base.OnUpdatingAsync(context) : this.OnUpdatingAsync(context, userContext);
        }

        public override Task OnErrorAsync(StateJobActionContext context)
        {
            if (context == null) throw new ArgumentNullException(nameof(context));
            var userContext = context.WorkableJob.Processor.Context;
            return userContext == null ? base.OnErrorAsync(context) : this.OnErrorAsync(context, userContext);
        }

        public override Task OnPauseAsync(StateJobActionContext context)
        {
            if (context == null) throw new ArgumentNullException(nameof(context));
            var userContext = context.WorkableJob.Processor.Context;
            return userContext == null ? base.OnPauseAsync(context) : this.OnPauseAsync(context, userContext);
        }

        /// <summary>
        /// Calls base explicitly. Calling this.OnPendingAsync(actionContext) would re-enter the
        /// public override above and, with a non-null context, come straight back here without end.
        /// </summary>
        protected virtual Task OnPendingAsync(StateJobActionContext actionContext, StateContext userContext)
        {
            return base.OnPendingAsync(actionContext);
        }

        protected virtual Task OnUpdatingAsync(StateJobActionContext actionContext, StateContext userContext)
        {
            return base.OnUpdatingAsync(actionContext);
        }

        protected virtual Task OnErrorAsync(StateJobActionContext actionContext, StateContext userContext)
        {
            return base.OnErrorAsync(actionContext);
        }

        protected virtual Task OnPauseAsync(StateJobActionContext actionContext, StateContext userContext)
        {
            return base.OnPauseAsync(actionContext);
        }
    }
}
