using Formula.Domain;

namespace ZalvoMex.Models
{
    public partial class TokenSignInInfo : ISignInInfo
    {
        /// <summary>
        /// Every field is readonly, so a token sign-in cannot change after it is built.
        /// </summary>
        private readonly string _userId;
        private readonly string _token;
        private readonly SignInType _signInType;
        private readonly AccountType _accountType;
        private readonly AccountMarketType _accountMarketType;
    }
}
