/*
 * A result contract with a success flag and a settable error text.
 */
namespace ZalvoMex.Messages
{
    public interface IAuthResultMessage
    {
        bool IsSuccess { get; }
        string Error { get; set; }
    }
}
