using System;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using NcStsServer;
using Newtonsoft.Json.Linq;
using PurpleAgent;
using ReactiveUI;
using Xunit;
using ZalvoMex.Models;
using ZalvoMex.Services;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.SignIn;
using ZalvoMex.Tests.Support;
using ZalvoMex.ViewModels;
using static ZalvoMex.Tests.OtherScreens.MoreAccountsTests;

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
        public async Task The_manage_command_lists_the_games_sub_accounts_with_the_hosts_close_and_a_change_saved_reaches_the_agent()
        {
            using (var sts = new StsServer("token-1", "user-9"))
            using (var start = Start(sts, b => b.RegisterType<SubUserAccountSettingViewModel>()))
            using (var agent = new AgentHost(start.Folder))
            {
                agent.Start();
                sts.AddUser("token-2", "user-2", "second");
                sts.AddUser("token-3", "user-3", "third");
                var multiPlay = await SignInAsync(start);
                Assert.True((await AddUserAsync(start, multiPlay, "token-2")).IsSuccess);
                Assert.True((await AddUserAsync(start, multiPlay, "token-3")).IsSuccess);

                multiPlay.ManageUserCommand.Execute(null);

                var page = start.Overlay.Content<SubUserAccountSettingViewModel>();
                // The page has no close of its own: the host shows its close.
                Assert.True(start.Overlay.ShowClose);
                Assert.Equal("3", page.MultiplayerAccountCountLimit);

                // The change is held until saved.
                page.ChangeUserCommand.Execute(page.SubUserAccounts[1]);
                Assert.False(page.SubUserAccounts[1].IsChecked);
                Assert.Contains(start.Get<IGameUserContext>().AllGameUsers, x => x.GameId == "lm1" && x.User.Info.UserId == "user-3");
                await ((ReactiveCommand<System.Reactive.Unit, System.Reactive.Unit>) page.SaveCommand).Execute();

                Assert.DoesNotContain(start.Get<IGameUserContext>().AllGameUsers, x => x.GameId == "lm1" && x.User.Info.UserId == "user-3");
                var saved = (await start.Get<ISubUserInfoService>().GetAllAsync()).Single(x => x.UserId == "user-3");
                Assert.DoesNotContain(saved.RegisteredGameList, x => x.RegisteredGameId == "lm1");
                Assert.True(SpinWait.SpinUntil(() => agent.Received.Any(r => r.Command == "DeleteInstance" && (string) r.Data["UserGuid"] == "user-3"), 20000));
                Assert.DoesNotContain(agent.Received, r => r.Command == "DeleteInstance" && (string) r.Data["UserGuid"] == "user-2");
            }
        }

        private static ProgramStart Start(StsServer sts, Action<ContainerBuilder> register = null) =>
            new ProgramStart(new JObject { ["multiAccountMaxCount"] = 3 }, sts: sts).Start(b =>
            {
                b.RegisterType<MultiPlayViewModel>();
                register?.Invoke(b);
            });
    }
}
