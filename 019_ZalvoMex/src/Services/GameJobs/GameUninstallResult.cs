/*
 * Uninstall outcome: a status on success, or a GameUninstallException wrapped as the
 * StateJobError, with the exception itself kept as well.
 */
using Formula.Data.GameServices;
using Formula.States.Data;
using ZalvoMex.Exceptions;

namespace ZalvoMex.Services.GameJobs
{
    public class GameUninstallResult : GameStateResult
    {
        private readonly GameUninstallException _gameUninstallException;

        public GameUninstallResult()
        {
        }

        public GameUninstallResult(string gameId, GameServiceStatus gameServiceStatus) : base(gameId, gameServiceStatus)
        {
        }

        /// <summary>
        /// gameUninstallException must not be null, since its Message is read while the base
        /// constructor's arguments are built.
        /// </summary>
        public GameUninstallResult(string gameId, GameUninstallException gameUninstallException)
            : base(gameId, new StateJobError(gameUninstallException.Message, exception: gameUninstallException))
        {
            _gameUninstallException = gameUninstallException;
        }
    }
}
