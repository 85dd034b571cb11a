namespace Formula.Services.Platform.Data
{
    /// <summary>
    /// Declaration order gives Lounge=0 through PurpleOn=3; inserting a member shifts later values.
    /// </summary>
    public enum SpecialTooltipLocation
    {
        /// <summary>
        /// 라운지
        /// </summary>
        Lounge,

        /// <summary>
        /// 스토어
        /// </summary>
        Store,

        /// <summary>
        /// 커뮤니티
        /// </summary>
        Community,

        /// <summary>
        /// 퍼플온
        /// </summary>
        PurpleOn,
    }
}
