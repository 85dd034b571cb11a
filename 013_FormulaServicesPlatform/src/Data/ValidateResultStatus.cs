/*
 * ERROR is zero, so a default or unset status reads as a failure.
 */
namespace Formula.Services.Platform.Data
{
    public enum ValidateResultStatus
    {
        ERROR = 0,
        SUCCESS = 1
    }
}
