/*
 * Uninstall job handler carrying the forced flag, a rollback flag and a pattern of files to keep.
 * The update mode and request type stay at their defaults, and progress reporting stays on.
 */
using System;
using System.Threading.Tasks;

namespace ZalvoMex.Services.GameJobs
{
    public class GameUninstallJobHandler : GameJobHandler<GameStateProgress, GameUninstallResult>
    {
        private readonly bool _forcedly;

        private readonly bool _rollback;

        private readonly string _keepFilePattern;

        public GameUninstallJobHandler(string gameId, string userCode, bool forcedly, bool rollback, string keepFilePattern,
            Func<GameJobState, Task> changeAction, Func<GameJobProgress, Task> progressAction, Func<GameJobResult, Task> completedAction,
            Func<GameJobResult, Task> errorAction)
            : base(gameId, userCode, changeAction, progressAction, completedAction, errorAction)
        {
            _forcedly = forcedly;
            _rollback = rollback;
            _keepFilePattern = keepFilePattern;
        }

        public bool Forcedly => _forcedly;

        public string KeepFilePattern => _keepFilePattern;
    }
}
