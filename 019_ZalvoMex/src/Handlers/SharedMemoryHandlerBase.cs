using Formula.Services.Log.Handlers;

namespace ZalvoMex.Handlers {
    /// <summary>
    /// Base for handlers that exchange strings with other processes through shared memory.
    /// </summary>
    public abstract class SharedMemoryHandlerBase : ISharedMemoryHandler {

        #region Private Fields

        private ILogHandler _logHandler;
        /// <summary>
        /// Set on dispose so that a second dispose does nothing.
        /// </summary>
        private bool _isDisposed;

        #endregion

        #region Methods --> Public

        /// <summary>
        /// Writes a value; a null key lets the subclass use its default memory name.
        /// </summary>
        public abstract bool Write<T>(T t, string key = null);
        /// <summary>
        /// Returns the string stored under the key.
        /// </summary>
        public abstract string Read(string key);

        #endregion

    }
}
