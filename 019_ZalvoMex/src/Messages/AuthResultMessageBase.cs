/*
 * An authentication result for an account market name, whose success is derived from the error
 * text.
 */
using ZalvoMex.Models;

namespace ZalvoMex.Messages
{
    public class AuthResultMessageBase : IAuthResultMessage
    {
        private readonly string _accountMarketName;
        private string _error;

        public AuthResultMessageBase(string accountMarketName, string error = null)
        {
            this._accountMarketName = accountMarketName;
            this._error = error;
        }

        /// <summary>
        /// A result without an error is a success.
        /// </summary>
        public bool IsSuccess => string.IsNullOrEmpty(this._error);

        /// <summary>
        /// Setting the error later changes the outcome. Example: Error = "x" makes IsSuccess false,
        /// and Error = "" makes it true again.
        /// </summary>
        public string Error
        {
            get => this._error;
            set => this._error = value;
        }
    }
}
