/*
 * A policy notice: title, message, URL, and how the user resolves it.
 */
namespace ZalvoMex.PolicyValidator
{
    public class PolicyNotification
    {
        private readonly DeficientPolicyResolutionType _resolutionType;
        private readonly string _title;
        private readonly string _url;
        private string _message;
    }
}
