using Formula.States.Data;

namespace Formula.States.Jobs
{
    /// <summary>
    /// Processor that runs on a typed user context and hands it out to channel handlers.
    /// </summary>
    public interface IContextStateProcessor<out TUserContext, out TProgress, out TResult>
        : IStateProcessor<TProgress, TResult>, IQueryUserContext<TUserContext>
        where TProgress : StateProgress
        where TResult : StateResult
    {
    }
}
