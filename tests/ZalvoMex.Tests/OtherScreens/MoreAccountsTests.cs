using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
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
using ZalvoMex.Common;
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
    /// other account signs in through the login web page on a gate of its own (SignInPageTests
    /// takes the page's way back) and is handed to the agent stand-in; at the next start each
    /// signs in again from its saved session, which the API gate takes back, or is left out when the
    /// gate never answers.
    /// </summary>
    public class MoreAccountsTests
    {
        [Fact]
        public async Task Added_accounts_are_handed_to_the_agent_and_come_back_after_a_restart_one_past_the_limit_is_told_the_page_closes_and_a_silent_gate_leaves_them_out()
        {
            using (var sts = new StsServer("token-1", "user-9"))
            // The API gate takes a saved session back (renewed as the user's id) and gives its token.
            using (var apiGate = new LocalHttpServer(r => r.PathAndQuery == "/purple/v1.0/auth/session" ? (200, $"{{\"user_id\":\"{JObject.Parse(r.Body)["user_id"]}\",\"session\":\"{JObject.Parse(r.Body)["user_id"]}\"}}")
                : r.PathAndQuery == "/purple/v1.0/auth/token" ? (200, $"{{\"authn_token\":\"{r.Headers["Authorization"].Replace("Bearer user-", "token-")}\"}}") : (404, "{}")))
            using (var start = new ProgramStart(new JObject
            {
                ["multiAccountMaxCount"] = 2,
                ["apiGate"] = new JObject { ["host"] = apiGate.BaseUri, ["port"] = apiGate.Port },
                ["loginWebUri"] = apiGate.BaseUri + "/login",
            }, sts: sts).Start(Register))
            using (var agent = new AgentHost(start.Folder))
            // A gate that takes the connection and never answers: a socket that listens, read by no one.
            using (var silentGate = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
            {
                agent.Start();
                sts.AddUser("token-2", "user-2", "second");
                sts.AddUser("token-3", "user-3", "third");
                sts.AddUser("token-4", "user-4", "fourth");
                var multiPlay = await SignInAsync(start);

                Assert.True((await AddUserAsync(start, multiPlay, "token-2")).IsSuccess);
                Assert.Contains(start.Get<IGameUserContext>().AllGameUsers, x => x.GameId == "lm1" && x.User is SubUser && x.User.Info.UserId == "user-2");
                // The agent keeps the account for the game: its window runs it, and the game then plays.
                Assert.True(SpinWait.SpinUntil(() => agent.RunGame("lm1", "user-2"), 20000));
                Assert.True(await start.Get<IGameChecker>().CheckPlayingAsync("lm1"));
                Assert.False(await start.Get<IGameChecker>().CheckPlayingAsync("lm2"));
                Assert.True((await AddUserAsync(start, multiPlay, "token-3")).IsSuccess);

                // The next start: both sign in again and are the game's users, on the panel, on the
                // sub-account page (signed in, so they play) and kept by the agent.
                start.Start(Register);
                multiPlay = await SignInAsync(start);
                Assert.Equal(new[] { "user-2", "user-3" }, multiPlay.MultiPlayUsers.Select(x => x.User.Info.UserId));
                multiPlay.ManageUserCommand.Execute(null);
                var page = start.Overlay.Content<SubUserAccountSettingViewModel>();
                Assert.Equal(new[] { "user-2", "user-3" }, page.SubUserAccounts.Select(x => x.SubUser.Info.UserId));
                Assert.All(page.SubUserAccounts, x => Assert.True(x.IsChecked && x.IsAvailable));
                Assert.True(SpinWait.SpinUntil(() => agent.RunGame("lm1", "user-3"), 20000));

                // One more is refused, and the user is told.
                Assert.False((await AddUserAsync(start, multiPlay, "token-4")).IsSuccess);
                Assert.Equal(new[] { "ShowAlertMessage " + LocalizationEx.GetUiString("MultiplayerAccountCountLimit", CultureInfo.CurrentUICulture) }, start.Dialogs.Calls);
                Assert.Equal(new[] { "user-2", "user-3" }, (await start.Get<ISubUserInfoService>().GetAllAsync()).Select(x => x.UserId));
                Assert.DoesNotContain(agent.Received, r => r.Command == "CreateInstance" && (string)r.Data["UserGuid"] == "user-4");
                // The account already kept signs in again within the limit, still one game user.
                Assert.True((await AddUserAsync(start, multiPlay, "token-2")).IsSuccess);
                Assert.Single(start.Get<IGameUserContext>().AllGameUsers, x => x.GameId == "lm1" && x.User.Info.UserId == "user-2");

                // The login page's close ends the add, canceled and untold.
                var adding = ((ReactiveCommand<System.Reactive.Unit, SignInResult>) multiPlay.AddUserCommand).Execute().ToTask();
                var web = start.Get<SignInWebViewController>();
                Assert.True(SpinWait.SpinUntil(() => web.Address != null, 20000));
                start.Get<MainShellViewModel>().CloseSignInWebViewCommand.Execute(null);
                Assert.True((await adding.Within()).IsCanceled);
                Assert.Null(web.Address);
                Assert.Single(start.Dialogs.Calls);

                // On the silent gate, once its timeout has passed: the saved session's start shows
                // the gate's error and the login page, as a refused gate does, and an --auto-login
                // start opens the main shell without the accounts.
                silentGate.Bind(new IPEndPoint(IPAddress.Loopback, 0));
                silentGate.Listen(10);
                var path = Path.Combine(start.Folder, "LauncherAppConfig.json");
                var config = JObject.Parse(File.ReadAllText(path));
                config["serviceNetworks"][0]["apiGate"]["host"] = "http://" + silentGate.LocalEndPoint;
                File.WriteAllText(path, config.ToString());
                var shell = start.Start(Register).Get<SignInShellViewModel>();
                shell.Activator.Activate();
                Assert.True(SpinWait.SpinUntil(() => shell.IsShownErrorMessage, 60000));
                Assert.Equal("ApiGate response status code is zero.", shell.ErrorMessage);
                Assert.True(SpinWait.SpinUntil(() => start.Get<SignInWebViewController>().Address != null, 20000));
                start.Start(Register, "--auto-login", "token-1").Get<SignInShellViewModel>().Activator.Activate();
                Assert.True(SpinWait.SpinUntil(() => start.Navigation.Windows.Contains(nameof(MainShellViewModel)), 60000));
                Assert.DoesNotContain(start.Get<IGameUserContext>().AllGameUsers, x => x.User is SubUser);
            }
        }

        // As ViewRegistrations (WPF) registers them.
        private static void Register(ContainerBuilder builder)
        {
            builder.RegisterType<MultiPlayViewModel>();
            builder.RegisterType<SubUserAccountSettingViewModel>();
            builder.RegisterType<MainShellViewModel>();
            builder.RegisterType<SignInShellViewModel>();
        }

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
