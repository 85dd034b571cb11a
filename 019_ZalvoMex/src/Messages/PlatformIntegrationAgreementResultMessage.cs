using Formula.Domain.Auths;
using ZalvoMex.Models;

namespace ZalvoMex.Messages
{
    public class PlatformIntegrationAgreementResultMessage : IAuthResultMessage
    {
        /// <summary>
        /// Service type carried with the auth result; not readonly.
        /// </summary>
        private string _serviceType;
    }
}
