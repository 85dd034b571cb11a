using Formula.Core.Extensions;
using Formula.Domain;
using Formula.Services.Log.Extensions;
using Formula.Services.Platform.Exceptions;
using ZalvoMex.Infrastructure;
using ZalvoMex.Models;

namespace ZalvoMex.Services.SignIn
{
    /// <summary>
    /// 메인 창 로그인 서비스
    /// </summary>
    public class MainSignInService : SignInServiceBase
    {
        private readonly MainSignInValidator _mainSignInValidator;
        private readonly IMainUserInfoService _mainUserInfoService;
        /// <summary>
        /// Makes the client for the signed-in main user after sign-in succeeds.
        /// </summary>
        private readonly INcClientFactory _ncClientFactory;
    }
}
