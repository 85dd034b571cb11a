/*
 * Adapts the state job channel callbacks to versions that also receive a typed user context drawn
 * from the job's processor. Each public override checks the action context, asks GetUserContext
 * for the user context, throws if there is none, and then forwards to a protected virtual overload
 * that takes both. By default those overloads ignore the user context and fall back to the base
 * class handling, so subclasses override only the states they care about. IsSupported checks only
 * that the processor is a TProcessor, not whether it can supply a user context.
 */
namespace Formula.States.Channels
{
    using System;
    using System.Threading.Tasks;
    using Jobs;
    using Data;

    public abstract class ContextJobChannelHandlerBase<TProcessor, TUserContext> : StateJobChannelHandlerBase, IContextJobChannelHandler<TProcessor, TUserContext>
        where TProcessor : IContextStateProcessor<TUserContext, StateProgress, StateResult>
        where TUserContext : class
    {

        /// <summary>
        /// Returns default, which is null because TUserContext is a reference type, when the
        /// processor does not implement IQueryUserContext&lt;TUserContext&gt;. It does not throw,
        /// so the state callbacks below must handle that case themselves.
        /// </summary>
        public TUserContext GetUserContext(StateJobActionContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException(nameof(context));
            }

            if (!(context.WorkableJob.Processor is IQueryUserContext<TUserContext> userContextProvider))
            {
                return default;
            }

            return userContextProvider.GetUserContext();
        }

        public override bool IsSupported(StateJobActionContext context)
        {
            // A null context yields false, because a null reference never matches an `is` pattern.
            return context?.WorkableJob.Processor is TProcessor;
        }

        public override Task OnPendingAsync(StateJobActionContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException(nameof(context));
            }

            var userContext = GetUserContext(context);

            // A processor that passes IsSupported but has no user context stops here with a
            // NullReferenceException, before any overload runs.
            if (userContext == null)
            {
                throw new NullReferenceException(nameof(userContext));
            }

            return OnPendingAsync(context, userContext);
        }

        public override Task OnUpdatingAsync(StateJobActionContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException(nameof(context));
            }

            var userContext = GetUserContext(context);

            if (userContext == null)
            {
                throw new NullReferenceException(nameof(userContext));
            }

            return OnUpdatingAsync(context, userContext);
        }

        public override Task OnErrorAsync(StateJobActionContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException(nameof(context));
            }

            var userContext = GetUserContext(context);

            if (userContext == null)
            {
                throw new NullReferenceException(nameof(userContext));
            }

            return OnErrorAsync(context, userContext);
        }

        public override Task OnPauseAsync(StateJobActionContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException(nameof(context));
            }

            var userContext = GetUserContext(context);

            if (userContext == null)
            {
                throw new NullReferenceException(nameof(userContext));
            }

            return OnPauseAsync(context, userContext);
        }

        /// <summary>
        /// These four overloads are the extension points. Each default ignores userContext and
        /// delegates to the untyped base handler for the same state.
        /// </summary>
        protected virtual Task OnPendingAsync(StateJobActionContext actionContext, TUserContext userContext)
        {
            return base.OnPendingAsync(actionContext);
        }

        protected virtual Task OnUpdatingAsync(StateJobActionContext actionContext, TUserContext userContext)
        {
            return base.OnUpdatingAsync(actionContext);
        }


        protected virtual Task OnErrorAsync(StateJobActionContext actionContext, TUserContext userContext)
        {
            return base.OnErrorAsync(actionContext);
        }


        protected virtual Task OnPauseAsync(StateJobActionContext actionContext, TUserContext userContext)
        {
            return base.OnPauseAsync(actionContext);
        }
    }
}
