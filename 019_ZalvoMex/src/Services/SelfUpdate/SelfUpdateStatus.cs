namespace ZalvoMex.Services.SelfUpdate
{
    /// <summary>
    /// 셀프 업데이트 현재 상태 열거형
    /// </summary>
    public enum SelfUpdateStatus
    {
        /// <summary>
        /// Status before any step has begun.
        /// </summary>
        None,

        /// <summary>
        /// 버전 검사
        /// </summary>
        CheckVersion,

        /// <summary>
        /// 파일 복사
        /// </summary>
        CopyFiles,

        /// <summary>
        /// 파일 체크 (해시 검사)
        /// </summary>
        CheckFiles,

        /// <summary>
        /// 업데이트
        /// </summary>
        Updating,

        /// <summary>
        /// 오류
        /// </summary>
        Error,

        /// <summary>
        /// 중단
        /// </summary>
        Canceled,

        /// <summary>
        /// 완료
        /// </summary>
        Finished,

        /// <summary>
        /// 스킵
        /// </summary>
        Skip
    }
}
