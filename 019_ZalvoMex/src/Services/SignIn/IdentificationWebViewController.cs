/*
 * Identity verification web view controller with a bool result, an empty title and an 820 by 750
 * size.
 */
using ZalvoMex.Messages;
using ZalvoMex.PolicyValidator;

namespace ZalvoMex.Services.SignIn
{
    /// <summary>
    /// 본인인증 웹뷰 컨트롤러
    /// </summary>
    public class IdentificationWebViewController : WebViewControllerBase<bool, PolicyNotification, IdentificationResultMessage>
    {
        private const string Title = "";
        private const int Width = 820;
        private const int Height = 750;
    }
}
