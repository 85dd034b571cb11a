/*
 * A policy validator that holds the user's profile.
 */
using ZalvoMex.Models;

namespace ZalvoMex.PolicyValidator
{
    public partial class GlobalTermsConsentValidator : PolicyValidatorBase
    {
        private readonly UserInfo _userInfo;
    }
}
