/*
 * Passes the splash service, sign service and account type to the same join handler base as the
 * other social handler. At construction it takes the navigate service from the Splat locator
 * instead of a host screen.
 */
using ZalvoMex.Models;
using ZalvoMex.Services;
using Formula.View.Core;

using ZalvoMex.Messages;
using ZalvoMex.ViewModels;

using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;

using Formula.Services.Log.Handlers;
using Formula.Services.ThirdPartySignIn;


using ReactiveUI;
using Splat;

namespace ZalvoMex.Handlers
{
    public class SubSocialAccountJoinHandler : SocialAccountJoinHandlerBase
    {
        private readonly INavigateService _navigationService;

        public SubSocialAccountJoinHandler(ISplashService splashService, ISignService signService, SocialAccountType type) : base(splashService, signService, type)
        {
            _navigationService = Locator.Current.GetRequiredService<INavigateService>();
        }
    }
}
