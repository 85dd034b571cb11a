/*
 * Lists the login request kinds, from plain and token login through the IP steps.
 */
namespace Formula.Services.Platform.Data.Login
{
    public enum LoginType
    {
        Login,
        TokenLogin,
        SetSvcUsageAgreement,
        AuthorizedIp,
        RequestIpToken
    }
}
