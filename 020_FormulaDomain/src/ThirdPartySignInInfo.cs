/*
 * Mutable data holder pairing an AccountType value with an AppId string.
 */
namespace Formula.Domain
{
    public class ThirdPartySignInInfo
    {
        public AccountType Type { get; set; }
        public string AppId { get; set; }
    }
}
