namespace Formula.Services.Platform.Data.Contents
{
    /// <summary>
    /// Special tooltip location type.
    /// </summary>
    public enum SpecialTooltipLocation
    {
        /// <summary>
        /// Store.
        /// </summary>
        Store, // Store default 처리
        /// <summary>
        /// Community
        /// </summary>
        Community, // Community default 처리
        /// <summary>
        /// ON 냉무야 될때까진 invisible.
        /// </summary>
        PurpleOn, // ON 냉무야 될때까진 invisible
    }
}
