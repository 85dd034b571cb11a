using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Formula.Domain;
using NcStsServer;
using Newtonsoft.Json.Linq;
using PurpleAgent;
using ReactiveUI;
using Xunit;
using ZalvoMex.Models;
using ZalvoMex.Services;
using ZalvoMex.Services.Agent;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.SignIn;
using ZalvoMex.Tests.OtherScreens;
using ZalvoMex.Tests.Support;
using ZalvoMex.ViewModels;

namespace ZalvoMex.Tests.Overlays
{
    /// <summary>
    /// Sub accounts of a game, from the multi-play panel: the main user signed in on the STS
    /// stand-in and joined to the agent stand-in, each other account signed in through the login
    /// web page on a gate of its own.
    /// </summary>
    public class SubAccountsTests
    {
        [Fact]
        public async Task Re_adding_a_sub_account_keeps_one_game_user_of_it()
        {
            using (var sts = new StsServer("token-1", "user-9"))
            using (var start = Start(sts))
            using (var agent = new AgentHost(start.Folder))
            {
                agent.Start();
                sts.AddUser("token-2", "user-2", "second");
                var multiPlay = await SignInAsync(start);

                Assert.True((await AddUserAsync(start, multiPlay, "token-2")).IsSuccess);
                Assert.True((await AddUserAsync(start, multiPlay, "token-2")).IsSuccess);

                Assert.Single(start.Get<IGameUserContext>().AllGameUsers, x => x.GameId == "lm1" && x.User is SubUser);
            }
        }

        [Fact]
        public async Task The_manage_command_lists_the_games_sub_accounts_and_a_change_saved_reaches_the_agent()
        {
            var host = new AdornerHost();
            using (var sts = new StsServer("token-1", "user-9"))
            using (var start = Start(sts, b =>
                   {
                       b.RegisterInstance(host).As<AdornerContentHostViewModel>();
                       b.RegisterType<SubUserAccountSettingViewModel>();
                   }))
            using (var agent = new AgentHost(start.Folder))
            {
                agent.Start();
                sts.AddUser("token-2", "user-2", "second");
                sts.AddUser("token-3", "user-3", "third");
                var multiPlay = await SignInAsync(start);
                Assert.True((await AddUserAsync(start, multiPlay, "token-2")).IsSuccess);
                Assert.True((await AddUserAsync(start, multiPlay, "token-3")).IsSuccess);

                multiPlay.ManageUserCommand.Execute(null);

                var page = host.Content<SubUserAccountSettingViewModel>();
                Assert.Equal(new[] { "user-2", "user-3" }, page.SubUserAccounts.Select(x => x.SubUser.Info.UserId));
                Assert.All(page.SubUserAccounts, x => Assert.True(x.IsChecked && x.CanRegister));
                Assert.Equal("3", page.MultiplayerAccountCountLimit);

                // The change is held until saved.
                page.ChangeUserCommand.Execute(page.SubUserAccounts[1]);
                Assert.False(page.SubUserAccounts[1].IsChecked);
                Assert.Contains(start.Get<IGameUserContext>().AllGameUsers, x => x.GameId == "lm1" && x.User.Info.UserId == "user-3");
                await ((ReactiveCommand<System.Reactive.Unit, System.Reactive.Unit>) page.SaveCommand).Execute();

                Assert.DoesNotContain(start.Get<IGameUserContext>().AllGameUsers, x => x.GameId == "lm1" && x.User.Info.UserId == "user-3");
                var saved = (await start.Get<ISubUserInfoService>().GetAllAsync()).Single(x => x.UserId == "user-3");
                Assert.DoesNotContain(saved.RegisteredGameList, x => x.RegisteredGameId == "lm1");
                Assert.True(SpinWait.SpinUntil(() => agent.Received.Any(r => r.Command == "DeleteInstance" && (string) r.Data["UserGuid"] == "user-3"), 10000));
                Assert.DoesNotContain(agent.Received, r => r.Command == "DeleteInstance" && (string) r.Data["UserGuid"] == "user-2");
            }
        }

        internal static ScreensStart Start(StsServer sts, Action<ContainerBuilder> register = null) =>
            new ScreensStart(new JObject
            {
                ["multiAccountMaxCount"] = 3,
                ["cliGate"] = new JObject { ["host"] = "127.0.0.1", ["port"] = sts.Port }
            }, b =>
            {
                b.RegisterType<MultiPlayViewModel>();
                register?.Invoke(b);
            });

        /// <summary>
        /// The main user's sign-in, the game users made after it and the agent joined for the user
        /// (AppManager); the multi-play panel of the game lm1.
        /// </summary>
        internal static async Task<MultiPlayViewModel> SignInAsync(ScreensStart start)
        {
            var main = start.Get<MainSignInService>();
            Assert.True((await main.SignInAsync(new ZalvoMex.Models.TokenSignInInfo(null, "token-1", SignInType.LogInWeb), true)).IsSuccess);
            await start.Get<IGameUserContext>().PopulateAsync(main.MainUser);
            await start.Get<ILanleDorAgentService>().StartAgentAsync(main.MainUser, new Dictionary<string, List<string>>());
            var multiPlay = start.Get<MultiPlayViewModel>();
            multiPlay.GameId = "lm1";
            return multiPlay;
        }

        /// <summary>
        /// The panel's add command, answered on the login web page with the account's token.
        /// </summary>
        internal static async Task<SignInResult> AddUserAsync(ScreensStart start, MultiPlayViewModel multiPlay, string token)
        {
            var pending = ((ReactiveCommand<System.Reactive.Unit, SignInResult>) multiPlay.AddUserCommand).Execute().ToTask();
            var page = start.Get<SignInWebViewController>();
            Assert.True(SpinWait.SpinUntil(() => { page.Complete(new LoginWebSignInResult(token)); return pending.Wait(50); }, 30000));
            return await pending;
        }
    }
}
