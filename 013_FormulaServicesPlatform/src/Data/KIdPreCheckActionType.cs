namespace Formula.Services.Platform.Data
{
    using System.Runtime.Serialization;
    /// <summary>
    /// KID pre-check action type.
    /// </summary>
    public enum KIdPreCheckActionType
    {
        /// <summary>
        /// The unknown
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Parental consent is required
        /// </summary>
        [EnumMember(Value = "PARENTAL_CONSENT_REQUIRED")]
        ParentalConsentRequired = 1,

        /// <summary>
        /// Age assurance is required
        /// </summary>
        [EnumMember(Value = "AGE_ASSURANCE_REQUIRED")]
        AgeAssuranceRequired = 2,

        /// <summary>
        /// Input requried (email, phone number)
        /// </summary>
        [EnumMember(Value = "INPUT_REQUIRED")]
        InputRequired = 3,
    }
}
