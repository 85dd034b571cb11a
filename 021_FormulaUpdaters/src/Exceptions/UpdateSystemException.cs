/*
 * Exception for updater system failures that, unlike UpdateException, accepts a null UpdateInfo.
 * It records only the game id and update server address for logging.
 */
using System;
using Formula.Data.Game;
using Formula.Services.Log.Models.Logis;
using Formula.Services.Log.Models.Logis.Params;

namespace Formula.Updaters.Exceptions
{
    public class UpdateSystemException : Exception, IExceptionParam
    {
        public UpdateSystemException(UpdateInfo updateInfo, string message)
            : base(message)
        {
            ExceptionParam = CreateExceptionParam(updateInfo);
        }

        public UpdateSystemException(UpdateInfo updateInfo, string message, Exception exception)
            : base(message, exception)
        {
            ExceptionParam = CreateExceptionParam(updateInfo);
        }

        /// <summary>
        /// A null exception gives a null message, so the base class falls back to its default
        /// message.
        /// </summary>
        public UpdateSystemException(UpdateInfo updateInfo, Exception exception)
            : base(exception?.Message, exception)
        {
            ExceptionParam = CreateExceptionParam(updateInfo);
        }

        public ExceptionParams ExceptionParam { get; }
        public LogisLogKeys LogisLogKey => LogisLogKeys.UpdateSystemException;

        /// <summary>
        /// Both fields stay null when updateInfo is null.
        /// </summary>
        private static ExceptionParams CreateExceptionParam(UpdateInfo updateInfo)
        {
            return new ExceptionParams
            {
                GameId = updateInfo?.UpdateServerGameId,
                UpdateServerAddress = updateInfo?.UpdateServerAddress
            };
        }
    }
}
