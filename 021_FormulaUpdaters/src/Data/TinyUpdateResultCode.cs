namespace Formula.Updaters.Data
{
    /// <summary>
    /// The numeric values are fixed codes. Keep them unchanged when adding members.
    /// </summary>
    public enum TinyUpdateResultCode
    {
        /// <summary>
        ///     성공
        /// </summary>
        SUCCESS = 0,
        /// <summary>
        ///     Updater가 이미 동작 중
        /// </summary>
        TU_ERROR_UPDATER_IS_RUNNING = 42,
        /// <summary>
        ///     Hash값 불일치
        /// </summary>
        TU_ERROR_CHECK_HASH = 47,
    }
}
