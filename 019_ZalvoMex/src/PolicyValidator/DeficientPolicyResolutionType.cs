/*
 * How a deficient policy is resolved: web popup, browser, in-app navigation, or terms view.
 */
namespace ZalvoMex.PolicyValidator
{
    public enum DeficientPolicyResolutionType
    {
        OpenWebPopup,
        OpenWebBrowser,
        NavigateWeb,
        OpenTermsConsentView,
    }
}
