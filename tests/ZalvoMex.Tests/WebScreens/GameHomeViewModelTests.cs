using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Formula.Data.Game;
using Xunit;
using ZalvoMex.Services;
using ZalvoMex.Services.WebService;
using ZalvoMex.Tests.UpdateCenter;
using ZalvoMex.ViewModels;

namespace ZalvoMex.Tests.WebScreens
{
    /// <summary>
    /// The navigation context and the web controller are stand-ins: the context's menus hold a WPF
    /// style Mono cannot load, and no class of the build implements the controller yet.
    /// </summary>
    public class GameHomeViewModelTests
    {
        [Fact]
        public void Only_another_game_moves_the_home_browser()
        {
            var web = new CallRecorder<IWebContentsController>();
            var viewModel = new GameHomeViewModel((INavigationViewContext) new NoMenus().GetTransparentProxy(), web.Instance, null);

            viewModel.GamePod = GamePods.None + 1;
            viewModel.GamePod = GamePods.None + 1;
            Assert.Equal(new[] { "SetDefaultHomeUri Home,", "Navigate Home,,True" }, web.Calls);

            viewModel.GamePod = GamePods.None;
            Assert.Equal(4, web.Calls.Count);
        }

        /// <summary>
        /// A context that knows no menu: every call answers null, without touching the menu types.
        /// </summary>
        private sealed class NoMenus : RealProxy
        {
            public NoMenus() : base(typeof(INavigationViewContext))
            {
            }

            public override IMessage Invoke(IMessage msg) => new ReturnMessage(null, null, 0, null, (IMethodCallMessage) msg);
        }
    }
}
