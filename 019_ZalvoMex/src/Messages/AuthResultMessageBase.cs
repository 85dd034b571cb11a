using ZalvoMex.Models;

namespace ZalvoMex.Messages
{
    /// <summary>
    /// Holds the account market name and an error text. The error can be set later.
    /// </summary>
    public class AuthResultMessageBase : IAuthResultMessage
    {
        private readonly string _accountMarketName;
        /// <summary>
        /// Not readonly, because IAuthResultMessage exposes a setter for Error.
        /// </summary>
        private string _error;
    }
}
