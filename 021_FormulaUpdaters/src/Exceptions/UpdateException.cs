/*
 * Exception for update failures tied to a game, carrying the UpdateInfo and, when built from an
 * update error, that error. Each constructor also builds an ExceptionParams for logging. It holds
 * the game id and, when an install path is set, disk drive details for that path.
 */
using System;
using Formula.Data.Game;
using Formula.Services.Log.Models.Logis;
using Formula.Services.Log.Models.Logis.Params;
using Formula.Updaters.Data;

namespace Formula.Updaters.Exceptions
{
    public class UpdateException : Exception, IExceptionParam
    {
        #region Constructors
        public UpdateException(UpdateInfo updateInfo, UpdateError error)
            : base(error?.ToString())
        {
            // UpdateInfo must be assigned before CreateExceptionParam runs, because that method
            // reads the game id from the property rather than from its parameter.
            UpdateInfo = updateInfo ?? throw new ArgumentNullException(nameof(updateInfo));
            // A null error throws here, after the base message was already taken from
            // error?.ToString().
            Error = error ?? throw new ArgumentNullException(nameof(error));
            ExceptionParam = CreateExceptionParam(updateInfo, error);
        }

        public UpdateException(UpdateInfo updateInfo, string message, Exception exception) : base(message, exception)
        {
            UpdateInfo = updateInfo ?? throw new ArgumentNullException(nameof(updateInfo));
            ExceptionParam = CreateExceptionParam(updateInfo, message);
        }
        #endregion

        #region Properties
        public UpdateInfo UpdateInfo { get; }
        public UpdateError Error { get; }
        /// <summary>
        /// False for instances built from a message and inner exception, since only the error
        /// constructor sets Error.
        /// </summary>
        public bool HasError => Error != null;
        #endregion

        #region IExceptionParam
        public ExceptionParams ExceptionParam { get; }
        public virtual LogisLogKeys LogisLogKey => LogisLogKeys.UpdateException;
        #endregion
        
        #region Private Methods
        private ExceptionParams CreateExceptionParam(UpdateInfo updateInfo, UpdateError error)
        {
            var param = new ExceptionParams
            {
                GameId = UpdateInfo.UpdateServerGameId,
                HasUpdateError = error != null,
                UpdateErrorCode = error?.Code ?? 0,
                UpdateErrorMessage = error?.Message
            };

            if (!string.IsNullOrEmpty(updateInfo.InstallPath))
            {
                param.SetDiskDriveInfo(updateInfo.InstallPath);
            }
            
            return param;
        }

        /// <summary>
        /// Leaves the update-error fields at their defaults and records the message as ErrorMessage
        /// instead.
        /// </summary>
        private ExceptionParams CreateExceptionParam(UpdateInfo updateInfo, string message)
        {
            var param = new ExceptionParams
            {
                GameId = UpdateInfo.UpdateServerGameId,
                ErrorMessage = message
            };

            if (!string.IsNullOrEmpty(updateInfo.InstallPath))
            {
                param.SetDiskDriveInfo(updateInfo.InstallPath);
            }

            return param;
        }
        #endregion
    }
}
