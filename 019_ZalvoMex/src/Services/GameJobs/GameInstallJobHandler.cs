/*
 * A job handler for installs that also carries the installer type and installation options.
 * GameJobBuilderFactory reads the installer type to choose between the outside-link installer and
 * the download installer. Progress and completion reporting are inherited unchanged from
 * GameJobHandler. The update mode and request type stay at their defaults.
 */
using Formula.Data.Game;
using Formula.Data.Models;
using ZalvoMex.Models;
using System;
using System.Threading.Tasks;

namespace ZalvoMex.Services.GameJobs
{
    public class GameInstallJobHandler : GameJobHandler<GameStateProgress, GameInstallResult>
    {
        private readonly GameInstallerType _gameInstallerType;

        private readonly GameInstallationOptions _gameInstallationOptions;

        public GameInstallJobHandler(string gameId, string userCode, GameInstallerType gameInstallerType, GameInstallationOptions gameInstallationOptions,
            Func<GameJobState, Task> changeAction, Func<GameJobProgress, Task> progressAction, Func<GameJobResult, Task> completedAction,
            Func<GameJobResult, Task> errorAction, bool useProgress = true, int order = 0, int percentage = 100)
            : base(gameId, userCode, changeAction, progressAction, completedAction, errorAction, useProgress, order, percentage)
        {
            _gameInstallerType = gameInstallerType;
            _gameInstallationOptions = gameInstallationOptions;
        }

        public GameInstallerType GameInstallerType => _gameInstallerType;

        public GameInstallationOptions GameInstallationOptions => _gameInstallationOptions;
    }
}
