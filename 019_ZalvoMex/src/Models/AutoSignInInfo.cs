/*
 * Holds a company code, a token and token sign-in info used for automatic sign-in.
 */
using Formula.Domain;
using ZalvoMex.Models;

namespace ZalvoMex.Models
{
    public class AutoSignInInfo
    {
        private readonly CompanyCode _companyCode;
        private readonly string _token;
        private readonly TokenSignInInfo _tokenSignInInfo;
    }
}
