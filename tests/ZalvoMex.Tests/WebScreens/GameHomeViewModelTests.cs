using Formula.Data.Game;
using Xunit;
using ZalvoMex.Services;
using ZalvoMex.Services.WebService;
using ZalvoMex.ViewModels;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.WebScreens
{
    /// <summary>
    /// The navigation context and the web controller are recorders: the context's menus hold a WPF
    /// style Mono cannot load, and the controller (the views' registration) holds WPF browsers.
    /// </summary>
    public class GameHomeViewModelTests
    {
        [Fact]
        public void Only_another_game_moves_the_home_browser()
        {
            var web = new Given<IWebContentsController>();
            var viewModel = new GameHomeViewModel(new Given<INavigationViewContext>().Instance, web.Instance, null);

            viewModel.GamePod = GamePods.None + 1;
            viewModel.GamePod = GamePods.None + 1;
            Assert.Equal(new[] { "SetDefaultHomeUri Home,", "Navigate Home,,True" }, web.Calls);

            viewModel.GamePod = GamePods.None;
            Assert.Equal(4, web.Calls.Count);
        }
    }
}
