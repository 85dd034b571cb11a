namespace ZalvoMex.Services.Presenters
{
    /// <summary>
    /// The <see cref="PresenterType"/> enum.
    /// </summary>
    public enum PresenterType
    {
        /// <summary>
        /// Types of presenter; each event is routed by this value.
        /// </summary>
        PurpleMajor,
        PurpleMinor,
        Game,
        PurpleOn,
        MapLog,
        AppsFlyer,
    }
}
