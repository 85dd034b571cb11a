using ZalvoMex.Models;
using ZalvoMex.Services;

namespace ZalvoMex.Handlers
{
    /// <summary>
    /// Base of the handlers that join a social account to the signed-in user.
    /// </summary>
    public abstract class SocialAccountJoinHandlerBase
    {
        protected SocialAccountJoinHandlerBase(ISplashService splashService, ISignService signService, SocialAccountType type)
        {
            SplashService = splashService;
            SignService = signService;
            Type = type;
        }

        protected ISplashService SplashService { get; }

        protected ISignService SignService { get; }

        public SocialAccountType Type { get; }
    }
}
