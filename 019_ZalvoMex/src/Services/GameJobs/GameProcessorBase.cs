/*
 * Shared base of the game job processors. It keeps an optional log handler and, after Initialize,
 * the context's game, which subclasses read through LogHandler and Game. Subclasses that override
 * Initialize call this one first, so Game is set before their own steps.
 */
using Formula.Services.Log.Handlers;
using Formula.States.Jobs;
using Formula.Services.Platform.Data;
using ZalvoMex.Helpers;
using Formula.Data.Models;

namespace ZalvoMex.Services.GameJobs
{
    public abstract class GameProcessorBase<TUserContext, TProgress, TResult>
        : ContextProcessorBase<TUserContext, TProgress, TResult>
        where TUserContext : GameJobContext
        where TProgress : GameStateProgress, new()
        where TResult : GameStateResult, new()
    {
        private readonly ILogHandler _logHandler;

        private Formula.Data.Models.Game _game;

        protected GameProcessorBase(ILogHandler logHandler = null)
        {
            _logHandler = logHandler;
        }

        protected ILogHandler LogHandler => _logHandler;

        protected Formula.Data.Models.Game Game => _game;

        protected override void Initialize(TUserContext context)
        {
            // A null context leaves Game null.
            _game = context?.Game;
        }
    }
}
