namespace ZalvoMex.Services.GameJobs
{
    /// <summary>
    /// Base for processors that start a game from its execute context.
    /// </summary>
    public abstract class GameExecutorBase<TContext> : GameProcessorBase<TContext, GameStateProgress, GameStateResult>
        where TContext : GameExecuteContext
    {
        protected GameExecutorBase(Formula.Services.Log.Handlers.ILogHandler logHandler = null) : base(logHandler)
        {
        }
    }
}
