using Formula.Logging;
using ZalvoMex.Services.WebService;
using ZalvoMex.Messages;
using ZalvoMex.Models.GameMarket;
using ZalvoMex.Services.Common;
using ZalvoMex.Services.Router;
using ZalvoMex.Templates.Pages;
using ZalvoMex.UI.Common.Services;
using ZalvoMex.Models;
using Formula.Services.ThirdPartySignIn;

namespace ZalvoMex.Services.SignIn
{
    /// <summary>
    /// Web view controller for the agreement step before platform sign-in integration; answers with
    /// an agreement result message.
    /// </summary>
    public class PlatformIntegrationPreAgreementWebViewController : WebViewControllerBase<bool, string,
        PlatformIntegrationAgreementResultMessage>
    {
        private readonly SingleSignOnService _singleSignOnService;
    }
}
