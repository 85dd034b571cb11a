using System.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Formula.Domain;
using Formula.Services.Platform.Services;
using NcStsServer;
using Newtonsoft.Json.Linq;
using PurpleAgent;
using ReactiveUI;
using Xunit;
using ZalvoMex.Models;
using ZalvoMex.Services;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.SignIn;
using ZalvoMex.Tests.States;
using ZalvoMex.Tests.Support;
using ZalvoMex.ViewModels;

namespace ZalvoMex.Tests.OtherScreens
{
    /// <summary>
    /// More accounts from the multi-play panel: the main user signed in on the STS stand-in, each
    /// other account signs in through the login web page on a gate of its own (SignIn3's page test
    /// takes the page's way back) and is handed to the agent stand-in.
    /// </summary>
    public class MoreAccountsTests
    {
        [Fact]
        public async Task An_added_account_is_handed_to_the_agent_and_plays_one_past_the_limit_is_refused_and_one_added_again_stays_one_game_user()
        {
            using (var sts = new StsServer("token-1", "user-9"))
            using (var start = Start(sts, 1))
            using (var agent = new AgentHost(start.Folder))
            {
                agent.Start();
                sts.AddUser("token-2", "user-2", "second");
                sts.AddUser("token-3", "user-3", "third");
                var multiPlay = await SignInAsync(start);

                Assert.True((await AddUserAsync(start, multiPlay, "token-2")).IsSuccess);
                Assert.Contains(start.Get<IGameUserContext>().AllGameUsers, x => x.GameId == "lm1" && x.User is SubUser && x.User.Info.UserId == "user-2");
                // The agent keeps the account for the game: its window runs it, and the game then plays.
                Assert.True(SpinWait.SpinUntil(() => agent.RunGame("lm1", "user-2"), 10000));
                Assert.True(await start.Get<IGameChecker>().CheckPlayingAsync("lm1"));
                Assert.False(await start.Get<IGameChecker>().CheckPlayingAsync("lm2"));

                var refused = await AddUserAsync(start, multiPlay, "token-3");

                Assert.False(refused.IsSuccess);
                Assert.Equal(new[] { "user-2" }, (await start.Get<ISubUserInfoService>().GetAllAsync()).Select(x => x.UserId));
                Assert.DoesNotContain(agent.Received, r => r.Command == "CreateInstance" && (string)r.Data["UserGuid"] == "user-3");
                // The account already kept signs in again within the limit, still one game user.
                Assert.True((await AddUserAsync(start, multiPlay, "token-2")).IsSuccess);
                Assert.Single(start.Get<IGameUserContext>().AllGameUsers, x => x.GameId == "lm1" && x.User is SubUser);
            }
        }

        private static ProgramStart Start(StsServer sts, int maxCount) =>
            new ProgramStart(new JObject { ["multiAccountMaxCount"] = maxCount }, sts: sts).Start(b => b.RegisterType<MultiPlayViewModel>());

        // The main user's sign-in and the start after it (AppManager: the game users, the agent).
        internal static async Task<MultiPlayViewModel> SignInAsync(ProgramStart start)
        {
            var main = start.Get<MainSignInService>();
            Assert.True((await main.SignInAsync(new ZalvoMex.Models.TokenSignInInfo(null, "token-1", SignInType.LogInWeb), true)).IsSuccess);
            await start.Get<AppManager>().StartAfterSignInAsync(main.MainUser).Within();
            var multiPlay = start.Get<MultiPlayViewModel>();
            multiPlay.GameId = "lm1";
            return multiPlay;
        }

        // The panel's add command, answered on the login web page with the account's token.
        internal static async Task<SignInResult> AddUserAsync(ProgramStart start, MultiPlayViewModel multiPlay, string token)
        {
            var pending = ((ReactiveCommand<System.Reactive.Unit, SignInResult>) multiPlay.AddUserCommand).Execute().ToTask();
            var page = start.Get<SignInWebViewController>();
            Assert.True(SpinWait.SpinUntil(() => { page.Complete(new LoginWebSignInResult(token)); return pending.Wait(50); }, 30000));
            return await pending;
        }
    }
}
