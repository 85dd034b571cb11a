/*
 * Outcome of a session recovery attempt; Success is zero, so it is the default value.
 */
namespace Formula.Services.Platform.Data
{
    public enum RecoverSessionResult
    {
        Success,
        AlreadyRecovered,
        Failure
    }
}
