using Formula.Services.Platform.Data;

namespace Formula.Services.Platform.Services
{
    /// <summary>
    /// 정책점검 상태
    /// </summary>
    public enum PolicyMaintenanceStatus
    {
        /// <summary>
        /// 정상
        /// </summary>
        Normal = 1,

        /// <summary>
        /// 정책점검
        /// </summary>
        Maintenance = 2,

        /// <summary>
        /// 강제업데이트
        /// </summary>
        ForceUpdate = 3,

        /// <summary>
        /// 선택업데이트
        /// </summary>
        OptionalUpdate = 4
    }
}
