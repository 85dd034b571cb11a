namespace ZalvoMex.Core.Enums
{
    /// <summary>
    /// OneTime is 0 and RunTime is 1. Keep this order wherever the values are stored as numbers.
    /// </summary>
    public enum AdvertisementKinds
    {
        /// <summary>
        /// 한번만 재생
        /// </summary>
        OneTime,

        /// <summary>
        /// 런처 실행 시 보이도록 처리
        /// </summary>
        RunTime
    }
}
