namespace Formula.Data.Modules
{
    /// <summary>
    /// defines the Formula Pods architecture
    /// </summary>
    public enum ModulePods
    {
        /// <summary>
        /// Zero value, so an unset pod field reads as None.
        /// </summary>
        None = 0,
        PurpleBox = 1,
        PurpleLive = 2,
        PurpleOn = 3,
    }
}
