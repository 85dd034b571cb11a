/*
 * Holds token-based credentials: the token, a provider code, sign-in and account types, plus the
 * stay-signed-in flag.
 */
namespace Formula.Domain
{
    public class TokenSignInInfo : ISginInInfo
    {
        public string Token { get; set; }
        public string ProviderCode { get; set; }
        public SignInType SignInType { get; set; }
        public AccountType AccountType { get; set; }
        public bool IsStaySignedIn { get; set; }
    }
}
