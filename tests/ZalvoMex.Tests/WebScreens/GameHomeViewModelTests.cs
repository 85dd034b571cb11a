using Autofac;
using Formula.Data.Game;
using Newtonsoft.Json.Linq;
using Xunit;
using ZalvoMex.Services.Game;
using ZalvoMex.ViewModels;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.WebScreens
{
    /// <summary>
    /// A game's home from the start's container (as ViewRegistrations registers it), on a game
    /// whose config names its home (appUri).
    /// </summary>
    public class GameHomeViewModelTests
    {
        [Fact]
        public void A_games_home_takes_the_home_browser_to_the_games_address_and_only_another_game_moves_it()
        {
            using (var start = new ProgramStart())
            {
                start.AddGame("LM_HOME", "127.0.0.1", null, new JObject { ["appUri"] = "http://127.0.0.1:6602/games/LM/" });
                start.Start(b => b.RegisterType<GameHomeViewModel>());
                start.Get<IMyGameService>().InitializeAsync().Wait();
                var home = start.Get<GameHomeViewModel>();

                home.GamePod = GamePods.LM;
                home.GamePod = GamePods.LM;
                Assert.Equal(new[] { "LoadAsync Home,http://127.0.0.1:6602/games/LM/" }, start.Browsers.Calls);

                home.GamePod = GamePods.TL;
                Assert.Equal("LoadAsync Home,", start.Browsers.Calls[1]);
            }
        }
    }
}
