/*
 * Immutable data for a sign-in by token: user id, token, sign-in type, account and market types,
 * and a provider code. Every field is readonly and is set once in the constructor. Its optional
 * arguments default the account type to None and the market type to its zero value.
 */
using Formula.Domain;

namespace ZalvoMex.Models
{
    public partial class TokenSignInInfo : ISignInInfo
    {
        private readonly string _userId;
        private readonly string _token;
        private readonly SignInType _signInType;
        private readonly AccountType _accountType;
        private readonly AccountMarketType _accountMarketType;
        /// <summary>
        /// The account type the token goes with at the CLI gate (the default "np").
        /// </summary>
        private readonly string _providerCode;

        public TokenSignInInfo(string userId, string token, SignInType signInType, AccountType accountType = AccountType.None,
            AccountMarketType accountMarketType = default, string providerCode = "np")
        {
            _userId = userId;
            _token = token;
            _signInType = signInType;
            _accountType = accountType;
            _accountMarketType = accountMarketType;
            _providerCode = providerCode;
        }

        public string Token => _token;

        public SignInType SignInType => _signInType;

        public string ProviderCode => _providerCode;
    }
}
