/*
 * Profile check result; Invalid is zero, so an unset value reads as invalid.
 */
namespace Formula.Services.Platform.Data
{
    public enum UserProfileState
    {
        Invalid,
        NoProfile,
        Valid
    }
}
