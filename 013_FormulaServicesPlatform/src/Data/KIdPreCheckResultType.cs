namespace Formula.Services.Platform.Data
{
    using System.Runtime.Serialization;
    /// <summary>
    /// KID pre-check result type.
    /// </summary>
    public enum KIdPreCheckResultType
    {
        /// <summary>
        /// The unknown
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Pass
        /// </summary>
        [EnumMember(Value = "PASS")]
        Pass = 1,

        /// <summary>
        /// Prohibited
        /// </summary>
        [EnumMember(Value = "PROHIBITED")]
        Prohibited = 2,

        /// <summary>
        /// Action required
        /// </summary>
        [EnumMember(Value = "ACTION_REQUIRED")]
        ActionRequired = 3,
    }
}
