/*
 * Declares a channel handler that can also pull a typed user context, covariant in TUserContext,
 * for a job action.
 */
namespace Formula.States.Channels
{
    using Jobs;
    using Data;

    public interface IContextJobChannelHandler<TProcessor, out TUserContext> : IStateJobChannelHandler
        where TProcessor : IContextStateProcessor<TUserContext, StateProgress, StateResult>
        where TUserContext : class
    {
        TUserContext GetUserContext(StateJobActionContext context);
    }
}
