using System.Collections.Generic;
using Formula.Services.Log.Extensions;
using ZalvoMex.Models;

namespace ZalvoMex.Services.SignIn
{
    /// <summary>
    /// 세션 정보 기반의 로그인 처리
    /// 1) 프로그램 실행 후 로그인 창이 보이지 않고 최근 로그인한 계정으로 자동 로그인 처리
    /// </summary>
    public class SessionSignInStep : SignInStepBase
    {
        private readonly IMainUserInfoService _mainUserInfoService;
        /// <summary>
        /// Filters are applied in order to the saved users, and the first user that remains is
        /// signed in.
        /// </summary>
        private IEnumerable<ISignInFilter> _signInFilters;
    }
}
