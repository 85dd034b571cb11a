/*
 * Plain data holder that pairs an AccountType with an application id string.
 */
namespace Formula.Domain
{
    public class SignInTypeInfo
    {
        public AccountType Type { get; set; }
        public string AppId { get; set; }
    }
}
