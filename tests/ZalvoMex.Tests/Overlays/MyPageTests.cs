using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Formula.Agents.Models;
using Formula.Domain;
using NcStsServer;
using Newtonsoft.Json.Linq;
using PurpleAgent;
using ReactiveUI;
using Xunit;
using ZalvoMex.Models;
using ZalvoMex.Services;
using ZalvoMex.Services.Agent;
using ZalvoMex.Services.SignIn;
using ZalvoMex.Tests.Support;
using ZalvoMex.ViewModels;

namespace ZalvoMex.Tests.Overlays
{
    /// <summary>
    /// My page, signed in on the STS stand-in: the main accounts saved on this machine and their
    /// removal, and the profile edited in the talk tool through the agent stand-in. The page's
    /// view model holds a WPF image, which cannot load here: its account list and the service its
    /// edit command calls are run as the page holds them.
    /// </summary>
    public class MyPageTests
    {
        [Fact]
        public async Task The_account_list_shows_the_saved_accounts_and_a_removed_one_is_forgotten()
        {
            using (var sts = new StsServer("token-1", "user-9"))
            using (var start = Start(sts))
            {
                sts.AddUser("token-2", "user-2", "second");
                var main = start.Get<MainSignInService>();
                await SignInAsync(main, "token-2");
                await main.SignOutAsync(true);
                await SignInAsync(main, "token-1");
                var users = start.Get<IMainUserInfoService>();
                var second = await users.GetOneAsync(x => x.UserId == "user-2");
                Assert.NotNull(await users.GetSessionSecretAsync(second));

                var list = start.Get<AccountListViewModel>();
                list.Activator.Activate();
                Assert.True(SpinWait.SpinUntil(() => list.UserInfos.Count == 2, 20000));
                Assert.True(list.HasSavedAccounts);

                await ((ReactiveCommand<UserInfo, System.Reactive.Unit>) list.RemoveFromListHandler).Execute(list.UserInfos.Single(x => x.UserId == "user-2"));

                Assert.Equal(new[] { "user-9" }, list.UserInfos.Select(x => x.UserId));
                Assert.Equal(new[] { "user-9" }, (await users.GetAllAsync()).Select(x => x.UserId));
                Assert.Null(await users.GetSessionSecretAsync(second));
            }
        }

        [Fact]
        public async Task Editing_the_profile_opens_the_talk_tools_profile_setting_through_the_agent()
        {
            using (var sts = new StsServer("token-1", "user-9"))
            using (var start = Start(sts))
            using (var agent = new AgentHost(start.Folder))
            {
                agent.Start();
                var main = start.Get<MainSignInService>();
                await SignInAsync(main, "token-1");
                await start.Get<ILanleDorAgentService>().StartAgentAsync(main.MainUser, new Dictionary<string, List<string>>());

                await start.Get<IPurpleBoxService>().SendPurpleTalkSettingCommandAsync(PurpleTalkSettingCommand.GeneralProfileEdit);

                Assert.True(SpinWait.SpinUntil(() => agent.Received.Any(r => r.Command == "Common"), 20000));
                var request = agent.Received.Last(r => r.Command == "Common").Data;
                Assert.Equal(PurpleBoxCode.Talk, (string) request["Code"]);
                var message = JObject.Parse((string) request["Message"]);
                Assert.Equal(PurpleBoxCommands.OpenPurpleTalkSetting, (string) message["cmd"]);
                Assert.Equal("general_profile_edit", (string) message["arg"]);
            }
        }

        private static ProgramStart Start(StsServer sts) =>
            new ProgramStart(new JObject { ["multiAccountMaxCount"] = 3 }, sts: sts).Start(b => b.RegisterType<AccountListViewModel>());

        private static async Task SignInAsync(MainSignInService main, string token) =>
            Assert.True((await main.SignInAsync(new ZalvoMex.Models.TokenSignInInfo(null, token, SignInType.LogInWeb), true)).IsSuccess);
    }
}
