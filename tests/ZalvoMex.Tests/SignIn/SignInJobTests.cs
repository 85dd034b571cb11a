using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Formula.Core.Helpers;
using Formula.Services.Platform.Services;
using Formula.Services.Log.Handlers;
using NcStsServer;
using Newtonsoft.Json.Linq;
using Splat;
using Xunit;
using ZalvoMex.Composition;
using ZalvoMex.Infrastructure;
using ZalvoMex.Services;
using ZalvoMex.Services.SignIn;
using ZalvoMex.Tests.Support;
using ZalvoMex.ViewModels;

namespace ZalvoMex.Tests.SignIn
{
    /// <summary>
    /// Sign-in and log-out as the program joins them: the start's container (AppStart), the
    /// sign-in shell shown (activated), the CLI gate on the STS stand-in, the API gate on a local
    /// listener; windows are followed through the navigation calls.
    /// </summary>
    public class SignInJobTests : IDisposable
    {
        private readonly StsServer _sts = new StsServer("token-1", "user-9");
        private readonly ConcurrentQueue<string> _apiGateBodies = new ConcurrentQueue<string>();
        private readonly LocalHttpServer _apiGate;
        private readonly ProgramStart _program;
        private SignInShellViewModel _shell;

        public SignInJobTests()
        {
            // The API gate takes a saved session back and renews it, and gives a token for it.
            _apiGate = new LocalHttpServer(r =>
            {
                _apiGateBodies.Enqueue(r.Body);
                return r.PathAndQuery == "/purple/v1.0/auth/session"
                    ? (200, "{\"user_id\":\"user-9\",\"session\":\"renewed\",\"user_name\":\"tester\"}")
                    : r.PathAndQuery == "/purple/v1.0/auth/token" && r.Headers["Authorization"] == "Bearer renewed" ? (200, "{\"authn_token\":\"token-1\"}")
                    : (404, "{}");
            });
            _program = new ProgramStart(new JObject
            {
                ["multiAccountMaxCount"] = 2,
                ["loginWebUri"] = "http://127.0.0.1/login",
                ["apiGate"] = new JObject { ["host"] = _apiGate.BaseUri, ["port"] = _apiGate.Port },
            }, sts: _sts);
            File.WriteAllText(Path.Combine(_program.Folder, "GameConfig.json"), "{ 'serviceNetworks': [ { 'serviceNetwork': 'RC', 'gamePods': [ { 'gamePod': 'LM', 'games': [ { 'gameId': 'lm1', 'gamePod': 'LM' } ] } ] } ] }");
        }

        public void Dispose()
        {
            _sts.Dispose();
            _apiGate.Dispose();
            _program.Dispose();
        }

        [Fact]
        public async Task Auto_login_opens_the_main_shell_with_the_session_on_the_api_gate()
        {
            using (var start = Start("--auto-login", "token-1"))
            {
                await start.Navigation.WaitForAsync(nameof(MainShellViewModel));
                var gate = start.Container.Resolve<ApiGate>();
                Assert.Equal("user-9", gate.UserId);
                Assert.False(string.IsNullOrEmpty(gate.Session));
                Assert.True(start.Container.Resolve<CliGate>().IsAuthenticated);
                Assert.Equal("user-9", (await start.Container.Resolve<IMainUserInfoService>().GetAllAsync()).Single().UserId);
                // The game list's start after sign-in: the configs' games and the user's game users.
                Assert.NotNull(start.Container.Resolve<ZalvoMex.Managers.IPurpleDataManager>().GetGame("lm1"));
                Assert.Contains(start.Container.Resolve<ZalvoMex.Services.Game.IGameUserContext>().AllGameUsers, x => x.GameId == "lm1" && x.User.Info.UserId == "user-9");
            }
        }

