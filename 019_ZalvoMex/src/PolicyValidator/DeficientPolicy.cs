/*
 * The policy gap that stands between a user and a game, from missing consent to bans and errors;
 * None means there is no gap.
 */
namespace ZalvoMex.PolicyValidator
{
    public enum DeficientPolicy
    {
        None,
        NeedRealName,
        UnplayableAge,
        NeedParentalConsent,
        UnplayableGameTime,
        AllGameAndServiceBan,
        OneGameBan,
        NeedGlobalTermsConsent,
        NeedPcPackageGameTermsConsent,
        NeedEulaConsent,
        NeedPurchase,
        NotOpen,
        SecurityAuthRequired,
        SessionExpiredError,
        UnknownError,
    }
}
