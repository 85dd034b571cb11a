using System;
using Formula.States.Configuration;

namespace ZalvoMex.Services.GameJobs
{
    /// <summary>
    /// Builds game jobs that run on a shared pipeline.
    /// </summary>
    public class GameJobBuilderFactory : IGameJobBuilderFactory
    {
        private readonly IGameJobPipeline _gameJobPipeline;

        public GameJobBuilderFactory(IGameJobPipeline gameJobPipeline)
        {
            _gameJobPipeline = gameJobPipeline;
        }

        /// <summary>
        /// An update job on the game updater, reporting through the handler.
        /// </summary>
        public IStateJobBuilder<GameStateProgress, GameStateResult> Get(GameUpdateContext context, GameUpdateJobHandler handler) =>
            _gameJobPipeline.GetStateJobBuilder<GameUpdater, GameStateProgress, GameStateResult>(handler.GameId)
                .WithUserContext(context)
                .WithProgress(handler.OnProgressAsync)
                .WithCompleted(handler.OnCompletedAsync);

        // Nothing in the build asks for the other jobs yet: unsupported.
        public IStateJobBuilder<GameStateProgress, GameStateResult> Get(GameInstallContext context, GameInstallJobHandler handler) => throw new NotSupportedException();

        public IStateJobBuilder<GameStateProgress, GameStateResult> Get(GameUninstallContext context, GameUninstallJobHandler handler) => throw new NotSupportedException();

        public IStateJobBuilder<GameStateProgress, GameStateResult> Get(GameUpdateContext context, GameCheckFilesJobHandler handler) => throw new NotSupportedException();

        public IStateJobBuilder<GameStateProgress, GameStateResult> Get(GameExecuteContext context, GameExecuteJobHandler handler) => throw new NotSupportedException();

        public IStateJobBuilder<GameStateProgress, GameStateResult> GetPurpleBuilder(PurpleUpdateContext context, GameCheckFilesJobHandler handler) => throw new NotSupportedException();
    }
}
