namespace Formula.Services.Platform.Services
{
    /// <summary>
    /// 파일 비교 상태
    /// </summary>
    public enum CloudFileCompareStatus
    {
        /// <summary>
        /// Canceled is negative so it sorts below every real outcome; NotApplicable means there was
        /// nothing to compare.
        /// </summary>
        Canceled = -1,      // 사용자에 의해 중단
        NotApplicable = 0,  // 비교대상 없음
        Failed = 1,         // 실패
        Success = 2         // 성공
    }
}
