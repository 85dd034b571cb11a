using System;

namespace ZalvoMex.Handlers {
    public class PurpleSharedMemoryHandler : SharedMemoryHandlerBase {

        #region Private Constant Fields

        /// <summary>
        /// Prefix for the shared memory name; readers must build the same name to find the block.
        /// </summary>
        private const string SharedMemoryPrefix = "PURPLE_";
        /// <summary>
        /// Size of the mapped block in bytes. Data written must fit within it, terminator included.
        /// </summary>
        private const uint BufferSize = 10000;

        #endregion

        #region Private Fields

        /// <summary>
        /// Handle from the previous write, kept so it can be released or replaced on the next one.
        /// </summary>
        private IntPtr _previousHandle;

        #endregion

    }
}
