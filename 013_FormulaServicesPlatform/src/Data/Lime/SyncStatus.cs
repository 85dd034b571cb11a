namespace Formula.Services.Platform.Data.Lime
{
    /// <summary>
    /// Default covers both success and failure; only InProgress tells whether a sync is still
    /// running.
    /// </summary>
    public enum SyncStatus
    {
        /// <summary>
        /// 기본 상태(성공, 실패 모두)
        /// </summary>
        Default = 0,

        /// <summary>
        /// 동기화 중
        /// </summary>
        InProgress = 1
    }
}
