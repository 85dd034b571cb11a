/*
 * Turns a job context and its handler into a configured builder from the pipeline. Each overload
 * picks the processor type (updater, installer, uninstaller, file inspector or PC executor) and
 * keys the job by the handler's game id. It then wires the handler's OnProgressAsync and
 * OnCompletedAsync as the job's callbacks. The context becomes the job's user context, which the
 * processor reads in Initialize. The compiler picks the overload from the handler type, so an
 * update context paired with a GameCheckFilesJobHandler gives a file check, not an update.
 */
using System;
using Formula.Data.Game;
using Formula.States.Configuration;

namespace ZalvoMex.Services.GameJobs
{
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

        /// <summary>
        /// An install job: an outside link only opens the game's page; every other installer type
        /// downloads the installer and runs it.
        /// </summary>
        public IStateJobBuilder<GameStateProgress, GameStateResult> Get(GameInstallContext context, GameInstallJobHandler handler)
        {
            // Only GameInstallerType.OutLink takes the outside-link installer; every other
            // installer type value goes to the download installer.
            var builder = handler.GameInstallerType == GameInstallerType.OutLink
                ? _gameJobPipeline.GetStateJobBuilder<GameOutLinkInstaller, GameStateProgress, GameInstallResult>(handler.GameId)
                : _gameJobPipeline.GetStateJobBuilder<GameDownloadInstaller, GameStateProgress, GameInstallResult>(handler.GameId);
            // Both branches get the same context and callbacks, so only the processor type differs
            // between them.
            return builder.WithUserContext(context).WithProgress(handler.OnProgressAsync).WithCompleted(handler.OnCompletedAsync);
        }

        /// <summary>
        /// Uninstall jobs run GameUninstaller, whose result type is GameUninstallResult.
        /// </summary>
        public IStateJobBuilder<GameStateProgress, GameStateResult> Get(GameUninstallContext context, GameUninstallJobHandler handler) =>
            _gameJobPipeline.GetStateJobBuilder<GameUninstaller, GameStateProgress, GameUninstallResult>(handler.GameId)
                .WithUserContext(context)
                .WithProgress(handler.OnProgressAsync)
                .WithCompleted(handler.OnCompletedAsync);

        /// <summary>
        /// A file check: the update job that checks every file and fetches the damaged ones.
        /// </summary>
        public IStateJobBuilder<GameStateProgress, GameStateResult> Get(GameUpdateContext context, GameCheckFilesJobHandler handler) =>
            _gameJobPipeline.GetStateJobBuilder<GameFileInspector, GameStateProgress, GameStateResult>(handler.GameId)
                .WithUserContext(context)
                .WithProgress(handler.OnProgressAsync)
                .WithCompleted(handler.OnCompletedAsync);

        /// <summary>
        /// The execute job completes as soon as the game's process has started. The process's exit
        /// is then tracked by the status manager, not by the job.
        /// </summary>
        public IStateJobBuilder<GameStateProgress, GameStateResult> Get(GameExecuteContext context, GameExecuteJobHandler handler) =>
            _gameJobPipeline.GetStateJobBuilder<PcGameExecutor, GameStateProgress, GameStateResult>(handler.GameId)
                .WithUserContext(context)
                .WithProgress(handler.OnProgressAsync)
                .WithCompleted(handler.OnCompletedAsync);

        public IStateJobBuilder<GameStateProgress, GameStateResult> GetPurpleBuilder(PurpleUpdateContext context, GameCheckFilesJobHandler handler) => throw new NotSupportedException();
    }
}
