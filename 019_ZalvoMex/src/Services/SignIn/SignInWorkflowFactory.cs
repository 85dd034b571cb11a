using System;
using ZalvoMex.Models;

namespace ZalvoMex.Services.SignIn
{
    /// <summary>
    /// The workflow for each kind of sign-in info: a token, or a saved user's session.
    /// </summary>
    public class SignInWorkflowFactory : ISignInWorkflowFactory
    {
        public SignInWorkflowBase<T> Create<T>(T signInInfo, ISignInProvider signInProvider, IUserInfoService userInfoService) where T : ISignInInfo
        {
            switch (signInInfo)
            {
                case TokenSignInInfo _:
                    return (SignInWorkflowBase<T>) (object) new TokenSignInWorkflow(signInProvider);
                case UserInfo _:
                    return (SignInWorkflowBase<T>) (object) new UserInfoSignInWorkflow(signInProvider, userInfoService);
                default:
                    throw new NotSupportedException(typeof(T).Name);
            }
        }
    }
}
