/*
 * Gives state processors a typed user context: both initialization and validation pull the user
 * context of type TUserContext from the StateContext and hand it to overridable typed hooks.
 * Validation throws before the abstract ValidateUserContext runs when no such context is found, so
 * subclasses only ever validate a non-null object.
 */
using Formula.States.Configuration;
using Formula.States.Data;
using System;

namespace Formula.States.Jobs
{
    public abstract class ContextProcessorBase<TUserContext, TProgress, TResult> : StateProcessorBase<TProgress, TResult>
        , IContextStateProcessor<TUserContext, TProgress, TResult>
        where TUserContext : class
        where TProgress : StateProgress, new()
        where TResult : StateResult, new()
    {
        #region Methods

        public virtual TUserContext GetUserContext()
        {
            // Returns null when Context is null or holds no context of this type, so callers must
            // handle null.
            return Context?.GetUserContext<TUserContext>();
        }

        protected override void Initialize(StateContext context)
        {
            // A null StateContext still reaches the typed overload, as a null user context, so
            // overrides of Initialize(TUserContext) must accept null.
            Initialize(context?.GetUserContext<TUserContext>());
        }

        protected virtual void Initialize(TUserContext context) { }

        protected override void ValidateContext(StateContext context)
        {
            TUserContext userContext = context?.GetUserContext<TUserContext>();
            // A missing StateContext and a context of the wrong type both end up here.
            if (userContext == null)
            {
                throw new NullReferenceException(nameof(TUserContext));
            }

            ValidateUserContext(userContext);
        }

        protected abstract void ValidateUserContext(TUserContext userContext);

        #endregion
    }
}
