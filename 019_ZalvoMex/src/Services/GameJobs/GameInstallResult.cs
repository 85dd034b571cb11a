/*
 * An install outcome. On success it holds a status, optionally with the installation options used;
 * on failure it holds a StateJobError. The parameterless constructor satisfies the new()
 * constraint that GameProcessorBase puts on its result type.
 */
using Formula.Agents.PririTro.Models;
using Formula.Data.GameServices;
using Formula.States.Data;
using Formula.Updaters.Data;
using ZalvoMex.Models;

namespace ZalvoMex.Services.GameJobs
{
    public class GameInstallResult : GameStateResult
    {
        private readonly GameInstallationOptions _gameInstallationOptions;

        public GameInstallResult()
        {
        }

        public GameInstallResult(string gameId, GameServiceStatus gameServiceStatus, GameInstallationOptions gameInstallationOptions = null)
            : base(gameId, gameServiceStatus)
        {
            _gameInstallationOptions = gameInstallationOptions;
        }

        public GameInstallResult(string gameId, StateJobError error) : base(gameId, error)
        {
        }
    }
}
