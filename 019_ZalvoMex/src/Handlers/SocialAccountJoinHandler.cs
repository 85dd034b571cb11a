/*
 * A social account join handler that passes the splash service, sign service and account type to
 * the shared base. At construction it resolves the host IScreen once from the Splat locator.
 */
using ZalvoMex.Models;
using ZalvoMex.Services;
using Formula.Services.Log.Handlers;
using Formula.Services.ThirdPartySignIn;
using Formula.View.Core;

using ZalvoMex.Messages;
using ZalvoMex.ViewModels;

using ReactiveUI;

using Splat;

using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;

namespace ZalvoMex.Handlers
{
    public class SocialAccountJoinHandler : SocialAccountJoinHandlerBase
    {
        private readonly IScreen _hostScreen;

        public SocialAccountJoinHandler(ISplashService splashService, ISignService signService, SocialAccountType type) : base(splashService, signService, type)
        {
            _hostScreen = Locator.Current.GetRequiredService<IScreen>();
        }
    }
}
