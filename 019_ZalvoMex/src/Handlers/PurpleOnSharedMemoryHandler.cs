namespace ZalvoMex.Handlers {
    public class PurpleOnSharedMemoryHandler : SharedMemoryHandlerBase {

        #region Private Constant Fields

        /// <summary>
        /// Other processes must open the memory by this exact name, so it must not change.
        /// </summary>
        private const string SharedMemoryName = "PUR_Y2_RUN";

        #endregion
    }
}
