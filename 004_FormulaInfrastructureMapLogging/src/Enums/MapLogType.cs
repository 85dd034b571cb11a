namespace Formula.Infrastructure.MapLogging.Enums
{
    /// <summary>
    /// Map log type enumeration
    /// </summary>
    public enum MapLogType
    {
        /// <summary>
        /// Install log
        /// </summary>
        Install = 1001,

        /// <summary>
        /// Start log
        /// </summary>
        Start = 1003,

        /// <summary>
        /// End log
        /// </summary>
        End = 1004,

        /// <summary>
        /// Custom log
        /// </summary>
        Custom = 1006
    }
}
