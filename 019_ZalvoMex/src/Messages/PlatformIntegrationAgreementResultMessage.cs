/*
 * An auth result message that carries a service type and an optional error string. Success is
 * derived from the error being null or empty.
 */
using ZalvoMex.Models;

namespace ZalvoMex.Messages
{
    public class PlatformIntegrationAgreementResultMessage : IAuthResultMessage
    {
        private string _serviceType;

        public PlatformIntegrationAgreementResultMessage(string serviceType, string error = null)
        {
            this._serviceType = serviceType;
            this.Error = error;
        }

        /// <summary>
        /// A result without an error is a success.
        /// </summary>
        public bool IsSuccess => string.IsNullOrEmpty(this.Error);

        /// <summary>
        /// Error is publicly settable, so IsSuccess flips to false as soon as an error is assigned
        /// later.
        /// </summary>
        public string Error { get; set; }
    }
}
