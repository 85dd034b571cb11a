/*
 * Returns a state job builder yielding GameStateProgress and GameStateResult for each game
 * operation, with the overload picked by context and handler type. The two GameUpdateContext
 * overloads differ only by handler, update or file check. GetPurpleBuilder pairs a
 * PurpleUpdateContext with the file check handler.
 */
using Formula.States.Configuration;
using ZalvoMex.Services.GameJobs;

namespace ZalvoMex.Services
{
    public interface IGameJobBuilderFactory
    {
        IStateJobBuilder<GameStateProgress, GameStateResult> Get(GameInstallContext context, GameInstallJobHandler handler);

        IStateJobBuilder<GameStateProgress, GameStateResult> Get(GameUninstallContext context, GameUninstallJobHandler handler);
        IStateJobBuilder<GameStateProgress, GameStateResult> Get(GameUpdateContext context, GameUpdateJobHandler handler);
        IStateJobBuilder<GameStateProgress, GameStateResult> Get(GameUpdateContext context, GameCheckFilesJobHandler handler);
        IStateJobBuilder<GameStateProgress, GameStateResult> Get(GameExecuteContext context, GameExecuteJobHandler handler);
        IStateJobBuilder<GameStateProgress, GameStateResult> GetPurpleBuilder(PurpleUpdateContext context, GameCheckFilesJobHandler handler);
    }
}
