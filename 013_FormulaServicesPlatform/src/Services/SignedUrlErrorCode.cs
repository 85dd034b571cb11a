namespace Formula.Services.Platform.Services
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Signed url error code.
    /// </summary>
    public enum SignedUrlErrorCode
    {
        /// <summary>
        /// Unknown error.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Bad request.
        /// </summary>
        [EnumMember(Value = "BAD_REQUEST")]
        BadRequest = 1,

        /// <summary>
        /// Ip not allowed.
        /// </summary>
        [EnumMember(Value = "IP_NOT_ALLOWED")]
        IpNotAllowed = 2,

        /// <summary>
        /// Player check required.
        /// </summary>
        [EnumMember(Value = "PLAYER_CHECK_REQUIRED")]
        PlayerCheckRequired = 3,

        /// <summary>
        /// Resource not found.
        /// </summary>
        [EnumMember(Value = "RESOURCE_NOT_FOUND")]
        ResourceNotFound = 4,

        /// <summary>
        /// Internal error.
        /// </summary>
        [EnumMember(Value = "INTERNAL_ERROR")]
        InternalError = 5,
    }
}
