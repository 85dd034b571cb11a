/*
 * A web view controller typed by bool, string and an agreement result message. It holds a single
 * sign-on service.
 */
using ZalvoMex.Services.WebService;
using ZalvoMex.Messages;
using ZalvoMex.Models;
using Formula.Services.ThirdPartySignIn;

namespace ZalvoMex.Services.SignIn
{
    public class PlatformIntegrationPreAgreementWebViewController : WebViewControllerBase<bool, string,
        PlatformIntegrationAgreementResultMessage>
    {
        private readonly SingleSignOnService _singleSignOnService;
    }
}
