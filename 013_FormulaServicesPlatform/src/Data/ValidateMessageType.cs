/*
 * How a validation message is shown; None is zero, so nothing is shown by default.
 */
namespace Formula.Services.Platform.Data
{
    public enum ValidateMessageType
    {
        None = 0,
        Message = 1,
        Dialog = 2
    }
}
