/*
 * Event data carrying a game ID and an optional exception; IsSuccess is true exactly when no
 * exception was supplied.
 */
namespace Formula.Services.Platform.Events
{
    #region Using Directives

    using System;

    #endregion

    public class WatchFileSystemChangedArgs : EventArgs
    {
        public WatchFileSystemChangedArgs(string gameId, Exception exception = null)
        {
            GameId = gameId;
            Exception = exception;
        }

        public string GameId { get; }

        public Exception Exception { get; }

        public bool IsSuccess => Exception == null;
    }
}
