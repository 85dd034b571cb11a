namespace Formula.Data.Models
{

    /// <summary>
    /// Tells whether a NeedDelay wait runs before or after installation.
    /// </summary>
    public enum DelayType
    {
        /// <summary>
        /// 설치 진행 필요 전 딜레이
        /// </summary>
        BeforeInstallation = 0,
        /// <summary>
        /// 설치 진행 필요 후 딜레이
        /// </summary>
        AfterInstallation = 1
    }
}
