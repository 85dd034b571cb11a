using System.Threading.Tasks;
using ZalvoMex.Models;

namespace ZalvoMex.Services.SignIn
{
    /// <summary>
    /// 로그인 절차가 진행하는 일정에 대한 추상 클래스
    /// </summary>
    /// <typeparam name="T">로그인 정보</typeparam>
    public abstract class SignInWorkflowBase<T> where T : ISignInInfo
    {
        private readonly ISignInProvider _signInProvider;

        protected SignInWorkflowBase(ISignInProvider signInProvider)
        {
            _signInProvider = signInProvider;
        }

        protected ISignInProvider SignInProvider => _signInProvider;
        /// <summary>
        /// Runs the whole sign-in flow for the given info with _signInProvider.
        /// </summary>
        public abstract Task<SignInResult> SignInAsync(T signInInfo);
    }
}