        [Fact]
        public async Task A_wrong_token_shows_its_error_and_stays_on_the_sign_in_shell()
        {
            using (var start = Start("--auto-login", "stale-token"))
            {
                Assert.True(SpinWait.SpinUntil(() => _shell.IsShownErrorMessage, 30000));
                Assert.Equal("InvalidToken", _shell.ErrorMessage);
                Assert.DoesNotContain(nameof(MainShellViewModel), start.Navigation.Windows);

                // The login web page stays to sign in with.
                var page = start.Container.Resolve<SignInWebViewController>();
                Assert.True(SpinWait.SpinUntil(() => page.Address != null, 30000));
                page.Complete(new LoginWebSignInResult("token-1"));
                await start.Navigation.WaitForAsync(nameof(MainShellViewModel));
            }
        }

        [Fact]
        public async Task The_next_start_signs_in_from_the_saved_session()
        {
            string firstSession;
            var first = Start("--auto-login", "token-1");
            await first.Navigation.WaitForAsync(nameof(MainShellViewModel));
            firstSession = first.Container.Resolve<ApiGate>().Session;

            var next = Start();
            await next.Navigation.WaitForAsync(nameof(MainShellViewModel));
            Assert.Contains(_apiGateBodies, b => b.Contains(firstSession));
            Assert.Equal("renewed", next.Container.Resolve<ApiGate>().Session);
            // The CLI gate too, with the API gate's token: the user's app tokens come from it.
            var mainUser = next.Container.Resolve<MainSignInService>().MainUser;
            Assert.True(next.Container.Resolve<CliGate>().IsAuthenticated);
            Assert.True(mainUser.IsLogged);
            Assert.False(string.IsNullOrEmpty(await mainUser.GetTokenAsync("app-1")));
        }

        [Fact]
        public async Task With_no_session_saved_the_token_kept_over_a_restart_signs_in_once()
        {
            var first = Start("--auto-login", "token-1");
            await first.Navigation.WaitForAsync(nameof(MainShellViewModel));
            Assert.True(await first.Container.Resolve<IRestartSignInInfoService>().SaveAsync());
            var users = first.Container.Resolve<IMainUserInfoService>();
            await users.DeleteSessionSecretAsync((await users.GetAllAsync()).Single());

            var next = Start();
            await next.Navigation.WaitForAsync(nameof(MainShellViewModel));
            Assert.Equal(2, _sts.Requests.Count(r => r == "Auth/LoginFinish"));
            Assert.Empty(_apiGateBodies);
            Assert.Null(await next.Container.Resolve<IRestartSignInInfoService>().GetAsync());
        }

        [Fact]
        public async Task Change_of_account_keeps_the_saved_account_and_the_sign_in_shell_then_waits_on_the_page()
        {
            using (var start = Start("--auto-login", "token-1"))
            {
                await start.Navigation.WaitForAsync(nameof(MainShellViewModel));
                start.Container.Resolve<MainShellViewModel>().ChangeAccountCommand.Execute(null);

                await start.Navigation.WaitForAsync(nameof(SignInShellViewModel));
                Assert.Null(start.Container.Resolve<ApiGate>().Session);
                var users = start.Container.Resolve<IMainUserInfoService>();
                Assert.NotNull(await users.GetSessionSecretAsync((await users.GetAllAsync()).Single()));

                // Shown again, the sign-in shell signs no one in by itself (not with the start's token):
                // it shows the login web page.
                var page = start.Container.Resolve<SignInWebViewController>();
                Assert.Null(page.Address);
                start.Container.Resolve<SignInShellViewModel>().Activator.Activate();
                Assert.True(SpinWait.SpinUntil(() => page.Address != null, 30000));
                Assert.Single(start.Navigation.Windows, nameof(MainShellViewModel));
                Assert.Single(_sts.Requests, "Auth/LoginFinish");
            }
        }

        /// <summary>
        /// The program's start with these arguments, up to the sign-in shell being shown.
        /// </summary>
        private ProgramStart Start(params string[] args)
        {
            // As ViewRegistrations (WPF) registers them.
            _program.Start(b =>
            {
                b.RegisterType<SignInShellViewModel>();
                b.RegisterType<MainShellViewModel>();
            }, args);
            _shell = _program.Get<SignInShellViewModel>();
            _shell.Activator.Activate();
            return _program;
        }
    }
}
