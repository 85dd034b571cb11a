using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Formula.Services.Log.Extensions;
using Formula.Services.Log.Handlers;
using ZalvoMex.Models;
using ZalvoMex.Services.PurpleOn;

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

        public SessionSignInStep(IPurpleOnService purpleOnService, MainSignInService mainSignInService, ILogHandler logHandler,
            IMainUserInfoService mainUserInfoService, IEnumerable<ISignInFilter> signInFilters) : base(purpleOnService, mainSignInService, logHandler)
        {
            _mainUserInfoService = mainUserInfoService;
            _signInFilters = signInFilters;
        }

        /// <summary>
        /// The most recently signed-in of the saved users that kept a session; with none, the step
        /// ends canceled.
        /// </summary>
        protected override async Task<SignInResult> SignInProcessAsync()
        {
            IEnumerable<UserInfo> userInfos = (await _mainUserInfoService.GetAllAsync().ConfigureAwait(false)).OrderByDescending(u => u.SignInAt).ToList();
            userInfos = _signInFilters.Aggregate(userInfos, (users, filter) => filter.Filter(users));
            foreach (var userInfo in userInfos)
            {
                if (await _mainUserInfoService.GetSessionSecretAsync(userInfo).ConfigureAwait(false) != null)
                {
                    return await MainSignInService.SignInAsync(userInfo).ConfigureAwait(false);
                }
            }

            return new SignInResult(null, true);
        }
    }
}
